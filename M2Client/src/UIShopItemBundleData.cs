/// <summary>
/// Fills one shop entry's widgets from a sale record and keeps some of them current. SetData stores
/// the record in mSaleData and then runs the private setters for mileage, cost, bonus text and town
/// period, each of which reads that field, so SetData has to run before SetListener's handler or
/// either coroutine does anything meaningful. Co_SetFreeRemainDay and Co_SetChangeCost poll reset
/// times from Player once per real second and ask for fresh shop info when the time runs out.
/// Update rewrites the purchase-count label every frame, and OnDisable drops texture references.
/// </summary>
public class UIShopItemBundleData : UnityEngine.MonoBehaviour
{
	#region Component

	public UnityEngine.Transform IndicatorRoot;
	public UIIndicator Indicator;
	public UILabel Title;
	public UILabel Additional;
	public UITexture Icon;
	public UnityEngine.GameObject EffectRed;
	public UnityEngine.GameObject EffectBlue;

	public UnityEngine.GameObject MileageRoot;
	public UILabel MileageLabel;

	public UnityEngine.GameObject SaleRoot;
	public UILabel SalePercentageLabel;
	public UnityEngine.GameObject SaleLabel;

	public UnityEngine.GameObject InfoRoot;
	public UILabel InfoLabel;

	public UILabel PurchaseCount;
	public UILabel FreeRemainDay;

	public UnityEngine.GameObject CashCostRoot;
	public UILabel CashCostCurrency;
	public UILabel CashCost;

	public UnityEngine.GameObject CoinCostRoot;
	public UITexture CoinCostIcon;
	public UILabel CoinCost;

	public UnityEngine.GameObject FreeCostRoot;

	public UnityEngine.GameObject LockRoot;
	public UILabel LockDesc;

	public RemainExpireTime TownRemainExpire;

	public UnityEngine.GameObject PeriodRoot;
	public UILabel PeriodLabel;

	public UIEventListener Listener;
	#endregion Component

	public UnityEngine.GameObject HonorTitle;
	public UILabel HonorTitleLabel;

	/// <summary>
	/// Record from the latest SetData call; the setters, the click handler, Update and both
	/// coroutines all read it, so a reused entry reflects whatever record was set last.
	/// </summary>
	private SytaVia.SaleDataBase mSaleData = null;

	private void Awake()
	{
		// Positions the indicator inside the button once at wake; SetData and SetFreeRemainDay
		// only toggle its visibility afterwards.
		Indicator.UpdateIndicatorPos(IndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}

	private void OnDisable()
	{
		// Releases the icon textures while the entry is disabled; SetData loads the icon again
		// when the entry is reused.
		Icon.mainTexture = null;
		if (CoinCostIcon.mainTexture != null)
		{
			CoinCostIcon.mainTexture = null;
		}
	}

	public void SetData(SytaVia.SaleDataBase data)
	{
		mSaleData = data;

		// The indicator starts hidden for every record; in this class only the free branch of
		// SetFreeRemainDay shows it again.
		UIIndicatorHelper.SafeSetVisible(Indicator, false);

		Title.text = string.Format("[b]{0}[/b]", mSaleData.String);
		// Cleared here so that SetAdditional, which appends, starts from an empty label instead of
		// adding to text from an earlier record.
		Additional.text = string.Empty;
		Icon.mainTexture = ResourceMgr.LoadTexture(mSaleData.Icon);

		SetMileage(data);

		// At most one glow effect is active; the tween reset restarts the animation of the shown
		// one, and any other effect type hides both.
		if (data.EffectType == SytaVia.UI_EffectType.RED)
		{
			EffectRed.SetActive(true);
			EffectBlue.SetActive(false);
			UITweenReset.Reset(EffectRed);
		}
		else if (data.EffectType == SytaVia.UI_EffectType.BLUE)
		{
			EffectRed.SetActive(false);
			EffectBlue.SetActive(true);
			UITweenReset.Reset(EffectBlue);
		}
		else
		{
			EffectRed.SetActive(false);
			EffectBlue.SetActive(false);
		}

		if (!string.IsNullOrEmpty(data.InfoString))
		{
			InfoRoot.SetActive(true);
			InfoLabel.text = data.InfoString;
		}
		else
		{
			InfoRoot.SetActive(false);
		}
			
		// Blanked so a reused entry shows no stale text; the Player call below fills
		// PurchaseCount, and FreeRemainDay is only filled by SetFreeRemainDay.
		PurchaseCount.text = string.Empty;
		FreeRemainDay.text = string.Empty;

		// Both roots are reset before the Player call below, which receives this whole entry along
		// with the record.
		LockRoot.SetActive(false);
		FreeCostRoot.SetActive(false);

		SetCost();
		Player.Instance.CheckShopFunctionForShopItemBundleData(mSaleData, this);
		Player.Instance.UpdatePurchaseCountLabel(mSaleData, PurchaseCount);
		SetAdditional();
		SetTownRemainTimeExpire();
	}

	private void SetTownRemainTimeExpire()
	{
		TownRemainExpire.gameObject.SetActive(false);
		PeriodRoot.gameObject.SetActive(false);
		GameObjectExt.SafeSetActive(HonorTitle, false);

		// Everything above stays hidden unless the record is a coin-shop item in the town sale
		// category.
		if (mSaleData.ShopType != SytaVia.ShopType.CoinShop || mSaleData.UICategory != SytaVia.ShopCategoryType.SALE_TOWN)
		{
			return;
		}

		// Coin-shop records are cast to SaleCoinData so the reward item can be looked up in the
		// item table.
		SytaVia.SaleCoinData coindata = mSaleData as SytaVia.SaleCoinData;
		Item_Data table = M2TableDB.Item.GetDataByID(coindata.RewardId);

		if (table.DURATION > 0)
		{
			PeriodRoot.gameObject.SetActive(true);

			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(M2Util.OutputString(M2StrID.SHOP_LASTING_DAYS, StringType.UI));
			stringBuilder.Append(' ');

			// DURATION is taken as hours and split into days and hours: 50 gives 2 days and 2
			// hours, joined by a space; 48 gives only the day text; 5 gives only the hour text.
			System.TimeSpan time = new System.TimeSpan(table.DURATION, 0, 0);
			if (time.Days > 0)
			{
				stringBuilder.Append(M2Util.OutputStringFormat(M2StrID.PERIOD_DAY, time.Days));

				if (time.Hours > 0)
				{
					stringBuilder.Append(' ');
				}
			}

			if (time.Hours > 0)
			{
				stringBuilder.Append(M2Util.OutputStringFormat(M2StrID.PERIOD_HOUR, time.Hours));
			}

			PeriodLabel.text = stringBuilder.ToString();
		}

		//마을 아이템
		Town_Set_Data townSetTable = M2TableDB.Town_Set.GetDataByNAME(table.TOWN_SET);
		// Runs whether or not DURATION is positive. A period-typed town-set entry in the player's
		// data shows its remaining time; otherwise a set that names an honor title item shows the
		// title text instead.
		SytaVia.InvenTownSetInfo town = Player.Instance.GetTownSetInfoData(townSetTable.ID);

		if (town != null && town.PeriodType == SytaVia.ItemPeriodType.Period)
		{
			TownRemainExpire.gameObject.SetActive(true);
			TownRemainExpire.CheckExpireTown(RemainExpireTime.Where.SHOP, town.TableId);
		}
		else if (!StringExt.IsNullOrEmtpyOrZero(townSetTable.HONOR_TITLE_ITEM))
		{
			Item_Title_Data titleTable = M2TableDB.Item_Title.GetDataByNAME(townSetTable.HONOR_TITLE_ITEM);

			GameObjectExt.SafeSetActive(HonorTitle, true);
			HonorTitleLabel.text = M2Util.OutputStringFormat(M2StrID.TOWN_SET_BUY_HONOR_TITLE, M2Util.OutputString(titleTable.STRING, StringType.NORMAL));
		}
	}

	/// <summary>
	/// Shows an operation-event bonus line. The larger of the two event values is used: 10 and 30
	/// give 30, a tie gives the first. For cash and coin shops the shown amount equals that value;
	/// for any other shop type it stays 0.
	/// </summary>
	private void SetAdditional()
	{
		//이번패키지
		int max = Player.Instance.GetOperationEventValue(SytaVia.OperationEventType.III, new ShopOperationEventParam(mSaleData));
		//다른패키지
		int other = Player.Instance.GetOperationEventValue(SytaVia.OperationEventType.II, new ShopOperationEventParam(mSaleData));
		int additional = other <= max ? max : other;

		if (additional > 0)
		{
			//상품 타입별
			int gold = 0;
			if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
			{
				SytaVia.SaleCashData cashdata = mSaleData as SytaVia.SaleCashData;
				gold = additional;
			}
			else if (mSaleData.ShopType == SytaVia.ShopType.CoinShop)
			{
				SytaVia.SaleCoinData coindata = mSaleData as SytaVia.SaleCoinData;
				gold = additional;
			}

			// A newline is added only when the label already holds text, so the bonus line never
			// starts with an empty line.
			if (!string.IsNullOrEmpty(Additional.text))
			{
				Additional.text += "\n";
			}
			Additional.text += M2Util.OutputStringFormat(M2StrID.SHOP_ADDITIONAL, gold);
		}
	}

	/// <summary>
	/// Picks one of three displays: a discounted coin price with the sale badge, a cash price in
	/// the player's currency, or the plain coin price with the cost item's icon.
	/// </summary>
	private void SetCost()
	{
		int discount = Player.Instance.GetShopItemDiscount(mSaleData);

		//1. 할인이 있으면 코인
		if (discount > 0 && mSaleData.ShopType == SytaVia.ShopType.CoinShop)
		{
			SaleRoot.SetActive(true);

			SytaVia.SaleCoinData coinData = mSaleData as SytaVia.SaleCoinData;

			int originCost = Player.Instance.GetSaleCoinItemCost(coinData);
			// Integer arithmetic: cost 1000 at 15 gives 1000 - 15000/100 = 850; cost 99 at 15
			// gives 99 - 14 = 85; a discount above 100 is clamped to 0.
			int discountCost = System.Math.Max(originCost - originCost * discount / 100, 0);
			Item_Data item = M2TableDB.Item.GetDataByID(coinData.CostItemId);

			string disscountPercentage = SDKBinderManager.Instance.ConvertDiscount(discount);
			SalePercentageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_DISCOUNT_PERCENTAGE, disscountPercentage);
			// The extra sale label's visibility comes from an SDK property, separate from the
			// percentage text.
			SaleLabel.SetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.SHOW_PRICE_DISCOUNT));

			CashCostRoot.gameObject.SetActive(false);
			CoinCostRoot.SetActive(true);
			CoinCostIcon.mainTexture = ResourceMgr.LoadTexture(M2TablesExt.GetIconName(item));
			CoinCost.text = string.Format("[b]{0:n0}[/b]", discountCost);
		}
		else
		{
			SaleRoot.SetActive(false);

			//2. 캐시상품일때
			if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
			{
				// A discount on a cash item is only logged; the cash price below is shown
				// unchanged.
				if (discount > 0)
				{
					Debug.LogErrorFormat("Cashitem can't discount Id : {0}", mSaleData.Id);
				}

				SytaVia.SaleCashData cashData = mSaleData as SytaVia.SaleCashData;
				CashCostRoot.gameObject.SetActive(true);
				CoinCostRoot.SetActive(false);

				CashCostCurrency.text = Player.Instance.GetCurrency();
				// Price is stored in hundredths: 1999 shows as 19.99, 123450 as 1,234.5 and 500 as
				// 5, because the "#,0.##" format drops trailing zero decimals.
				float price = (float)cashData.Price / 100.0f;
				CashCost.text = string.Format("[b]{0:#,0.##}[/b]", price);
			}
			else//3. 캐시 이외 상품일때
			{
				// Any non-cash shop type is treated as coin data here.
				SytaVia.SaleCoinData coinData = mSaleData as SytaVia.SaleCoinData;
				Item_Data item = M2TableDB.Item.GetDataByID(coinData.CostItemId);

				CashCostRoot.gameObject.SetActive(false);
				CoinCostRoot.SetActive(true);
				CoinCostIcon.mainTexture = ResourceMgr.LoadTexture(M2TablesExt.GetIconName(item));
				CoinCost.text = string.Format("[b]{0:n0}[/b]", Player.Instance.GetSaleCoinItemCost(coinData));
			}
		}
	}

	/// <summary>
	/// The handler reads mSaleData at click time rather than capturing the record, so after a later
	/// SetData the callback receives the newer record; each call replaces the previous handler.
	/// </summary>
	public void SetListener(System.Action<SytaVia.SaleDataBase> onClick)
	{
		Listener.onClick = delegate(UnityEngine.GameObject obj)
		{
			onClick(mSaleData);
		};
	}

	/// <summary>
	/// If the reset time has already passed, the remaining time is shown once and the coroutine
	/// ends. Otherwise each pass shows the remaining time and, once it reaches zero or less,
	/// requests shop info for this shop type and stops; between passes the reset time is fetched
	/// again and the wait uses real time, so time scale does not slow it.
	/// </summary>
	public System.Collections.IEnumerator Co_SetFreeRemainDay()
	{
		System.DateTime resetTime = Player.Instance.GetFreeResetTime(mSaleData);
		System.DateTime currentTime = TimeUtil.GetCurrentDateTime();
		System.TimeSpan diff = TimeUtil.GetDiffRemainTime(resetTime);
		if (currentTime >= resetTime)
		{
			SetFreeRemainDay(diff);
			yield break;
		}

		while (true)
		{
			SetFreeRemainDay(diff);

			if (diff.TotalSeconds <= 0)
			{
				//상점정보 갱신.
				Player.Instance.SendShopItemInfoReqPacket(mSaleData.ShopType);
				break;
			}

			resetTime = Player.Instance.GetFreeResetTime(mSaleData);
			diff = TimeUtil.GetDiffRemainTime(resetTime);
			yield return new UnityEngine.WaitForSecondsRealtime(1.0f);
		}
	}

	/// <summary>
	/// Shows the largest nonzero unit together with the next one: 1 day 3 h uses the days text, 2 h
	/// 5 min the hours text, and 45 s the seconds text. A zero or negative span switches the entry
	/// to the free state by hiding both cost roots and showing the indicator and the free root.
	/// </summary>
	public void SetFreeRemainDay(System.TimeSpan diff)
	{
		if (diff.Days > 0)
		{
			FreeRemainDay.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_DAYS, diff.Days, diff.Hours);
		}
		else if (diff.Hours > 0)
		{
			FreeRemainDay.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_HOURS, diff.Hours, diff.Minutes);
		}
		else if (diff.Minutes > 0)
		{
			FreeRemainDay.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_MINUTES, diff.Minutes, diff.Seconds);
		}
		else if (diff.Seconds > 0)
		{
			FreeRemainDay.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_SECONDS, diff.Seconds);
		}
		else
		{
			FreeRemainDay.text = M2Util.OutputString(M2StrID.POPUP_PAYMENT_GET_FOR_FREE);
			CashCostRoot.SetActive(false);
			CoinCostRoot.SetActive(false);
			UIIndicatorHelper.SafeSetVisible(Indicator, true);
			FreeCostRoot.SetActive(true);
		}
	}

	/// <summary>
	/// If the cost reset time has already passed, the cost is rebuilt immediately. Otherwise it
	/// polls once per real second and, when the time runs out, only requests shop info; the loop
	/// itself never calls SetCost.
	/// </summary>
	public System.Collections.IEnumerator Co_SetChangeCost()
	{
		System.DateTime resetTime = Player.Instance.GetChangeCostResetTime(mSaleData);
		System.DateTime currentTime = TimeUtil.GetCurrentDateTime();
		if (currentTime >= resetTime)
		{
			SetCost();
			yield break;
		}

		System.TimeSpan diff = TimeUtil.GetDiffRemainTime(resetTime);

		while (true)
		{
			if (diff.TotalSeconds <= 0)
			{
				//상점정보 갱신.
				Player.Instance.SendShopItemInfoReqPacket(mSaleData.ShopType);
				break;
			}

			resetTime = Player.Instance.GetChangeCostResetTime(mSaleData);
			diff = TimeUtil.GetDiffRemainTime(resetTime);
			yield return new UnityEngine.WaitForSecondsRealtime(1.0f);
		}
	}

	/// <summary>
	/// Hides the mileage first and shows it only for a positive amount. On a first purchase, a
	/// first-purchase multiplier function with a positive first sub value rewrites the label:
	/// mileage 100 with sub value 3 shows 300. If several such functions match, the last one wins.
	/// </summary>
	private void SetMileage(SytaVia.SaleDataBase data)
	{
		MileageRoot.SetActive(false);
		MileageLabel.text = string.Empty;

		if (data.Mileage > 0)
		{
			MileageRoot.SetActive(true);
			MileageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_MILEAGE_FORMAT, data.Mileage);
		}

		// 첫 구매에 대한 3배 보상 추가
		if (!Player.Instance.IsFirstPurchase(data))
		{
			return;
		}

		for (int i = 0; i < data.Function.Count; i++)
		{
			if (data.Function[i].Function == SytaVia.ShopFunctionType.SHOP_EVENT_FIRST_3TIMES_GET && data.Mileage > 0 && data.Function[i].SubValue[0] > 0)
			{
				MileageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_MILEAGE_FORMAT, data.Mileage * data.Function[i].SubValue[0]);
			}
		}
	}

	/// <summary>
	/// Rewrites the purchase count every frame, so changes made by Player after SetData show up
	/// without another SetData call.
	/// </summary>
	private void Update()
	{
		Player.Instance.UpdatePurchaseCountLabel(mSaleData, PurchaseCount);
	}
}

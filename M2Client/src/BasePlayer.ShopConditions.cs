/*
 * Checks a shop entry's list of function entries against the player's state and fills shop UI
 * bundles with lock reasons, bonus notes, purchase counts and timers. It also manages the
 * accumulate popups. Callers store a per-type increment with AddCondAccumulateIncrement. The two
 * list builders add it to each matching package's locally stored progress, pick the packages whose
 * thresholds were crossed or whose extended condition holds, and then reset the increments to
 * zero. Those packages are either shown right away as a package popup page, or added to
 * mReservedShopCondAccumulateList and shown later by OpenShopCondAccumulate. Shared state is
 * CondAccumulateIncrementDic, that reserved list and the payment dictionaries in mPcData.
 */
using System.Collections.Generic;
using System.Text;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;

public partial class BasePlayer
{
	/// <summary>
	/// Walks the function entries in table order and builds two texts: lock reasons that block
	/// buying, and bonus notes. Timers are started directly on the bundle. The texts are written to
	/// the bundle only after the loop.
	/// </summary>
	public void CheckShopFunctionForShopItemBundleData(SaleDataBase data, UIShopItemBundleData bundleData)
	{
		// Stops coroutines started by an earlier call on the same bundle, so an old timer doesn't
		// keep updating next to one started below.
		bundleData.StopAllCoroutines();

		// strBuilder_0 gathers lock reasons for LockDesc; strBuilder_1 gathers bonus lines for
		// Additional.
		StringBuilder strBuilder_0 = new StringBuilder();
		StringBuilder strBuilder_1 = new StringBuilder();

		// VIP 레밸 제한
		if (data.VipLevelLimit > Player.Instance.VipLevel)
		{
			strBuilder_0.AppendLine(M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_REQUIRE_VIP_LEVEL_BUY_ENABLE, data.VipLevelLimit));
		}

		for (int i = 0; i < data.Function.Count; ++i)
		{
			ShopFunctionType functionType = data.Function[i].Function;

			switch (functionType)
			{
				case ShopFunctionType.REMAIN_DAY:			// 무과금 아이템 갱신시간
					{
						// With a free reset time the bundle runs its own countdown coroutine;
						// otherwise the timer shows zero.
						if (this.HasFreeResetTime(data))
						{
							bundleData.SafeCoroutine(bundleData.Co_SetFreeRemainDay());
						}
						else
						{
							bundleData.SetFreeRemainDay(System.TimeSpan.Zero);
						}
					}
					break;
				case ShopFunctionType.CHARACTER:			// 추천 용병
					{
						// do nothing
					}
					break;
				case ShopFunctionType.PURCHASE_TYPE:		// 구입 방법 제한
					{
						// Passes null where the package version passes its PurchaseCountRoot.
						this.CheckPurchaseType(data, i, null);
					}
					break;
				case ShopFunctionType.BUY_ITEM:				// 아이템 구입 수량 보너스
				case ShopFunctionType.BUY_ITEM_BUNDLE:
					{
						// StrValue and SubValue are read in parallel by slot j, while the bonus
						// amount is always Value[0] for every slot.
						for (int j = 0; j < data.Function[i].StrValue.Length; ++j)
						{
							string strvalue = data.Function[i].StrValue[j];

							// Slots rejected by IsNullOrEmtpyOrZero are skipped before the
							// item-name lookup.
							if (strvalue.IsNullOrEmtpyOrZero())
							{
								continue;
							}

							Item_Data item = M2TableDB.Item.GetDataByNAME(strvalue);
							// purchaseType holds the item ID, used only to fetch the item's
							// display name.
							int purchaseType = (int)item.ID;
							int subValue0 = data.Function[i].SubValue[j];
							PaymentCountItem value = null;
							// Without a payment-count record for this product, no bonus line is
							// added.
							if (mPcData.CashPaymentCountDic.TryGetValue(data.ProductKey, out value) == true)
							{
								// Each rule tests the purchase about to be made (Count + 1). With
								// subValue0 = 3: CONTINUE_COUNT matches only when Count is 2,
								// PERIOD_COUNT matches at the 3rd, 6th and 9th purchases, and
								// REPEAT_ALL matches at the 3rd and every purchase after it.
								if (value.Type == PaymentCountType.CONTINUE_COUNT && (value.Count + 1) == subValue0)
								{
									strBuilder_1.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
								else if (value.Type == PaymentCountType.PERIOD_COUNT && (value.Count + 1) % subValue0 == 0)
								{
									strBuilder_1.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
								else if (value.Type == PaymentCountType.REPEAT_ALL && (value.Count + 1) >= subValue0)
								{
									strBuilder_1.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
							}
						}
					}

					break;
				case ShopFunctionType.FIRST_PAYMENT_COUNT_BONUS:	// 최초 구매수량증가
					{
						// The first-payment record is looked up in the dictionary that matches the
						// shop type. Value[0] is the multiplier, and it is shown only when it is 2
						// or more.
						if (data.ShopType == ShopType.CashShop)
						{
							if (mPcData.CashFirstPaymentDic.ContainsKey(data.ProductKey) == false)
							{
								// Clears stale bonus text here because Additional is written at
								// the end only when some line was gathered.
								bundleData.Additional.text = string.Empty;
								if (data.Function[i].Value[0] >= 2)
								{
									// N배 증가하고 솔라AD 충전
									strBuilder_1.AppendLine(M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_FIRST_PAYMENT, data.Function[i].Value[0]));
								}
							}
						}
						else if (data.ShopType == ShopType.PackageShop)
						{
							if (mPcData.CoinFirstPaymentDic.ContainsKey(data.ProductKey) == false &&
								data.Function[i].Value[0] >= 2)
							{
								strBuilder_1.AppendLine(M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_FIRST_PAYMENT, data.Function[i].Value[0]));
							}
						}
					}
					break;
				case ShopFunctionType.GUILD_WAR_RANK_LIMIT:
					{
						long serverValue = data.Function[i].Value[0];
						// A rank of 0 also locks. Otherwise a higher rank number locks: with
						// serverValue 10, rank 12 locks and rank 5 is open.
						if (this.GuildWarBeforeRank == 0 || this.GuildWarBeforeRank > serverValue)
						{
							strBuilder_0.AppendLine(M2Util.OutputStringFormat(M2StrID.GUILD_SHOP_POPUP_REQUIRE_RANK_BUY_ENABLE,
																				serverValue));
						}
					}

					break;
				case ShopFunctionType.GUILD_LEVEL_LIMIT:
					{
						int serverValue = data.Function[i].Value[0];
						// A guild level of 0, or any level below the required one, locks the item.
						if (this.GuildLevel == 0 || this.GuildLevel < serverValue)
						{
							strBuilder_0.AppendLine(M2Util.OutputStringFormat(M2StrID.GUILD_SHOP_POPUP_REQUIRE_LEVEL_BUY_ENABLE,
																				serverValue));
						}
					}
					break;

				case ShopFunctionType.RESET_COST:
					{
						// Unlike REMAIN_DAY, no timer reset is done when there is no reset time.
						if (this.HasChangeCostResetTime(data))
						{
							bundleData.SafeCoroutine(bundleData.Co_SetChangeCost());
						}
					}
					break;

				case ShopFunctionType.PC_LEVEL:
					{
						int serverValue = data.Function[i].Value[0];
						// Compared against the highest level among the player's classes.
						if (this.GetHighestPcClassLevel() < serverValue)
						{
							strBuilder_0.AppendLine(M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_REQUIRE_PC_LEVEL_BUY_ENABLE,
																				serverValue));
						}
					}
					break;

				case ShopFunctionType.PC_LEVEL_LIMIT:
					{
						int serverValue0 = data.Function[i].Value[0];
						int serverValue1 = data.Function[i].SubValue[0];
						int highestPcClassLevel = this.GetHighestPcClassLevel();
						// Open only inside the inclusive range Value[0]..SubValue[0], while the
						// message names only the upper bound. With 10..30: level 5 locks, 20 is
						// open, 35 locks.
						if (highestPcClassLevel < serverValue0 ||
							highestPcClassLevel > serverValue1)
						{
							strBuilder_0.AppendLine(M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_OVER_PC_LEVEL_BUY_LIMIT,
																				serverValue1));
						}
					}
					break;
			}
		}

		// LockRoot is only switched on here, never off, when the list is empty.
		if (strBuilder_0.Length > 0)
		{
			// Drops the last character that AppendLine added to the final line.
			strBuilder_0.Remove(strBuilder_0.Length - 1, 1);   // 마지막 줄 \n 제거
			bundleData.LockRoot.SetActive(true);
			bundleData.LockDesc.text = strBuilder_0.ToString();
		}

		if (strBuilder_1.Length > 0)
		{
			strBuilder_1.Remove(strBuilder_1.Length - 1, 1);   // 마지막 줄 \n 제거
			bundleData.Additional.text = strBuilder_1.ToString();
		}
	}

	/// <summary>
	/// Gacha version: it handles only the timer and bonus entries, writes bonus lines to
	/// BuyPeriodLabel, and starts the timer through StartFreeRemainDay without stopping earlier
	/// coroutines.
	/// </summary>
	public void CheckShopFunctionForGachaShopBundleData(SaleDataBase data, GachaShopData bundleData)
	{
		StringBuilder stringBuilder = new StringBuilder();

		for (int i = 0; i < data.Function.Count; ++i)
		{
			ShopFunctionType functionType = data.Function[i].Function;

			switch (functionType)
			{
				case ShopFunctionType.REMAIN_DAY:			// 무과금 아이템 갱신시간
					{
						if (this.HasFreeResetTime(data))
						{
							bundleData.StartFreeRemainDay();
						}
						else
						{
							bundleData.SetFreeRemainDay(System.TimeSpan.Zero);
						}
					}
					break;
				case ShopFunctionType.BUY_ITEM:				// 아이템 구입 수량 보너스
				case ShopFunctionType.BUY_ITEM_BUNDLE:
					{
						for (int j = 0; j < data.Function[i].StrValue.Length; ++j)
						{
							string strvalue = data.Function[i].StrValue[j];

							if (strvalue.IsNullOrEmtpyOrZero())
							{
								continue;
							}

							Item_Data item = M2TableDB.Item.GetDataByNAME(strvalue);
							int purchaseType = (int)item.ID;
							int subValue0 = data.Function[i].SubValue[j];
							PaymentCountItem value = null;
							if (mPcData.CashPaymentCountDic.TryGetValue(data.ProductKey, out value) == true)
							{
								if (value.Type == PaymentCountType.CONTINUE_COUNT && (value.Count + 1) == subValue0)
								{
									stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
								else if (value.Type == PaymentCountType.PERIOD_COUNT && (value.Count + 1) % subValue0 == 0)
								{
									stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
								else if (value.Type == PaymentCountType.REPEAT_ALL && (value.Count + 1) >= subValue0)
								{
									stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_ADD_BONUS,
										GItemHelper.GetName(purchaseType), data.Function[i].Value[0]));
								}
							}
						}
					}

					break;
			}
		}

		if (stringBuilder.Length > 0)
		{
			// Same trailing-character trim as in the bundle version.
			stringBuilder.Remove(stringBuilder.Length - 1, 1);   // 마지막 줄 \n 제거
			bundleData.BuyPeriodLabel.text = stringBuilder.ToString();
		}
	}

	/// <summary>
	/// Package version: it writes each lock straight into LockDesc, so a later PC_LEVEL_LIMIT lock
	/// replaces the VIP message when both apply.
	/// </summary>
	public void CheckShopFunctionForPackageBundleData(SalePackageDataBase data, UIPackageBundleData bundleData)
	{
		// VIP 레밸 제한
		if (data.VipLevelLimit > Player.Instance.VipLevel)
		{
			bundleData.LockRoot.SetActive(true);
			string message = M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_REQUIRE_VIP_LEVEL_BUY_ENABLE, data.VipLevelLimit);
			bundleData.LockDesc.text = M2Util.OutputStringFormat(M2StrID.BOLD_TEXT, message);
		}

		// Checked once before the loop, so the bonus cases know a PURCHASE_TYPE entry exists
		// anywhere in the list, whatever its position.
		bool hasPurchaseCount = this.HasShopFunction(data, ShopFunctionType.PURCHASE_TYPE);

		for (int i = 0; i < data.Function.Count; ++i)
		{
			ShopFunctionType functionType = data.Function[i].Function;

			switch (functionType)
			{
				case ShopFunctionType.PURCHASE_TYPE:		// 구입 방법 제한
					{
						this.CheckPurchaseType(data, i, bundleData.PurchaseCountRoot);
					}
					break;
				case ShopFunctionType.BUY_ITEM:				// 아이템 구입 수량 보너스
				case ShopFunctionType.BUY_ITEM_BUNDLE:
				case ShopFunctionType.PC_BUY_ITEM:
					{
						if (hasPurchaseCount == false)
						{
							// Shows the plain payment count only when no PURCHASE_TYPE entry takes
							// over that label.
							int value = this.GetPaymentCount(data);
							bundleData.PurchaseCountRoot.SetActive(true);
							bundleData.PurchaseCount.text = M2Util.OutputStringFormat(M2StrID.SHOP_FUNCTION_PURCHASE_TYPE_NO_LIMIT, value);
						}
					}
					break;

				case ShopFunctionType.PC_LEVEL_LIMIT:
					{
						int serverValue0 = data.Function[i].Value[0];
						int serverValue1 = data.Function[i].SubValue[0];
						int highestPcClassLevel = this.GetHighestPcClassLevel();
						if (highestPcClassLevel < serverValue0 ||
							highestPcClassLevel > serverValue1)
						{
							bundleData.LockRoot.SetActive(true);
							string message = M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_OVER_PC_LEVEL_BUY_LIMIT, serverValue1);
							bundleData.LockDesc.text = M2Util.OutputStringFormat(M2StrID.BOLD_TEXT, message);
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// Returns false only when the product key is already recorded for a cash or package shop; any
	/// other shop type counts as a first purchase.
	/// </summary>
	public bool IsFirstPurchase(SaleDataBase data)
	{
		if (data.ShopType == ShopType.CashShop)
		{
			if (mPcData.CashFirstPaymentDic.ContainsKey(data.ProductKey))
			{
				return false;
			}
		}
		else if (data.ShopType == ShopType.PackageShop)
		{
			if (mPcData.CoinFirstPaymentDic.ContainsKey(data.ProductKey))
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// True only when a record exists, its AcquireStep list is present, index is below its count
	/// and that step is flagged.
	/// </summary>
	public bool IsReceivedPackageStep(int productKey, int index)
	{
		if (mPcData.PackageCheckLevelDic.ContainsKey(productKey))
		{
			SytaVia.PackageCheckData packageCheckData = mPcData.PackageCheckLevelDic[productKey];
			if (packageCheckData.AcquireStep != null)
			{
				if (index < packageCheckData.AcquireStep.Count)
				{
					if (packageCheckData.AcquireStep[index] == true)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Stored in mPcData and later read by CheckShopCondWhenEnterLobby for RETURN_PLAYER entries.
	/// </summary>
	public void SetEndReturnPlayerCheckTime(System.DateTime time)
	{
		mPcData.SetEndReturnPlayerCheckTime(time);
	}


	/// <summary>
	/// Read by CheckShopCondWhenEnterLobby for ACQUISITION_CONDITIONS entries.
	/// </summary>
	public void SetNewPlayerCheckTime(System.DateTime time)
	{
		mPcData.SetNewPlayerCheckTime(time);
	}


	/// <summary>
	/// 상점 증가 수치를 추가합니다. 누적 : += / 고정 : =
	/// </summary>
	/// <param name="type">증가 대상</param>
	/// <param name="increment">증가량</param>
	public void AddCondAccumulateIncrement(AccumulateType type, int increment = 1)
	{
		if (this.CondAccumulateIncrementDic.ContainsKey(type) == true)
		{
			// After RemoveCondAccumulateIncrement the key stays at 0, so the next add starts again
			// from the increment. For example, 0 + 3 = 3.
			this.CondAccumulateIncrementDic[type] += increment;
		}
		else
		{
			this.CondAccumulateIncrementDic[type] = increment;
		}
	}

	/// <summary>
	/// 상점 증가 수치를 구합니다.
	/// </summary>
	/// <param name="type">증가 대상</param>
	private int GetCondAccumulateIncrement(AccumulateType type)
	{
		// Never returns less than 1. A missing, zero or negative entry yields 1, so every check
		// moves progress forward by at least one.
		int result = 0;
		if (this.CondAccumulateIncrementDic.TryGetValue(type, out result) && result > 0)
		{
			return result;
		}

		return 1;
	}

	public void RemoveCondAccumulateIncrement(AccumulateType type)
	{
		// Resets the value to zero instead of removing the key, which GetCondAccumulateIncrement
		// then treats as 1.
		this.CondAccumulateIncrementDic[type] = 0;
	}

	/// <summary>
	/// 상점  예약리스트에 아이템을 추가합니다. (노출이 필요한 시점에 팝업을 오픈하도록 예약 처리)
	/// </summary>
	/// <param name="data">상점 아이템</param>
	public void ReserveShopCondAccumulate(SalePackageDataBase data)
	{
		// Contains keeps the reserved list free of duplicates.
		if (!mReservedShopCondAccumulateList.Contains(data))
		{
			mReservedShopCondAccumulateList.Add(data);
		}
	}

	/// <summary>
	/// 상점 누적예약 목록에 갱신합니다. (노출이 필요한 시점에 팝업을 오픈하도록 예약 처리)
	/// </summary>
	/// <param name="types">상점 누적 조건</param>
	public void ReserveShopCondAccumulate(params AccumulateType[] types)
	{
		// Building the list advances the stored progress and resets the increments, so reserving
		// uses up the pending increment for these types.
		var list = this.GetShopCondAccumulateList(types);

		if (list.Count > 0)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				if (!mReservedShopCondAccumulateList.Contains(list[i]))
				{
					mReservedShopCondAccumulateList.Add(list[i]);
				}
			}
		}
	}

	/// <summary>
	/// 상점 누적예약 목록을 Value, SubValue값을 참조하여 갱신 (예약 X, 즉시 팝업 처리)
	/// </summary>
	/// <param name="value">타입별 값1</param>
	/// <param name="subValue">타입별 값2</param>
	/// <param name="types">AccumulateType</param>
	public List<SalePackageDataBase> ReserveShopCondAccumulate(int value, int subValue, params AccumulateType[] types)
	{
		/*
		현재 시점에서 조건과 맞는 냐, 결제 대기여부를 판단하여 팝업 오픈하도록 예약
		 */
		var list = this.GetExtendShopCondAccumulateList(value, subValue, types);

		if (list.Count > 0)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				if (!mReservedShopCondAccumulateList.Contains(list[i]))
				{
					mReservedShopCondAccumulateList.Add(list[i]);
				}
			}
		}

		// Returns the shared reserved list itself, including entries reserved earlier, not just
		// those added by this call.
		return this.mReservedShopCondAccumulateList;
	}

	/// <summary>
	/// 상점 예약 리스트 체크하여 popup 오픈 시지.
	/// </summary>
	public void OpenShopCondAccumulate()
	{
		//튜토리얼 체크
		if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
		{
			//튜토리얼중에는 노출하지 않는다.
			return;
		}

		// Hands the shared reserved list itself to the popup page.
		if (mReservedShopCondAccumulateList.Count > 0)
		{
			var pageData = new PagePackagePopup.PageData(mReservedShopCondAccumulateList, null);
			M2.UI.PushAdditivePage(UIPageKind.Page_PackagePopup, pageData);
		}
	}

	/// <summary>
	/// 상점 누적이 달성되었는지를 체크하도록 Hook
	/// </summary>
	public void CheckShopCondAccumulate(params AccumulateType[] types)
	{
		//튜토리얼 체크
		if (GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE))
		{
			//튜토리얼 시(-스킵 가능 여부 상관없이) 팝업 노출 안함.
			return;
		}

		// Returning early in either tutorial check leaves the stored increments in place, so they
		// are counted at the next check.
		if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
		{
			//튜토리얼중에는 노출하지 않는다.
			return;
		}

		// Shows the packages at once, without going through the reserved list.
		var list = this.GetShopCondAccumulateList(types);
		if (list.Count > 0)
		{
			var pageData = new PagePackagePopup.PageData(list, null);
			M2.UI.PushAdditivePage(UIPageKind.Page_PackagePopup, pageData);
		}
	}

	/// <summary>
	/// Reserves in a fixed order before opening: accumulate types, then the extended level/chapter
	/// types, then time-limited new/return-player packages. The single popup then covers all of
	/// them.
	/// </summary>
	public void CheckShopCondWhenEnterLobby()
	{
		//튜토리얼 체크
		if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
		{
			//튜토리얼중에는 노출하지 않는다.
			return;
		}

		//예약시점에 호출조건을 체크하므로 예약을 먼저 돌린다.
		this.ReserveShopCondAccumulate(AccumulateType.TOTAL_SOLARTICKET_PAID, AccumulateType.TOTAL_EVENT_POINT);
		//2개 동시 쓰인 특수한 유형 별도 체크함수 사용
		this.ReserveShopCondAccumulate(0, 0, AccumulateType.TOTAL_PCLEVEL, AccumulateType.TOTAL_CHAPTER);

		// Scans every package. A package holding both entry kinds may be reserved twice, which the
		// reserve method ignores.
		foreach (var kv in TableDataMgr.Instance.SalePackageTable)
		{
			var data = kv.Value;
			for (int i = 0; i < data.Function.Count; ++i)
			{
				if (data.Function[i].Function == ShopFunctionType.ACQUISITION_CONDITIONS ||
					data.Function[i].Function == ShopFunctionType.RETURN_PLAYER)
				{
					// ACQUISITION_CONDITIONS reads the new-player time and RETURN_PLAYER
					// reads the return-player end time. A package is reserved while that time is still
					// now or later.
					System.DateTime checkTime = System.DateTime.MinValue;
					if (data.Function[i].Function == ShopFunctionType.ACQUISITION_CONDITIONS)
					{
						checkTime = mPcData.NewPlayerCheckTime;
					}
					else if (data.Function[i].Function == ShopFunctionType.RETURN_PLAYER)
					{
						checkTime = mPcData.EndReturnPlayerCheckTime;
					}

					if (checkTime >= TimeUtil.GetCurrentDateTime())
					{
						// Applies the daily-off and purchasable checks, but not the purchase-count
						// check that AddShopCondAccumulateList uses.
						if (!this.IsTodayOffPackage(data) && this.IsPurchaseableShopItem(data, false))
						{
							this.ReserveShopCondAccumulate(data);
						}
					}
				}
			}
		}

		//1차 상점 팝업 오픈
		this.OpenShopCondAccumulate();
	}

	/// <summary>
	/// 상점 탭에 필수값 정보를 입력하여 결과를 요청하기 위해 사용
	/// </summary>
	public void CheckShopCondAccumulateWithPostProcess(AccumulateType type, System.Action postProcess)
	{
		//튜토리얼 체크
		if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
		{
			//튜토리얼중에는 노출하지 않는다.
			return;
		}

		// The continuation is handed to the page when a popup is shown, and runs immediately when
		// nothing qualifies.
		var list = this.GetShopCondAccumulateList(type);
		if (list.Count > 0)
		{
			var pageData = new PagePackagePopup.PageData(list, postProcess);
			M2.UI.PushAdditivePage(UIPageKind.Page_PackagePopup, pageData);
		}
		else
		{
			if (postProcess != null)
			{
				postProcess();
			}
		}
	}

	/// <summary>
	/// 조건을 체크하여 팝업을 보여줄 상점 아이템의 리스트를 돌려준다.
	/// 실제로 팝업을 보여줄지는 별도처리로 결정한다.
	/// </summary>
	/// <param name="types"></param>
	/// <returns></returns>
	private List<SalePackageDataBase> GetShopCondAccumulateList(params AccumulateType[] types)
	{
		// For each active package and each requested type, finds the first accumulate entry naming
		// that type. It adds the pending increment to the package's progress and tests whether a
		// threshold was crossed.
		List<SalePackageDataBase> result = new List<SalePackageDataBase>();

		var iter = TableDataMgr.Instance.SalePackageTable.GetEnumerator();
		var currentTime = TimeUtil.GetCurrentDateTime();

		while (iter.MoveNext())
		{
			var data = iter.Current.Value;

			// Packages outside their StartDate..EndDate window, bounds included, are ignored.
			if (currentTime < data.StartDate || currentTime > data.EndDate)
			{
				continue;
			}

			for (int i = 0; i < types.Length; ++i)
			{
				AccumulateType type = types[i];

				for (int j = 0; j < data.Function.Count; ++j)
				{
					ShopFunctionData index = data.Function[j];

					if (index.Function != ShopFunctionType.ACCUMULATE_NUMBER &&
						index.Function != ShopFunctionType.ACCUMULATE_INTERVAL)
					{
						continue;
					}

					// The table text must match the enum name, compared after upper-casing the
					// table side.
					if (index.StrValue[0].ToUpper() != type.ToString())
					{
						continue;
					}

					// TOTAL_SOLARTICKET_PAID 인 경우 솔라패스 구매한 적이 있는 유저만 할인상점 오픈한다
					if (type == AccumulateType.TOTAL_SOLARTICKET_PAID)
					{
						// Skipped only when both assets are below SubValue[0]. With 100 required,
						// CASH 50 and POINT 120 passes. The break leaves progress for this type
						// untouched.
						int subValue = index.SubValue[0];
						if (GetAsset(ItemCategory.CASH) < subValue && GetAsset(ItemCategory.POINT) < subValue)
						{
							break;
						}
					}

					// Progress is written back locally whether or not a popup results.
					int beforeProgress = GetPackageAccumulateCount(data);
					int afterProgress = beforeProgress;
					afterProgress += GetCondAccumulateIncrement(type);

					// 계산된 누적치를 로컬에 갱신. 서버로부터 정보가 갱신될 때 다시 받아오므로 싱크에 큰 문제는 재접속 및 갱신 지점에서 해결됨.
					SetPackageAccumulateCount(data, afterProgress);

					// Fires when this step crosses a listed count. With Value {5, 10}, going from
					// 4 to 6 crosses 5. Zero slots are skipped.
					if (index.Function == ShopFunctionType.ACCUMULATE_NUMBER)
					{
						for (int j2 = 0; j2 < index.Value.Length; ++j2)
						{
							int count = index.Value[j2];
							if (count == 0)
							{
								continue;
							}

							if (beforeProgress < count && afterProgress >= count)
							{
								AddShopCondAccumulateList(ref result, data);
								break;
							}
						}
					}
					else if (index.Function == ShopFunctionType.ACCUMULATE_INTERVAL)
					{
						for (int j2 = 0; j2 < index.Value.Length; ++j2)
						{
							int count = index.Value[j2];
							if (count == 0)
							{
								continue;
							}

							// Targets the next multiple above beforeProgress. With count 5 and
							// before 7: loopCount 1, target 10, so after 10 fires and after 9 does
							// not. With before 10 the target becomes 15.
							int loopCount = beforeProgress / count;
							int triggeredCount = count * (loopCount + 1);

							if (beforeProgress < triggeredCount && afterProgress >= triggeredCount)
							{
								AddShopCondAccumulateList(ref result, data);
								break;
							}
						}
					}

					// 한 유형에 대한 처리가 한번만 호출되면 됨. 중복 조건 체크 방지
					break;
				}
			}
		}

		// Increments for every requested type are reset after the scan, even when no package
		// matched.
		for (int i = 0; i < types.Length; ++i)
		{
			this.RemoveCondAccumulateIncrement(types[i]);
		}

		return result;
	}

	/// <summary>
	/// 조건을 체크하여 팝업을 보여줄 상점 아이템의 리스트를 돌려준다.
	/// 실제로 팝업을 보여줄지는 별도처리로 결정한다.
	/// </summary>
	/// <param name="value"></param>
	/// <param name="subValue"></param>
	/// <param name="types"></param>
	/// <returns></returns>
	private List<SalePackageDataBase> GetExtendShopCondAccumulateList(int value, int subValue, params AccumulateType[] types)
	{
		// Unlike the base builder, nothing is accumulated here. A matching ACCUMULATE_EXTEND entry
		// either holds now or it does not, and when it holds, progress is set straight to
		// Value[0].
		List<SalePackageDataBase> result = new List<SalePackageDataBase>();

		var iter = TableDataMgr.Instance.SalePackageTable.GetEnumerator();
		var currentTime = TimeUtil.GetCurrentDateTime();

		while (iter.MoveNext())
		{
			var data = iter.Current.Value;

			if (currentTime < data.StartDate || currentTime > data.EndDate)
			{
				continue;
			}

			for (int i = 0; i < types.Length; ++i)
			{
				AccumulateType type = types[i];

				for (int j = 0; j < data.Function.Count; ++j)
				{
					ShopFunctionData index = data.Function[j];

					if (index.Function != ShopFunctionType.ACCUMULATE_EXTEND)
					{
						continue;
					}

					if (index.StrValue[0].ToUpper() != type.ToString())
					{
						continue;
					}

					bool isAccomplished = false;

					if (type == AccumulateType.TOTAL_CPKING_STAGE || type == AccumulateType.TOTAL_ENCOUNTERBOSS_STAGE || type == AccumulateType.TOTAL_ENCOUNTERBOSS_DAILY_STAGE)
					{
						// Stage types need the passed value to equal Value[0] exactly.
						isAccomplished = (value == index.Value[0]);
					}
					else if (type == AccumulateType.TOTAL_PCLEVEL)
					{
						//타운 레벨 체크
						if (Player.Instance.TownLevel == index.Value[0])
						{
							// Requires the town level to equal Value[0] and the DROP_POINT asset
							// to be below SubValue[0].
							isAccomplished = GetAsset(ItemCategory.DROP_POINT) < index.SubValue[0];
						}
					}
					else if (type == AccumulateType.TOTAL_CHAPTER)
					{
						//타운 레벨 체크
						if (Player.Instance.TownLevel == index.Value[0])
						{
							// Holds when either CASH or POINT is below SubValue[0]. With 100
							// required, CASH 150 and POINT 80 holds.
							isAccomplished = GetAsset(ItemCategory.CASH) < index.SubValue[0];
							if (!isAccomplished)
							{
								isAccomplished = GetAsset(ItemCategory.POINT) < index.SubValue[0];
							}
						}
					}

					if (isAccomplished == true)
					{
						this.SetPackageAccumulateCount(data, index.Value[0]);

						// A package with a purchase-type record is added only once its purchase
						// window has expired (remaining time zero or less); without a record it is
						// added straight away.
						if (mPcData.PackagePurchaseTypeDic.ContainsKey(data.ProductKey) == true)
						{
							var item = mPcData.PackagePurchaseTypeDic[data.ProductKey];

							var timeSpan = TimeUtil.GetDiffRemainTime(item.ExpirePurchaseTime);

							if (timeSpan <= System.TimeSpan.Zero)
							{
								AddShopCondAccumulateList(ref result, data);
							}
						}
						else
						{
							AddShopCondAccumulateList(ref result, data);
						}
					}

					// 한 유형에 대한 처리가 한번만 호출되면 됨. 중복 조건 체크 방지
					break;
				}
			}
		}

		for (int i = 0; i < types.Length; ++i)
		{
			this.RemoveCondAccumulateIncrement(types[i]);
		}

		return result;
	}

	/// <summary>
	/// A package joins the list only if it isn't switched off for today, can be bought, passes the
	/// purchase-count check and isn't already listed.
	/// </summary>
	private bool AddShopCondAccumulateList(ref List<SalePackageDataBase> list, SalePackageData data)
	{
		if (!IsTodayOffPackage(data) && IsPurchaseableShopItem(data, false)
			&& CheckPurchaseCountFunc(data) && !list.Contains(data))
		{
			list.Add(data);
			return true;
		}

		return false;
	}

	/// <summary>
	/// 서버에서 받은 아이템 구매 수량 정보 저장
	/// </summary>
	/// <param name="packet"></param>
	public void SetBuyItemCount(GCBuyItemCountAnsPacket packet)
	{
		// Both counters are replaced by the server values, not added to them.
		this.mPcData.PackageItemBuyCount = packet.PackageBuyCount;
		this.mPcData.CashItemBuyCount = packet.CashBuyCount;
	}

	/// <summary>
	/// 패키지 챕터 보너스 구매 수량 리턴
	/// </summary>
	/// <returns>패키지 챕터 보너스 구매 수량</returns>
	public int GetPackageItemBuyCount()
	{
		return mPcData.PackageItemBuyCount;
	}

	/// <summary>
	/// 캐쉬팩 챕터 보너스 구매 수량 리턴
	/// </summary>
	/// <returns>캐쉬팩 챕터 보너스 구매 수량</returns>
	public int GetCashItemBuyCount()
	{
		return mPcData.CashItemBuyCount;
	}

	public int GetAllPurchaseBuyCount()
	{
		// The total used by BUY_ALL_ITEM_COUNT entries whose StrValue[0] is "ALL".
		return this.mPcData.PackageItemBuyCount + this.mPcData.CashItemBuyCount;
	}

	/// <summary>
	/// With no count-type entry, it passes. Otherwise entries are read in order: the first
	/// PURCHASE_COUNT entry decides alone, while the two buy-count kinds return true on success and
	/// otherwise move on to the next entry. It returns false when nothing succeeds.
	/// </summary>
	private bool CheckPurchaseCountFunc(SaleDataBase data)
	{
		if (!this.HasShopFunction(data, ShopFunctionType.PURCHASE_COUNT)
			&& !this.HasShopFunction(data, ShopFunctionType.BUY_ITEM_COUNT)&& !this.HasShopFunction(data, ShopFunctionType.BUY_ALL_ITEM_COUNT))
		{ return true; }

		for (int i = 0; i < data.Function.Count; ++i)
		{
			if (data.Function[i].Function == ShopFunctionType.PURCHASE_COUNT)
			{
				int key;
				// TryParse leaves key at 0 when the text isn't a number, so key 0 is looked up.
				int.TryParse(data.Function[i].StrValue[0], out key);
				return mPcData.PackagePurchaseTypeDic.ContainsKey(key) && mPcData.PackagePurchaseTypeDic[key].PurchaseCount > 0;
			}
			else if (data.Function[i].Function == ShopFunctionType.BUY_ITEM_COUNT)
			{
				if (CheckBuyItemCountFunc(data, i))
				{
					return true;
				}
			}
			else if (data.Function[i].Function == ShopFunctionType.BUY_ALL_ITEM_COUNT)
			{
				// Case-sensitive name match. For example, Value[0] 3 with 3 cash-shop purchases
				// passes.
				if (string.Compare(data.Function[i].StrValue[0], "CashShop") == 0)
				{
					if (GetCashItemBuyCount() >= data.Function[i].Value[0])
					{
						return true;
					}
				}
				else if (string.Compare(data.Function[i].StrValue[0], "PackageShop") == 0)
				{
					if (GetPackageItemBuyCount() >= data.Function[i].Value[0])
					{
						return true;
					}
				}
				else if (string.Compare(data.Function[i].StrValue[0], "ALL") == 0)
				{
					if (GetAllPurchaseBuyCount() >= data.Function[i].Value[0])
					{
						return true;
					}
				}
			}
		}

		return false;
	}
}

/*
 * Shows the building search results for one category as a scrolling list with a countdown, and
 * lets the player buy or claim an entry. SetPageData stores the category, and each enable runs
 * ResetUI, which copies and sorts the player's results, sets the title and starts the timer.
 * Clicking an entry opens a detail popup for that reward type, and the popup's confirm callback
 * runs SendCGBuyGoodsReqPacket. On success, replies come back through HandlePacket and refresh the
 * rows in place. Packets registered in Awake either close the page or play the land acquisition
 * cutscene, and the countdown closes the page when the results expire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

public class PageSearchResult : PageViewWithPageWindow
{
	/// <summary>
	/// Page argument carrying the building category whose search results the page lists.
	/// </summary>
	public class PageData : PageBaseData
	{
		public BuildingCategory Category;
		public PageData(BuildingCategory category) : base(UIPageKind.Page_SearchResult)
		{
			this.Category = category;
		}
	}

	public UIRecyclingContent RecyclingContent;
	public UILabel Timer;
	public UISlider TimerSlider;

	public BuildingCategory Category { get; private set; }

	/// <summary>
	/// Index of the last entry sent for purchase; it is -1 after ResetUI and is not set for land
	/// purchases.
	/// </summary>
	[System.NonSerialized]
	public int BuyKey;
	[System.NonSerialized]
	public Fx BuyFx;
	/// <summary>
	/// The page's own list of the player's search results for Category, refilled and sorted in
	/// ResetUI.
	/// </summary>
	[System.NonSerialized]
	public List<int, RewardObject> SearchResultList = new List<int, RewardObject>();

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_SearchResult;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// Category is taken from the page argument, which is expected to be this page's PageData.
		PageData buildingData = pageData as PageData;
		this.Category = buildingData.Category;
	}

	public override void OnPostEnable()
	{
		ResetUI();
	}

	public override void OnPreDisable()
	{
		// The building info page may be open under this one; if so, its category button is
		// refreshed as this page closes.
		var basePageInfo = M2.UI.GetAdditivePage(UIPageKind.Page_BuildingInfo) as PageBuildingInfo;
		if (basePageInfo != null)
		{
			basePageInfo.UpdateBuildingCategoryButton();
		}
	}

	public override void OnChangePage(UIPageKind pageView)
	{
		// Stops the purchase effect once another additive page is current, so it does not keep
		// playing over that page.
		if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_SearchResult)
		{
			Fx.StopImmediately(ref BuyFx);
		}
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return OnClickClose;
		}
	}
	
	public override void OnDisable()
	{
		// The effect is stopped before the base teardown so it is not left playing after the page
		// is disabled.
		Fx.StopImmediately(ref BuyFx);
		base.OnDisable();
	}

	private void Awake()
	{
		// Registers handlers, tied to this page, for packets the server sends for land creation,
		// building data refresh and the start and end of a search.
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_CreateLandPacketId, CreateLandPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_StartSearchAnsPacketId, StartSearchAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_EndSearchAnsPacketId, EndSearchAnsPacketHandler);
	}

	private void ResetUI()
	{
		// No purchase is pending when the page is rebuilt.
		BuyKey = -1;

		string title = string.Empty;
		// Categories other than these three keep an empty title.
		switch (Category)
		{
		case BuildingCategory.INN:
			title = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_TITLE_INN, StringType.UI);
			break;
		case BuildingCategory.Nexus:
			title = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_TITLE_PROBE, StringType.UI);
			break;
		case BuildingCategory.MARKET:
			title = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_TITLE_SHOP, StringType.UI);
			break;
		}
		UpdateTitleLabelInfo(title);

		// Cleared first so entries from an earlier opening or another category do not remain.
		SearchResultList.Clear();
		List<int, RewardObject> resultList = Player.Instance.GetSearchResultList(Category);
		for (int i = 0; i < resultList.Count; ++i)
		{
			SearchResultList.Add(resultList[i].Key, resultList[i].Value);
		}
		Player.Instance.SortBuildingSearch(SearchResultList);

		// true scrolls back to the first row, because the list content has just been replaced.
		UpdateUI(true);
	}

	private void UpdateUI(bool resetPosition)
	{
		// Every refresh restarts the countdown from the player's stored expiry time for this
		// category.
		UpdateTimer();

		if (resetPosition)
		{
			// A reset redraws the rows and scrolls back to the start; otherwise ResetChild only refreshes
			// the rows in place, keeping the scroll position after a purchase.
			RecyclingContent.SortAlphabetically();
		}
		else
		{
			RecyclingContent.ResetChild();
		}
	}

	//////////////////////////////////////
	//	Timer

	private void UpdateTimer()
	{
		System.DateTime endTime = Player.Instance.GetSearchResultListExpiredTime(Category);
		// Stopping all coroutines first keeps only one countdown running, since UpdateUI is called
		// again after each click and each successful reply.
		StopAllCoroutines();
		StartCoroutine(Co_UpdateTimer(endTime));
	}

	private IEnumerator Co_UpdateTimer(System.DateTime endTime)
	{
		while (true)
		{
			// Remaining time until endTime; the loop ticks once per real second.
			var timeDiff = TimeUtil.GetDiffRemainTime(endTime);
			if (timeDiff.TotalSeconds > 0)
			{
				// Example: 1 h 2 min 5 s left shows as "01:02:05".
				Timer.text = string.Format(@"{0:00}:{1:00}:{2:00}", timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds);
				// The slider shows the fraction of the full goods lifetime still left: remaining
				// seconds divided by the lifetime in minutes and then by 60. With a 30-minute
				// lifetime and 900 s left, 900 / 30 / 60 = 0.5.
				TimerSlider.value = (float)timeDiff.TotalSeconds / M2SharedConfig.Instance.GOODS_ALIVE_MINUTES / 60;
				// A realtime wait, so the countdown keeps pace with the clock even when
				// Time.timeScale changes.
				yield return new WaitForSecondsRealtime(1);
			}
			else
			{
				// On expiry the page closes, the timeout is reported for this category, and the
				// coroutine ends.
				M2.UI.PopAdditivePage(UIPageKind.Page_SearchResult);
				GBuildingHelper.BuildingSearchResultTimeOut(Category);
				break;
			}
		}
	}

	//////////////////////////////////////
	//	OnEvent 	

	private void OnClickClose(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_SearchResult);
	}

	public void OnClickBundleData(RewardObject data, int index)
	{
		// A sold-out entry only shows a one-button notice; no popup opens and the rows are not
		// refreshed.
		if (data.SoldOut)
		{
			Fx.StopImmediately(ref BuyFx);

			var systemdialogData = new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ALREADY_BUY_ITEM, StringType.UI), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
			NotifyMgr.Instance.AddNotifyData(systemdialogData);
			return;
		}
		else 
		{
			// The entry sent to the server is fetched again from the player by category and index,
			// and the confirm callbacks pass that object rather than the clicked data.
			var rewardData = Player.Instance.GetSearchResult(Category, index);

			// Each reward type opens its own detail popup, and its confirm callback sends the
			// request and then closes that popup. The bool argument marks the entry as free when
			// its price category is NONE; a type not listed here opens nothing.
			if (data.Type == RewardType.STORAGE)
			{
				var npcData = data as RewardNpc;
				var param = new PageClassInfo.MarketNpcStoragePageData(new M2Client.NpcStorageData(npcData.NpcClassId), () =>
				{
					SendCGBuyGoodsReqPacket(Category, index, rewardData);

					M2.UI.PopAdditivePage(UIPageKind.Page_ClassInfo);
				}, rewardData.PriceType == ItemCategory.NONE, null);
				M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, param);
			}
			else if (data.Type == RewardType.LAND)
			{
				var landData = data as RewardLand;
				var param = new PageLandInfo.PopupLandInfoMarketData(null, new M2Client.LandData(landData), delegate(GameObject obj)
				{
					SendCGBuyGoodsReqPacket(Category, index, rewardData);

					M2.UI.PopAdditivePage(UIPageKind.Page_LandInfo);
				}, null);
				M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, param);
			}
			else if (data.Type == RewardType.EQUIPMENT || data.Type == RewardType.EQUIPMENTREF) 
			{
				var equipData = data as RewardEquipmentDetail;
				PageReward.MarketEquipPageData param = new PageReward.MarketEquipPageData(equipData, () =>
				{
					SendCGBuyGoodsReqPacket(Category, index, rewardData);

					M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
				}, rewardData.PriceType == ItemCategory.NONE);
				M2.UI.PushAdditivePage(UIPageKind.Page_Reward, param);
			}
			else if (data.Type == RewardType.ITEM || data.Type == RewardType.ITEMREF) 
			{
				var itemData = data as RewardItem;
				PageReward.MarketItemPageData param = new PageReward.MarketItemPageData(itemData, () =>
				{
					SendCGBuyGoodsReqPacket(Category, index, rewardData);

					M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
				}, rewardData.PriceType == ItemCategory.NONE);
				M2.UI.PushAdditivePage(UIPageKind.Page_Reward, param);
			}
		}

		// Runs for every click on an entry that is not sold out, right after the popup is pushed,
		// and refreshes the rows without moving the scroll position.
		UpdateUI(false);
	}

	/// <summary>
	/// Sends one buy or claim request for the entry at index, but only after a series of checks;
	/// any of them can end the call early with nothing sent.
	/// </summary>
	private void SendCGBuyGoodsReqPacket(BuildingCategory type, int index, RewardObject data)
	{
		if (data == null) return;

		// A price category of NONE means the entry costs nothing and is claimed rather than
		// bought.
		bool bModenatFree = data.PriceType == ItemCategory.NONE;

		if (!bModenatFree)
		{
			// The price becomes a value in the category of the first item table row for the price
			// type and is checked against the player's goods; if there is no row or the check
			// fails, nothing is sent.
			var foundTable = GItemHelper.GetFirstItemTableDataByCategory(data.PriceType);
            if( foundTable == null ) return;

			var dataValue = new ValueInfo(M2EnumHelper.ToEnumFast<ItemCategory>(foundTable.CATEGORY), data.Price);
			if (Player.Instance.CheckGoodsWithDialog(dataValue) == false)
			{
                return;
			}
		}

		// Capacity checks by type: NPC storage for storage rewards, a free land slot for land, and
		// equipment storage for equipment; items have no check here.
		if (data.Type == RewardType.STORAGE)
		{
			if (false == Player.Instance.CheckStorageCost(SytaVia.StorageType.NPC, true))
			{
				return;
			}
		}
		else if (data.Type == RewardType.LAND)
		{
			if (false == Player.Instance.CheckLandSlot(true))
			{
				return;
			}
		}
		else if (data.Type == RewardType.EQUIPMENT || data.Type == RewardType.EQUIPMENTREF)
		{
			if (false == Player.Instance.CheckStorageCost(StorageType.Equip, true))
			{
				return;
			}
		}

		if (bModenatFree)
		{
            // Land purchases leave BuyKey unchanged, as in the paid branch.
            if(data.Type != RewardType.LAND)
			    BuyKey = index;
			// Free entries use the get-goods request with a single id; replies to both kinds of
			// request go to HandlePacket.
			M2Share.Packet.CGPacket.CGGetGoodsReqPacket packet = new M2Share.Packet.CGPacket.CGGetGoodsReqPacket();
			packet.GetId = index;
			packet.Category = type;

			M2Network.GGameServer.Instance.Send(packet, HandlePacket);
		}
		else
		{
			// Paid entries use the buy request, and its id list here holds only this one index.
			var buyIdList = new List<int>();
			buyIdList.Add(index);
			if (data.Type != RewardType.LAND)
				BuyKey = index;
			M2Share.Packet.CGPacket.CGBuyGoodsReqPacket packet = new M2Share.Packet.CGPacket.CGBuyGoodsReqPacket();
			packet.BuyIdList = buyIdList;
			packet.Type = type;

			M2Network.GGameServer.Instance.Send(packet, HandlePacket);
		}
	}

	private void StartSearchAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCStartSearchAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCStartSearchAnsPacket;
		// When a search starts successfully the page closes; an error leaves it open.
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_SearchResult);
		}
	}

	private void EndSearchAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCEndSearchAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCEndSearchAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_SearchResult);
		}
	}

	/// <summary>
	/// The reply wraps a list of result packets; only buy and get answers are acted on, and any
	/// others are ignored.
	/// </summary>
	private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		var resultPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
		List<SytaVia.PacketBase> packetList = resultPacket.ResultList;
		for (int i = 0; i < packetList.Count; ++i)
		{
			SytaVia.PacketBase packet = packetList[i];
			switch ((M2Share.Packet.CGPacket.CGPacketId)packet.PacketId)
			{
			case M2Share.Packet.CGPacket.CGPacketId.GC_BuyGoodsAnsPacketId:
				BuyGoodsAnsPacketHandler(packet);
				break;
			case M2Share.Packet.CGPacket.CGPacketId.GC_GetGoodsAnsPacketId:
				GetGoodsAnsPacketHandler(packet);
				break;
			}
		}
	}

	private void BuyGoodsAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCBuyGoodsAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// On success the rows are redrawn in place and the stamp sound plays; a failed reply
			// changes nothing here.
			UpdateUI(false);

			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_39_STAMP);
		}
	}

	private void GetGoodsAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCGetGoodsAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCGetGoodsAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateUI(false);

			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_39_STAMP);
		}
	}

	public void RefreashBuildingDataAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// After a successful building data refresh, the page closes.
			M2.UI.PopAdditivePage(this.GetPageKind());
		}
	}

	private void CreateLandPacketHandler(SytaVia.PacketBase recvedPacket)
    {
		M2Share.Packet.CGPacket.GCCreateLandPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCCreateLandPacket;
		if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			
			var landIndex = recvPacket.NewLandData.LandIndex;
			// Queues a cutscene that plays the acquisition effect for the new land index, blocks
			// input while it runs, and calls PlayLandAcquireEffectEnd when it ends.
			var cutscene = new CutSceneEndFuncData(WorldMapController.Instance.Co_PlayLandAcquireEffect(landIndex), PlayLandAcquireEffectEnd, PriorityType.CUTSCENE_FIRST_PRIORITY);
			cutscene.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA);

			NotifyMgr.Instance.AddNotifyData(cutscene);
			// Processes the notify queue at once so the cutscene starts without waiting for the
			// next update.
			NotifyMgr.Instance.UpdateImmedeately();
		}
    }

	/// <summary>
	/// Cutscene end callback; fog is switched off only when the current world controller is the
	/// town.
	/// </summary>
	public void PlayLandAcquireEffectEnd(bool enable)
    {
		// 타운씬이면
		if(WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.TOWN)
			RenderSettings.fog = false;
	}
}

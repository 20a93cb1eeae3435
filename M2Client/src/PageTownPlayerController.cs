/*
 * Controls the town page while the player is in their own town or outpost. It registers the button
 * handlers and resets which widgets are visible, with content locks hiding the town map, guild,
 * friend and ranking buttons. It also refreshes the quest and guild indicators and moves between
 * town, outpost, town map and world map pages. Guild requests are sent with HandlePacket as the
 * callback. HandlePacket unpacks the answer's result list and sends each packet to its handler by
 * id.
 */
using System;
using M2;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class PageTownPlayerController : PageTownController
{
	public override void SetPageData(PageTown pageTown, PageBaseData pageData)
	{
		base.SetPageData(pageTown, pageData);
		HostPlayer.DestroyInstance();
	}

	public override void SetListener()
	{
		base.SetListener();
		// The lobby icon list calls this controller's UpdateUI back.
		mPageTown.LobbyIconList.SetListener(UpdateUI);
		mPageTown.GuildListener.onClick = OnClickGuild;
		mPageTown.ExpendableListener.onClick = OnClickCubeSummon;
		mPageTown.RankingListener.onClick = OnClickRank;
		mPageTown.CashShopListener.onClick = OnClickCashShop;
		mPageTown.GachaShopListener.onClick = OnClickGachaShop;
		mPageTown.ContentsMapListener.onClick = OnClickContentsMapShop;
		mPageTown.WorldListener.onClick = OnClickWorldShortcut;
		mPageTown.SpotRootListener.onClick = OnClickSpotRootShortcut;
	}

	private void CheckUnlockByEtherealBox()
	{
		string eTHEREALBOX_UNLOCK_CONDITION_STAGE = M2SharedConfig.Instance.ETHEREALBOX_UNLOCK_CONDITION_STAGE;
		if (!GStageHelper.IsClearStage(eTHEREALBOX_UNLOCK_CONDITION_STAGE))
		{
			Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(eTHEREALBOX_UNLOCK_CONDITION_STAGE);
			int spotIndex = GStageHelper.GetSpotIndex(dataByNAME.SPOT);
			int stageIndex = GStageHelper.GetStageIndex((int)dataByNAME.ID);
		}
	}

	public override void ResetUI()
	{
		base.ResetUI();
		mPageTown.OperationEventIconList.gameObject.SetActive(true);
		mPageTown.MiniQuestInfo.gameObject.SetActive(true);
		mPageTown.LobbyIconList.gameObject.SetActive(true);
		mPageTown.SlideMenu.gameObject.SetActive(true);
		mPageTown.SlideMenu.ResetSlide();
		// A button is hidden only when its lock state is HIDE. In any other locked state it stays
		// visible, and its click handler shows the lock dialog instead (OnClickGuild and
		// OnClickRank do this).
		mPageTown.TownMapListener.gameObject.SetActive(GContentLockHelper.GetContentsLockType(ContentsLock.HostTownMap) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
		mPageTown.MoveOutpostListener.gameObject.SetActive(true);
		mPageTown.GuildListener.gameObject.SetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Guild) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
		mPageTown.FriendListener.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Friend) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
		mPageTown.ExpendableListener.gameObject.SetActive(true);
		mPageTown.RankingListener.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Ranking) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
		mPageTown.CashShopListener.gameObject.SetActive(true);
		mPageTown.GachaShopListener.gameObject.SetActive(true);
		mPageTown.ContentsMapListener.gameObject.SetActive(true);
		mPageTown.SpotRootListener.gameObject.SetActive(true);
		mPageTown.WorldListener.gameObject.SetActive(true);
		mPageTown.SetSelecteSprite();
		mPageTown.LobbyIconList.UpdateIcons();
		mPageTown.CharacterLabel.text = M2Util.OutputString(M2StrID.TOWN_CHARACTER_LABEL, StringType.UI, true);
		// Friend and ranking buttons are placed at fixed local positions on every reset.
		mPageTown.FriendListener.transform.localPosition = new Vector3(80f, 80f);
		mPageTown.RankingListener.transform.localPosition = new Vector3(240f, 80f);
		// The town map and move-outpost buttons are restored to full alpha and enabled on every
		// reset.
		GUIHelper.UpdateButtonAlpha(mPageTown.TownMapListener, 1f);
		GUIHelper.UpdateButtonEnable(mPageTown.TownMapListener, true, true);
		GUIHelper.UpdateButtonAlpha(mPageTown.MoveOutpostListener, 1f);
		GUIHelper.UpdateButtonEnable(mPageTown.MoveOutpostListener, true, true);
		InteractionSystem.Instance.CloseInteractionUI();
	}

	public override void UpdateCheck()
	{
		base.UpdateCheck();
		CheckQuestIndicator();
		CheckGuildIndicator();
		mPageTown.OperationEventIconList.UpdateUI();
	}

	private void CheckQuestIndicator()
	{
		if (NotifyMgr.Instance != null)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
		}
	}

	private void CheckGuildIndicator()
	{
		// Nothing happens unless the player, notify and game server instances all exist.
		if (Player.Instance == null || NotifyMgr.Instance == null || GGameServer.Instance == null)
		{
			return;
		}
		GuildPosition guildPosition = Player.Instance.GuildPosition;
		switch (guildPosition)
		{
		// A normal member only clears both guild flags locally, with no request. Any position not
		// listed, such as NONE, leaves the flags as they are.
		case GuildPosition.Normal:
			IndicatorMgr.Instance.HasNotHelpedMember = false;
			IndicatorMgr.Instance.HasWantJoin = false;
			break;
		case GuildPosition.Master:
		case GuildPosition.VICEMASTER:
		{
			// Only master and vice master ask the server for new guild marks; the answer comes back
			// through HandlePacket as packet id 1703.
			CGGuildNewMarkReqPacket packet = new CGGuildNewMarkReqPacket();
			GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(HandlePacket));
			break;
		}
		}
	}

	protected override void OnClickTownShortCut(GameObject obj)
	{
		// This shortcut acts only from an outpost. If the current town set's period is over, an
		// expiry check goes to the server and its answer comes back through HandlePacket.
		// Otherwise the town loads with no callback.
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			if (Player.Instance.IsOverTimePeriodTown((int)Player.Instance.TownSetId))
			{
				Player.Instance.SendCheckExpireTownPacket(HandlePacket);
			}
			else
			{
				WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(null), null);
			}
		}
	}

	protected override void OnClickOutpostShortCut(GameObject obj)
	{
		// The outpost load is tried only from the town. From an outpost the click does nothing.
		if (WorldMgr.Instance.CurrentTownType == TownType.Town)
		{
			WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData(null));
		}
	}

	protected override void OnClickCharacter(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
	}

	protected override void OnClickTownMap(GameObject obj)
	{
		// Inside the town the map page is pushed directly. From elsewhere, the first town entry is
		// recorded, the town is loaded, and the load callback pushes the map in BUILDING_SELECT
		// state with Page_Decoratoin as its target page.
		if (WorldMgr.Instance.CurrentTownType == TownType.Town)
		{
			M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData());
		}
		else
		{
			Player.Instance.AddFirstTownEnter(TownType.Town);
			WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(delegate
			{
				M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData(PageTownMapController.StateType.BUILDING_SELECT, UIPageKind.Page_Decoratoin));
			}), null);
		}
	}

	protected override void OnClickMoveOutpost(GameObject obj)
	{
		// In an outpost the page opens only while the outpost login is online. When offline, a
		// dialog is shown. If the reconnect packet is not in use, the outpost login is sent again
		// and the login icon refreshed. In the town, the page opens only while the front server is
		// connected.
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			if (OutpostController.Instance.CurrentLoginState == OutpostController.LoginState.Online)
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_MoveOutpost, null);
			}
			else
			{
				SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_ON_OFFLINE, DialogButtonType.ONE_BUTTON).Show();
				if (!ChattingHelper.UseReconnectPacket())
				{
					OutpostController.Instance.SendOutpostLoginReqPacket();
					mPageTown.OutpostLoginIconRoot.UpdateIcon();
				}
			}
		}
		else if (!GFrontServer.Instance.Connected)
		{
			SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_ON_OFFLINE, DialogButtonType.ONE_BUTTON).Show();
		}
		else
		{
			M2.UI.PushAdditivePage(UIPageKind.Page_MoveOutpost, null);
		}
	}

	private void OnClickGuild(GameObject obj)
	{
		// The lock dialog helper returns the lock state. Anything other than NONE stops the click
		// here.
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Guild, false) != GContentLockHelper.CONTENTS_LOCK_STATE.NONE)
		{
			return;
		}
		GuildPosition guildPosition = Player.Instance.GuildPosition;
		// Every listed position sends the same request (NONE, no guild, opens the search and
		// creation tabs from the answer); a position not listed sends nothing.
		switch (guildPosition)
		{
		case GuildPosition.NONE:
		case GuildPosition.Normal:
		case GuildPosition.Master:
		case GuildPosition.VICEMASTER:
		{
			CGMyGuildGetInfoReqPacket packet = new CGMyGuildGetInfoReqPacket();
			GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(HandlePacket));
			break;
		}
		}
	}

	private void OnClickRank(GameObject obj)
	{
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Ranking, false) == GContentLockHelper.CONTENTS_LOCK_STATE.NONE)
		{
			PageRank.PageData page = new PageRank.PageData();
			M2.UI.PushAdditivePage(UIPageKind.Page_Rank, page);
		}
	}

	private void OnClickCubeSummon(GameObject obj)
	{
		// Additive pages are cleared first, so the inventory opens on its own at the normal item
		// tab.
		M2.UI.ClearAdditivePage();
		M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, new PageItemInventory.PageData(PageItemInventory.TabType.NORMAL_ITEM));
	}

	private void OnClickCashShop(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, null);
	}

	private void OnClickGachaShop(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_GachaShop, null);
	}

	private void OnClickContentsMapShop(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_ContentsGuide, null);
	}

	private void OnClickWorldShortcut(GameObject obj)
	{
		// ClearAndPushPage replaces the page stack with the world map. The two world shortcuts
		// differ only in the target type, Main or SpotRoot.
		M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.Main));
	}

	private void OnClickSpotRootShortcut(GameObject obj)
	{
		M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
	}

	protected override void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		// The base handler runs first. The answer is then read as a batch, and each packet in
		// ResultList is sent to its handler by id. Ids other than the two below are ignored here.
		base.HandlePacket(recvedPacket);
		GCRequestAnsPacket gCRequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gCRequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase recvedPacket2 = gCRequestAnsPacket.ResultList[i];
			switch (recvedPacket2.PacketId)
			{
			case 1703:
				GuildNewMarkAnsPacketHandler(recvedPacket2);
				break;
			case 1710:
				MyGuildGetInfoAnsPacketHandler(recvedPacket2);
				break;
			}
		}
	}

	private void GuildNewMarkAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildNewMarkAnsPacket gCGuildNewMarkAnsPacket = recvedPacket as GCGuildNewMarkAnsPacket;
		// Help and Join are copied into the indicator flags. A GUILD indicator update is queued
		// only when both are false.
		IndicatorMgr.Instance.HasNotHelpedMember = gCGuildNewMarkAnsPacket.Help;
		IndicatorMgr.Instance.HasWantJoin = gCGuildNewMarkAnsPacket.Join;
		if (!gCGuildNewMarkAnsPacket.Help && !gCGuildNewMarkAnsPacket.Join)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);
		}
	}

	private void MyGuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCMyGuildGetInfoAnsPacket gCMyGuildGetInfoAnsPacket = recvedPacket as GCMyGuildGetInfoAnsPacket;
		if (gCMyGuildGetInfoAnsPacket.ErrorCode == ContentsErrorCode.NO_ERROR)
		{
			// The guild lock is checked again when the answer arrives, so the page does not open
			// if the lock state is no longer NONE.
			if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Guild, false) != GContentLockHelper.CONTENTS_LOCK_STATE.NONE)
			{
				return;
			}
			// The guild master opens the page as Master. Any other member opens it as Vice.
			if (gCMyGuildGetInfoAnsPacket.Info.MasterPcId == Player.Instance.PcDbId)
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(gCMyGuildGetInfoAnsPacket.Info.GuildId, gCMyGuildGetInfoAnsPacket.Info.GuildName, GuildPosition.Master));
			}
			else
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(gCMyGuildGetInfoAnsPacket.Info.GuildId, gCMyGuildGetInfoAnsPacket.Info.GuildName, GuildPosition.Vice));
			}
		}
		else if (gCMyGuildGetInfoAnsPacket.ErrorCode == ContentsErrorCode.GUILD_NOT_JOINED)
		{
			// With no guild the page opens with id -1, an empty name and no position.
			M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(-1L, string.Empty, GuildPosition.NONE));
		}
	}

	protected override void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket)
	{
		// If no town has expired, the town reloads. Otherwise the expired town list handling runs
		// instead.
		if (!Player.Instance.HasExpiredTown())
		{
			WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(null), null);
		}
		else
		{
			Player.Instance.TownExpireListAction();
		}
	}
}

/*
 * Shows one guild's details and member list, and lets the player join or cancel a join request,
 * edit the introduction and notice, open the guild log and shop, sort members, and act on member
 * rows. Initialize(long) shows the loading view and requests the guild. HandlePacket passes the
 * reply to GuildGetInfoAnsPacketHandler, which builds the GuildInfo and member list and calls the
 * other Initialize overload. That overload resets per-guild state and calls UpdateUI, which fills
 * the labels, picks the visible buttons in ResetButtonView and reorders members in SetSort.
 * UIGuildInfoMini fills a compact guild card from either guild data or rank data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using M2;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildInfo : MonoBehaviour
{
	/// <summary>
	/// GuildRoot and GuildInfoLoad are switched as a pair: the loading object is shown until guild
	/// data arrives, then UpdateUI shows the content root and hides the loading object.
	/// </summary>
	public GameObject GuildRoot;
	public GameObject GuildInfoLoad;
	public UIGuildEmblem Emblem;
	public UILabel GuildName;
	public UILabel GuildMasterName;
	public UILabel GuildRank;
	public UILabel GuildLevel;
	public UIProgressBar GuildLevelExp;
	public UIPoint GuildCombatPoint;
	public UILabel GuildIntoduceLabel;
	public UILabel GuildNoticeLabel;
	public GameObject GuildNoticeObj;
	public UIScrollView IntroduceScrolllView;
	public UIScrollView NoticeScrolllView;
	public UIEventListener IntroduceEditListener;
	public UIEventListener NoticeEditListener;
	public UIEventListener GuildJoinListener;
	public UIEventListener GuildJoinCancelListener;
	public UILabel MemberCount;

	public GameObject SortPanel;
	public UILabel SortLabel;

	public UIEventListener GuildShopListener;
	public UIEventListener GuildLogListener;
	public UIEventListener GuildMemberSortListener;
	public UIEventListener GuildSortLastConnectListener;
	public UIEventListener GuildSortBattlePointListener;

	//길드이름 변경 인디케이터
	public UIIndicator ChangeGuildNameIndicator;

	/// <summary>
	/// Current member ordering, left at the enum's default until a sort button is clicked; UpdateUI
	/// reapplies it on every refresh, so the chosen order survives kicks and reloads.
	/// </summary>
	GuildMemberSortType mGuildSortType;
	public UIEventListener GuildSortContributionPointListener;
	public UIEventListener GuildSortJobListener;
	public UIEventListener GuildSortGradeListener;

	/// <summary>
	/// Set to the local time each time the data-taking Initialize runs.
	/// </summary>
	[NonSerialized] public DateTime StreamCheckTime;
	public UIRecyclingContent MemberRecyclingContent;
	/// <summary>
	/// Members in display order; row bundles report an Index into this list, and the kick, friend
	/// and visit actions look members up by that index, so any re-sort changes which member an
	/// index points to.
	/// </summary>
	public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();

	/// <summary>
	/// Toggled by OnClickKick; while it is true the rows are redrawn to allow kicking.
	/// </summary>
	public bool KickReady;
	/// <summary>
	/// Row picked for a kick, or -1 for none; the kick answer removes this row only if it is still
	/// within the list.
	/// </summary>
	[NonSerialized] int mSelectIndex = -1;
	/// <summary>
	/// True while the player has a pending join request to this guild; the join answer and the
	/// want-join list set it, the cancel answer clears it, and ResetButtonView uses it to choose
	/// between the join and cancel buttons.
	/// </summary>
	[NonSerialized] bool mAcceptWaitCheck = false;

	GuildInfo mGuildInfo;
	/// <summary>
	/// Filled only by GuildGetInfoAnsPacketHandler; the data-taking Initialize leaves it as it was.
	/// ResetButtonView compares its faction with the player's.
	/// </summary>
	GuildMemberInfo mGuildMasterInfo;
	GuildPosition mGuildPosition;
	/// <summary>
	/// Kept apart from mGuildInfo so a donation answer can update the level display and still pass
	/// the previous level and exp to the level-up cutscene.
	/// </summary>
	M2Short mGuildLevel;
	M2Int mGuildExp;
	int mMemberCountValue;
	GuildSkillValue mGuildSkill;

	public GuildInfo GetGuildInfo { get { return mGuildInfo; } }

	/// <summary>
	/// Starts in the loading state and wires every button. The introduction, notice and donation
	/// answers are registered with PacketHandler here, so they reach this panel without going
	/// through HandlePacket.
	/// </summary>
	void Awake()
	{
		GuildRoot.gameObject.SetActive(false);
		GuildInfoLoad.gameObject.SetActive(true);

		PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildDonateSkillAnsPacketId, GuildDonateSkillAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildUpdateIntroAnsPacketId, GuildUpdateIntroAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildUpdateNoticeAnsPacketId, GuildUpdateNoticeAnsPacketHandler);
		

		IntroduceEditListener.onClick = OnClickIntroduceEdit;
		NoticeEditListener.onClick = OnClickNoticeEdit;
		GuildJoinListener.onClick = OnClickGuildJoin;
		GuildJoinCancelListener.onClick = OnClickGuildJoinCancel;
		GuildLogListener.onClick = OnClickGuildLog;
		GuildShopListener.onClick = OnClickGuildShop;

		GuildMemberSortListener.onClick = OnClickGuildSort;
		GuildSortLastConnectListener.onClick = OnClickGuildSortLastConnet;
		GuildSortBattlePointListener.onClick = OnClickGuildSortCombatPoint;
		GuildSortContributionPointListener.onClick = OnClickGuildSortContributionPoint;

		IndicatorMgr.Instance.GuildNameChangeIndicator = ChangeGuildNameIndicator;
	}

	/// <summary>
	/// Use this when only the guild id is known. The panel stays in the loading view until the info
	/// answer comes back through HandlePacket, which then calls the other overload with the parsed
	/// data.
	/// </summary>
	public void Initialize(long guildId)
	{
		GuildRoot.gameObject.SetActive(false);
		GuildInfoLoad.gameObject.SetActive(true);

		CGGuildGetInfoReqPacket info = new CGGuildGetInfoReqPacket();
		info.GuildId = guildId;
		GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);

		MemberRecyclingContent.SortAlphabetically();
	}

	/// <summary>
	/// Use this when the guild data is already at hand. It clears kick mode, the selected row and
	/// the join-wait flag so that no state from a previously shown guild carries over. Visible
	/// buttons are chosen from Player.Instance.GuildPosition, not from the guildPosition argument.
	/// </summary>
	public void Initialize(GuildInfo guildInfo, List<GuildMemberInfo> memberList, GuildPosition guildPosition = GuildPosition.POSITION_NONE, GuildSkillValue guildSkill = null)
	{
		KickReady = false;
		mAcceptWaitCheck = false;
		mSelectIndex = -1;

		mGuildInfo = guildInfo;		
		// The caller's list is stored by reference, so later sorting and kick removals reorder and
		// shrink that same list.
		MemberList = memberList;
		mGuildPosition = guildPosition;
		mGuildLevel = guildInfo.GuildLevel;
		mGuildExp = guildInfo.GuildLevelExp;
		mGuildSkill = guildSkill;

		StreamCheckTime = DateTime.Now;

		MemberRecyclingContent.SortAlphabetically();
		UpdateUI();
	}

	/// <summary>
	/// Full redraw of the panel. Pass resetPosition false after a kick or a friend request to keep
	/// the member scroll position and only resize the list.
	/// </summary>
	void UpdateUI(bool resetPosition = true)
	{
		GuildRoot.gameObject.SetActive(true);
		GuildInfoLoad.gameObject.SetActive(false);

		// A player with no guild asks the server which guilds they have already applied to; the
		// answer sets mAcceptWaitCheck and redraws the buttons. The master of this guild instead
		// gets a name-change prompt whenever FirstCheckGuildNameChange returns true.
		if (Player.Instance.GuildPosition == GuildPosition.POSITION_NONE)
		{
			// 가입 요청 리스트.
			CGGuildWantJoinReqPacket info = new CGGuildWantJoinReqPacket();
			GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
		}
		else if ( Player.Instance.GuildPosition == GuildPosition.POSITION_MASTER
			&& Player.Instance.GuildId == (long)mGuildInfo.GuildId
			&& Player.Instance.FirstCheckGuildNameChange() == true)
		{
			SystemDialogData DialogMsg = SystemDialogData.Create(M2StrID.CHANGE_GUILDNAME_ENABLE, DialogButtonType.ONE_BUTTON);
			DialogMsg.Show();
		}

		Emblem.SetData(mGuildInfo.Emblem);
		GuildLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mGuildLevel);
		GuildName.text = mGuildInfo.GuildName;
		GuildMasterName.text = mGuildInfo.MasterName;
		GuildRank.text = M2Util.OutputStringFormat(M2StrID.GUILD_INFO_GUILD_RANK, mGuildInfo.GuildRank);
		GGuildHelper.SetGuildExpProgress(GuildLevelExp, mGuildLevel, mGuildExp);
		GuildCombatPoint.SetPointValue(TexturePointType.GUILD_COMBATPOWER, mGuildInfo.GuildTotalCombatPower, false, false, false);
		OnChangeIntroduce(mGuildInfo.Introduce);
		OnChangeNotice(mGuildInfo.Notice);
		MemberCount.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, mGuildInfo.CurrentMemberCount, mGuildInfo.MaxMemberCount);
		mMemberCountValue = (short)mGuildInfo.CurrentMemberCount;
		ResetButtonView();
		// Re-sorts MemberList with the current order, so new or shortened data is shown in the
		// order the player chose.
		SetSort(mGuildSortType, resetPosition);

		// With resetPosition false the list is not reloaded from the top; AdjustScrollView
		// receives the new count instead, for example 19 rows after a kick from 20.
		if(resetPosition)
			MemberRecyclingContent.SortAlphabetically();
		else
			GUIHelper.AdjustScrollView(MemberRecyclingContent, MemberList.Count);
	}

	/// <summary>
	/// Hides every action button, then enables a set chosen by the first matching case. A master
	/// from another faction limits the panel to the sort button before the player's own position is
	/// checked. Any case not matched, such as a player who belongs to a different guild, also gets
	/// only the sort button.
	/// </summary>
	void ResetButtonView()
	{
		IntroduceEditListener.SafeSetActive(false);
		NoticeEditListener.SafeSetActive(false);
		GuildJoinListener.SafeSetActive(false);
		GuildJoinCancelListener.SafeSetActive(false);
		GuildLogListener.SafeSetActive(false);
		GuildShopListener.SafeSetActive(false);		
		GuildMemberSortListener.SafeSetActive(false);
		GuildNoticeObj.SafeSetActive(false);

		// When no master info has been loaded, this faction check is skipped and the position
		// checks decide.
		if (mGuildMasterInfo != null && mGuildMasterInfo.Faction != Player.Instance.Faction)
		{
			//적대 세력 가입 	
			GuildMemberSortListener.SafeSetActive(true);
		}
		else if (Player.Instance.GuildPosition == GuildPosition.POSITION_MASTER && Player.Instance.GuildId == (long)mGuildInfo.GuildId)
		{
			//길드 마스터
			IntroduceEditListener.SafeSetActive(true);
			NoticeEditListener.SafeSetActive(true);
			GuildLogListener.SafeSetActive(true);

			// The shop button is hidden only in the HIDE lock state; for other locked states it
			// stays visible, and OnClickGuildShop shows the lock dialog when clicked.
			bool IsHide = GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_MALL) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
			GuildShopListener.SafeSetActive(!IsHide);
			GuildMemberSortListener.SafeSetActive(true);
			GuildNoticeObj.SafeSetActive(true);
		}
		else if (Player.Instance.GuildPosition == GuildPosition.POSITION_MEMBER && Player.Instance.GuildId == (long)mGuildInfo.GuildId)
		{
			GuildLogListener.SafeSetActive(true);

			bool IsHide = GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_MALL) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
			GuildShopListener.SafeSetActive(!IsHide);
			GuildMemberSortListener.SafeSetActive(true);
			GuildNoticeObj.SafeSetActive(true);
		}
		else if (Player.Instance.GuildPosition == GuildPosition.POSITION_NONE && mAcceptWaitCheck)
		{
			GuildMemberSortListener.SafeSetActive(true);
			GuildJoinCancelListener.SafeSetActive(true);
		}
		else if (Player.Instance.GuildPosition == GuildPosition.POSITION_NONE && mAcceptWaitCheck == false)
		{
			GuildJoinListener.SafeSetActive(true);
			GuildMemberSortListener.SafeSetActive(true);
		}
		else
		{
			GuildMemberSortListener.SafeSetActive(true);
		}
	}

	/// <summary>
	/// Opens the input page prefilled with the current introduction. The shown text changes only
	/// when a GC_GuildUpdateIntroAns packet with no error arrives.
	/// </summary>
	void OnClickIntroduceEdit(GameObject obj)
	{
		PageInput.PageGuildData UIData = new PageInput.PageGuildData(mGuildInfo.Introduce, InputType.GUILD_INTRODUCE);
		M2.UI.PushAdditivePage(UIPageKind.Page_Input, UIData);
	}

	/// <summary>
	/// The scroll view is reset before the text changes, so new text is always shown from the top.
	/// </summary>
	void OnChangeIntroduce(string introduce)
	{
		IntroduceScrolllView.ResetPosition();
		GuildIntoduceLabel.text = introduce;
	}

	void OnClickNoticeEdit(GameObject obj)
	{
		PageInput.PageGuildData UIData = new PageInput.PageGuildData(mGuildInfo.Notice, InputType.GUILD_NOTICE);
		M2.UI.PushAdditivePage(UIPageKind.Page_Input, UIData);
	}

	void OnChangeNotice(string notice)
	{
		NoticeScrolllView.ResetPosition();
		GuildNoticeLabel.text = notice;
	}

	/// <summary>
	/// Returns unless the guild mall is UNLOCK. It then closes the buy-item and cash shop pages
	/// before opening the coin shop on the GUILD_MALL category.
	/// </summary>
	void OnClickGuildShop(GameObject obj)
	{
		// 컨텐츠 활성화 확인 
		GContentLockHelper.CONTENTS_LOCK_STATE Error = GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD_MALL);
		if (Error != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			return;

		M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
		M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

		PageCoinShop.PageData uiData = new PageCoinShop.PageData(ShopCategoryType.GUILD_MALL, 0, null);
		M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, uiData);
		
	}

	/// <summary>
	/// On success the answer sets mAcceptWaitCheck, which turns the join button into the cancel
	/// button.
	/// </summary>
	void OnClickGuildJoin(GameObject obj)
	{
		CGGuildJoinReqPacket info = new CGGuildJoinReqPacket();
		info.GuildId = mGuildInfo.GuildId;
		GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
	}

	void OnClickGuildJoinCancel(GameObject obj)
	{
		CGGuildJoinCancelReqPacket info = new CGGuildJoinCancelReqPacket();
		info.GuildId = mGuildInfo.GuildId;
		GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
	}

	/// <summary>
	/// Redraws the rows so they reflect the new kick mode; entering kick mode also drops any
	/// earlier selection.
	/// </summary>
	void OnClickKick(GameObject obj)
	{
		KickReady = !KickReady;
		MemberRecyclingContent.ResetChild();

		if(KickReady)
			mSelectIndex = -1;
	}

	/// <summary>
	/// Stores the row index so the kick answer removes the same row. The confirm delegate reads
	/// mSelectIndex when the player confirms, not when the dialog is built.
	/// </summary>
	public void OnClickMemberKick(GameObject obj)
	{
		mSelectIndex = obj.GetComponentInParent<UIGuildMemberBundleData>().Index;

		SystemDialogData DialogMsg = new SystemDialogData(
			M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_ASKKICK, MemberList[mSelectIndex].Name),
			DialogButtonType.TWO_BUTTON,
			DialogType.NORMAL,
			PriorityType.DIALOG_PRIORITY,
			
			delegate(GameObject kick)
			{
				CGGuildKickReqPacket info = new CGGuildKickReqPacket();
				info.KickPcId = MemberList[mSelectIndex].Id;
				GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
			},
			null
		);

		NotifyMgr.Instance.AddNotifyData(DialogMsg);
	}

	/// <summary>
	/// With more than one member the dialog has no confirm callback, so no request is sent. Only a
	/// guild with a single member gets the dialog whose confirm sends CGGuildDismissReqPacket.
	/// </summary>
	void OnClickDismissAsk(GameObject obj)
	{
		SystemDialogData DialogMsg = null;

		if (MemberList.Count > 1)
		{
			DialogMsg = new SystemDialogData(
				M2Util.OutputString(M2StrID.GUILD_TEXT_ASKDISMISS_NO_MEMBER, StringType.UI),
				DialogButtonType.TWO_BUTTON
			);

			NotifyMgr.Instance.AddNotifyData(DialogMsg);
			return;
		}
		else
		{
			DialogMsg = new SystemDialogData(
				M2Util.OutputString(M2StrID.GUILD_TEXT_ASKDISMISS, StringType.UI),
				DialogButtonType.TWO_BUTTON,
				DialogType.NORMAL,
				PriorityType.DIALOG_PRIORITY,

				delegate(GameObject x)
				{
					CGGuildDismissReqPacket info = new CGGuildDismissReqPacket();
					GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
				},
				null
			);

			NotifyMgr.Instance.AddNotifyData(DialogMsg);

		}
	}

	void OnClickGuildLog(GameObject obj)
	{

		PageGuildLog.PageData uiData = new PageGuildLog.PageData(mGuildInfo);
		M2.UI.PushAdditivePage(UIPageKind.Page_Guild_Log, uiData);
	}

	/// <summary>
	/// Sends a friend request for the member on the clicked row; any of three answer codes
	/// refreshes the panel through RequestFriendAnsPacketHandler.
	/// </summary>
	public void OnClickRequest(GameObject obj)
	{
		int Index = obj.GetComponentInParent<UIGuildMemberBundleData>().Index;

		CGRequestFriendReqPacket info = new CGRequestFriendReqPacket();
		info.TargetPcId = MemberList[Index].Id;
		GGameServer.Instance.Send(info, HandlePacket, null, null, RequestIdentifier.NONE, true);
	}

	void OnClickGuildSort(GameObject obj)
	{
		SortPanel.gameObject.ToggleActive();
	}

	void OnClickGuildSortLastConnet(GameObject obj)
	{
		mGuildSortType = GuildMemberSortType.LAST_CONNECT;
		SetSort(mGuildSortType);
	}

	void OnClickGuildSortCombatPoint(GameObject obj)
	{
		mGuildSortType = GuildMemberSortType.COMBAT_POINT;
		SetSort(mGuildSortType);
	}

	void OnClickGuildSortContributionPoint(GameObject obj)
	{
		mGuildSortType = GuildMemberSortType.CONTRIBUTION_POINT;
		SetSort(mGuildSortType);
	}

	/// <summary>
	/// The label and comparison come from mGuildSortType, so callers set that field first. A type
	/// with no case here keeps the old label but still sorts. The sort panel closes after each
	/// choice.
	/// </summary>
	void SetSort(GuildMemberSortType type, bool resetPosition = true)
	{
		switch(mGuildSortType)
		{
			case GuildMemberSortType.LAST_CONNECT:		SortLabel.text = M2Util.OutputString(M2StrID.GUILD_INFO_SORT_LASTCONNECT, StringType.UI);			break;
			case GuildMemberSortType.CONTRIBUTION_POINT:SortLabel.text = M2Util.OutputString(M2StrID.GUILD_INFO_SORT_CONTRIBUTION_POINT, StringType.UI);	break;
			case GuildMemberSortType.COMBAT_POINT:		SortLabel.text = M2Util.OutputString(M2StrID.GUILD_INFO_SORT_COMBATPOWER, StringType.UI);			break;
		}

		MemberList.Sort(Player.Instance.GetGuildMemberListComparison(mGuildSortType));
		SortPanel.SetActive(false);

		if(resetPosition)
			MemberRecyclingContent.SortAlphabetically();
	}

	/// <summary>
	/// Sent without a callback, so no answer to a visit is handled here.
	/// </summary>
	public void OnClickVisit(GameObject obj)
	{
		int Index = obj.GetComponentInParent<UIGuildMemberBundleData>().Index;

		CGVisitReqPacket info = new CGVisitReqPacket();
		info.TargetPcId = MemberList[Index].Id;
		GGameServer.Instance.Send(info, null, null, null, RequestIdentifier.NONE, true);
	}

	/// <summary>
	/// A single reply can carry several results; each one is routed by packet id, and ids not
	/// listed are ignored.
	/// </summary>
	private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket requestAnswerPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		for (int i = 0; i < requestAnswerPacket.ResultList.Count; ++i)
		{
			SytaVia.PacketBase result = requestAnswerPacket.ResultList[i];

			switch((CGPacketId)result.PacketId)
			{
				case CGPacketId.GC_GuildGetInfoAnsPacketId:			GuildGetInfoAnsPacketHandler(result);			break;
				case CGPacketId.GC_GuildDismissAnsPacketId:			GuildDismissAnsPacketHandler(result);			break;
				case CGPacketId.GC_GuildLeaveAnsPacketId:			GuildLeaveAnsPacketHandler(result);				break;
				case CGPacketId.GC_GuildKickAnsPacketId:				GuildKickAnsPacketHandler(result);				break;
				case CGPacketId.GC_GuildJoinAnsPacketId:				GuildJoinAnsPacketHandler(result);				break;
				case CGPacketId.GC_GuildJoinCancelAnsPacketId:		GuildJoinCancelAnsPacketHandler(result);		break;
				case CGPacketId.GC_GuildWantJoinAnsPacketId:		GuildWantJoinAnsPacketHandler(result);			break;
				case CGPacketId.GC_RequestFriendAnsPacketId:			RequestFriendAnsPacketHandler(result);			break;
			}
		}
	}

	/// <summary>
	/// On success closes the guild page; on failure shows the server's error code in a dialog.
	/// </summary>
	void GuildDismissAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildDismissAnsPacket packet = recvedPacket as GCGuildDismissAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_Guild);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// On success shows the leave message and closes the guild page; error answers get no reaction.
	/// </summary>
	void GuildLeaveAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildLeaveAnsPacket packet = recvedPacket as GCGuildLeaveAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			SystemMessageData messageData = new SystemMessageData(
				M2Util.OutputString(M2StrID.SECESSION_TEXT_GUILD, StringType.UI), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0);
			NotifyMgr.Instance.AddNotifyData(messageData);
			M2.UI.PopAdditivePage(UIPageKind.Page_Guild);
		}
	}

	/// <summary>
	/// Removes the row only if the stored index is still in range, then decrements the member count
	/// and redraws without resetting the scroll. Example: with 10 members and index 3 selected, the
	/// list drops to 9, the count becomes 9 and the selection returns to -1.
	/// </summary>
	void GuildKickAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildKickAnsPacket packet = recvedPacket as GCGuildKickAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			if (mSelectIndex > -1 && MemberList.Count > mSelectIndex)
			{
				MemberList.RemoveAt(mSelectIndex);
				mSelectIndex = -1;
				mGuildInfo.CurrentMemberCount--;
			}

			mMemberCountValue = (short)mGuildInfo.CurrentMemberCount;
			UpdateUI(false);
		}
	}

	/// <summary>
	/// Builds a fresh GuildInfo and member list and remembers the member holding the master
	/// position. The player's own position is passed only when this is the player's guild;
	/// otherwise POSITION_NONE is passed. An error answer leaves the loading view in place.
	/// </summary>
	void GuildGetInfoAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildGetInfoAnsPacket packet = recvedPacket as GCGuildGetInfoAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			GuildInfo packetInfo = new GuildInfo(packet.Info);
			packetInfo.SetGuildInfoServerData(packet.Rank, packet.GuildIntro, packet.GuildNotice, packet.SkillValue);
			mGuildInfo = packetInfo;

			// This local list has the same name as the field; it replaces the field only through
			// Initialize.
			List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();
			if (packet.MemberList != null)
			{
				for (int i = 0; i < packet.MemberList.Count; ++i)
				{
					MemberList.Add(new GuildMemberInfo(packet.MemberList[i]));

					if (packet.MemberList[i].Position == GuildPosition.POSITION_MASTER)
						mGuildMasterInfo = new GuildMemberInfo(packet.MemberList[i]);
				}
			}

			if (Player.Instance.GuildId.Equals((long)packetInfo.GuildId))
			{
				Initialize(packetInfo, MemberList, Player.Instance.GuildPosition, packet.SkillValue);
			}
			else
			{
				Initialize(packetInfo, MemberList, GuildPosition.POSITION_NONE, packet.SkillValue);
			}
		}
	}

	void GuildJoinAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildJoinAnsPacket packet = recvedPacket as GCGuildJoinAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			mAcceptWaitCheck = true;
			ResetButtonView();
		}
	}

	void GuildJoinCancelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildJoinCancelAnsPacket packet = recvedPacket as GCGuildJoinCancelAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			mAcceptWaitCheck = false;
			ResetButtonView();
		}
	}

	/// <summary>
	/// On level-up, the cutscene gets the old level and exp, which are still in mGuildLevel and
	/// mGuildExp, together with the new values. That is why the fields are overwritten only after
	/// the cutscene data is built.
	/// </summary>
	void GuildDonateSkillAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildDonateSkillAnsPacket packet = recvedPacket as GCGuildDonateSkillAnsPacket;
		if(packet.ErrorCode == ContentsErrorCode.NONE)
		{
			if(packet.GuildLevelUp)
			{
				CutSceneGuildLevelUp.CutSceneData data = new CutSceneGuildLevelUp.CutSceneData(mGuildInfo.Emblem, mGuildInfo.GuildName, 
					mGuildLevel, mGuildExp, (short)packet.GuildLevel, packet.GuildExp);

				data.SetPriority(PriorityType.CUTSCENE_GUILD_LEVEL_UP);

				NotifyMgr.Instance.AddNotifyData(data);
			}

			mGuildLevel = (short)packet.GuildLevel;
			mGuildExp = packet.GuildExp;

			GuildLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, packet.GuildLevel);

			SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);
			GGuildHelper.SetGuildExpProgress(GuildLevelExp, packet.GuildLevel, packet.GuildExp);

		}
	}

	void GuildUpdateIntroAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildUpdateIntroAnsPacket packet = recvedPacket as GCGuildUpdateIntroAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			mGuildInfo.Introduce = packet.Introduce;
			OnChangeIntroduce(mGuildInfo.Introduce);
		}
	}

	void GuildUpdateNoticeAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildUpdateNoticeAnsPacket packet = recvedPacket as GCGuildUpdateNoticeAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			mGuildInfo.Notice = packet.NoticeMessage;
			OnChangeNotice(mGuildInfo.Notice);
		}
	}

	/// <summary>
	/// The flag is recomputed only when the list is present: it is true if this guild's id appears
	/// in the list. A null list leaves the flag unchanged, but the buttons are redrawn in either
	/// case.
	/// </summary>
	void GuildWantJoinAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCGuildWantJoinAnsPacket packet = recvedPacket as GCGuildWantJoinAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.NONE)
		{
			if (packet.JoinReqGuildList != null)
			{
				mAcceptWaitCheck = false;
				for (int i = 0; i < packet.JoinReqGuildList.Count; ++i)
				{
					if (mGuildInfo.GuildId == packet.JoinReqGuildList[i].GuildId)
					{
						mAcceptWaitCheck = true;
						break;
					}
				}
			}

			ResetButtonView();
		}
	}

	/// <summary>
	/// Already being friends and already having sent a request are treated like success, and the
	/// panel is refreshed without moving the member scroll.
	/// </summary>
	void RequestFriendAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCRequestFriendAnsPacket packet = recvedPacket as GCRequestFriendAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.NONE ||
			packet.ErrorCode == ContentsErrorCode.ALREADY_FRIEND ||
			packet.ErrorCode == ContentsErrorCode.ALREADY_REQUEST)
		{
			UpdateUI(false);
		}
	}
}

/// <summary>
/// Compact guild card; both overloads fill the same emblem, master profile, level-and-name label
/// and master name from different data sources.
/// </summary>
public class UIGuildInfoMini : MonoBehaviour
{
	public UIGuildEmblem Emblem;
	public UIProfile Profile;
	public UILabel LevelName;
	public UILabel Master;

	public void SetData(M2Client.GuildInfo data)
	{
		Emblem.SetData(data.Emblem);
		Profile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);
		LevelName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_NAME, data.GuildLevel, data.GuildName);
		Master.text = data.MasterName;
	}
	public void SetData(M2Client.BaseGuildRankData data)
	{
		Emblem.SetData(data.Emblem);
		Profile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);
		LevelName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_NAME, data.Level, data.GuildName);
		Master.text = data.GuildMasterName;
	}
}

/*
 * Shows a popup with another chat user's info and the actions the viewer may take on that user.
 * SetPageData stores the user's SimplePcData. OnPostEnable then calls UpdateUI, which sets the
 * buttons, the representative class slot and the name labels from the viewer's relation to that
 * user. Clicks send request packets to the game server, push guild or chatting pages, or change
 * the player's block list. Whisper waits for the server's answer before opening the chat and
 * closing this page. SetPageData has to run before OnPostEnable, because UpdateUI reads mData.
 */
using System.Text;
using M2Network;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;
using SimplePcData = M2Client.SimplePcData;

public class PageChatUserInfo : PageViewWithPageWindow
{
	private UISlot mSlot;

	public UIGrid ButtonGrid;
	public UIEventListener VisitChatUserListerner;
	public UIEventListener AddFriendListerner;
	public UIEventListener GuildInfoListener;
	public UIEventListener BlockUserListener;
	public UIEventListener WhisperListener;

	public UILabel BlockButtonLabel;

	public GameObject SlotRoot;
	public UILabel UserTitle;
	public UILabel UserName;
	public UILabel GuildName;

	public class PageData : PageBaseData
	{
		public SimplePcData ChatUserData;

		public PageData(SimplePcData chatUserData) : base(UIPageKind.Page_ChatUserInfo)
		{
			this.ChatUserData = chatUserData;
		}
	}

	private SimplePcData mData;

	/// <summary>
	/// The slot is created on first read through SetPool, which pools it under SlotRoot; FreePool
	/// clears mSlot, so the next read pools a new one.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
				SetPool();

			return mSlot;
		}
	}

	public override void SetPool()
	{
		base.SetPool();

		UIMgr.Instance.SetPool<UISlot, PageChatUserInfo>(ref mSlot, this, SlotRoot);
	}

	public override void FreePool()
	{
		base.FreePool();

		UIMgr.FreePool<UISlot>(ref mSlot);
	}

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_ChatUserInfo;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// The as cast gives null for any other PageBaseData type, so that case throws here instead
		// of later.
		mData = (pageData as PageData).ChatUserData;
	}

	public override void OnPostEnable()
	{
		UpdateUI();
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get { return OnClickClose; }
	}

	public override string TitleLabelInfo
	{
		get { return M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_USERINFO, StringType.UI); }
	}

	/// <summary>
	/// Handlers are wired once and read mData only when clicked, so they follow whatever data
	/// SetPageData set last.
	/// </summary>
	void Awake()
	{
		AddFriendListerner.onClick = OnClickAddFriendButton;
		VisitChatUserListerner.onClick = OnClickVisitButton;
		GuildInfoListener.onClick = OnClickGuildInfo;
		WhisperListener.onClick = OnClickWhisper;
		BlockUserListener.onClick = OnClickBlockButton;
	}

	/// <summary>
	/// Called again after each block toggle, so the label changes without rerunning UpdateUI.
	/// </summary>
	void UpdateBlockButton()
	{
		if (Player.Instance.IsBlockUser(mData.Id))
			BlockButtonLabel.text = M2Util.OutputString(M2StrID.BUTTON_REMOVE_BLOCK_CHAT_TEXT, StringType.UI);
		else
			BlockButtonLabel.text = M2Util.OutputString(M2StrID.BUTTON_BLOCK_CHAT_TEXT, StringType.UI);
	}

	/// <summary>
	/// Every button except guild info needs a non-admin target who is not the viewer. For example,
	/// a non-admin of the same faction who is not in FriendDic enables add friend, and a different
	/// faction disables it. Guild info needs a non-admin target with a GuildId above zero.
	/// </summary>
	void UpdateUI()
	{
		bool isAleadyFriend = Player.Instance.FriendDic.ContainsKey(mData.Id) ? true : false;
		bool isMy = (mData.Id == Player.Instance.PcDbId) ? true : false;
		bool isMyFaction = (mData.Faction == Player.Instance.Faction) ? true : false;
		bool isNoneAdmin = (mData.AdminInfo == AdminLevel.NONE) ? true : false;

		GUIHelper.UpdateButtonEnable(AddFriendListerner, (isNoneAdmin && !isMy && isMyFaction && !isAleadyFriend), true);
		GUIHelper.UpdateButtonEnable(BlockUserListener, (isNoneAdmin && !isMy), true);
		GUIHelper.UpdateButtonEnable(WhisperListener, (isNoneAdmin && !isMy), true);
		GUIHelper.UpdateButtonEnable(GuildInfoListener, (isNoneAdmin && mData.GuildId > 0), true);

		// Beyond enabled state, the friend and guild buttons are made active only when their
		// content lock is UNLOCK.
		AddFriendListerner.SafeSetActive(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.FRIEND) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);
		GuildInfoListener.SafeSetActive(GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);

		// Repositioned after the active changes, so the grid lays out only the buttons still
		// shown.
		ButtonGrid.Reposition();

		UpdateBlockButton();

		// Visit adds one more condition: it is disabled while the current world controller is
		// STAGE.
		bool bEnable = (isNoneAdmin && Player.Instance.GetPcData().DbId != mData.Id
			&& WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.STAGE) ? true : false;
		GUIHelper.UpdateButtonEnable(VisitChatUserListerner, bEnable, true);

		Slot.SetClassByPcClassId(mData.RepresentClassId, (byte)mData.RepresentClassGrade, mData.RepresentClassLevel, mData.RepresentClassRebirth, mData.RepresentClassAttribute);

		UserTitle.text = string.Empty;

		// The admin level passed is always NONE, whatever the target's AdminInfo.
		GUIHelper.SetChatUserName(UserName, mData.Name, mData.Faction, ChattingType.GROUP, (short)mData.VipLevel, AdminLevel.NONE);
		GUIHelper.SetChatGuildName(GuildName, mData.GuildName);

        // For a friend, the USER_INFO_FRIEND text is appended to the name that SetChatUserName
        // already wrote.
        if (isAleadyFriend == true)
        {
            StringBuilder friendString = new StringBuilder();
            friendString.Append(UserName.text);
            friendString.Append(M2Util.OutputString(M2StrID.USER_INFO_FRIEND, StringType.UI));
            UserName.text = friendString.ToString();
        }
	}

	void OnClickClose(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_ChatUserInfo);
	}

	void OnClickAddFriendButton(GameObject obj)
	{
		// The lock is checked again on click, since the active state was set when the page was
		// shown.
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.FRIEND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			return;

		CGRequestFriendReqPacket packet = new CGRequestFriendReqPacket();
		packet.TargetPcId = mData.Id;
		GGameServer.Instance.Send(packet);
	}

	void OnClickVisitButton(GameObject obj)
	{
		CGVisitReqPacket packet = new CGVisitReqPacket();
		packet.TargetPcId = mData.Id;
		GGameServer.Instance.Send(packet);
	}

	void OnClickBlockButton(GameObject obj)
	{
		// Removal is immediate. Adding waits for the two-button dialog, whose confirm callback
		// adds the user and then refreshes the label.
		if (Player.Instance.IsBlockUser(mData.Id))
		{
			Player.Instance.RemoveBlockUser(mData);
			UpdateBlockButton();
		}
		else
		{
            string contentStr = M2Util.OutputString(M2StrID.POPUP_BLOCK_CHAT_TEXT, StringType.UI);
            SystemDialogData data = new SystemDialogData(contentStr
                                                         , DialogButtonType.TWO_BUTTON
                                                         , DialogType.NORMAL
                                                         , PriorityType.DIALOG_PRIORITY
                                                         , onConfirm => { Player.Instance.AddBlockUser(mData); UpdateBlockButton(); });
            NotifyMgr.Instance.AddNotifyData(data);
		}
	}

	void OnClickGuildInfo(GameObject obj)
	{
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			return;

		// A matching guild opens with the player's own guild id, name and position; any other
		// guild opens by mData.GuildId.
		if (mData.GuildId == Player.Instance.GuildId)            
			M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
		else
			M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, mData.GuildId));
	}

	void OnClickWhisper(GameObject obj)
	{
		CGSearchWhisperUserReqPacket packet = new CGSearchWhisperUserReqPacket();
		packet.Name = mData.Name;
		// HandlePacket is given as the callback for the server's reply to this request.
		GGameServer.Instance.Send(packet, HandlePacket);		
	}	

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		// The reply carries a list of packets; only whisper search answers are handled and the
		// rest are skipped.
		GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		for (int i = 0; i < packet.ResultList.Count; ++i)
		{
			PacketBase item = packet.ResultList[i];
			switch ((CGPacketId)item.PacketId)
			{
				case CGPacketId.GC_SearchWhisperUserAnsPacketId:
					SearchWhisperUserAnsPacketHandler(item);
					break;
				default:
					break;
			}
		}
	}

	void SearchWhisperUserAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSearchWhisperUserAnsPacket packet = (recvedPacket as GCSearchWhisperUserAnsPacket);
		// Nothing happens unless ErrorCode is 0 and the found user's AdminInfo is at most 0, so on
		// failure this page stays open.
		if (packet.ErrorCode == 0 && packet.WhisperChatUserInfo.AdminInfo <= 0)
		{
			// If a chatting page is already open, no new one is pushed, but this page still
			// closes.
			if (!M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting))
			{
				M2Int64 pcDbId = packet.WhisperChatUserInfo.SenderPcId;
				string senderName = packet.WhisperChatUserInfo.Sender;

				PageNewChatting.PageData data = new PageNewChatting.PageData(UIChattingTabType.WHISPER_TAB, UIChatInfoType.NORMAL, senderName, pcDbId);
				M2.UI.PushAdditivePage(UIPageKind.Page_NewChatting, data);
			}

			M2.UI.PopAdditivePage(UIPageKind.Page_ChatUserInfo);
		}
	}
}

/*
 * Shows a detail panel for another player seen at an outpost, identified by the pc id in PageData.
 * SetPageData stores the id, then InitPage puts every equipment slot back to its empty look and
 * SetPage fills name, class, level, stats, equipment and button states from the character and
 * detail info cached in OutpostController. Pooled UISlot objects taken for the class and for each
 * equipped item are tracked in mSlots and returned to the pool on reset and on disable. The
 * buttons send visit, friend and whisper requests to the game server or push the guild page. The
 * whisper answer comes back through HandlePacket, which may open the chat page and then closes
 * this one.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;

public class PageOutpostDetailInfo : PageViewWithPageWindow
{
    /// <summary>
    /// Carries the pc id of the player to show; SetPageData casts the incoming data to this type
    /// and reads PcId from it.
    /// </summary>
    public class PageData :PageBaseData
    {
        public PageData(long pcId):base(UIPageKind.Page_Outpost_DetailInfo)
        {
            PcId = pcId;
        }

        public long PcId { get; private set; }
    }


    public UILabel PlayerName;//플레이어 이름
    public GameObject PcSlotRoot;//pc슬롯 부모
    public UILabel Class;//클래스명
    public UILabel Role;//역할명
    public UILabel Level; //레벨
    public UICombatPoint CombatPower;//전투력
    public UIStatHelper Stat;//능력치
    public GameObject[] EquipRoots;//장비 부모
    public UISprite[] EquipSlots;//백판
    public UILabel[] EquipLabels;//장비 타입명
    public GameObject[] EquipEmpty;//장비 비어있음
    public UIGrid ButtonGrid;//그리드 버튼
    public UIEventListener VisitListener;//친선방문
    public UIEventListener FriendListener;//친구추가
    public UIEventListener GuildListener; //길드보기
    public UIEventListener WhisperListener;//귓속말
    /// <summary>
    /// Id of the player being shown; it keys every OutpostController lookup and is the target of
    /// the visit and friend requests.
    /// </summary>
    private long mPcId;
    /// <summary>
    /// Guild id copied from the detail info in SetPage; a value of 0 or less disables the guild
    /// button.
    /// </summary>
    private long mGuildId;
    /// <summary>
    /// Plain object name without VIP or title decoration, used as the search name for whispers.
    /// </summary>
    private string mName;
    /// <summary>
    /// Every pooled slot this page has taken, the class slot plus one per equipped item, so
    /// ResetSlots can give them all back.
    /// </summary>
    private List<UISlot> mSlots = new List<UISlot>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Outpost_DetailInfo;
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PAGE_OUTPOST_DETAIL_INFO_TITLE); }
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData tempData = pageData as PageData;
        mPcId = tempData.PcId;

        // InitPage runs first so slots from the previous player are returned and the empty
        // equipment placeholders shown again before the new player's data hides the filled ones.
        this.InitPage();
        this.SetPage();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return this.OnClickClose; }
    }

    public void ResetSlots()
    {
        // Each slot goes back through UIMgr.FreePool before the list is cleared; with an empty
        // list only the Clear runs.
        for (int i = 0; i < this.mSlots.Count; i++)
        {
            UISlot slot = this.mSlots[i];
            UIMgr.FreePool<UISlot>(ref slot, null);
        }
        this.mSlots.Clear();
    }

    public void SetPcSlot(int classId, byte grade, int level, int rebirth)
    {
        UISlot slot = null;
        // The slot is taken from the pool under PcSlotRoot and receives the shown player's class,
        // grade, level and rebirth, but the local player's Attribute.
        UIMgr.Instance.SetPool<UISlot, PageOutpostDetailInfo>(ref slot, this, this.PcSlotRoot, null);
        slot.SetClassByPcClassId(classId, grade, level, rebirth, M2.Player.Instance.Attribute);

        this.mSlots.Add(slot);
    }

    public void SetEquipSlot(EquipItem item)
    {
        //테이블 데이터와 장비 종류를 얻어 온다.
        M2Byte slotType = item.EquipSlot;

        //슬롯에 셋팅한다.
        UISlot slot = null;
        // The item's EquipSlot value indexes EquipRoots, EquipLabels, EquipSlots and EquipEmpty,
        // so all four arrays must cover every slot value an item can carry.
        UIMgr.Instance.SetPool<UISlot, PageOutpostDetailInfo>(ref slot, this, this.EquipRoots[(byte)slotType], null);
        slot.SetItemByEquipDbData(item);
        // Storing the slot value in Key lets OnEquipItemClick find this item again in the detail
        // info.
        slot.Key = (byte)slotType;
        slot.Listener.onClick = this.OnEquipItemClick;

        //리스트에 추가한다.
        this.mSlots.Add(slot);

        //해당 장비 아이콘에 아이템을 착용 한것이기 때문에 장비 타입명과 장비슬롯 이미지를 숨겨준다.
        this.EquipLabels[(byte)slotType].gameObject.SetActive(false);
        // Once an item fills the slot, its type label, backing sprite and empty marker are hidden.
        this.EquipSlots[(byte)slotType].gameObject.SetActive(false);
        this.EquipEmpty[(byte)slotType].SetActive(false);

    }





    private void Awake()
    {
        // Button handlers are wired once here; SetPage only enables, disables or hides the
        // buttons.
        this.VisitListener.onClick = this.OnClickVisit;
        this.FriendListener.onClick = this.OnClickFriend;
        this.GuildListener.onClick = this.OnClickGuild;
        this.WhisperListener.onClick = this.OnClickWhisper;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Returning the slots on disable means the next SetPageData starts from an empty mSlots
        // list.
        this.ResetSlots();
    }

    public void InitPage()
    {
        //슬롯
        this.ResetSlots();

        //장비 슬롯
        for (ClassEquipSlot i = ClassEquipSlot.Weapon; i < ClassEquipSlot.MAX; i++)
        {
            // The loop from Weapon up to MAX treats each ClassEquipSlot value as an array index,
            // so the arrays must be ordered by that enum.
            int index = (int)i;

            GItemHelper.UpdateEquipSlot(this.EquipLabels[index], this.EquipSlots[index], i);
            this.EquipLabels[index].gameObject.SetActive(true);
            this.EquipSlots[index].gameObject.SetActive(true);
            this.EquipEmpty[index].gameObject.SetActive(true);
        }
    }

    public void SetPage()
    {
        // The friend check uses the local player's friend dictionary keyed by pc id.
        bool isFriend = Player.Instance.FriendDic.ContainsKey(mPcId);

        M2OutpostRemotePlayer player = OutpostController.Instance.GetOutpostCharacter(mPcId);
        OutpostController.DetailInfo info = OutpostController.Instance.GetOutpostDetailInfo(mPcId);

        //정보가 없으면 리턴
        if (player == null || info == null)
            return;

        // If either lookup failed the method has already returned, leaving the slots as InitPage
        // left them and the labels holding their earlier text.
        SetPcSlot(player.ObjectKey.TableId, info.Grade, info.Level, info.Rebirth);

        //장비 셋팅
        if (info.EquipItemData != null)
        {
            for (int i = 0; i < info.EquipItemData.Length; i++)
            {
                SetEquipSlot(info.EquipItemData[i]);
            }
        }

        //능력치
        StatType[] mainStat = GClassHelper.GetPcClassMainStatTypes(player.ObjectKey.TableId);
        // The class's main stat types come from the class table id, so the same class always gets
        // the same set.
        this.Stat.SetData(info.Stat, null, mainStat);

        mName = player.ObjectName;

        // Decoration applies only when there is a VIP level above 0 or a nonzero honor title; with
        // VipLevel 0 and a title, vipString stays empty and only the title is added to the name.
        if (player.VipLevel > 0 || player.HonorTitle > 0)
        {
            string vipString = (player.VipLevel <= 0) ? string.Empty : M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_DETAIL_INFO_VIP, player.VipLevel);
            string honorTitleString = GItemHelper.GetHonorTitleStringByItemTableId(player.HonorTitle);

            // When no title text comes back but there is VIP text, the spaces are removed from the
            // VIP text, so the name with only a VIP tag has no stray spacing.
            if (StringExt.IsNullOrEmtpyOrZero(honorTitleString) == true && StringExt.IsNullOrEmtpyOrZero(vipString) == false)
            {
                vipString = vipString.Replace(" ", "");
            }

            this.PlayerName.text = M2Util.OutputStringFormat(M2StrID.PAGE_OUTPOST_DETAIL_INFO_HONOR_TITLE, vipString, honorTitleString, mName);
        }
        else
        {
            this.PlayerName.text = mName;
        }

        //친구라면 친구라는 글자도 나타낸다.
        if (isFriend == true)
        {
            // The friend marker is appended after any VIP or title decoration.
            StringBuilder builder = new StringBuilder();
            builder.Append(this.PlayerName.text);
            builder.Append(M2Util.OutputString(M2StrID.USER_INFO_FRIEND));
            this.PlayerName.text = builder.ToString();
        }

        //전투력
        CombatPower.SetCombat(info.CombatPower, false, false);

        //pc클래스 노가다
        this.Class.text = GClassHelper.GetPcClassName(player.ObjectKey.TableId);

        //pc역할
        GClassHelper.UpdateRole(this.Role, new PcClassData(player.ObjectKey.TableId).Role);

        //레벨
        int maxLevel = GM2DefineValue.GetMaxClassLevel(info.Grade);
        // The maximum comes from the class grade, so two players at the same level can show
        // different maximums.
        this.Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, info.Level, maxLevel);

        mGuildId = info.GuildId;

        //버튼 설정
        GUIHelper.UpdateButtonEnable(FriendListener, !isFriend);
        // The friend button is disabled for existing friends, and the guild button when the player
        // has no guild id above 0.
        GUIHelper.UpdateButtonEnable(GuildListener, mGuildId > 0);

        // Content locks go further and hide the buttons outright; Reposition then closes the gaps
        // they leave in the grid.
        FriendListener.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Friend) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);
        GuildListener.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.Guild) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);

        ButtonGrid.Reposition();
    }


    public void OnClickVisit(GameObject obj)
    {
        // The visit request carries only the target id and is sent without an answer handler.
        CGVisitReqPacket ans = new CGVisitReqPacket();
        ans.TargetPcId = mPcId;        
        GGameServer.Instance.Send(ans, null);
    }

    public void OnClickFriend(GameObject obj)
    {
        // When friends are locked, the helper shows its lock dialog and nothing is sent.
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Friend) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;

        CGRequestFriendReqPacket packet = new CGRequestFriendReqPacket();
        packet.TargetPcId = mPcId;
        GGameServer.Instance.Send(packet, null);
    }

    public void OnClickGuild(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Guild) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;

        // If the shown player is in the local player's guild, the local guild page opens with the
        // local name and position; otherwise that guild is opened by id alone.
        if(mGuildId == Player.Instance.GuildId)
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
        }
        else
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, mGuildId));
        }
        
    }

    public void OnClickWhisper(GameObject obj)
    {
        //귓속말 보낼 대상 찾기
        CGSearchWhisperUserReqPacket ans = new CGSearchWhisperUserReqPacket();
        // The search uses the plain name, not the decorated label text; the answer goes to
        // HandlePacket.
        ans.Name = mName;
        GGameServer.Instance.Send(ans, HandlePacket);
    }

    public void OnEquipItemClick(GameObject obj)
    {
        // Key holds the equipment slot value set in SetEquipSlot; the item is looked up again in
        // the current detail info and the first item with that slot value is used.
        int key = (int)obj.GetComponent<UISlot>().Key;

        OutpostController.DetailInfo info = OutpostController.Instance.GetOutpostDetailInfo(mPcId);
        if (info == null || info.EquipItemData == null)
            return;

        EquipItem find = null;

        for (int i = 0; i < info.EquipItemData.Length; i++)
        {
            if ((byte)info.EquipItemData[i].EquipSlot == key)
            {
                find = info.EquipItemData[i]; break;
            }
        }

        // If the detail info no longer holds an item for that slot, the click does nothing.
        if (find == null)
            return;

        
        PageReward.OutpostDetailInfoPageData pageData = new PageReward.OutpostDetailInfoPageData(find);
        M2.UI.PushAdditivePage(UIPageKind.Page_Reward, pageData);
       
    }

    public void OnClickClose(GameObject obj)
    {
        // Closing pops this page by its own kind rather than the top page.
        M2.UI.PopAdditivePage(GetPageKind());
    }

    #region 전출판 관련함.

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // The answer wraps a list of packets; only whisper search answers are handled and any
        // other packet id is skipped.
        GCRequestAnsPacket packetAns = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < packetAns.ResultList.Count; i++)
        {
            PacketBase packet = packetAns.ResultList[i];

            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_SearchWhisperUserAnsPacketId:
                    this.SearchWhisperUserAnsPacketHandler(packet);
                    break;
            }
        }
    }


	//귓속말 응답 패킷
	private void SearchWhisperUserAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
        GCSearchWhisperUserAnsPacket packet = recvedPacket as GCSearchWhisperUserAnsPacket;
		
		// Only a successful search for a user whose AdminInfo is 0 or less goes on; on failure
		// this page stays open.
		if (packet.ErrorCode == (byte)ContentsErrorCode.SUCCESS && packet.WhisperChatUserInfo.AdminInfo <= 0)
		{
			//새 채팅 창이 열려 있지 않으면 새로 연다
			if(UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting) == false)
			{
				// The chat page opens on the whisper tab to the answering user only if it is not
				// already open; in both cases this page then closes.
				M2Int64 senderPcId = packet.WhisperChatUserInfo.SenderPcId;
	            string sender = packet.WhisperChatUserInfo.Sender;
	            
	            PageNewChatting.PageData data = new PageNewChatting.PageData(UIChattingTabType.WHISPER_TAB, UIChatInfoType.NORMAL, sender, senderPcId);
	            M2.UI.PushAdditivePage(UIPageKind.Page_NewChatting, data);
			}
        
            M2.UI.PopAdditivePage(GetPageKind());
		}
	}

	#endregion
}

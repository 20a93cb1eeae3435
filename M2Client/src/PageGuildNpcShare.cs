/*
 * Lets the player pick one of their own NPCs and register it as a shared guild NPC. Enabling the
 * page lists the keys of the player's NPC dictionary, sorts them with the page's content sort, and
 * selects the first. The same sort method is handed to the sort control as its callback. Tapping a
 * slot changes the selection and the class info panel. Confirm sends the selected id; a success
 * answer shows a message and closes the page.
 */
using UnityEngine;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using SytaVia;
using M2;
using CGPacket = M2Share.Packet.CGPacket;
using NpcClassData = M2Client.NpcClassData;

public class PageGuildNpcShare : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public PageData() : base(UIPageKind.Page_Guild_Npc_Share)
        {

        }
    }

    public UILabel CurrentNpcCount;
    public UIClassInfo ClassInfo;
    public UIRecyclingContent NpcContent;

    [NonSerialized]
    public List<long> mShowNpcList = new List<long>();

    /// <summary>
    /// 0 means nothing is selected; SetSelectNpcInfo then hides the class panel.
    /// </summary>
    public M2Int64 SelectNpcDbId = 0;
    private NpcClassData mSelectNpcData;

    public UIEventListener ConfrimListener;
    public UIEventListener CancelListener;

    public UIContentSort ContentSort;
    /// <summary>
    /// Sort types last chosen, passed to the player's comparer.
    /// </summary>
    private ContentDetailSortType[] SortList;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Guild_Npc_Share;
    }

    public override void SetPageData(PageBaseData pageData)
    {
    }

    public override void OnPostEnable()
    {
        InitPage();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return x =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new[] { UIWebHelpKind.GUIDE_GUILD_03 }; }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.GUILD_NPC_SHARE_TITLE, StringType.UI, true);
        }
    }

    void Awake()
    {
        ConfrimListener.onClick = OnClickConfrim;
        CancelListener.onClick = OnClickCancel;

        NpcContent.SetCalculateBoundByGrid();

        UIFocusInfo.SetFocusInfo(ConfrimListener, UIFocusKind.GUILD_INFO_NPC_SHARE_CONFIRM_BUTTON);
    }

    void InitPage()
    {
        mShowNpcList.Clear();

        Dictionary<M2Int64, NpcClassData>.Enumerator iter = Player.Instance.NpcDic.GetEnumerator();
        while (iter.MoveNext())
        {
            mShowNpcList.Add(iter.Current.Key);
        }

        // RefreshSortInvenList is the callback the sort control calls when the player changes the
        // sort.
        ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_GUILD_SHARE, true,
            RefreshSortInvenList, SORT_TYPE.DEFAULT);

        SortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
        RefreshSortInvenList(SortList);

        // Sorting before this makes the first selected NPC the first one shown, not the first in
        // dictionary order.
        SelectFirstNpc();

        UpdateUI(true);
    }

    /// <summary>
    /// reset true (enable) re-sorts the slots; false (a new selection) just refreshes them.
    /// </summary>
    public void UpdateUI(bool reset)
    {
        SetSelectNpcInfo();

        if (reset)
        {
            NpcContent.SortAlphabetically();
        }
        else
        {
            NpcContent.ResetChild();
        }
    }

    public void RefreshSortInvenList(ContentDetailSortType[] sortType)
    {
        SortList = sortType;
        // Only reorders and refreshes; the selection stays on the same NPC even if it moves.
        mShowNpcList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_GUILD_SHARE, SortList));
        NpcContent.ResetChild();
    }


    private void SelectFirstNpc()
    {
        // With no characters, SelectNpcDbId is reset to 0, which hides the class info panel.
        if (mShowNpcList.Count > 0)
        {
            SelectNpcDbId = mShowNpcList[0];
            mSelectNpcData = Player.Instance.GetNpcClassData(SelectNpcDbId);
        }
        else
        {
            SelectNpcDbId = 0;
            mSelectNpcData = null;
        }

        CurrentNpcCount.text = M2Util.OutputStringFormat(M2StrID.GUILD_NPC_SHARE_INVEN_COUNT, mShowNpcList.Count);
    }

    private void SetSelectNpcInfo()
    {
        if (SelectNpcDbId == 0)
        {
            ClassInfo.gameObject.SetActive(false);
            return;
        }
        ClassInfo.gameObject.SetActive(true);
        ClassInfo.SetDataByNpcData(mSelectNpcData, Player.Instance);
    }

    // UNITY EVENT
    public void OnSelect(GameObject obj)
    {
        UISlot slotInfo = obj.GetComponent<UISlot>();

        // The slot's NpcDbId becomes the selection, and its class data is looked up again for the
        // panel.
        SelectNpcDbId = slotInfo.NpcDbId;
        mSelectNpcData = Player.Instance.GetNpcClassData(SelectNpcDbId);
        UpdateUI(false);
    }

    public void OnPressNpcSlot(GameObject obj, bool state)
    {
        UISlot targetSlot = obj.GetComponent<UISlot>();

        // Slots use NpcDbId first and fall back to NpcStorageDbId; with neither positive no
        // tooltip is shown.
        if (targetSlot.NpcDbId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, targetSlot.NpcDbId, BaseClassEnum.NPC, state));
        }
        else if (targetSlot.NpcStorageDbId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, targetSlot.NpcStorageDbId, BaseClassEnum.NPCSTORAGE, state));
        }
    }

    public void OnClickConfrim(GameObject obj)
    {
        CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket newPacket = new CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket();
        // Sends whatever is selected.
        newPacket.NpcId = SelectNpcDbId;

        GGameServer.Instance.Send(newPacket, HandlePacket);
    }

    void OnClickCancel(GameObject obj)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        CGPacket.GCRequestAnsPacket basePacket = recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket;
        foreach (PacketBase recvPacket in basePacket.ResultList)
        {
            switch (recvPacket.PacketId)
            {
                    // 나의 NPC 등록 응답
                case (int)CGPacket.CGPacketId.GC_GuildShareNpcRegisterMyNpcAnsPacketId:
                    GuildShareNpcRegisterMyNpcAnsPacketHandler(recvPacket);
                    break;
            }
        }
    }

    void GuildShareNpcRegisterMyNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildShareNpcRegisterMyNpcAnsPacket gcAns = recvedPacket as GCGuildShareNpcRegisterMyNpcAnsPacket;
        // Failure answers leave the page open with no message.
        if (gcAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SystemMessageData.Create(M2StrID.GUILD_NPC_SHARE_CONFIRM, SystemMessageType.NORMAL).Show();
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;

/// <summary>
/// Additive page that shows one character (a companion in storage, one on sale, one shared in chat,
/// or a PC class); its content and buttons come from a PageData subclass, as PageReward does for
/// items. A stored companion can be sold from here; the page closes when the sale is accepted.
/// </summary>
public class PageClassInfo : PageView
{
    public enum PageType
    {
        NPC_STORAGE,
        MARKET_NPC_STORAGE,
        CHAT_NPC,
        PC_CLASS,
    }

    public UIClassInfo ClassInfo;
    public UIGrid ButtonGrid;
    public UIEventListener ConfirmListener;
    public UIEventListener SellListener;
    public UIEventListener BuyListener;
    public UIEventListener FreeListener;
    public UIEventListener CancelListener;

    private PageData mData;
    private Action mPageDisableAction;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_ClassInfo;
    }

    public PageType GetCurrentPageType()
    {
        return mData != null ? mData.Type : PageType.NPC_STORAGE;
    }

    /// <summary>
    /// Every button is hidden first, so nothing from an earlier showing carries over.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mData = pageData as PageData;
        mPageDisableAction = mData.EndAction;

        ConfirmListener.gameObject.SafeSetActive(false);
        SellListener.gameObject.SafeSetActive(false);
        BuyListener.gameObject.SafeSetActive(false);
        FreeListener.gameObject.SafeSetActive(false);
        CancelListener.gameObject.SafeSetActive(false);

        mData.SetPage(this);
        ButtonGrid.RepositionImmediately();
    }

    public override void OnPostDisable()
    {
        Action action = mPageDisableAction;
        mPageDisableAction = null;
        if (action != null)
            action();
    }

    private void Awake()
    {
        ConfirmListener.onClick = OnClickClose;
        CancelListener.onClick = OnClickClose;
        SellListener.onClick = OnClickSell;

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellNpcAnsPacketId, SellNpcAnsPacketHandler);

        UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.CLASSINFO_CONFIRM);
        UIAutoTestButton.SetAutoTestButton(SellListener, AutoTestSystem.ButtonKind.CLASSINFO_SELL);
        ESCHandler.SetESCHandler(gameObject, HandleEsc);
    }

    private bool HandleEsc()
    {
        return M2.UI.IsRestrictInput();
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_ClassInfo);
    }

    private void ShowConfirm()
    {
        ConfirmListener.gameObject.SafeSetActive(true);
    }

    /// <summary>
    /// The sale of a stored companion goes through the usual checks (CheckNpcCondition), then
    /// the price list (the grade's SELL_PRICE in the first COIN_NPC item), then CGSellNpcReq.
    /// </summary>
    private void OnClickSell(GameObject obj)
    {
        NpcStorageData npcData = mData != null ? mData.NpcData as NpcStorageData : null;
        if (npcData == null)
            return;

        Player.Instance.CheckNpcCondition(npcData, false, () =>
        {
            NPC_Grade_Current_Data gradeData = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.Grade);
            List<IRewardData> rewardDataList = new List<IRewardData>();
            rewardDataList.Add(new RewardItemData(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.COIN_NPC), (int)gradeData.SELL_PRICE));

            PageRewardList.ItemConfirmDialogData pageData = new PageRewardList.ItemConfirmDialogData(
                rewardDataList,
                M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI),
                StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TITLE_QUEST_SELL_LIST, GClassHelper.GetNpcClassName(npcData))),
                () =>
                {
                    CGSellNpcReqPacket reqPacket = new CGSellNpcReqPacket();
                    HashSet<long> idList = new HashSet<long>();
                    idList.Add(npcData.DbId);
                    reqPacket.NpcIdListInStorage = idList;
                    GGameServer.Instance.Send(reqPacket);
                });
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
        }, PageNpcCheckCondition.CONDITION_TYPE.SELL);
    }

    private void SellNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSellNpcAnsPacket packet = recvedPacket as GCSellNpcAnsPacket;
        // A failed sale leaves the page open.
        if (packet == null || packet.ErrorCode != 0 || !gameObject.activeInHierarchy)
            return;

        M2.UI.PopAdditivePage(UIPageKind.Page_ClassInfo);
    }

    //---------------------------------------------------------------------------------
    // Page data

    /// <summary>
    /// SetPage fills the page; EndAction runs when the page closes.
    /// </summary>
    public abstract class PageData : PageBaseData
    {
        public PageType Type;
        public NpcClassBaseData NpcData;
        public Action<PageClassInfo> SetPage;
        public Action EndAction;

        protected PageData(PageType type, Action endAction) : base(UIPageKind.Page_ClassInfo)
        {
            Type = type;
            EndAction = endAction;
        }

        protected override bool VerifyData()
        {
            return SetPage != null;
        }
    }

    /// <summary>
    /// A companion the player holds in storage (a reward); it can be sold unless it is kept in
    /// storage only.
    /// </summary>
    public class NpcStoragePageData : PageData
    {
        public NpcStoragePageData(NpcStorageData npcData, Action endAction = null) : base(PageType.NPC_STORAGE, endAction)
        {
            NpcData = npcData;
            SetPage = (page) =>
            {
                page.ClassInfo.SetDataByNpcData(npcData, Player.Instance);
                page.ShowConfirm();
                page.SellListener.gameObject.SafeSetActive(npcData.DbId > 0 && npcData.StorageOnly == false);
            };
        }
    }

    /// <summary>
    /// A companion on sale: Buy (or Free) and Cancel instead of Confirm.
    /// </summary>
    public class MarketNpcStoragePageData : PageData
    {
        public MarketNpcStoragePageData(NpcStorageData npcData, Action onClickBuy, bool isFree, Action endAction = null) : base(PageType.MARKET_NPC_STORAGE, endAction)
        {
            NpcData = npcData;
            SetPage = (page) =>
            {
                page.ClassInfo.SetDataByNpcData(npcData, Player.Instance);

                UIEventListener buyListener = isFree ? page.FreeListener : page.BuyListener;
                buyListener.gameObject.SafeSetActive(true);
                buyListener.onClick = (GameObject obj) => { onClickBuy(); };
                page.CancelListener.gameObject.SafeSetActive(true);
            };
        }
    }

    /// <summary>
    /// A companion shown in a chat broadcast, at the grade it had when it was announced.
    /// </summary>
    public class ChatNpcPageData : PageData
    {
        public ChatNpcPageData(RewardNpc rewardNpc, int grade, Action endAction) : base(PageType.CHAT_NPC, endAction)
        {
            NpcStorageData npcData = new NpcStorageData(rewardNpc);
            if (grade > 0)
                npcData.Grade = grade;
            NpcData = npcData;
            SetPage = (page) =>
            {
                page.ClassInfo.SetDataByNpcData(npcData, Player.Instance);
                page.ShowConfirm();
            };
        }
    }

    /// <summary>
    /// A PC class by table id: the player's own when owned, else the class at its base.
    /// </summary>
    public class PcClassPageData : PageData
    {
        public PcClassPageData(int classId) : base(PageType.PC_CLASS, null)
        {
            SetPage = (page) =>
            {
                PcClassData classData = Player.Instance.GetPcClassDataByClassId(classId);
                if (classData == null)
                    classData = new PcClassData(classId);
                page.ClassInfo.SetDataByPcDbId(classData, Player.Instance);
                page.ShowConfirm();
            };
        }
    }
}

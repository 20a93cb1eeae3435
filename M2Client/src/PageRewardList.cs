/*
 * Shows a modal reward list page whose content comes from a PageData variant: rewards, labels, a
 * VIP slot index and an optional confirm action. The cut-scene data classes wrap that data with a
 * priority so the page opens through the cut-scene queue. SetPageData caches the data, and
 * OnPostEnable lays it out through UpdateUI. UpdateUI either fills the pooled slots directly or
 * switches to the recycling scroll view when there are more rewards than slots. Confirm runs the
 * stored action, or closes and optionally checks equipment rewards, and OnPostDisable runs the
 * post-process callback and frees the slot pool.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;

public class PageRewardList : CutScenePageWindow<PageRewardList>
{
    #region Inner Class
    //==========================================================================
    // PageData
    //==========================================================================
    public class PageData : PageBaseData
    {
        /// <summary>
        /// Stores the values that SetPageData and UpdateUI read later. vipIndex -1 matches no slot
        /// index, so no VIP label is shown by default. Subclasses reassign RewardList or QuestName
        /// after this base call when their own arguments map differently.
        /// </summary>
        public PageData(List<IRewardData> list, string rewardListInfo, string ribbonInfo = "", string questName = "", bool enableCheckTutorial = true, System.Action postProcess = null, int vipIndex = -1, int vipLevel = -1, bool focusFxEnable = true, bool checkHigherEquip = false)
            : base(UIPageKind.Page_RewardList)
        {
            RewardListInfo = rewardListInfo;
            RibbonInfo = ribbonInfo;
            RewardList = list;
            QuestName = questName;
            EnableCheckTutorial = enableCheckTutorial;
            PostProcess = postProcess;
            VipIndex = vipIndex;
            VipLevel = vipLevel;
            // Starts empty; derived data installs an action through SetOnClickConfirm. While it is
            // null, UpdateUI hides the cancel button and confirm just closes the page.
            OnClickConfirm = null;
            UseCancelBtn = true;
            CheckHigherEquip = checkHigherEquip;
        }

        public string RewardListInfo { get; protected set; }

        public string RibbonInfo { get; protected set; }

        public string QuestName { get; protected set; }

        public bool EnableCheckTutorial { get; protected set; }

        public List<IRewardData> RewardList { get; protected set; }

        public System.Action PostProcess { get; protected set; }

        public System.Action OnClickConfirm { get; private set; }

        public int VipIndex { get; protected set; }

        public int VipLevel { get; protected set; }

        /// <summary>
        /// Read in both OnPostEnable and OnPostDisable, so the focus effect is turned on and off as
        /// a pair; the dialog-style subclasses override it to false.
        /// </summary>
        public virtual bool FocusFxEnable
        {
            get { return true; }
        }

        /// <summary>
        /// When set and no confirm action exists, OnClickConfirm compares the equipment rewards
        /// against the main deck character after closing.
        /// </summary>
        public bool CheckHigherEquip { get; protected set; }

        /// <summary>
        /// Matters only while a confirm action is set, because UpdateUI hides the cancel button
        /// otherwise.
        /// </summary>
        public bool UseCancelBtn { get; set; }

        public void SetOnClickConfirm(System.Action onClickConfirm)
        {
            OnClickConfirm = onClickConfirm;
        }
    }

    public class SimpleRewardListData : PageData
    {
        /// <summary>
        /// topDesc becomes the top info label, and bottomDesc overwrites QuestName so the quest
        /// label shows the bottom text.
        /// </summary>
        public SimpleRewardListData(List<IRewardData> list, string topDesc, string bottomDesc)
            : base(list, topDesc, string.Empty, string.Empty, true, null, -1, -1, true, false)
        {
            QuestName = bottomDesc;
        }

        public override bool FocusFxEnable
        {
            get
            {
                return false;
            }
        }
    }

    public class ItemConfirmDialogData : PageData
    {
        /// <summary>
        /// Same layout as SimpleRewardListData plus an optional confirm action; with a null action
        /// the cancel button stays hidden.
        /// </summary>
        public ItemConfirmDialogData(List<IRewardData> list, string topDesc, string bottomDesc,System.Action confirmAction = null) : base(list, topDesc, string.Empty, string.Empty, true, null, -1, -1, true, false)
        {
            QuestName = bottomDesc;
            SetOnClickConfirm(confirmAction);
        }

        public override bool FocusFxEnable
        {
            get
            {
                return false;
            }
        }
    }

    public class ItemSellDialogData : PageData
    {
        /// <summary>
        /// Equipment database ids offered for sale, copied into the sell request when the player
        /// confirms.
        /// </summary>
        public long[] SellItems;
        public int SellItemCost;

        /// <summary>
        /// Builds its own single-entry reward list: the first RUBIT-category item with the summed
        /// sell price of every listed equipment. For example, two items selling for 100 and 250
        /// give one entry of 350. With no ids the list still holds one entry, of 0.
        /// </summary>
        public ItemSellDialogData(string topDesc, string bottomDesc,params long[] sellItems)
            : base(null, topDesc, string.Empty, string.Empty, true, null, -1, -1, true, false)
        {
            SellItems = sellItems;

            List<IRewardData> list = new List<IRewardData>();

            for (int i = 0; i < SellItems.Length; i++)
            {
                // Each id is resolved through the player's equipment data, so the ids must belong
                // to equipment the player holds when this data is built.
                var equip = Player.Instance.GetEquipDataByEquipItemDbId(SellItems[i]);
                SellItemCost += GItemHelper.GetEquipSellPrice(equip);
            }

            int itemId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.RUBIT);
            RewardItemData rewardItemData = new RewardItemData(itemId, SellItemCost);
            list.Add(rewardItemData);
            RewardList = list;

            QuestName = bottomDesc;
            // Confirm sends the sell request and OnClickConfirm then closes the page; the reply is
            // not handled here.
            SetOnClickConfirm(()=> { OnClickSell(null); });
        }

        public override bool FocusFxEnable
        {
            get
            {
                return false;
            }
        }

        void OnClickSell(GameObject obj)
        {
            var packet = new CGSellItemListReqPacket();
            // With an empty array, ItemIdList is left unset on the packet.
            if (SellItems.Length > 0)
            {
                packet.ItemIdList = new List<Int64>(SellItems);
            }
            GGameServer.Instance.Send(packet);
        }
    }

    public class RewardListWithReceiveMailData : PageData
    {
        HashSet<long> mMailIdHashSet;

        /// <summary>
        /// Always hides the cancel button. When mail ids are given, the office mail tab is
        /// requested right at construction and confirm marks those mails read. With an empty set no
        /// confirm action is installed. mailIdHashSet must not be null, since its Count is read.
        /// </summary>
        public RewardListWithReceiveMailData(List<IRewardData> list, string ribbonInfo, string questName, HashSet<long> mailIdHashSet)
            : base(list, M2Util.OutputString(M2StrID.POPUP_REWARDLIST_RECEIVE_REWARD), ribbonInfo, questName, true, null, -1, -1, true, false)
        {
            UseCancelBtn = false;

            this.mMailIdHashSet = mailIdHashSet;
            if (mailIdHashSet.Count > 0)
            {
                SendLoadMailPacket();
                SetOnClickConfirm(SendReadMailPacket);
            }
        }

        void SendLoadMailPacket()
        {
            var packet = new CGLoadMailReqPacket();
            packet.Category = MailTabCategory.OFFICE;
            GGameServer.Instance.Send(packet);
        }

        void SendReadMailPacket()
        {
            var packet = new CGReadMailTabAllReqPacket();
            packet.MailCategory = MailTabCategory.OFFICE;
            packet.MailIdSet = mMailIdHashSet;
            // The answer is routed to HandlePacket via the callback passed with the request.
            GGameServer.Instance.Send(packet, HandlePacket);
        }

        /// <summary>
        /// The answer bundles several result packets; only the read-mail answer is acted on, and
        /// any others are ignored.
        /// </summary>
        void HandlePacket(RecvedPacketMessage recvedPacket)
        {
            var ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

            for (int i = 0; i < ansPacket.ResultList.Count; i++)
            {
                var packet = ansPacket.ResultList[i];
                switch ((CGPacket.CGPacketId)packet.PacketId)
                {
                    case CGPacket.CGPacketId.GC_ReadMailTabAllAnsPacketId:
                        ReadMailTabAllAnsPacketHandler(packet);
                        break;
                }
            }
        }

        void ReadMailTabAllAnsPacketHandler(PacketBase recvedPacket)
        {
            var packet = recvedPacket as GCReadMailTabAllAnsPacket;
            if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
            {
                // If the server reports a different number of read ids than were requested, the
                // same dialog as for no mail is shown. The mail indicator is refreshed on every
                // successful answer.
                if (mMailIdHashSet.Count != packet.MailIdList.Count)
                {
                    SystemDialogData.Create(M2StrID.ERROR_NOTHING_TO_READ_MAIL, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.RESULT_QUESTREWARD_ERROR_PRIORITY).Show(false);
                }
                PageSystem.Instance.TopBar.UpdateMailIndicator();
            }
            else if (packet.ErrorCode == ContentsErrorCode.NO_MALL_TO_CONFIRM)
            {
                SystemDialogData.Create(M2StrID.ERROR_NOTHING_TO_READ_MAIL, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.RESULT_QUESTREWARD_ERROR_PRIORITY).Show(false);
            }
        }

    }

    //==========================================================================
    // CutSceneData
    //==========================================================================
    public class ShopCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        /// <summary>
        /// Wraps page data that is already built and, unlike the classes below, sets no major
        /// priority.
        /// </summary>
        public ShopCutSceneData(PageData pageData) : base(UIPageKind.Page_RewardList, false)
        {
            mPageData = pageData;
        }
    }

    public class RewardListWithReceiveMailCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        /// <summary>
        /// Building this data sends the mail load request at once, through
        /// RewardListWithReceiveMailData, before the page is shown.
        /// </summary>
        public RewardListWithReceiveMailCutSceneData(List<IRewardData> list, string ribbonInfo, string questName, HashSet<long> mailIdHashSet) : base(UIPageKind.Page_RewardList, false)
        {
            MajorPriorityType = PriorityType.RESULT_QUESTREWARD_PRIORITY;
            mPageData = new RewardListWithReceiveMailData(list, ribbonInfo, questName, mailIdHashSet);
        }
    }

    public class QuestCompleteRewardCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        /// <summary>
        /// Identical setup to RewardListWithReceiveMailCutSceneData at quest-reward priority, so
        /// the two are told apart only by their type.
        /// </summary>
        public QuestCompleteRewardCutSceneData(List<IRewardData> list, string ribbonInfo, string questName, HashSet<long> mailIdHashSet) : base(UIPageKind.Page_RewardList, false)
        {
            MajorPriorityType = PriorityType.RESULT_QUESTREWARD_PRIORITY;
            mPageData = new RewardListWithReceiveMailData(list, ribbonInfo, questName, mailIdHashSet);
        }
    }

    public class InstageRewardCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        /// <summary>
        /// When useCutSceneFlag is true, chatting is disabled while this cut scene runs.
        /// </summary>
        public InstageRewardCutSceneData(List<IRewardData> list, string rewardListInfo, string ribbonInfo = "", string questName = "", bool useCutSceneFlag = true) : base(UIPageKind.Page_RewardList, false)
        {
            MajorPriorityType = PriorityType.RESULT_INSTAGEREWARD_PRIORITY;
            if (useCutSceneFlag)
            {
                SetFlag(CutSceneBitFlag.DISABLE_CHATTING);
            }
            mPageData = new PageData(list, rewardListInfo, ribbonInfo, questName);
        }
    }

    public class LandHarvestCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        /// <summary>
        /// Only positive amounts become entries. For example, food 0 and resource 50 give a single
        /// resources entry, and both at 0 give an empty list.
        /// </summary>
        public LandHarvestCutSceneData(int food, int resource) : base(UIPageKind.Page_RewardList, false)
        {
            MajorPriorityType = PriorityType.RESULT_LAND_HARVEST_PRIORITY;
            var list = new List<IRewardData>();

            if (food > 0)
            {
                list.Add(new RewardItemData(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.FOOD), food));
            }
            if (resource > 0)
            {
                list.Add(new RewardItemData(GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.RESOURCES), resource));
            }

            var reward = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL);
            var harvestLabel = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL);
            var title = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0);
            // Argument order maps harvestLabel to the top info label, title to the ribbon and
            // reward to the quest label.
            mPageData = new PageData(list, harvestLabel, title, reward);
        }
    }

    public class ClassUndoBreakLimitCutSceneData : CutScenePageWindow<PageRewardList>.CutScenePageData
    {
        public ClassUndoBreakLimitCutSceneData(List<IRewardData> list, bool enableCheckTutorial = true) : base(UIPageKind.Page_RewardList, false)
        {
            string reward = M2Util.OutputString(M2StrID.POPUP_UNDO_BREAKLIMIT_LABEL);
            string getNpc = M2Util.OutputString(M2StrID.POPUP_UNDO_BREAKLIMIT_GET_NPC);
            string undoBreakLimit = M2Util.OutputString(M2StrID.POPUP_UNDO_BREAKLIMIT_TITLE_LABEL);
            // getNpc fills the top info label, undoBreakLimit the ribbon and reward the quest
            // label.
            mPageData = new PageData(list, getNpc, undoBreakLimit, reward, enableCheckTutorial);
        }
    }

    #endregion

    public delegate void ConfirmDelegate(GameObject obj);

    #region Widget Variable
    public UILabel RewardListInfoLabel = null;
    public UIGrid ListnerGrid = null;
    public UIEventListener CancelListener = null;
    public UIEventListener ConfirmListener = null;
    public GameObject RibbonRoot = null;
    public UILabel RibbonInfoLabel = null;
    public UILabel QuestInfoLabel = null;
    public UIGrid ItemContainer = null;
    public UIVipLabel[] VipLabels = null;

    public UIRecyclingContent ItemRecyclingContent = null;
    public UIScrollBar ScrollBar = null;
    public UIScrollView ScrollView = null;

    public GameObject ArrowPanelRoot = null;
    public GameObject LeftArrow = null;
    public GameObject RightArrow = null;
    #endregion

    #region Local Variable
    /// <summary>
    /// Pooled slots, created lazily through Slots or SetPool and released in FreePool when the page
    /// is disabled.
    /// </summary>
    private UISlot[] mSlots;

    private bool mEnableCheckTutorial; // 튜토리얼체크를 하지 않아도될지
    private System.Action mPostProcess; // pop이 일어난 직후 콜백 (튜토리얼 처리시)
    private System.Action mOnConfirmAction;
    private PageRewardList.PageData mPageData = null;
    /// <summary>
    /// The page's own copy of the page data's list, refilled by UpdateUI.
    /// </summary>
    public List<IRewardData> RewardList = new List<IRewardData>(); //반환 지급할 아이템

    public bool mFocusFxEnable = true;
    #endregion

    #region Unity Event Function
    public PageRewardList()
    {
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_RewardList;
    }

    /// <summary>
    /// A null argument leaves earlier state in place. Otherwise pageData must be a PageData, since
    /// its members are read right after the cast. The callbacks are copied out so later steps use
    /// the values from this call.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        if (pageData == null) return;

        CanSkip = true;
        var data = pageData as PageData;
        mPageData = data;
        mEnableCheckTutorial = mPageData.EnableCheckTutorial;
        mPostProcess = mPageData.PostProcess;
        mOnConfirmAction = mPageData.OnClickConfirm;
    }

    /// <summary>
    /// Layout happens on every enable, so data set by SetPageData before showing is what gets
    /// drawn.
    /// </summary>
    public override void OnPostEnable()
    {
        UpdateUI();

        if (mPageData.FocusFxEnable)
        {
            M2.UI.OnFocusFx(gameObject, "UI_EFFECT@FOCUS", true);
        }
    }

    /// <summary>
    /// The post-process callback runs after the focus effect is removed and before the slots go
    /// back to the pool.
    /// </summary>
    public override void OnPostDisable()
    {
        if (mPageData.FocusFxEnable)
        {
            M2.UI.OffFocusFx();
        }

        // 튜토리얼이 있다면 체크
        if (mPostProcess != null)
        {
            mPostProcess();
        }

        FreePool();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }
    #endregion

    #region Proeprty

    /// <summary>
    /// Creates the pool on first access, so UpdateUI and UpdateContainerList work even before
    /// SetPool has run.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
            {
                SetPool();
            }
            return mSlots;
        }
    }
    #endregion

    #region Public Method

    public override void SetPool()
    {
        base.SetPool();

        // Pools four slots under ItemContainer. This count is the threshold UpdateUI uses: five or
        // more rewards switch to the scroll view.
        UIMgr.Instance.SetPools(ref mSlots, this, ItemContainer, 4,SetSlotsPostProcess );
    }

    /// <summary>
    /// Moves the VIP label with the same index under the slot at a fixed offset, so VipLabels needs
    /// at least as many entries as there are pooled slots.
    /// </summary>
    void SetSlotsPostProcess(UISlot slot,int index)
    {
        var tr = VipLabels[index].transform;
        tr.parent = slot.transform;
        tr.ResetLocal();
        tr.localPosition = new Vector3(35, 65, 0);
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        base.FreePool();

        UIMgr.FreePools(ref mSlots,FreeSlotsPostProcess);
    }

    /// <summary>
    /// Gives the VIP label back to ItemContainer before the slot leaves the pool, so the label
    /// stays on the page for the next SetPool.
    /// </summary>
    void FreeSlotsPostProcess(UISlot slot, int index)
    {
        VipLabels[index].transform.parent = ItemContainer.transform;
    }
    #endregion

    #region Private Method

    //--------------------------------------------------------------------------
    // 버튼 이벤트 리스너 할당 및 기타 초기화
    void Awake()
    {
        // Wires both buttons, registers the confirm button for focus and auto-test lookup, and
        // ties the scroll bar to the horizontal scroll view.
        ItemRecyclingContent.SetCalculateBoundByGrid();
        CancelListener.onClick = OnClickClose;
        ConfirmListener.onClick = OnClickConfirm;
        UIFocusInfo.SetFocusInfo(ConfirmListener, UIFocusKind.REWARD_LIST_CONFIRM);
        UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.REWARDLIST_CONFIRM);

        ScrollView.horizontalScrollBar = ScrollBar;
        // Each scroll bar change refreshes the left and right arrows through OnChangeScrollAction.
        ScrollBar.SetOnChangeAction(OnChangeScrollAction);
    }

    //--------------------------------------------------------------------------
    // 들어온 대로 배치
    void UpdateUI()
    {
        // 보상 리스트 배치
        RewardListInfoLabel.text = mPageData.RewardListInfo;
        QuestInfoLabel.text = mPageData.QuestName;

        // The ribbon appears only when RibbonInfo is neither empty nor zero by
        // IsNullOrEmtpyOrZero; its label text is set only while it is visible.
        if (mPageData.RibbonInfo.IsNullOrEmtpyOrZero())
        {
            RibbonRoot.SetActive(false);
        }
        else
        {
            RibbonRoot.SetActive(true);
            RibbonInfoLabel.text = mPageData.RibbonInfo;
        }

        // Without a confirm action there is nothing to cancel, so the cancel button is hidden
        // regardless of UseCancelBtn.
        if (mOnConfirmAction == null)
        {
            CancelListener.SafeSetActive(false);
        }
        else
        {
            CancelListener.SafeSetActive(mPageData.UseCancelBtn);
        }

        // Repositions the button grid after the cancel button's visibility changes, so the
        // remaining buttons are laid out again.
        ListnerGrid.Reposition();

        RewardList.Clear();
        // Copies the page data's list, so later changes to this list leave the page data
        // unchanged.
        RewardList.AddRange(mPageData.RewardList);

        // 리스트가 표시 개수를 벗어나면 리싸이클 리스트를 사용한다;
        if (RewardList.Count > Slots.Length)
        {
            ItemContainer.SafeSetActive(false);
            ScrollView.gameObject.SetActive(true);

            ArrowPanelRoot.SetActive(true);
            ItemRecyclingContent.SortAlphabetically();
        }
        else
        {
            // With four or fewer rewards the fixed grid is used; slots are filled and then laid
            // out in the same call.
            ScrollView.gameObject.SetActive(false);
            ArrowPanelRoot.SetActive(false);
            ItemContainer.SafeSetActive(true);

            UpdateContainerList();
            ItemContainer.RepositionImmediately();
        }
    }

    /// <summary>
    /// Slot i shows reward i, and slots past the reward count are hidden; for example, two rewards
    /// leave slots 2 and 3 inactive. NPC rewards go to UpdateClassSlot and every other type to
    /// UpdateItemSlot.
    /// </summary>
    void UpdateContainerList()
    {
        for (int i = 0; i < Slots.Length; ++i)
        {
            if (i >= RewardList.Count)
            {
                Slots[i].SafeSetActive(false);
                continue;
            }

            Slots[i].SafeSetActive(true);

            var rewardData = RewardList[i];

            if (rewardData.GetRewardType() == PageRewardListItemType.NPC)
            {
                UpdateClassSlot(Slots[i], VipLabels[i], rewardData, i);
            }
            else
            {
                UpdateItemSlot(Slots[i], VipLabels[i], rewardData, i);
            }
        }
    }

    //--------------------------------------------------------------------------
    // 클래스 슬롯을 갱신
    public void UpdateClassSlot(UISlot slot, UIVipLabel vipLabel, IRewardData rewardData, int index)
    {
        var itemData = rewardData.GetItemTableData();
        // Only the slot whose index equals VipIndex shows the VIP label; the default -1 matches no
        // slot.
        bool vip = index == mPageData.VipIndex;

        if (rewardData.GetRewardType() == PageRewardListItemType.NPC)
        {
            var npcData = rewardData as RewardNpcItemData;
            var classData = npcData.GetNpcClassData();
            slot.SetClassByClassDataVip(classData, (short)classData.Level, vip);

            // Storage NPCs and owned NPCs get different press handlers, because each handler reads
            // a different id from the slot for the tooltip.
            if (npcData.IsStorageNpc())
            {
                slot.Listener.onPress = SetPressNpcStorageIdItemSlot;
            }
            else
            {
                slot.Listener.onPress = SetPressNpcDbIdItemSlot;
            }
        }

        if (vip)
        {
            VipSystem.Instance.ApplyVipLabelAttribute(vipLabel, VIPPowerType.NPC_COST_FOR_BUY_TIMES_WITH_EXTRACOST, false, mPageData.VipLevel);
        }
        else
        {
            vipLabel.gameObject.SetActive(false);
        }
    }

    //--------------------------------------------------------------------------
    // 아이템 슬롯을 갱신 (아이템 테이블 아이디)
    public void UpdateItemSlot(UISlot slot, UIVipLabel vipLabel, IRewardData rewardData, int index)
    {
        Item_Data itemData = rewardData.GetItemTableData();
        // A reward with no item table data returns here, leaving the slot's earlier content and
        // VIP label as they were.
        if (itemData == null) return;

        bool vip = index == mPageData.VipIndex;

        // ITEM rewards key the slot by table id, and EQUIPMENT rewards key it by equipment
        // database id; the press handlers read Key back in the matching form. Other types only get
        // the VIP label step.
        if (rewardData.GetRewardType() == PageRewardListItemType.ITEM)
        {
            slot.SetItemByItemTableDataVip(itemData, vip, rewardData.GetRewardAmount(), rewardData.GetRewardAmount());
            slot.Key = itemData.ID;
            slot.Listener.onPress = SetPressItemSlot;
        }
        else if (rewardData.GetRewardType() == PageRewardListItemType.EQUIPMENT)
        {
            Int64 equipDbId = rewardData.GetRewardDbId();
            var equipItemData = Player.Instance.GetEquipDataByEquipItemDbId(equipDbId);
            slot.SetVipItemByEquipDbData(equipItemData, vip);
            slot.Key = equipDbId;
            slot.Listener.onPress = SetPressEquipItemSlot;
        }

        if (vip)
        {
            VipSystem.Instance.ApplyVipLabelAttribute(vipLabel, VIPPowerType.NPC_COST_FOR_BUY_TIMES_WITH_EXTRACOST, false, mPageData.VipLevel);
        }
        else
        {
            vipLabel.gameObject.SetActive(false);
        }
    }

    //--------------------------------------------------------------------------
    public void OnClickConfirm(GameObject obj)
    {
        if (mOnConfirmAction != null)
        {
            mOnConfirmAction();
            OnClickClose(null);
        }
        else
        {
            //확인 버튼을 클릭하면 페이지 닫음
            OnClickClose(null);
            if (mPageData.CheckHigherEquip)
            {
                var equipList = new List<EquipItem>();
                var pcData = Player.Instance.GetDeckMainPcClassData();

                for (int i = 0; i < mPageData.RewardList.Count; i++)
                {
                    if (mPageData.RewardList[i].GetRewardType() == PageRewardListItemType.EQUIPMENT)
                    {
                        var equip = Player.Instance.GetEquipDataByEquipItemDbId(mPageData.RewardList[i].GetRewardDbId());
                        if (equip != null)
                        {
                            equipList.Add(equip);
                        }
                    }
                }

                GItemHelper.CheckHigherEquipItemList(pcData, equipList);
            }
        }
    }

    public void SetPressItemSlot(GameObject obj, bool state)
    {
        var slot = obj.GetComponent<UISlot>();
        // Key holds the item table id stored by UpdateItemSlot, so it is narrowed back to int
        // here.
        int itemTableId = (int)slot.Key;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true));
    }

    public void SetPressNpcStorageIdItemSlot(GameObject obj, bool state)
    {
        var slot = obj.GetComponent<UISlot>();
        long npcStorageDbId = slot.NpcStorageDbId;
        M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, npcStorageDbId, BaseClassEnum.NPCSTORAGE, state));
    }

    public void SetPressNpcDbIdItemSlot(GameObject obj, bool state)
    {
        var slot = obj.GetComponent<UISlot>();
        long npcDbId = slot.NpcDbId;
        M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, npcDbId, BaseClassEnum.NPC, state));
    }

    public void SetPressEquipItemSlot(GameObject obj, bool state)
    {
        var slot = obj.GetComponent<UISlot>();
        // Key holds the equipment database id stored by UpdateItemSlot for EQUIPMENT rewards.
        long equipDbId = slot.Key;
        M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, Player.Instance.GetEquipDataByEquipItemDbId(equipDbId), state));
    }

    public void OnChangeScrollAction()
    {
        // Returns early while the scroll view has no panel, so the arrows are only updated once it
        // does.
        if (ScrollView.panel == null)
        {
            return;
        }

        // Line count for the scroll arrows. For example, 10 rewards at 4 per line gives 2.5, which
        // is rounded up to 3.
        float lineCount = (float)RewardList.Count / (float)ItemRecyclingContent.ItemCountPerLine;

        GUIHelper.UpdateScrollbarArrow(ScrollView, ItemRecyclingContent, LeftArrow, RightArrow, ScrollBar.value, Mathf.CeilToInt(lineCount));
    }
    #endregion
}

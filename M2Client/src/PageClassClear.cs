/*
 * Drives a page where the player picks characters and then retires, sells, contracts or summons
 * them from soul stones, with one tab per action. Opening the page runs Initialze, which picks the
 * starting tab. Through the tab handlers it then resets the shared widgets, stores that tab's
 * refresh routine in mUpdateFunc and rebuilds the ClassInventory list. The inventory reports
 * selection changes back through UpdateSelectSlotUI, which fills the selection slots and calls
 * UpdateUI so the active tab recomputes its reward preview. Execute buttons send a request packet
 * whose answer HandlePacket dispatches; on success the page shows rewards or a dialog and then
 * rebuilds the current tab with ChangeTab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;

using M2Client;

using M2Network;

using M2Share.Packet.CLPacket;

using M2Share.Packet.CGPacket;
using M2;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;

/// <summary>
/// Selection slots and reward slots are pooled lazily through the properties below and returned in
/// FreePool when the page is disabled, so each reopening builds fresh slot instances.
/// </summary>
public class PageClassClear : PageView, IUseUIPool
{
    /// <summary>
    /// Backing array for Slots; it stays empty until the Slots getter first runs SetPool.
    /// </summary>
    private UISlot[] mSlots;
    /// <summary>
    /// Reward preview slots, created together by SetRewardSlotPool the first time either RewardSlot
    /// property is read.
    /// </summary>
    private UISlot mRewardSlot1;
    private UISlot mRewardSlot2;

    /// <summary>
    /// RETIRE is the first member and so equals default(TabType); Initialze checks for that value
    /// to fall back to SELL when retiring is hidden.
    /// </summary>
    public enum TabType
    {
        RETIRE,
        SELL,
        CONTRACT,
        SOULSTONE_SUMMON,
    }

    /// <summary>
    /// Opening data for this page; SetPageData copies ClearType into Type so that Initialze opens
    /// that tab.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(TabType clearType)
            : base(UIPageKind.Page_Class_Clear)
        {
            ClearType = clearType;
        }

        public TabType ClearType { get; private set; }
    }

    /// <summary>
    /// Widget group for one reward preview; reward1 and reward2 are its two instances. The contract
    /// and soul stone tabs use the centered count, while retire and sell use the bottom count under
    /// a reward slot placed at RewardSlotPos.
    /// </summary>
    [Serializable]
    public struct Reward
    {
        public GameObject RewardRoot;
        public GameObject RewardCountCenterRoot;
        public UILabel RewardCountCenter;
        public GameObject RewardCountBottomRoot;
        public UILabel RewardCountBottom;
        public Transform RewardSlotPos;
    }

    /// <summary>
    /// The active tab, kept out of Unity serialization. SetPageData and each of the four tab
    /// handlers write it, and most methods branch on it.
    /// </summary>
    [NonSerialized]
    public TabType Type;

    /// <summary>
    /// Builds the pool whenever the array is empty, including after FreePool has cleared it.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if(UIPoolExt.IsEmpty(mSlots))
                SetPool();
            return mSlots;
        }
    }

    /// <summary>
    /// Both reward properties build both slots at once when their own field is null.
    /// </summary>
    public UISlot RewardSlot1
    {
        get
        {
            if (mRewardSlot1 == null)
                SetRewardSlotPool();
            return mRewardSlot1;
        }
    }

    public UISlot RewardSlot2
    {
        get
        {
            if (mRewardSlot2 == null)
                SetRewardSlotPool();
            return mRewardSlot2;
        }
    }

    /// <summary>
    /// Parents each reward slot under its Reward group's RewardSlotPos at 100 by 100 and gives it a
    /// press handler for tooltips; no click handler is set here.
    /// </summary>
    public void SetRewardSlotPool()
    {
        UIMgr.Instance.SetPool(ref mRewardSlot1, this, reward1.RewardSlotPos);
        mRewardSlot1.SetSize(100, 100);
        mRewardSlot1.Listener.onPress = OnPressFeed;

        UIMgr.Instance.SetPool(ref mRewardSlot2, this, reward2.RewardSlotPos);
        mRewardSlot2.SetSize(100, 100);
        mRewardSlot2.Listener.onPress = OnPressFeed;
    }

    /// <summary>
    /// Creates the selection slots against the SelectSlotList transforms; the post-process callback
    /// wires handlers on each created slot.
    /// </summary>
    public void SetPool()
    {
        UIMgr.Instance.SetPools(ref mSlots, this, SelectSlotList, SetFeedSlotsPostProcess);
    }

    /// <summary>
    /// A click sends the slot's id back to the inventory through OnClickFeed; a press shows a
    /// tooltip through OnPressFeed.
    /// </summary>
    void SetFeedSlotsPostProcess(UISlot slot, int index)
    {
        slot.Listener.onClick = OnClickFeed;
        slot.Listener.onPress = OnPressFeed;
    }

    /// <summary>
    /// Called when the page is disabled; the lazy properties rebuild the slots on their next read.
    /// </summary>
    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
        UIMgr.FreePool(ref mRewardSlot1);
        UIMgr.FreePool(ref mRewardSlot2);
    }

    public UITab Retire;
    public UITab Sell;
    public UITab Contract;
    public UITab SoulStoneSummon;
    public UIGrid Tabs;
    public Reward reward1;
    public Reward reward2;
    public UIGrid rewardGrid;
    public UILabel SelectSlotTitle;
    public Transform[] SelectSlotList;
    public UILabel Desc;
    /// <summary>
    /// Execute buttons: ResetUI hides all of them, and each tab shows only its own.
    /// </summary>
    public UIEventListener RetireListener;
    public GameObject RetireEventIcon;
    public UIEventListener SellListener;
    public UIEventListener ContractListener;
    public UIEventListener SoulStoneSummonListener;
    public UIEventListener WebHelpListener;
    public UIEventListener AutoSelectListener;
    /// <summary>
    /// Picker that holds SelectNpcList, the selection this page reads when it fills slots, previews
    /// rewards and builds packets.
    /// </summary>
    public UIClassDevelopInventory ClassInventory;

    /// <summary>
    /// Refresh routine of the active tab. ResetUI clears it, each Initialze...UI sets it
    /// afterwards, and UpdateUI invokes it.
    /// </summary>
    System.Action mUpdateFunc;
    /// <summary>
    /// Set by InitialzeRetireUI when retire content is locked and passed to
    /// ClassInventory.Initialize; ResetUI clears it, so the other tabs pass false.
    /// </summary>
    bool mContentLock;
    int mMaxCount;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Class_Clear;
    }

    /// <summary>
    /// The Type set here decides which tab Initialze opens through ChangeTab.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        Type = data.ClearType;
    }

    /// <summary>
    /// Builds the page first, then pops the additive class develop and item develop pages.
    /// </summary>
    public override void OnPostEnable()
    {
        Initialze();

        M2.UI.PopAdditivePage(UIPageKind.Page_Class_Develop);
        M2.UI.PopAdditivePage(UIPageKind.Page_Item_Develop);
    }

    public override void OnPostDisable()
    {
        FreePool();
    }

    public bool IsOepnTabType(TabType type)
    {
        return Type == type;
    }

    /// <summary>
    /// Wires handlers once for the component's lifetime: tab buttons switch the action, execute
    /// buttons send it, and the focus info tags the tab, auto-select and execute buttons by kind.
    /// Web help starts with three guide kinds; each tab handler later narrows it to its own.
    /// </summary>
    void Awake()
    {
        UIFocusInfo.SetFocusInfo(Retire.EventListener, UIFocusKind.CLASS_ARRANGE_TAB, (long)1);
        UIFocusInfo.SetFocusInfo(Sell.EventListener, UIFocusKind.CLASS_ARRANGE_TAB, (long)2);
        UIFocusInfo.SetFocusInfo(Contract.EventListener, UIFocusKind.CLASS_ARRANGE_TAB, (long)3);    
        
        UIFocusInfo.SetFocusInfo(AutoSelectListener, UIFocusKind.AUTO_SELECT_BUTTON, 0);
        
        UIFocusInfo.SetFocusInfo(RetireListener, UIFocusKind.CLASS_ARRANGE_EXECUTE_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(SellListener, UIFocusKind.CLASS_ARRANGE_EXECUTE_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(ContractListener, UIFocusKind.CLASS_ARRANGE_EXECUTE_BUTTON, 0);

        Retire.EventListener.onClick = OnClickRetireTab;
        Sell.EventListener.onClick = OnClickSellTab;
        Contract.EventListener.onClick = OnClickContractTab;
        SoulStoneSummon.EventListener.onClick = OnClickSoulStoneSummonTab;
        
        RetireListener.onClick = OnClickRetire;
        SellListener.onClick = OnClickSell;
        ContractListener.onClick = OnClickContract;
        SoulStoneSummonListener.onClick = OnClickSoulStoneSummon;
        
        AutoSelectListener.onClick = OnClickAutoSelect;
        UIWebHelp.SetWebHelp(WebHelpListener,UIWebHelpKind.GUIDE_CHARACTER_TEACH_01, UIWebHelpKind.GUIDE_CHARACTER_SELL_01, UIWebHelpKind.GUIDE_CHARACTER_CONTRACT_01);
    }

    /// <summary>
    /// When retire content is in the HIDE state, its tab is hidden and a default (RETIRE) request
    /// becomes SELL; a request for any other tab is kept as it is.
    /// </summary>
    public void Initialze()
    {
        bool isRetireContentLock = (GContentLockHelper.GetContentsLockType(ContentsLock.NPC_RETIRE) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
        Retire.gameObject.SafeSetActive(!isRetireContentLock);

        if (Type == default(TabType))
        {
            if (isRetireContentLock)
                Type = TabType.SELL;
        }
        // Repositions the tab grid at once, after the retire tab's visibility may have changed.
        Tabs.RepositionImmediately();

        // Reading Slots here also builds the pool if it does not exist yet.
        mMaxCount = Slots.Length;
        // The inventory is built here before ChangeTab, and each tab handler rebuilds it again for
        // its own Type.
        UpdateClassInventory();

        ChangeTab();
    }

    /// <summary>
    /// The contract and soul stone tabs share one sort order; retire and sell use the sell order.
    /// </summary>
    CONTENT_SORT_TYPE GetClassClearSortType()
    {
        if (Type == TabType.SOULSTONE_SUMMON || Type == TabType.CONTRACT)
            return CONTENT_SORT_TYPE.NPC_SOUL_STONE_SUMMON;
        
        return CONTENT_SORT_TYPE.NPC_SELL;
    }

    void UpdateClassInventory()
    {
        // View-only mode lists one storage entry per class, so the inventory shows each stored
        // class once.
        List<BaseClassEnum, long> npcList = GetViewNpcList(true); 
        // SelectSlotList.Length caps the selection. UpdateSelectSlotUI is the change callback, and
        // IsSelectEnable is passed as the selection gate.
        ClassInventory.Initialize(npcList, SelectSlotList.Length, UpdateSelectSlotUI, IsSelectEnable, mContentLock, GetClassClearSortType(), true);
        // Refreshes the slots right away so they match the inventory's current selection.
        UpdateSelectSlotUI(0);
    }

    /// <summary>
    /// Builds the candidate list for the current tab as (kind, id) pairs. With isViewOnly true,
    /// storage entries are filtered by ClassId so only the first entry met per class is listed;
    /// with false, every entry is listed. Example: three storage entries of class 7 give one pair
    /// in view mode and three for auto-select.
    /// </summary>
    List<BaseClassEnum, long> GetViewNpcList(bool isViewOnly)
    {
        List<BaseClassEnum, long> npcList = new List<BaseClassEnum, long>();

        // ###### 계약 탭 ######
        if (Type == TabType.CONTRACT)
        {
            // Tracks the classes already listed, so view-only mode skips later entries of the same
            // class.
            HashSet<int> classIdSet = new HashSet<int>();
            int classId;

            foreach (var data in Player.Instance.NpcStorageDic)
            {
                // StorageOnly entries are left out of both storage-based lists.
                if (!data.Value.StorageOnly)
                {
                    classId = data.Value.ClassId;
                    if (!classIdSet.Contains(classId))
                    {
                        classIdSet.Add(classId);
                        npcList.Add(BaseClassEnum.NPCSTORAGE, (long)data.Key);
                    }
                    else if (!isViewOnly)
                    {
                        classIdSet.Add(classId);
                        npcList.Add(BaseClassEnum.NPCSTORAGE, (long)data.Key);
                    }
                }
            }
        }
        // ###### 영혼석 소환 탭 ######
        else if(Type == TabType.SOULSTONE_SUMMON)
        {
            // Each soul stone becomes one pair whose value is the dictionary key;
            // OnClickSoulStoneSummon later sends that value as an item table id.
            foreach(var data in Player.Instance.NpcSoulStoneDic)
            {
                npcList.Add(BaseClassEnum.NPCSOULSTONE, (int)data.Key);
            }
        }
        // ###### 판매, 은퇴 탭 ######
        else 
        {
            HashSet<int> classIdSet = new HashSet<int>();
            int classId;

            foreach (var data in Player.Instance.NpcStorageDic)
            {
                if (!data.Value.StorageOnly)
                {
                    classId = data.Value.ClassId;
                    // A class is marked as seen before the usability check, so in view-only mode
                    // an unusable first entry keeps later entries of that class out of the list.
                    if (!classIdSet.Contains(classId))
                    {
                        classIdSet.Add(classId);

                        if (Player.Instance.IsUsableNpc(data.Value))
                            npcList.Add(BaseClassEnum.NPCSTORAGE, (long)data.Key);

                    }
                    else if (!isViewOnly)
                    {
                        classIdSet.Add(classId);
                        if (Player.Instance.IsUsableNpc(data.Value))
                            npcList.Add(BaseClassEnum.NPCSTORAGE, (long)data.Key);
                    }
                }
            }

            // Inventory characters are not filtered by class; every usable one is listed.
            foreach (var data in Player.Instance.NpcDic)
            {
                if (Player.Instance.IsUsableNpc(data.Value))
                    npcList.Add(BaseClassEnum.NPC, (long)data.Key);
            }
        }

        return npcList;
    }

    /// <summary>
    /// Re-runs the active tab's handler with a null sender to rebuild that tab. It is used at start
    /// and after each successful server answer.
    /// </summary>
    void ChangeTab()
    {
        switch (Type)
        {
            case TabType.RETIRE:
                OnClickRetireTab(null);
                break;
            case TabType.SELL:
                OnClickSellTab(null);
                break;
            case TabType.CONTRACT:
                OnClickContractTab(null);
                break;
            case TabType.SOULSTONE_SUMMON:
                OnClickSoulStoneSummonTab(null);
                break;
        }
    }

    /// <summary>
    /// Exactly one tab toggles on, the one matching Type. The reward grid is repositioned because
    /// each tab shows different reward widgets.
    /// </summary>
    void UpdateTab()
    {
        bool retireOn = Type == TabType.RETIRE;
        bool sellOn = Type == TabType.SELL;
        bool contractOn = Type == TabType.CONTRACT;
        bool soulstoneOn = Type == TabType.SOULSTONE_SUMMON;

        Retire.Value = retireOn;
        Sell.Value = sellOn;
        Contract.Value = contractOn;
        SoulStoneSummon.Value = soulstoneOn;

        rewardGrid.Reposition();

        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// Type is set first because InitialzeRetireUI and the inventory rebuild read it; the tab
    /// visuals follow.
    /// </summary>
    void OnClickRetireTab(GameObject obj)
    {
        Type = TabType.RETIRE;
        InitialzeRetireUI();
        UpdateTab();
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_CHARACTER_TEACH_01);

    }

    void OnClickSellTab(GameObject obj)
    {
        Type = TabType.SELL;
        InitialzeSellUI();
        UpdateTab();
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_CHARACTER_SELL_01);
    }

    void OnClickContractTab(GameObject obj)
    {
        Type = TabType.CONTRACT;
        InitialzeContractUI();
        UpdateTab();
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_CHARACTER_CONTRACT_01);
    }

    void OnClickSoulStoneSummonTab(GameObject obj)
    {
        Type = TabType.SOULSTONE_SUMMON;
        InitialzeSoulStoneSummonUI();
        UpdateTab();
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.NOT_EXIST);
    }

    /// <summary>
    /// Fills slot i from the i-th selected pair. Slots past the selection count, or holding an
    /// unknown kind, are reset with Key set to 0.
    /// </summary>
    public void UpdateSelectSlotUI(long npcDbId)
    {
        var list = ClassInventory.SelectNpcList;

        for (int i = 0; i < Slots.Length; i++)
        {
            if (list.Count <= i)
            {
                Slots[i].ResetSlot();
                Slots[i].Key = 0;
            }
            else if (list[i].Key == BaseClassEnum.NPC)
            {
                NpcClassData npcData = Player.Instance.GetNpcClassData(list[i].Value);
                Slots[i].SetClassByClassData(npcData);

                // 센터 아이콘 유효 여부 계산
                string centerStr = GUIHelper.GetNpcClassCenterString(Player.Instance, npcData);
                Slots[i].SetCenterText(centerStr);
            }
            else if (list[i].Key == BaseClassEnum.NPCSTORAGE)
            {
                NpcStorageData npcData = Player.Instance.GetNpcStorageData(list[i].Value);
                Slots[i].SetClassByClassData(npcData);

                string centerStr = GUIHelper.GetNpcClassCenterString(Player.Instance, npcData);
                Slots[i].SetCenterText(centerStr);
                // Storage entries always display an amount of 1.
                Slots[i].SetLabelAmount(1,false);
            }
            else if(list[i].Key == BaseClassEnum.NPCSOULSTONE)
            {
                // A soul stone slot shows the USE_COUNT of the cube row whose name matches the
                // soul stone's item name, found through its item table id.
                NpcSoulStoneData soulstoneNpc = Player.Instance.GetNpcSoulStoneData((int)list[i].Value);
                Slots[i].SetClassByClassData(soulstoneNpc);
                Item_Data itemData = M2TableDB.Item.GetDataByID((int)soulstoneNpc.ItemTableData.ID);

                Cube_Data nowCube = M2TableDB.Cube.GetDataByNAME(itemData.NAME);

                Slots[i].SetLabelAmount((int)nowCube.USE_COUNT, false);

            }
            else
            {
                Slots[i].ResetSlot();
                Slots[i].Key = 0;
            }
        }

        // Lets the active tab recompute its reward preview for the new selection.
        UpdateUI();
    }

    //ID에 따른 단순 정렬을 위해서 선택된 인벤토리로부터 직접 리스트를 추출
    public List<NpcClassBaseData> GetSelectNpcDataList()
    {
        var list = ClassInventory.SelectNpcList;

        List<NpcClassBaseData> returnList = new List<NpcClassBaseData>();

        // Pairs of an unknown kind are skipped, so the result can be shorter than the selection;
        // the retire and sell buttons pass it to CheckNpcsCondition.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Key == BaseClassEnum.NPC)
            {
                NpcClassData npcData = Player.Instance.GetNpcClassData(list[i].Value);
                returnList.Add(npcData);
            }
            else if (list[i].Key == BaseClassEnum.NPCSTORAGE)
            {
                NpcStorageData npcData = Player.Instance.GetNpcStorageData(list[i].Value);
                returnList.Add(npcData);
            }
            else if(list[i].Key == BaseClassEnum.NPCSOULSTONE)
            {
                NpcSoulStoneData npcData = Player.Instance.GetNpcSoulStoneData((int)list[i].Value);
                returnList.Add(npcData);
            }
        }

        return returnList;
    }

    /// <summary>
    /// Gate passed to the inventory; retire and sell always pass. Contract counts the pick being
    /// added: with capacity 50 and 47 held, the third pick gives 2+47+1=50 and passes, and the
    /// fourth gives 51 and shows the full dialog. Soul stone summon applies the same sum against
    /// storage capacity.
    /// </summary>
    public bool IsSelectEnable(long id, BaseClassEnum classEnum)
    {
        if (Type == TabType.CONTRACT)
        {
            if (ClassInventory.SelectNpcList.Count + Player.Instance.GetNpcCount() + 1 > Player.Instance.GetNpcInventoryTotalSize())
            {
                SystemDialogData.Create(M2StrID.CHAR_CONTRACT_FULL_ERROR, DialogButtonType.ONE_BUTTON).Show(false);                    
                return false;
            }
        }
        else if (Type == TabType.SOULSTONE_SUMMON)
        {
            if (ClassInventory.SelectNpcList.Count + Player.Instance.GetNpcStorageCount() + 1 > Player.Instance.GetNpcStorageTotalSize())
            {
                SystemDialogData.Create(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_ERROR, DialogButtonType.ONE_BUTTON).Show(false);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Passes a filled slot's id and kind back to the inventory's UpdateSelectList, checking the
    /// NPC, storage and soul stone ids in that order. An empty slot sends nothing, but the slots
    /// still refresh.
    /// </summary>
    public void OnClickFeed(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        if (slot.NpcDbId > 0)
            ClassInventory.UpdateSelectList(slot.NpcDbId, BaseClassEnum.NPC);
        else if (slot.NpcStorageDbId > 0)
            ClassInventory.UpdateSelectList(slot.NpcStorageDbId, BaseClassEnum.NPCSTORAGE);
        else if(slot.NpcSoulStoneItemTableId > 0)
        {
            ClassInventory.UpdateSelectList(slot.NpcSoulStoneItemTableId, BaseClassEnum.NPCSOULSTONE);

        }
        UpdateSelectSlotUI(0);
        UpdateUI();
    }

    /// <summary>
    /// Shows a tooltip for whatever the slot holds, checking NPC, storage, soul stone item and then
    /// Key in that order. Reward slots carry their item table id in Key, set by InitialzeRetireUI
    /// and InitialzeSellUI.
    /// </summary>
    public void OnPressFeed(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
            return;

        if (slot.NpcDbId > 0)
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, slot.NpcDbId, BaseClassEnum.NPC, state));
        else if (slot.NpcStorageDbId > 0)
            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, slot.NpcStorageDbId, BaseClassEnum.NPCSTORAGE, state));
        else if(slot.NpcSoulStoneItemTableId > 0)
        {
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance
                , slot.NpcSoulStoneItemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
        }
        else if (slot.Key > 0)
        {
            M2Int id = (int)slot.Key;
            if (id == 0)
                return;

            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)id, state, true,0,M2ToolTip.ToolTipType.ITEM_TABLEID));
        }
     }

    /// <summary>
    /// Runs the active tab's refresh, if any, then repositions the rewards because the refresh may
    /// toggle reward roots.
    /// </summary>
    public void UpdateUI()
    {
        if (mUpdateFunc != null)
            mUpdateFunc();
        
        rewardGrid.Reposition();
    }

    /// <summary>
    /// Hides, empties or re-enables every shared widget so each Initialze...UI turns on only its
    /// own parts. Reading RewardSlot1 and RewardSlot2 here builds those slots if needed.
    /// </summary>
    public void ResetUI()
    {
        SelectSlotTitle.text = string.Empty; 

        reward1.RewardRoot.SafeSetActive(false);
        reward1.RewardCountCenterRoot.SafeSetActive(false);
        reward1.RewardCountBottomRoot.SafeSetActive(false);
        GUIHelper.UpdateLabelColor(reward1.RewardCountBottom, Color.white);

        reward2.RewardRoot.SafeSetActive(false);
        reward2.RewardCountCenterRoot.SafeSetActive(false);
        reward2.RewardCountBottomRoot.SafeSetActive(false);
        GUIHelper.UpdateLabelColor(reward2.RewardCountBottom, Color.white);

        Desc.text = string.Empty;

        RetireListener.gameObject.SafeSetActive(false);
        RetireEventIcon.gameObject.SafeSetActive(false);
        SellListener.gameObject.SafeSetActive(false);
        ContractListener.gameObject.SafeSetActive(false);
        SoulStoneSummonListener.gameObject.SafeSetActive(false);

        RewardSlot1.SafeSetActive(false);
        RewardSlot2.SafeSetActive(false);

        mUpdateFunc = null;
        mContentLock = false;

        GUIHelper.UpdateButtonEnable(RetireListener, true);
        GUIHelper.UpdateButtonEnable(SellListener, true);
        GUIHelper.UpdateButtonEnable(ContractListener, true);
        GUIHelper.UpdateButtonEnable(SoulStoneSummonListener, true);
    }

    public void InitialzeRetireUI()
    {
        ResetUI();

        // Any lock state other than NORMAL disables the retire button and sets the lock flag. This
        // must happen before UpdateClassInventory below, which hands the flag to the inventory.
        if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.NPC_RETIRE,false) != GContentLockHelper.CONTENTS_LOCK_STATE.NORMAL)
        {
            mContentLock = true;
            GUIHelper.UpdateButtonEnable(RetireListener, false);
        }

        mUpdateFunc = UpdateRetireUI;
        
        SelectSlotTitle.text = M2Util.OutputString(M2StrID.PAGE_NPC_RETIRE_TITLE, StringType.UI);
        Desc.text = M2Util.OutputString(M2StrID.PAGE_NPC_RETIRE_INFO, StringType.UI);

        RetireListener.gameObject.SafeSetActive(true);
        RewardSlot1.gameObject.SafeSetActive(true);
        // Retire previews two fixed reward items looked up by name; each slot's Key holds the item
        // table id used by the press tooltip.
        Item_Data data1 = M2TableDB.Item.GetDataByNAME(GClassHelper.GetNpcRetireRewardItemName01());
        RewardSlot1.SetItemByItemTableData(data1);
        RewardSlot1.Key = (int)data1.ID;

        RewardSlot2.gameObject.SafeSetActive(true);
        Item_Data data2 = M2TableDB.Item.GetDataByNAME(GClassHelper.GetNpcRetireRewardItemName02());
        RewardSlot2.SetItemByItemTableData(data2);
        RewardSlot2.Key = (int)data2.ID;

        reward1.RewardCountBottomRoot.SafeSetActive(true);
        reward2.RewardCountBottomRoot.SafeSetActive(true);

        UpdateClassInventory();
        UpdateUI();
    }

    /// <summary>
    /// Sums both reward counts over the selected characters by grade, each adjusted by the retire
    /// event buff. Example: two picks whose grades give 10 and 5 of the first item, with no event
    /// change, show 15 in white.
    /// </summary>
    public void UpdateRetireUI()
    {
        int rewardCount1 = 0;
        int rewardCount2 = 0;
        bool IsRewardCount1Op = false;
        bool IsRewardCount2Op = false;

        List<BaseClassEnum, long> list = ClassInventory.SelectNpcList;
        for (int i = 0; i < list.Count; ++i)
        {
            // Kind and id together resolve either an inventory character or a storage character.
            var npcData = Player.Instance.GetNpcClassData(list[i].Key, list[i].Value);
            var retireData = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.Grade);

            int defaultReward1 = (int)retireData.RETIRE_ITEM_NUM_01;
            int reward1 = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.BUFF_NPC_RETIRE_ADD_VALUE, defaultReward1, new IncreaseOperationEventParam(
                retireData.RETIRE_ITEM_01));

            rewardCount1 += reward1;
            // The buff color is used if any character in the loop gets an event bonus.
            IsRewardCount1Op |= (defaultReward1 != reward1);

            int defaultReward2 = (int)retireData.RETIRE_ITEM_NUM_02;
            // A grade with no second reward skips the event calculation, so rewardCount2 stays 0
            // and reward2 stays hidden when no pick has a second reward.
            if (defaultReward2 != 0)
            {
                int reward2 = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.BUFF_NPC_RETIRE_ADD_VALUE, defaultReward2, new IncreaseOperationEventParam(
                        retireData.RETIRE_ITEM_02));

                rewardCount2 += reward2;
                IsRewardCount2Op |= (defaultReward2 != reward2);
            }
        }

        reward1.RewardCountBottom.text = GUIHelper.GetLabelByNumberFormat(rewardCount1);
        reward2.RewardCountBottom.text = GUIHelper.GetLabelByNumberFormat(rewardCount2);

        // A zero total hides that reward group.
        reward1.RewardRoot.SafeSetActive(rewardCount1 != 0);
        reward2.RewardRoot.SafeSetActive(rewardCount2 != 0);
        RetireEventIcon.gameObject.SafeSetActive(false);
        if (IsRewardCount1Op)
        {
            GUIHelper.UpdateLabelColor(reward1.RewardCountBottom, GUIColor.BuffText);

        }
        else
            GUIHelper.UpdateLabelColor(reward1.RewardCountBottom, Color.white);
        if (IsRewardCount2Op)
        {
            GUIHelper.UpdateLabelColor(reward2.RewardCountBottom, GUIColor.BuffText);

        }
        else
            GUIHelper.UpdateLabelColor(reward2.RewardCountBottom, Color.white);
    }

    /// <summary>
    /// Nothing is sent for an empty selection. Otherwise CheckNpcsCondition receives the selected
    /// data and the request-building lambda under the RETIRE condition type, and the packet is
    /// built only inside that lambda.
    /// </summary>
    public void OnClickRetire(GameObject obj)
    {
        var selectList = ClassInventory.SelectNpcList;

        if (ClassInventory.SelectNpcList.Count <= 0)
        {
            SystemDialogData.Create(M2StrID.CLASS_SELL_RETIRE_RESTRICTION_BY_NONE, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        Player.Instance.CheckNpcsCondition(GetSelectNpcDataList(), true, () => 
        {
            CGRetireNpcReqPacket req = new CGRetireNpcReqPacket();

            var list = ClassInventory.SelectNpcList;

            // Ids are split by where the character is held; the sets drop repeated ids.
            HashSet<long> npcIdList = new HashSet<long>();
            HashSet<long> npcIdToStorageList = new HashSet<long>();

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].Key == BaseClassEnum.NPC)
                {
                    npcIdList.Add(list[i].Value);
                }
                else if (list[i].Key == BaseClassEnum.NPCSTORAGE)
                {
                    npcIdToStorageList.Add(list[i].Value);
                }
            }

            req.NpcIdListInInven = npcIdList;
            req.NpcIdListInStorage = npcIdToStorageList;

            GGameServer.Instance.Send(req, HandlePacket);

            // After sending, each retired character is reported to the SDK binder as one consumed
            // item named from the character table.
            for (int i = 0; i < list.Count; ++i)
            {
                var data = Player.Instance.GetNpcClassData(list[i].Key, list[i].Value);
                string name = M2TableDB.Character.GetDataByID((int)data.CharacterTableId).NAME;
                SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(name, 1, AssetUpdateReason.Npc_Retire);
            }

        }, PageNpcCheckCondition.CONDITION_TYPE.RETIRE);
    }

    /// <summary>
    /// Sell pays in the first GOODS-category item, shown in reward slot 1 only.
    /// </summary>
    public void InitialzeSellUI()
    {
        ResetUI();
        mUpdateFunc = UpdateSellUI;

        SelectSlotTitle.text = M2Util.OutputString(M2StrID.POPUP_NPC_TEACH_TITLE, StringType.UI);
        Desc.text = M2Util.OutputString(M2StrID.POPUP_NPC_TEACH_INFO, StringType.UI);

        SellListener.gameObject.SafeSetActive(true);
        RewardSlot1.gameObject.SafeSetActive(true);
        Item_Data data = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.GOODS);
        RewardSlot1.SetItemByItemTableData(data);
        RewardSlot1.Key = (int)data.ID;

        reward1.RewardCountBottomRoot.SafeSetActive(true);

        UpdateClassInventory();
        UpdateUI();
    }

    /// <summary>
    /// The price is the sum of SELL_PRICE for each pick's grade, so two picks whose grade is priced
    /// 300 give 600. An empty selection gives 0 and hides the reward group.
    /// </summary>
    public void UpdateSellUI()
    {
        int price = 0;
        List<BaseClassEnum, long> list = ClassInventory.SelectNpcList;

        for (int i = 0; i < list.Count; ++i)
        {
            NpcClassBaseData data = Player.Instance.GetNpcClassData(list[i].Key, list[i].Value);
            NPC_Grade_Current_Data gradeData = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)data.Grade);
            price += (int)gradeData.SELL_PRICE;
        }

        reward1.RewardCountBottom.text = GUIHelper.GetLabelByNumberFormat(price);

        reward1.RewardRoot.SafeSetActive(price != 0);
    }

    /// <summary>
    /// Follows OnClickRetire, using the sell packet, the SELL condition type and Npc_Sell as the
    /// SDK reason.
    /// </summary>
    void OnClickSell(GameObject obj)
    {
        var selectList = ClassInventory.SelectNpcList;

        if (selectList.Count <= 0)
        {
            SystemDialogData.Create(M2StrID.CLASS_SELL_RESTRICTION_BY_NONE, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }
        
        Player.Instance.CheckNpcsCondition(GetSelectNpcDataList(), true, () => 
        {
            CGSellNpcReqPacket req = new CGSellNpcReqPacket();

            var list = ClassInventory.SelectNpcList;

            HashSet<long> npcIdList = new HashSet<long>();
            HashSet<long> npcIdToStorageList = new HashSet<long>();

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].Key == BaseClassEnum.NPC)
                {
                    npcIdList.Add(list[i].Value);
                }
                else if (list[i].Key == BaseClassEnum.NPCSTORAGE)
                {
                    npcIdToStorageList.Add(list[i].Value);
                }
            }

            req.NpcIdListInInven = npcIdList;
            req.NpcIdListInStorage = npcIdToStorageList;

            GGameServer.Instance.Send(req, HandlePacket);

            for (int i = 0; i < list.Count; ++i)
            {
                var data = Player.Instance.GetNpcClassData(selectList[i].Key, list[i].Value);
                string name = M2TableDB.Character.GetDataByID((int)data.CharacterTableId).NAME;
                SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(name, 1, AssetUpdateReason.Npc_Sell);
            }
        }, PageNpcCheckCondition.CONDITION_TYPE.SELL);
    }

    /// <summary>
    /// Contract shows no reward item, only a centered count of held characters against inventory
    /// capacity.
    /// </summary>
    public void InitialzeContractUI()
    {
        ResetUI();
        mUpdateFunc = UpdateContractUI;

        SelectSlotTitle.text = M2Util.OutputString(M2StrID.PAGE_NPC_CONTRACT_TITLE, StringType.UI);
        Desc.text = M2Util.OutputString(M2StrID.PAGE_NPC_CONTRACT_INFO, StringType.UI);

        ContractListener.gameObject.SafeSetActive(true);
        reward1.RewardRoot.SafeSetActive(true);
        reward1.RewardCountCenterRoot.SafeSetActive(true);

        UpdateClassInventory();
        UpdateUI();
    }

    public void UpdateContractUI()
    {
        List<BaseClassEnum, long> list = ClassInventory.SelectNpcList;
        // Example: 2 picked and 47 held with capacity 50 fill the text with 49 and 50.
        reward1.RewardCountCenter.text = M2Util.OutputStringFormat(M2StrID.CLASS_CONTRACT_COUNT, list.Count + Player.Instance.GetNpcCount(), Player.Instance.GetNpcInventoryTotalSize());
    }

    /// <summary>
    /// Contract skips CheckNpcsCondition and sends at once. Only storage picks go into the packet,
    /// matching the storage-built contract list.
    /// </summary>
    void OnClickContract(GameObject obj)
    {
        var selectList = ClassInventory.SelectNpcList;

        if (selectList.Count <= 0)
        {
            SystemDialogData.Create(M2StrID.CLASS_CONTRACT_BY_NONE, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        CGManyMoveNpcStorageToInvenReqPacket req = new CGManyMoveNpcStorageToInvenReqPacket();

        var list = ClassInventory.SelectNpcList;

        HashSet<long> npcIdListInStorage = new HashSet<long>();

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Key == BaseClassEnum.NPCSTORAGE)
            {
                npcIdListInStorage.Add(list[i].Value);
            }
        }

        req.NpcIdListInStorage = npcIdListInStorage;

        GGameServer.Instance.Send(req, HandlePacket);
    }

    /// <summary>
    /// Soul stone summon shows a centered count of the storage places left after the selection.
    /// </summary>
    public void InitialzeSoulStoneSummonUI()
    {
        ResetUI();
        mUpdateFunc = UpdateSoulStoneSummonUI;
        
        SelectSlotTitle.text = M2Util.OutputString(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_TITLE, StringType.UI);
        Desc.text = M2Util.OutputString(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_DESC, StringType.UI);
        
        SoulStoneSummonListener.gameObject.SafeSetActive(true);
        reward1.RewardRoot.SafeSetActive(true);
        reward1.RewardCountCenterRoot.SafeSetActive(true);
        
        UpdateClassInventory();
        UpdateUI();
    }

    public void UpdateSoulStoneSummonUI()
    {
        List<BaseClassEnum, long> list = ClassInventory.SelectNpcList;

        // Example: capacity 30, 28 used and 3 picked give -1, which is clamped to 0.
        int toCount = Player.Instance.GetNpcStorageTotalSize() - Player.Instance.GetNpcStorageCount() - list.Count;
        if (toCount < 0)
            toCount = 0;

        reward1.RewardCountCenter.text = M2Util.OutputStringFormat(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_CENTER_DESC, toCount);
    }

    void OnClickSoulStoneSummon(GameObject obj)
    {
        var selectList = ClassInventory.SelectNpcList;

        if (selectList.Count <= 0)
        {
            SystemDialogData.Create(M2StrID.CLASS_SOUL_STONE_SUMMON_BY_NONE, DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        CGComposeSoulStoneAssetReqPacket req = new CGComposeSoulStoneAssetReqPacket();

        req.ComposeType = SoulstoneComposeType.ARRANGE_SOUL_STONE;

        req.ItemTableIdAndCountList = new List<KeyValuePair<int, byte>>();

        // Groups the picks by item table id with a count per id; picks 101, 101 and 205 give 101
        // with 2 and 205 with 1.
        Dictionary<int, byte> countDic = new Dictionary<int, byte>();

        var list = ClassInventory.SelectNpcList;

        for (int i = 0; i < list.Count; ++i)
        {
            if (!countDic.ContainsKey((int)list[i].Value))
                countDic[(int)list[i].Value] = 0;

            countDic[(int)list[i].Value]++;
        }

        var enumerator = countDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            req.ItemTableIdAndCountList.Add(new KeyValuePair<int, byte>(enumerator.Current.Key, enumerator.Current.Value));
        }
        

        GGameServer.Instance.Send(req, HandlePacket);
    }

    /// <summary>
    /// Auto-select starts from the full candidate list rather than the view-only one, so every
    /// storage entry of a class can be picked. Lists other than soul stone are sorted with the
    /// State_R comparison, and the pick page gets the slot count as its limit.
    /// </summary>
    public void OnClickAutoSelect(GameObject obj)
    {
        List<BaseClassEnum, long> npcList = GetViewNpcList(false);

        if (Type != TabType.SOULSTONE_SUMMON)
            npcList.Sort(Player.Instance.GetNpcComparisonByKeyPair(ContentDetailSortType.State_R));

        PageClassSelectAuto.PageData_Clear data = new PageClassSelectAuto.PageData_Clear(npcList, SetAutoSelectList, Type, Slots.Length);
        M2.UI.PushAdditivePage(UIPageKind.Page_Class_Select_Auto, data);
    }

    /// <summary>
    /// Replaces the current selection with the picks returned by the auto-select page.
    /// </summary>
    public void SetAutoSelectList(List<KeyValuePair<BaseClassEnum, long>> selectList)
    {
        ClassInventory.ResetSelectList();
        
        for (int i = 0; i < selectList.Count; ++i)
        {
            // Removes each picked storage entry's DbId from its class bucket in
            // NpcStorageClassCountDic before the list is applied; picks whose storage data is
            // missing are skipped.
            if (selectList[i].Key == BaseClassEnum.NPCSTORAGE)
            {
                NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(selectList[i].Value);
                if (npcStorageData == null)
                    continue;

                ClassInventory.NpcStorageClassCountDic[npcStorageData.ClassId].Remove(npcStorageData.DbId);
            }
        }
        // Applies the whole list in one call, then refreshes the slots.
        ClassInventory.UpdateSelectList(selectList, true);
        UpdateSelectSlotUI(0);
    }

    /// <summary>
    /// Shared answer handler for all four requests. The answer carries a list of sub-results
    /// dispatched by packet id, and ids not listed here are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var response = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < response.ResultList.Count; ++i)
        {
            var repacket = response.ResultList[i];
            switch (repacket.PacketId)
            {
                case (int)CGPacketId.GC_RetireNpcAnsPacketId: RetireNpcAnsPacketHandler(repacket); break;
                case (int)CGPacketId.GC_SellNpcAnsPacketId: SellNpcAnsPacketHandler(repacket); break;
                case (int)CGPacketId.GC_ManyMoveNpcStorageToInvenAnsPacketId: ManyMoveNpcStorageToInvenAnsPacketHandler(repacket); break;
                case (int)CGPacketId.GC_ComposeSoulStoneAssetAnsPacketId: ComposeSoulStoneAssetAnsPacketHandler(repacket); break;
            }
        }
    }

    void RetireNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        var response = recvedPacket as GCRetireNpcAnsPacket;
        // On success, each RetireItemMap entry becomes an item reward of that count. The reward
        // cut-scene is queued at first priority and processed at once; a failed answer changes
        // nothing here.
        if (response.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            List<IRewardData> rewardList = new List<IRewardData>();

            if (response.RetireItemMap != null)
            {
                var enumerator = response.RetireItemMap.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    rewardList.Add(new RewardItemData(enumerator.Current.Key, enumerator.Current.Value));
                }
            }

            CutSceneBaseData cutSceneData = new CutSceneBaseData(Co_RewardEffect(rewardList), PriorityType.CUTSCENE_FIRST_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(cutSceneData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    void SellNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        var response = recvedPacket as GCSellNpcAnsPacket;
        if (response.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            List<IRewardData> rewardList = new List<IRewardData>();

            // A zero price yields an empty reward list, so the cut-scene opens no reward page but
            // still rebuilds the tab.
            if (response.SellPrice > 0)
            {
                int itemTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.GOODS);
                rewardList.Add(new RewardItemData(itemTableId, response.SellPrice));
            }

            CutSceneBaseData cutSceneData = new CutSceneBaseData(Co_RewardEffect(rewardList), PriorityType.CUTSCENE_FIRST_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(cutSceneData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    void ManyMoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
    {
        var response = recvedPacket as GCManyMoveNpcStorageToInvenAnsPacket;
        if (response.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Shows the completion dialog, then rebuilds the contract tab from the current storage
            // data.
            SystemDialogData.Create(M2StrID.CLASS_CONTRACT_COMPLETE, DialogButtonType.ONE_BUTTON).Show(false);
            ChangeTab();
        }
    }

    void ComposeSoulStoneAssetAnsPacketHandler(PacketBase recvedPacket)
    {
        var response = recvedPacket as GCComposeSoulStoneAssetAnsPacket;
        if (response.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // A null id list ends handling without rebuilding the tab.
            if (response.NpcStorageDbIdList == null)
                return;

            List<IRewardData> rewardList = new List<IRewardData>();

            for (int i = 0; i < response.NpcStorageDbIdList.Count; ++i)
            {
                long dbID = response.NpcStorageDbIdList[i];
                // Each new storage character becomes one reward of count 1.
                RewardNpcItemData npc = new RewardNpcItemData(dbID, 1,true);
                rewardList.Add(npc);
            }

            // The title is formatted with the number of summoned characters.
            string titleStr = string.Format(M2Util.OutputString(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_REWARD_TITLE_2, StringType.UI), rewardList.Count);
            string separatedContent = M2Util.OutputString(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_REWARD_DESC, StringType.UI);
            string dialogTitle = M2Util.OutputString(M2StrID.CLEAR_CLASS_NPC_SOUL_STONE_SUMMON_REWARD_TITLE_1, StringType.UI);

            PageRewardList.PageData data = new PageRewardList.PageData(rewardList, separatedContent, dialogTitle,titleStr);
            
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);

            ChangeTab();
        }
    }
    
    
    /// <summary>
    /// Runs as the queued cut-scene: it shows the rewards, rebuilds the tab, then yields once.
    /// </summary>
    public IEnumerator Co_RewardEffect(List<IRewardData> rewardList)
    {
        ShowRewardEffect(rewardList);
        ChangeTab();
        yield return null;
    }

    public void ShowRewardEffect(List<IRewardData> rewardList)
    {
        // An empty list opens no page.
        if (rewardList.Count > 0)
        {
            string titleStr = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI);
            string separatedContent = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
            string dialogTitle = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI);

            PageRewardList.PageData data = new PageRewardList.PageData(rewardList, separatedContent, dialogTitle, titleStr);
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);
        }        
    }
}

/*
 * Builds an automatic selection of NPC entries for a develop flow or for one of the clear flows
 * (retire, sell, contract, soulstone summon), then hands it to a callback the caller supplies.
 * SetPageData picks the mode from the type of page data it receives and stores the source list and
 * the callback. OnPostEnable lays out the page, restores the grade toggles saved for the clear
 * type and computes the selection. Each toggle click recomputes it in UpdateUI, which filters by
 * the toggled grades and by rules for the mode and then caps the result. Confirm passes the
 * selection to the callback and closes the page, and disabling the page saves the grade toggles.
 */
using UnityEngine;

using System.Collections.Generic;
using M2Client;
using System;
using M2Share.Packet;
using SytaVia;
using M2;

public class PageClassSelectAuto : PageViewWithPageWindow
{
    /// <summary>
    /// Decides which page data, source list, callback and UpdateUI filter rules are in force; only
    /// SetPageData sets it.
    /// </summary>
    public enum AUTO_SELECT_TYPE
    {
        DEVELOP = 0,
        CLEAR,
    }

    private AUTO_SELECT_TYPE mSelectType = AUTO_SELECT_TYPE.DEVELOP;

    /// <summary>
    /// Tab i stands for grade i + 1 (see IsSelectGrade), and its order must match the saved toggle
    /// lists, which are copied index by index.
    /// </summary>
    public List<UISimpleTab> GradeTabList;
    /// <summary>
    /// In the clear flows, entries whose class is BaseClassEnum.NPC are picked only while this tab
    /// is on; Initialze shows it only for RETIRE and SELL.
    /// </summary>
    public UISimpleTab       InventorySelectTab;

    public UIWidget Page;

    public UILabel DescLabel;

    public UILabel SelectCount;

    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;

    public class PageData_Develop : PageBaseData
    {
        public List<KeyValuePair<M2Int64, UISlot.UISlotType>> InventoryClass;
        public Action<List<KeyValuePair<M2Int64, UISlot.UISlotType>>> ConfrimAction;

        public PageData_Develop(List<KeyValuePair<M2Int64, UISlot.UISlotType>> inventoryClass, Action<List<KeyValuePair<M2Int64, UISlot.UISlotType>>> confrimAction)
            : base(UIPageKind.Page_Class_Select_Auto)
        {
            InventoryClass = inventoryClass;
            ConfrimAction = confrimAction;
        }
    }

    /// <summary>
    /// The develop source list is the caller's list object, which SetPageData sorts in place.
    /// </summary>
    private List<KeyValuePair<M2Int64, UISlot.UISlotType>> mDevelopClassList;
    private Action<List<KeyValuePair<M2Int64, UISlot.UISlotType>>> mDevelopConfirmAction;

    public class PageData_Clear : PageBaseData
    {
        public List<KeyValuePair<BaseClassEnum, long>> NpcList;
        public Action<List<KeyValuePair<BaseClassEnum, long>>> ConfrimAction;
        public PageClassClear.TabType ClearType;
        public int MaxCount;

        public PageData_Clear(List<KeyValuePair<BaseClassEnum, long>> npcList, Action<List<KeyValuePair<BaseClassEnum, long>>> confrimAction, PageClassClear.TabType clearType, int maxCount)
            : base(UIPageKind.Page_Class_Select_Auto)
        {
            NpcList = npcList;
            ConfrimAction = confrimAction;
            ClearType = clearType;
            MaxCount = maxCount;
        }
    }

    /// <summary>
    /// Only PageData_Clear sets this, so in develop mode it keeps the default or the value left by
    /// an earlier clear use of this page. LoadToggleValue and OnPostDisable choose the saved toggle
    /// set from it.
    /// </summary>
    private PageClassClear.TabType mClearType = PageClassClear.TabType.RETIRE;

    /// <summary>
    /// Upper bound on clear selections; while it is 0 nothing is picked.
    /// </summary>
    private int mClearMaxCount = 0;

    private List<KeyValuePair<BaseClassEnum, long>> mClearNpcList;
    private Action<List<KeyValuePair<BaseClassEnum, long>>> mClearNpcConfirmAction;

    /// <summary>
    /// The _2 sizes are used only for the CONTRACT and SOULSTONE_SUMMON clear types, where the
    /// description label is hidden; every other flow uses the _1 sizes.
    /// </summary>
    Vector2 mWindowsSize_1 = new Vector2(476, 450);
    Vector2 mWindowsSize_2 = new Vector2(476, 420);

    Vector2 mPageSize_1 = new Vector2(476, 370);
    Vector2 mPageSize_2 = new Vector2(476, 340);

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return delegate
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.PAGE_ITEM_AUTO_SELECT, StringType.UI, true); } }


    /// <summary>
    /// The contract and soulstone summon flows use the shorter window, matching the hidden
    /// description label and the shorter page set in Initialze.
    /// </summary>
    public override UnityEngine.Vector2 WindowsSize 
    { 
        get
        {
            if (mSelectType == AUTO_SELECT_TYPE.CLEAR)
            {
                switch (mClearType)
                {
                    case PageClassClear.TabType.CONTRACT:
                    case PageClassClear.TabType.SOULSTONE_SUMMON:
                        return mWindowsSize_2;
                }
            }

            return mWindowsSize_1;
        } 
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Class_Select_Auto;
    }

    /// <summary>
    /// If both casts fail, the page closes itself at once, because UpdateUI would have no source
    /// list or callback to work with.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        PageData_Develop develop_data = pageData as PageData_Develop;
        if (develop_data != null)
        {
            mSelectType = AUTO_SELECT_TYPE.DEVELOP;
            mDevelopClassList = develop_data.InventoryClass;
            mDevelopConfirmAction = develop_data.ConfrimAction;
            ContentDetailSortType[] types = new ContentDetailSortType[4] { ContentDetailSortType.Grade_R, ContentDetailSortType.BreakLimit_R, ContentDetailSortType.NPCSkillCount_R, ContentDetailSortType.Level_R };

            // List<T>.Sort reorders in place, so the caller's list is reordered too. The
            // comparison is built from these four sort keys in this order, and that order decides
            // which entries fill the 20-entry cap in UpdateUI first.
            mDevelopClassList.Sort(Player.Instance.GetNpcComparisonByKeySlotPair(types));
        }

        PageData_Clear clear_data = pageData as PageData_Clear;
        if (clear_data != null)
        {
            mSelectType = AUTO_SELECT_TYPE.CLEAR;
            mClearNpcList = clear_data.NpcList;
            mClearNpcConfirmAction = clear_data.ConfrimAction;
            mClearType = clear_data.ClearType;
            mClearMaxCount = clear_data.MaxCount;
        }

        if ((develop_data == null) && (clear_data == null))
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    /// <summary>
    /// Order matters: Initialze sizes the page and shows or hides the inventory tab,
    /// LoadToggleValue sets the grade tabs, and only then does UpdateUI read those tabs to build
    /// the selection.
    /// </summary>
    public override void OnPostEnable()
    {
        Initialze();
        LoadToggleValue();
        UpdateUI();
    }

    /// <summary>
    /// Contract and summon share one saved toggle set, and retire and sell share another, mirroring
    /// LoadToggleValue.
    /// </summary>
    public override void OnPostDisable()
    {
        if ((mClearType == PageClassClear.TabType.CONTRACT) || (mClearType == PageClassClear.TabType.SOULSTONE_SUMMON))
        {
            Player.Instance.SaveToggleState(BasePlayer.ToogleState.Npc_Contract_Summon, GradeTabList.ToArray());
        }
        else if ((mClearType == PageClassClear.TabType.RETIRE) || (mClearType == PageClassClear.TabType.SELL))
        {
            Player.Instance.SaveToggleState(BasePlayer.ToogleState.Npc_Sell_Retire, GradeTabList.ToArray());
        }
    }

    /// <summary>
    /// Handlers are wired once per instance; SetPageData and OnPostEnable supply fresh data each
    /// time the page is shown.
    /// </summary>
    void Awake()
    {
        UIFocusInfo.SetFocusInfo(CancelListener, UIFocusKind.AUTO_SELECT_CANCEL_BUTTON, 0);

        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = delegate(GameObject x)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        // Every grade tab shares OnClickGrade, which finds its tab from the clicked object.
        for (int i = 0; i < GradeTabList.Count; ++i)
        {
            GradeTabList[i].EventListener.onClick = OnClickGrade;
        }

        InventorySelectTab.EventListener.onClick = OnClickInventorySelect;
    }

    /// <summary>
    /// Develop, retire and sell show the description label and use the taller page. Contract and
    /// soulstone summon hide it and use the shorter one.
    /// </summary>
    public void Initialze()
    {
        Vector2 size = new Vector2();

        if (mSelectType == AUTO_SELECT_TYPE.DEVELOP)
        {
            InventorySelectTab.gameObject.SetActive(false);

            DescLabel.SafeSetActive(true);
            DescLabel.text = M2Util.OutputString(M2StrID.PAGE_AUTO_DEVELOP_ALERT_DESC, StringType.UI);

            size = mPageSize_1;
        }
        else
        {
            switch (mClearType)
            {
                case PageClassClear.TabType.CONTRACT:
                case PageClassClear.TabType.SOULSTONE_SUMMON:
                {
                    InventorySelectTab.gameObject.SetActive(false);

                    DescLabel.SafeSetActive(false);

                    size = mPageSize_2;
                }
                break;
                case PageClassClear.TabType.RETIRE:
                {
                    InventorySelectTab.gameObject.SetActive(true);

                    DescLabel.SafeSetActive(true);
                    DescLabel.text = M2Util.OutputString(M2StrID.CLASS_CLEAR_AUTO_SELECT_DESC_RETIRE, StringType.UI);

                    size = mPageSize_1;
                }
                break;
                case PageClassClear.TabType.SELL:
                {
                    InventorySelectTab.gameObject.SetActive(true);

                    DescLabel.SafeSetActive(true);
                    DescLabel.text = M2Util.OutputString(M2StrID.CLASS_CLEAR_AUTO_SELECT_DESC_SELL, StringType.UI);

                    size = mPageSize_1;
                }
                break;
            }
        }

        Page.width = (int)size.x;
        Page.height = (int)size.y;

        // Anchors are set again with the OnEnable update mode after the width and height change.
        AnchorsController.SetAnchors(Page, UIRect.AnchorUpdate.OnEnable);
    }

    public void OnClickInventorySelect(GameObject obj)
    {
        var tab = obj.GetComponent<UISimpleTab>();
        tab.Value = !tab.Value;

        UpdateUI();
    }

    /// <summary>
    /// Flips the clicked grade tab and rebuilds the selection, so the count and the confirm button
    /// follow it.
    /// </summary>
    void OnClickGrade(GameObject obj)
    {
        var tab = obj.GetComponent<UISimpleTab>();
        tab.Value = !tab.Value;

        UpdateUI();
    }

    /// <summary>
    /// Only the callback for the current mode runs. It receives the page's own selection list
    /// object, which UpdateUI clears and refills on the next recompute.
    /// </summary>
    void OnClickConfirm(GameObject obj)
    {

        if (mSelectType == AUTO_SELECT_TYPE.DEVELOP)
        {
            if (mDevelopConfirmAction != null)
                mDevelopConfirmAction(mSelectDevelopoList);
        }

        if (mSelectType == AUTO_SELECT_TYPE.CLEAR)
        {
            if (mClearNpcConfirmAction != null)
                mClearNpcConfirmAction(mSelectClearNpcList);
        }

        M2.UI.PopAdditivePage(GetPageKind());
    }

    /// <summary>
    /// Grade N maps to GradeTabList[N - 1], and grades past the tab count read as unselected; with
    /// 5 tabs, grade 6 gives value 5 and returns false.
    /// </summary>
    private bool IsSelectGrade(int grade)
    {
        int value = grade - 1;
        if (GradeTabList.Count <= value)
        {
            return false;
        }

        return GradeTabList[grade - 1].Value;
    }

    /// <summary>
    /// Only entries whose class is NPC depend on the inventory tab; every other class passes.
    /// </summary>
    private bool IsNpcInventory(BaseClassEnum classEnum)
    {
        if (classEnum == BaseClassEnum.NPC)
        {
            if (InventorySelectTab.Value) return true;

            return false;
        }

        return true;
    }

    /// <summary>
    /// Reused across recomputes: UpdateUI clears and refills the list for the current mode.
    /// </summary>
    private List<KeyValuePair<M2Int64, UISlot.UISlotType>> mSelectDevelopoList = new List<KeyValuePair<M2Int64, UISlot.UISlotType>>();
    private List<KeyValuePair<BaseClassEnum, long>> mSelectClearNpcList     = new List<KeyValuePair<BaseClassEnum, long>>();

    /// <summary>
    /// Rebuilds the selection from scratch on every call, then shows its count.
    /// </summary>
    private void UpdateUI()
    {
        int selectCount = 0;

        if (mSelectType == AUTO_SELECT_TYPE.DEVELOP)
        {
            mSelectDevelopoList.Clear();

            for (int i = 0; i < mDevelopClassList.Count; ++i)
            {
                // NPC slots are skipped when their grade is off, when they are locked, dispatched
                // or the guild share NPC. Storage slots check only grade and lock, and other slot
                // types are never picked.
                if (mDevelopClassList[i].Value == UISlot.UISlotType.NPC)
                {
                    var npcData = Player.Instance.GetNpcClassData(mDevelopClassList[i].Key);

                    if (IsSelectGrade(npcData.Grade) == false)
                    {
                        continue;
                    }

                    if (npcData.IsLock == true)
                    {
                        continue;
                    }

                    if (Player.Instance.IsDispatchingNpc(mDevelopClassList[i].Key))
                    {
                        continue;
                    }

                    if (Player.Instance.GetMyGuildShareNpcDbId() == mDevelopClassList[i].Key)
                    {
                        continue;
                    }

                    mSelectDevelopoList.Add(mDevelopClassList[i]);
                }
                else if(mDevelopClassList[i].Value == UISlot.UISlotType.NPC_STORAGE)
                {
                    var npcStorage = Player.Instance.GetNpcStorageData(mDevelopClassList[i].Key); 

                    if (IsSelectGrade(npcStorage.Grade) == false)
                    {
                        continue;
                    }

                    if (npcStorage.IsLock == true)
                    {
                        continue;
                    }

                    mSelectDevelopoList.Add(mDevelopClassList[i]);
                }

                // Stops after 20 picks. Skipped entries continue before this check, but the count
                // grows only on an add, so the cap still holds.
                if (mSelectDevelopoList.Count >= 20)
                    break;
            }

            selectCount = mSelectDevelopoList.Count;
        }
        else if (mSelectType == AUTO_SELECT_TYPE.CLEAR)
        {
            mSelectClearNpcList.Clear();

            for (int i = 0; i < mClearNpcList.Count; ++i)
            {
                // In soulstone summon, one id can be picked several times, once per full set of
                // stones.
                if (mClearType == PageClassClear.TabType.SOULSTONE_SUMMON)
                {
                    M2Client.NpcSoulStoneData npcData = Player.Instance.GetNpcSoulStoneData((int)mClearNpcList[i].Value);
                    if (npcData == null)
                        continue;

                    int slotUseCount = Player.Instance.GetNpcSoulStoneCount((int)mClearNpcList[i].Value);
                    int selectCnt = GetSelectCount(mClearNpcList[i].Value, mClearNpcList[i].Key);

                    var itemTable = M2TableDB.Item.GetDataByID((int)npcData.ItemTableData.ID);
                    var cubeTable = M2TableDB.Cube.GetDataByNAME(itemTable.NAME);

                    M2Int USE_COUNT = cubeTable.USE_COUNT;


                    // Integer division gives the number of full summons; 7 stones with USE_COUNT 3
                    // give 2, so the same pair is added up to twice.
                    int logicCnt = slotUseCount / (int)USE_COUNT;

                    // Stops adding once the selection reaches mClearMaxCount, or once the
                    // selection plus current storage use reaches storage capacity; storage size
                    // 100 with 97 used allows 3 more.
                    Func<bool> isMaxCheck = (() =>
                    {
                        if (mSelectClearNpcList.Count >= mClearMaxCount)
                        {
                            return false;
                        }
                        else if (mSelectClearNpcList.Count + Player.Instance.GetNpcStorageCount() >= Player.Instance.GetNpcStorageTotalSize())
                        {
                            return false;
                        }

                        return true;
                    });

                    if (IsSelectGrade((int)npcData.Grade) == true)
                    {
                        for (int cnt = 0; cnt < logicCnt; ++cnt)
                        {
                            if (isMaxCheck() == false)
                            {
                                break;
                            }

                            mSelectClearNpcList.Add(mClearNpcList[i].Key, mClearNpcList[i].Value);
                        }
                    }

                    // Ends the whole scan, not just this entry, once either limit is reached.
                    if (isMaxCheck() == false)
                    {
                        break;
                    }
                }
                else
                {
                    // Limits are checked before each entry, and the inventory-space limit applies
                    // only to CONTRACT; an inventory size of 50 holding 48 NPCs stops after 2
                    // picks.
                    if (mSelectClearNpcList.Count >= mClearMaxCount)
                    {
                        break;
                    }
                    else if (mSelectClearNpcList.Count + Player.Instance.GetNpcCount() >= Player.Instance.GetNpcInventoryTotalSize() && mClearType == PageClassClear.TabType.CONTRACT)
                    {
                        break;
                    }

                    var npcData = Player.Instance.GetNpcClassData(mClearNpcList[i].Key, mClearNpcList[i].Value );

                    // Locked NPCs are kept only for CONTRACT; every other clear type skips them.
                    if (npcData.IsLock == true && mClearType != PageClassClear.TabType.CONTRACT)
                    {
                        continue;
                    }

                    if (IsSelectGrade(npcData.Grade) == false)
                    {
                        continue;
                    }

                    // The checks below skip storage-only entries, NPC-class entries while the
                    // inventory tab is off, dispatched NPCs and the guild share NPC.
                    if (npcData.StorageOnly == true)
                    {
                        continue;
                    }

                    if (IsNpcInventory(npcData.ClassEnum) == false)
                    {
                        continue;
                    }

                    if (Player.Instance.IsDispatchingNpc(mClearNpcList[i].Value))
                    {
                        continue;
                    }

                    if (Player.Instance.GetMyGuildShareNpcDbId() == mClearNpcList[i].Value)
                    {
                        continue;
                    }

                    mSelectClearNpcList.Add(mClearNpcList[i]);
                }
            }

            selectCount = mSelectClearNpcList.Count;
        }

        SelectCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_SELECT_SELL_COUNT, new object[] { GUIHelper.GetLabelByNumberFormat(selectCount) });

        // Confirm is enabled only when the selection is not empty.
        GUIHelper.UpdateButtonEnable(ConfirmListener, selectCount <= 0 ? false : true);
    }

    /// <summary>
    /// When the saved list length differs from the tab count, all grade tabs start off rather than
    /// copying values that don't line up; otherwise tab i takes saved value i.
    /// </summary>
    private void LoadToggleValue()
    {
        if ((mClearType == PageClassClear.TabType.CONTRACT) || (mClearType == PageClassClear.TabType.SOULSTONE_SUMMON))
        {
            if (GradeTabList.Count != Player.Instance.ToogleStateList[BasePlayer.ToogleState.Npc_Contract_Summon].Count)
            {
                for (int i = 0; i < GradeTabList.Count; ++i)
                {
                    GradeTabList[i].Value = false;
                }
            }
            else
            {
                for (int i = 0; i < GradeTabList.Count; ++i)
                {
                    GradeTabList[i].Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Npc_Contract_Summon][i];
                }
            }
        }
        else if ((mClearType == PageClassClear.TabType.RETIRE) || (mClearType == PageClassClear.TabType.SELL))
        {
            if (GradeTabList.Count != Player.Instance.ToogleStateList[BasePlayer.ToogleState.Npc_Sell_Retire].Count)
            {
                for (int i = 0; i < GradeTabList.Count; ++i)
                {
                    GradeTabList[i].Value = false;
                }
            }
            else
            {
                for (int i = 0; i < GradeTabList.Count; ++i)
                {
                    GradeTabList[i].Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Npc_Sell_Retire][i];
                }
            }
        }
    }

    /// <summary>
    /// Counts the entries in the current clear selection with this class and id, which is how many
    /// times that pair has been picked so far.
    /// </summary>
    private int GetSelectCount(long id, BaseClassEnum classEnum)
    {
        int count = 0;

        var list = mSelectClearNpcList;

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Key == classEnum)
            {
                if (list[i].Value == id)
                {
                    count++;
                }
            }
        }

        return count;
    }
}

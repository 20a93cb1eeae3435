/*
 * Drives the shared development panel, where a target and a feed (material) slot are filled for
 * item, NPC class or PC class development. Initalize hides every optional widget, clears both
 * slots and records the tab type. A Set*TargetSlot call then looks up player data, fills the
 * target slot and, unless the caller's check delegate returns true, shows the target-stage
 * widgets. The Set*FeedSlot calls fill the feed slot and show the feed-stage widgets. Every
 * content switch reads useType, so Initalize must be given the tab before any slot is set.
 * Pressing either slot opens a tooltip chosen by the slot's type.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;
using M2;
using EquipItem = M2Client.EquipItem;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

/// <summary>
/// Holds two pooled slots plus labels and stat panels that are switched on and off per tab,
/// following the same SetPool and FreePool contract as other UseUIPool users.
/// </summary>
public class UIDevelopInfo : UseUIPool
{
    /// <summary>
    /// Selects which guide text, buttons and stat panels the Set*Contents switches show. NONE is 0
    /// and matches no case in those switches, so with that value they change almost nothing.
    /// </summary>
    public enum TabType
    {
        NONE = 0,

        ITEM_LEVELUP_TAB,
        ITEM_GRADEUP_TAB,
        ITEM_BREAKLIMIT_TAB,
        ITEM_CHANGERARITY_TAB,
        ITEM_POWERUP_TAB,
        ITEM_CHANGESET_EFFECT_TAB,
        ITEM_COMPOSE_TAB,

        CLASS_LEVELUP_TAB,
        CLASS_GRADEUP_TAB,
        CLASS_BREAKLIMIT_TAB,
        CLASS_COMPOSE_TAB,
        CLASS_UNDO_BREAKLIMIT_TAB,
        CLASS_EXCHANGE_TAB,

        PC_GRADEUP_TAB,
        PC_REBIRTH_TAB,
    }

    /// <summary>
    /// Supplied by each Set*TargetSlot caller. Returning true means the caller has set up the
    /// target-stage widgets itself; returning false lets SetTargetSlotContents apply the default
    /// layout for the current tab.
    /// </summary>
    public delegate bool ContentsCheckDelegate();

    /// <summary>
    /// Pooled slot instances, created on demand by the TargetSlot and FeedSlot properties and
    /// released in FreePool. A Key of 0 on either slot marks it as empty.
    /// </summary>
    private UISlot mTargetSlot = null;
    private UISlot mFeedSlot = null;

    /// <summary>
    /// Parents that SetPool attaches the pooled slots to.
    /// </summary>
    public Transform TargetSlotPos;
    public Transform FeedSlotPos;

    // 아이템 발전 관련
    public GameObject ItemNameBGObj;
    public UILabel TargetItemName;
    public UILabel TargetItemSubName;
    public UILabel FeedItemNameOrCount;
    /// <summary>
    /// Shown only by the CLASS_BREAKLIMIT_TAB branch of SetFeedSlotContents.
    /// </summary>
    public UIGaugeDivide GaugeDivide;

    public UILabel TargetItemLevel;
    public UILabel TargetItemExpPercent;
    public UISlider TargetItemExpExpect;
    /// <summary>
    /// Shown only when a target is set on the ITEM_POWERUP_TAB.
    /// </summary>
    public UIEventListener StatLockBtn;

    public GameObject CountObj;
    public UILabel DescTitleCount;
    public UILabel DescCount;
    public UILabel DescDevelop;

    /// <summary>
    /// Three item stat panels. Which one is visible depends on the tab and on whether the target or
    /// the feed stage has been reached.
    /// </summary>
    public UIItemDevelopStat ItemDevelopStat;
    public UIItemDevelopStat ItemChangeStat;
    public UIItemDevelopStat ItemPureStat;

    // 직업 발전 관련
    public UIClassDevelopStat classDevelopStat;
    public UIClassRewardInfo classRewardInfo;

    // 한계돌파초기화 정보
    public UIClassUndoBreakLimitInfo classUndoBreakLimitInfo;

    // 성장서 가이드
    public UIEventListener GuideBtn;
    public UILabel GuideLabel;
    public UILabel AlertLabel;

    /// <summary>
    /// Visible only on the item and class level-up tabs, which are also the only tabs that use the
    /// two-button layout.
    /// </summary>
    public UIEventListener AutoSelect;

    /// <summary>
    /// Two execute-button layouts. The level-up tabs show TwoBtnGoodsPoint and every other tab
    /// shows OneBtnGoodsPoint, so at most one is active after SetEmptyItemContents.
    /// </summary>
    public UIGoodsPointButton TwoBtnGoodsPoint;
    public UIGoodsPointButton OneBtnGoodsPoint;

    /// <summary>
    /// Tells the player what the inventory list is showing for the current step, such as target
    /// items or materials.
    /// </summary>
    public UILabel InventoryStateLabel;

    /// <summary>
    /// The current tab. It starts as NONE and changes only when Initalize receives a tab other than
    /// NONE.
    /// </summary>
    private TabType useType = 0;

    /// <summary>
    /// Lazy accessor. The first read calls SetPool, which creates both slots at once, so reading
    /// either property also allocates the other slot.
    /// </summary>
    public UISlot FeedSlot
    {
        get
        {
            if (null == mFeedSlot)
            {
                SetPool();
            }

            return mFeedSlot;
        }
    }

    public UISlot TargetSlot
    {
        get
        {
            if (null == mTargetSlot)
            {
                SetPool();
            }

            return mTargetSlot;
        }
    }

    /// <summary>
    /// Takes the feed and target slots from the UI pool under their anchors and passes a
    /// post-process callback for each. The target slot's listener is then registered under two
    /// focus kinds.
    /// </summary>
    public override void SetPool()
    {
        UIMgr.Instance.SetPool(ref mFeedSlot, this, FeedSlotPos, SetFeedSlotPostProcess);
        UIMgr.Instance.SetPool(ref mTargetSlot, this, TargetSlotPos, SetTargetSlotPostProcess);

        // Both focus kinds point at the target slot's listener.
        UIFocusInfo.SetFocusInfo(mTargetSlot.Listener, UIFocusKind.DEVELOP_BASE_SLOT, 0);
        UIFocusInfo.SetFocusInfo(mTargetSlot.Listener, UIFocusKind.DEVELOP_NPC_EXCHANGE_COST, 0);
    }

    /// <summary>
    /// Sets the target slot's press handler to OnPressInven and resizes it to 124 by 124.
    /// </summary>
    void SetFeedSlotPostProcess(UISlot slot)
    {
       
        TargetSlot.Listener.onPress = OnPressInven;
        TargetSlot.SetSize(124,124);
    }

    /// <summary>
    /// Sets the feed slot's press handler to OnPressInven and resizes it to 124 by 124.
    /// </summary>
    void SetTargetSlotPostProcess(UISlot slot)
    {
        FeedSlot.Listener.onPress = OnPressInven;
        FeedSlot.SetSize(124,124);
    }

    /// <summary>
    /// Returns both slots to the pool. A later read of TargetSlot or FeedSlot finds null and pools
    /// them again.
    /// </summary>
    public override void FreePool()
    {
        UIMgr.FreePool(ref mFeedSlot);
        UIMgr.FreePool(ref mTargetSlot);
    }

    /// <summary>
    /// Runs once when the component wakes. It puts both goods buttons into point-label mode and
    /// registers the buttons and the guide button as focus targets.
    /// </summary>
    void Awake()
    {
        TwoBtnGoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        OneBtnGoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        OneBtnGoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);

        // 발전하기,강화하기,그냥 버튼이 한가지임.
        UIFocusInfo.SetFocusInfo(OneBtnGoodsPoint.EventListener, UIFocusKind.DEVELOP_EXECUTE_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(TwoBtnGoodsPoint.EventListener, UIFocusKind.DEVELOP_EXECUTE_BUTTON, 0);
        // OneBtnGoodsPoint is registered under both the execute kind and the NPC exchange confirm
        // kind, because the one-button layout also serves the CLASS_EXCHANGE_TAB.
        UIFocusInfo.SetFocusInfo(OneBtnGoodsPoint.EventListener, UIFocusKind.DEVELOP_NPC_EXCHANGE_CONFIRM, 0);

        // 바로가기 버튼
        UIFocusInfo.SetFocusInfo(GuideBtn, UIFocusKind.DEVELOP_SHORTCUT_BUTTON, 0);
    }

    /// <summary>
    /// Returns the panel to its blank state. It hides each optional widget, zeroes the expected-exp
    /// slider, empties both slots and restores the feed label colour. Calling it with no argument
    /// keeps the previous tab, so the panel can be cleared without changing mode.
    /// </summary>
    public void Initalize(TabType type = TabType.NONE)
    {
        ItemNameBGObj.SetActive(false);
        TargetItemSubName.gameObject.SetActive(false);
        FeedItemNameOrCount.gameObject.SetActive(false);
        GaugeDivide.gameObject.SetActive(false);
        TargetItemLevel.gameObject.SetActive(false);
        TargetItemExpPercent.gameObject.SetActive(false);
        TargetItemExpExpect.gameObject.SetActive(false);
        StatLockBtn.gameObject.SetActive(false);
        CountObj.SetActive(false);
        DescTitleCount.gameObject.SetActive(false);
        DescCount.gameObject.SetActive(false);
        DescDevelop.gameObject.SetActive(false);
        ItemDevelopStat.gameObject.SetActive(false);
        ItemChangeStat.gameObject.SetActive(false);
        ItemPureStat.gameObject.SetActive(false);
        classDevelopStat.gameObject.SetActive(false);
        classRewardInfo.gameObject.SetActive(false);
        classUndoBreakLimitInfo.gameObject.SetActive(false);
        GuideBtn.gameObject.SetActive(false);

        // Resets the slider value so a stale expected-exp preview does not show the next time it
        // is activated.
        TargetItemExpExpect.value = 0;

        // Clearing goes through the properties, so it also creates the pooled slots if they do not
        // exist yet.
        TargetSlotClear();
        FeedSlotClear();

        
        // Other code may recolour the feed label, so it is set back to white on each reset.
        GUIHelper.UpdateLabelColor(FeedItemNameOrCount, Color.white);

        // Skipping NONE lets a plain reset leave useType alone.
        if (type != TabType.NONE)
            this.useType = type;
    }

    /// <summary>
    /// Fills the target slot with an equipped item looked up by database id. If no item matches,
    /// the method returns and leaves the panel as it was.
    /// </summary>
    public void SetTargetSlot(M2Int64 equipItemDbId, ContentsCheckDelegate ContentsCheck)
    {
        EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId);
        if (equipItem == null)
            return;

        // The empty-state layout is applied first so that the target-stage switch can then adjust
        // it.
        SetEmptyItemContents();

        ItemNameBGObj.SetActive(true);
        TargetItemName.text = GItemHelper.GetName(equipItem);

        // Key holds the equip database id. OnPressInven later reads it back to find the item for
        // the tooltip.
        TargetSlot.Key = equipItemDbId;
        TargetSlot.SetItemByEquipDbData(equipItem);

        // The delegate runs only after the slot and name are set, so the caller can inspect them
        // when deciding whether to handle the contents itself.
        if (!ContentsCheck())
        {
            SetTargetSlotContents();
        }
    }

    /// <summary>
    /// Same flow as SetTargetSlot, but for an NPC class found by its database id.
    /// </summary>
    public void SetClassTargetSlot(M2Int64 ClassDbId, ContentsCheckDelegate ContentsCheck)
    {

        NpcClassData classData = Player.Instance.GetNpcClassData(ClassDbId);
        if (classData == null)
            return;

        SetEmptyItemContents();

        ItemNameBGObj.SetActive(true);
        TargetItemName.text = GClassHelper.GetNpcClassName(classData);

        TargetSlot.Key = ClassDbId;
        TargetSlot.SetClassByClassData(classData);

        if (!ContentsCheck())
        {
            SetTargetSlotContents();
        }
    }


    /// <summary>
    /// Same flow for a player class. The lookup, the displayed name and the slot key all use the
    /// class table id, not a database id.
    /// </summary>
    public void SetPcTargetSlot(int ClassId, ContentsCheckDelegate ContentsCheck)
    {

        PcClassData classData = Player.Instance.GetPcClassDataByClassId(ClassId);
        if (classData == null)
            return;

        SetEmptyItemContents();

        ItemNameBGObj.SetActive(true);
        TargetItemName.text = GClassHelper.GetPcClassName(ClassId, true);

        // The int class id is stored in Key, so OnPressInven receives a table id rather than a
        // database id for this slot.
        TargetSlot.Key = ClassId;
        TargetSlot.SetClassByClassData(classData);

        if (!ContentsCheck())
        {
            SetTargetSlotContents();
        }
    }

    /// <summary>
    /// Fills the target slot from table data. Unlike the other target setters, it does not apply
    /// the empty-state layout or set the name label before running the check.
    /// </summary>
    public void SetItemTargetSlot(Item_Data ItemData, ContentsCheckDelegate ContentsCheck)
    {
        if (ItemData == null)
            return;

        TargetSlot.Key = ItemData.ID;
        TargetSlot.SetItemByItemTableData(ItemData, 0);

        if (!ContentsCheck())
        {
            SetTargetSlotContents();
        }
    }

    /// <summary>
    /// Fills the feed slot with an equipped item and then shows the feed-stage widgets for the
    /// current tab. It returns without changes if the id is unknown.
    /// </summary>
    public void SetFeedSlot(M2Int64 equipItemDbId)
    {
        EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId);
        if (equipItem == null)
            return;

        FeedSlot.Key = equipItemDbId;
        FeedSlot.SetItemByEquipDbData(equipItem);

        SetFeedSlotContents();
    }

    /// <summary>
    /// Feed setter that branches on slot type. NPC looks the id up as an NPC class and NPC_STORAGE
    /// looks it up in NPC storage. A missing record returns early.
    /// </summary>
    public void SetFeedSlot(M2Int64 equipItemDbId, UISlot.UISlotType type)
    {
        // For any other slot type, neither branch runs, so the feed slot keeps its previous
        // contents while SetFeedSlotContents still runs below.
        if(type == UISlot.UISlotType.NPC)
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(equipItemDbId);
            if (npcClassData == null)
                return;

            FeedSlot.Key = equipItemDbId;
            FeedSlot.SetClassByClassData(npcClassData);
        }
        else if(type == UISlot.UISlotType.NPC_STORAGE)
        {
            NpcStorageData npcClassData = Player.Instance.GetNpcStorageData(equipItemDbId);
            if (npcClassData == null)
                return;

            FeedSlot.Key = equipItemDbId;
            FeedSlot.SetClassByClassData(npcClassData);
        }

        // Reached only when the chosen branch found its data, or when the type matched no branch.
        SetFeedSlotContents();
    }

    /// <summary>
    /// Same as the NPC branch of the typed SetFeedSlot overload, with the slot type fixed to NPC
    /// class.
    /// </summary>
    public void SetClassFeedSlot(M2Int64 classDbId)
    {
        NpcClassData npcClassData = Player.Instance.GetNpcClassData(classDbId);
        if (npcClassData == null)
            return;

        FeedSlot.Key = classDbId;
        FeedSlot.SetClassByClassData(npcClassData);

        SetFeedSlotContents();
    }

    /// <summary>
    /// Fills the feed slot from table data, with the item table ID as the slot key, and then shows
    /// the feed-stage widgets.
    /// </summary>
    public void SetFeedSlot(Item_Data ItemData, bool showCloseObj = true)
    {
        if (ItemData == null)
            return;

        FeedSlot.Key = ItemData.ID;
        FeedSlot.SetItemByItemTableData(ItemData, 0);

        SetFeedSlotContents();
    }

    /// <summary>
    /// Key 0 is the empty marker that OnPressInven tests before it shows a tooltip.
    /// </summary>
    public void TargetSlotClear()
    {
        TargetSlot.Key = 0;

        TargetSlot.ResetSlot();
    }

    public void FeedSlotClear()
    {
        FeedSlot.Key = 0;

        FeedSlot.ResetSlot();
    }
    #region SetContents
    
    /// <summary>
    /// Sets the layout for a tab with nothing selected yet: guide and alert text, which execute
    /// button is shown, and the inventory caption. Goods indicators are hidden on every tab. With
    /// useType NONE only these first steps run.
    /// </summary>
    public void SetEmptyItemContents()
    {
        GuideLabel.gameObject.SetActive(true);

        // 상품 버튼은 그대로 감출것
        OneBtnGoodsPoint.SetIndicator(false);
        TwoBtnGoodsPoint.SetIndicator(false);

        // Each case sets the same group of widgets, so a new tab needs a full case here and
        // matching cases in the two later content switches.
        switch (useType)
        {
            case TabType.ITEM_LEVELUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP_ALERT, StringType.UI);

                // Level-up uses the two-button layout with AutoSelect visible. The other tabs hide
                // both and use the single button.
                AutoSelect.gameObject.SetActive(true);
                TwoBtnGoodsPoint.gameObject.SetActive(true);
                TwoBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                TwoBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP, StringType.UI));
                TwoBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                OneBtnGoodsPoint.gameObject.SetActive(false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_GRADEUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_GRADEUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_GRADEUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_GRADEUP, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_BREAKLIMIT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_BREAKUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_BREAKUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_BREAKUP, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_CHANGERARITY_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGERARITY_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGERARITY_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                // The rarity-change and set-effect tabs use SINGLELABEL and skip SetValue, so
                // their button carries no point value. The other one-button tabs call SetValue
                // with a zero amount.
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGERARITY, StringType.UI));
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_POWERUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_POWERUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_POWERUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_POWERUP, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_CHANGESET_EFFECT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGESET_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGESET_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGESET, StringType.UI));
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.ITEM_COMPOSE_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_COMPARE_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_COMPARE_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_ITEM_COMPARE, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_DEVELOP_TARGET_ITEM, StringType.UI);
                break;
            case TabType.CLASS_LEVELUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_LEVELUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_LEVELUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(true);
                TwoBtnGoodsPoint.gameObject.SetActive(true);
                TwoBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                TwoBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_CLASS_LEVELUP, StringType.UI));
                TwoBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                OneBtnGoodsPoint.gameObject.SetActive(false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            case TabType.CLASS_GRADEUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_GRADEUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_GRADEUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_CLASS_GRADEUP, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            case TabType.CLASS_BREAKLIMIT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_BREAKLIMIT_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_BREAKLIMIT_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_CLASS_BREAKLIMIT, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            case TabType.CLASS_COMPOSE_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);

                // Passes the tab to the reward panel. Only the compose and exchange tabs do this.
                classRewardInfo.SetDevelopType(useType);
                break;
            case TabType.CLASS_UNDO_BREAKLIMIT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            case TabType.CLASS_EXCHANGE_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                // The exchange tab reuses the operation-event exchange text for its button instead
                // of a PAGE_CLASS string.
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.OPERATION_EVENT_EXCHANGE_BUTTON, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);

                classRewardInfo.SetDevelopType(useType);
                break;
            // Both PC tabs use the PC target-class caption for the inventory state label.
            case TabType.PC_GRADEUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_TARGETCLASS, StringType.UI);
                break;
            case TabType.PC_REBIRTH_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_REBIRTH_GUIDE, StringType.UI);
                AlertLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_REBIRTH_ALERT, StringType.UI);

                AutoSelect.gameObject.SetActive(false);
                TwoBtnGoodsPoint.gameObject.SetActive(false);
                OneBtnGoodsPoint.gameObject.SetActive(true);
                OneBtnGoodsPoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                OneBtnGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.PAGE_PC_REBITH, StringType.UI));
                OneBtnGoodsPoint.SetValue(ItemCategory.EVENT, 0, false, false, false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_TARGETCLASS, StringType.UI);
                break;
        }        
    }

    /// <summary>
    /// Moves the panel to the target-selected stage for the current tab. The guide label is shown
    /// first, and tabs that show a stat panel at once hide it again.
    /// </summary>
    public void SetTargetSlotContents()
    {
        // Turned back on because the previous stage may have hidden it. Cases that need it hidden
        // switch it off below.
        GuideLabel.gameObject.SetActive(true);
        switch (useType)
        {
            case TabType.ITEM_LEVELUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.ITEM_GRADEUP_TAB:
                ItemDevelopStat.gameObject.SetActive(true);
                FeedItemNameOrCount.gameObject.SetActive(true);
                // Grade-up has no separate feed-stage widgets, so its stat panel and feed label
                // appear as soon as a target is chosen. ITEM_GRADEUP_TAB is empty in
                // SetFeedSlotContents for the same reason.
                GuideLabel.gameObject.SetActive(false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.ITEM_BREAKLIMIT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_BREAKUP_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);

                // Break-limit shows the count block with both count labels but keeps the develop
                // description hidden.
                CountObj.SetActive(true);
                DescTitleCount.gameObject.SetActive(true);
                DescCount.gameObject.SetActive(true);
                DescDevelop.gameObject.SetActive(false);
                break;
            case TabType.ITEM_CHANGERARITY_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGERARITY_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.ITEM_POWERUP_TAB:
                StatLockBtn.gameObject.SetActive(true);
                ItemChangeStat.gameObject.SetActive(true);
                FeedItemNameOrCount.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.ITEM_CHANGESET_EFFECT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGESET_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.ITEM_COMPOSE_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_COMPARE_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MATETRIAL, StringType.UI);
                break;
            case TabType.CLASS_LEVELUP_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_LEVELUP_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_MATETRIAL, StringType.UI);
                break;
            case TabType.CLASS_GRADEUP_TAB:
                classDevelopStat.gameObject.SetActive(true);
                FeedItemNameOrCount.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            case TabType.CLASS_BREAKLIMIT_TAB:
                GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_BREAKLIMIT_SELECT_GUIDE, StringType.UI);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_MATETRIAL, StringType.UI);
                break;
            // Compose and exchange change nothing here beyond the guide label shown above.
            case TabType.CLASS_COMPOSE_TAB: 
            case TabType.CLASS_EXCHANGE_TAB:
                break;
            case TabType.CLASS_UNDO_BREAKLIMIT_TAB:
                classUndoBreakLimitInfo.gameObject.SetActive(false);
                GuideLabel.gameObject.SetActive(false);
                GuideBtn.gameObject.SetActive(false);
                FeedItemNameOrCount.gameObject.SetActive(true);
                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_TARGET_NPC, StringType.UI);
                break;
            // Both PC tabs share one layout: class stat panel and feed label visible, guide
            // hidden.
            case TabType.PC_GRADEUP_TAB:
            case TabType.PC_REBIRTH_TAB:
                classDevelopStat.gameObject.SetActive(true);
                FeedItemNameOrCount.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);

                InventoryStateLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_TARGETCLASS, StringType.UI);
                break;
        }
    }

    /// <summary>
    /// Moves the panel to the feed-selected stage. Unlike the target stage, it does not turn the
    /// guide label back on first. Tabs whose widgets were already shown at the target stage have
    /// empty cases.
    /// </summary>
    public void SetFeedSlotContents()
    {
        switch (useType)
        {
            case TabType.ITEM_LEVELUP_TAB:
                FeedItemNameOrCount.gameObject.SetActive(true);
                TargetItemLevel.gameObject.SetActive(true);
                TargetItemExpExpect.gameObject.SetActive(true);
                ItemDevelopStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.ITEM_GRADEUP_TAB:
                // Nothing to add, because SetTargetSlotContents already showed this tab's widgets.
                break;
            case TabType.ITEM_BREAKLIMIT_TAB:
                ItemDevelopStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.ITEM_CHANGERARITY_TAB:
                CountObj.SetActive(true);
                DescDevelop.gameObject.SetActive(true);
                ItemPureStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.ITEM_POWERUP_TAB:
                break;
            case TabType.ITEM_CHANGESET_EFFECT_TAB:
                CountObj.SetActive(true);
                DescDevelop.gameObject.SetActive(true);
                ItemPureStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.ITEM_COMPOSE_TAB:
                CountObj.SetActive(true);
                DescDevelop.gameObject.SetActive(true);
                ItemPureStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.CLASS_LEVELUP_TAB:
                FeedItemNameOrCount.gameObject.SetActive(true);
                TargetItemLevel.gameObject.SetActive(true);
                TargetItemExpExpect.gameObject.SetActive(true);
                classDevelopStat.gameObject.SetActive(true);

                TargetItemExpPercent.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.CLASS_GRADEUP_TAB:
                break;
            case TabType.CLASS_BREAKLIMIT_TAB:
                // Break-limit shows the divided gauge and the expected-value slider but keeps the
                // exp percent label hidden, unlike class level-up.
                GaugeDivide.gameObject.SetActive(true);
                TargetItemExpExpect.gameObject.SetActive(true);
                TargetItemExpPercent.gameObject.SetActive(false);
                classDevelopStat.gameObject.SetActive(true);
                GuideLabel.gameObject.SetActive(false);
                break;
            case TabType.CLASS_COMPOSE_TAB:
            case TabType.CLASS_EXCHANGE_TAB:
                break;
            case TabType.PC_GRADEUP_TAB:
            case TabType.PC_REBIRTH_TAB:
                break;
        }
    }


    /// <summary>
    /// Press handler for both slots. It chooses a tooltip by slot type and skips empty slots. ETC
    /// slots and slot types not listed here do nothing.
    /// </summary>
    public void OnPressInven(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        // ETC slots never get a tooltip.
        if (UISlot.UISlotType.ETC == slot.SlotType)
        {
            return;
        }

        if (UISlot.UISlotType.ITEM == slot.SlotType)
        {
            // Item slots keep a table id in the 64-bit Key, which is narrowed to int here. A value
            // of 0 means the slot is empty.
            int tableId = (int)slot.Key;
            if (tableId == 0)
            {
                return;
            }

            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, tableId, state));
        }
        else if (UISlot.UISlotType.NPC == slot.SlotType)
        {
            Int64 dbId = slot.Key;
            if (dbId == 0)
                return;

            M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, dbId, BaseClassEnum.NPC, state));
        }
        else if (UISlot.UISlotType.NPC_STORAGE == slot.SlotType)
        {
            // Storage slots are checked by looking the key up rather than comparing it with 0, so
            // a cleared or unknown id also returns without a tooltip.
            var storageClassData = Player.Instance.GetNpcStorageData(slot.Key);
            if (storageClassData == null)
                return;

            M2.UI.OnPress(new M2ToolTip.NpcStorageToolTipData(obj, Player.Instance, storageClassData, state));
        }
        else if (UISlot.UISlotType.EQUIP_ITEM == slot.SlotType)
        {
            // The key is read through GetComponent again. It is the same component already held in
            // slot.
            Int64 equipItemDbID = obj.GetComponent<UISlot>().Key;
            if (equipItemDbID == 0)
            {
                return;
            }

            M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbID), state));
        }
    }
    #endregion
}

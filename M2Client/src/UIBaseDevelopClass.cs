/*
 * Base MonoBehaviour for the class-develop tabs, holding the owning page, the selected target
 * class and two flags that later checks read. Initialize picks DevelopClass or EmptyClass and
 * wires the feed slot, and DevelopClass passes CheckNoDevelop to the target slot as a callback.
 * Feed-slot clicks pass through OnClickFeedSlot, which deselects the clicked entry and redraws the
 * slot from whatever selection remains. CheckNoDevelop stores its verdict in mNoDevelop, and
 * CheckInventoryDimmdState combines that stored verdict with a fresh lock check to dim the
 * inventory. SetPageClassDevelop must run before anything else, because every other public method
 * dereferences the page.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using M2;
using M2Client;

/// <summary>
/// Base for the class-develop tabs: handles target and feed slots, feature locks and the checks
/// that refuse an upgrade, merge or trade; subclasses override the virtual hooks.
/// </summary>
public class UIBaseDevelopClass : MonoBehaviour
{
    #region PROPERTY

    /// <summary>
    /// The owning page. It stays null until SetPageClassDevelop runs, and every other method here
    /// reads it.
    /// </summary>
    protected PageClassDevelop mPageClassDevelop = null;

    /// <summary>
    /// The currently selected target class, or null when the screen is empty. DevelopClass sets it
    /// and EmptyClass clears it.
    /// </summary>
    protected M2Client.NpcClassData mNpcClassData = null;

    protected UIEventListener mFeedClassListener = null;

    /// <summary>
    /// Result of the last CheckContentsLock. True blocks feed-slot clicks outside merge and trade,
    /// and it dims the inventory. EmptyClass does not reset it.
    /// </summary>
    protected bool mContentsLock = false;

    /// <summary>
    /// Result of the last CheckNoDevelop. CheckInventoryDimmdState reads it without recomputing,
    /// and EmptyClass resets it to false.
    /// </summary>
    protected bool mNoDevelop = false;

    #endregion // PROPERTY


    #region PUBLIC METHOD

    /// <summary>
    /// Must be called before Initialize or any other method, since they all go through the page.
    /// </summary>
    public void SetPageClassDevelop(PageClassDevelop page)
    {
        mPageClassDevelop = page;
    }

    /// <summary>
    /// A DbId of 0 means no target class, so the screen starts empty.
    /// </summary>
    public virtual void Initialize(M2Int64 npcClassDbId)
    {
        if (0 != npcClassDbId)
        {
            DevelopClass(npcClassDbId);
        }
        else
        {
            EmptyClass();
        }

        // Both branches end here, so the feed slot gets this handler even when no class is
        // selected. Plain assignment replaces any handler set earlier.
        mPageClassDevelop.DevelopInfo.FeedSlot.Listener.onClick = OnClickFeedSlot;
    }

    public virtual void DevelopClass(M2Int64 npcClassDbId)
    {
        // Assigned first because the target slot's CheckNoDevelop callback and the compare view
        // both depend on this field holding the new class.
        mNpcClassData = Player.Instance.GetNpcClassData(npcClassDbId);

        mPageClassDevelop.ClassDevelopInventoryScrollView.SetCompareClass(mNpcClassData);

        // CheckNoDevelop is handed over as a delegate, not called here. It reads mNpcClassData and
        // the inventory type whenever the slot invokes it.
        mPageClassDevelop.DevelopInfo.SetClassTargetSlot(npcClassDbId, CheckNoDevelop);
        // Clicking the filled target slot clears the selection.
        mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = (GameObject go) =>
        {
            // Assignment replaces the handler each time DevelopClass runs, so repeated selections
            // do not stack callbacks.
            EmptyClass();
        };
    }

    public virtual void EmptyClass()
    {
        mNoDevelop = false;
        mNpcClassData = null;

        // The page and develop info are reset before the listener is cleared, so an empty target
        // slot ignores clicks.
        mPageClassDevelop.NpcClassClear();
        mPageClassDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
        mPageClassDevelop.DevelopInfo.SetEmptyItemContents();
        mPageClassDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;
    }

    public virtual void OnClickTargetClass(M2Int64 ClassDbId, UISlot.UISlotType type)
    {
        // The page decides how to select the class. The slot type is not forwarded.
        mPageClassDevelop.SetTargetClass(ClassDbId);
    }

    /// <summary>
    /// Default does nothing. Tabs that accept feed classes supply their own handling.
    /// </summary>
    public virtual void OnClickFeedClass(M2Int64 itemDbId, UISlot.UISlotType type)
    {
    }

    /// <summary>
    /// Default does nothing for item clicks.
    /// </summary>
    public virtual void OnClickFeedItem(M2Int itemID)
    {
    }

    /// <summary>
    /// On tabs other than merge and trade, feed clicks are ignored when there is no target, the
    /// inventory shows grade-up or undo-break-limit feed, or the feature is locked.
    /// </summary>
    public virtual void OnClickFeedSlot(GameObject obj)
    {
        if (mPageClassDevelop.Type != PageClassDevelop.TabType.COMPOSE_TAB &&
              mPageClassDevelop.Type != PageClassDevelop.TabType.EXCHANGE_TAB)
        {
            if (null == mNpcClassData ||
              UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED == mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType ||
              UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_FEED == mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType ||
              true == mContentsLock)
            {
                return;
            }
        }

        // Read once here and indexed after the deselection below, so the slot shows whatever the
        // scroll view reports as still selected.
        List<KeyValuePair<M2Int64, UISlot.UISlotType>> selectClassList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
        UISlot slot = obj.SafeGetComponent<UISlot>();


        // Clicking a selected feed deselects it before the slot is rebuilt from what remains.
        if (true == mPageClassDevelop.ClassDevelopInventoryScrollView.IsSelectKey(slot.Key, slot.SlotType))
        {
            mPageClassDevelop.ClassDevelopInventoryScrollView.UpdateSelectList(slot.Key, slot.SlotType, false, true);
        }

        // For item slots the Key is a table id, cast to int to look up its category.
        if (UISlot.UISlotType.ITEM == slot.SlotType)
        {
            // Starts as NONE because it is an out parameter. If the lookup fails, the switch is
            // skipped and the slot refresh below still runs.
            SytaVia.ItemCategory itemCategory = SytaVia.ItemCategory.NONE;

            if (GItemHelper.TryGetItemCategoryById((int)slot.Key, out itemCategory))
            {
                switch (itemCategory)
                {
                    // Merge and trade material items are left in place and never refreshed here.
                    case SytaVia.ItemCategory.CLASS_COMPOSE_FEED_MATERIAL:
                    case SytaVia.ItemCategory.CLASS_COMPOSE_TARGET_MATERIAL:
                    case SytaVia.ItemCategory.CLASS_EXCHANGE_FEED:
                        return;
                }
            }
        }

        // The feed slot always shows the most recently selected entry; items are looked up by
        // table id, classes by DbId.
        if (selectClassList.Count > 0)
        {
            // Each entry pairs a key with its slot type, and the last one is the most recent
            // selection.
            var list = selectClassList[selectClassList.Count - 1];

            if (list.Value == UISlot.UISlotType.ITEM)
            {
                // The Key is cast to int and treated as an item table id, not a DbId.
                Item_Data data = M2TableDB.Item.GetDataByID((int)selectClassList[selectClassList.Count - 1].Key);
                mPageClassDevelop.DevelopInfo.SetFeedSlot(data, true);
            }
            else
            {
                // Class entries pass the DbId and slot type straight to the slot.
                mPageClassDevelop.DevelopInfo.SetFeedSlot(selectClassList[selectClassList.Count - 1].Key, selectClassList[selectClassList.Count - 1].Value);
            }
        }
        else
        {
            // Always true in this branch; on merge and trade tabs an empty selection also clears
            // the target.
            if (0 == selectClassList.Count)
            {
                if (mPageClassDevelop.Type == PageClassDevelop.TabType.COMPOSE_TAB ||
                    mPageClassDevelop.Type == PageClassDevelop.TabType.EXCHANGE_TAB)
                {
                    mPageClassDevelop.NpcClassClear();
                }
            }

            // Passing true here, where DevelopEndTargetItem passes false, marks this as a reset
            // caused by an empty selection.
            mPageClassDevelop.InitDevelopClassInfo(true);

            mPageClassDevelop.DevelopInfo.FeedSlotClear();
        }
    }

    /// <summary>
    /// Resets the develop info and clears the feed slot after an action ends. The scroll view's
    /// selection list is not touched here.
    /// </summary>
    public virtual void DevelopEndTargetItem()
    {
        mPageClassDevelop.InitDevelopClassInfo(false);

        mPageClassDevelop.DevelopInfo.FeedSlotClear();
    }

    /// <summary>
    /// Default allows feeding, so subclasses refuse it by overriding.
    /// </summary>
    public virtual bool IsFeedEnable()
    {
        return true;
    }

    public virtual void StopDevelopCutScene()
    {
    }

    #endregion // PUBLIC METHOD

    #region CHECK FUNCTION

    /// <summary>
    /// Shows the lock dialog for the feature matching the inventory type and remembers the result;
    /// the dimmed and unknown types leave mContentsLock unchanged.
    /// </summary>
    public void CheckContentsLock()
    {
        // The target and feed inventory types of each feature map to one lock id, so both halves
        // of a tab share the same lock result.
        switch (mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType)
        {
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED:
                {
                    // Anything other than UNLOCK counts as locked, so mContentsLock becomes true
                    // for every non-unlocked state the helper returns.
                    mContentsLock = GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.CLASS_LEVELUP);
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED:
                {
                    mContentsLock = GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.CLASS_GRADEUP);
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED:
                {
                    mContentsLock = GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.CLASS_BREAKLIMIT);
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED:
                {
                    mContentsLock = GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.CLASS_COMPOSE);
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED:
                {
                    mContentsLock = GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.CLASS_EXCHANGE);
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_ALL_DIMMED_STATE:
                {
                    // none
                }
                break;

            default:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Sets mNoDevelop and the guide text for why the current action is refused; merge and trade
    /// are checked even without a target class since they rely on the feed slot.
    /// </summary>
    public bool CheckNoDevelop()
    {
        // Starts permissive on every call, so a refusal from an earlier check never carries over.
        mNoDevelop = false;

        // With no target on other tabs nothing is refused, which also keeps the switch below from
        // touching a null mNpcClassData.
        if (null == mNpcClassData && UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED != mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType &&
             UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET != mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType &&
             UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED != mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType &&
             UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET != mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType)
        {
            return mNoDevelop;
        }
        // Read once so every case below tests the same inventory type.
        UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE inventoryType = mPageClassDevelop.ClassDevelopInventoryScrollView.InventoryType;

        switch (inventoryType)
        {
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED:
                {
                    // Level-up is refused only when both level and experience are at the cap for
                    // the grade.
                    if (mNpcClassData.Level >= GM2DefineValue.GetMaxClassLevel(mNpcClassData.Grade) &&
                        mNpcClassData.Exp >= GM2DefineValue.GetMaxNpcClassExp(GM2DefineValue.GetMaxClassLevel(mNpcClassData.Grade), mNpcClassData.BaseGrade))
                    {
                        // The exp cap is looked up for the grade's max level and the base grade.
                        // Reaching the level alone, with exp below that cap, still passes.
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_LEVELUP_RESTRICTION_BY_MAXLEVEL);
                        mNoDevelop = true;
                    }
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED:
                {
                    // Grade-up needs a class below the top grade that has reached max level.
                    if (mNpcClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
                    {
                        // Top-grade classes are refused first. The max-level message only appears
                        // for classes below the top grade.
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION);
                        mNoDevelop = true;
                    }
                    else if (false == GClassHelper.IsMaxLevelNpcClass(mNpcClassData))
                    {
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION_1);
                        mNoDevelop = true;
                    }
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED:
                {
                    // The limit comes from the grade table row for the class's current grade.
                    // Refusal needs the break-limit level to equal that row's maximum.
                    NPC_Grade_Current_Data grade_current_data = M2TableDB.NPC_Grade_Current.GetDataByGRADE(mNpcClassData.Grade);

                    if (mNpcClassData.GetBreakLimitLevel() == grade_current_data.MAX_BREAK_LIMIT_COUNT)
                    {
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_BREAKLIMIT_RESTRICTION_DESC);
                        mNoDevelop = true;
                    }
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED:
                {
                    // With no feed chosen the merge check passes; the restrictions are tried in
                    // order and the first match sets the message.
                    if (0 != mPageClassDevelop.DevelopInfo.FeedSlot.Key)
                    {
                        // On the merge tab the feed slot Key is read as an NPC class DbId, not an
                        // item id.
                        M2Client.NpcClassData feedClassData = Player.Instance.GetNpcClassData(mPageClassDevelop.DevelopInfo.FeedSlot.Key);

                        if (true == feedClassData.IsLock)
                        {
                            mNoDevelop = true;
                            // Merge and trade messages go to the reward info guide label, not the
                            // develop info guide label used by the other tabs.
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_RESTRICTION_4);
                        }
                        else if (Player.Instance.GetMyGuildShareNpcDbId() == feedClassData.DbId)
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_RESTRICTION_3);
                        }
                        else if (true == Player.Instance.IsDispatchingNpc(feedClassData.DbId))
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_RESTRICTION_2);
                        }
                        else if (feedClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_COMPOSE_RESTRICTION_1);
                        }
                        else if (GClassHelper.IsMaxLevelNpcClass(feedClassData))
                        {
                            // A max-level feed that passed every earlier test is the only case the
                            // merge check accepts.
                            mNoDevelop = false;
                        }
                        else
                        {
                            mNoDevelop = true;
                            // The 3 is a format argument for the message.
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_COMPOSE_MAX_GRADE_NEED, 3);
                        }
                    }
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_FEED:
                {
                    // Dispatch is tested before break-limit level, so a dispatched class always
                    // shows the dispatch message.
                    if (true == Player.Instance.IsDispatchingNpc(mNpcClassData.DbId))
                    {
                        mNoDevelop = true;
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_RESTRICTION_1);
                    }
                    else if (0 < mNpcClassData.GetBreakLimitLevel())
                    {
                        // Undo is allowed only when at least one break limit has been applied.
                        mNoDevelop = false;
                    }
                    else
                    {
                        mNoDevelop = true;
                        // A class with no break limit has nothing to undo, so the action is
                        // refused.
                        mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_RESTRICTION_2);
                    }
                }
                break;

            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED:
                {
                    // Trade uses the same order as merge, then consults the exchange table for the
                    // feed's grade.
                    if (0 != mPageClassDevelop.DevelopInfo.FeedSlot.Key)
                    {
                        // Trade also reads the feed slot Key as a class DbId, and its checks run
                        // in the same order as merge.
                        M2Client.NpcClassData feedClassData = Player.Instance.GetNpcClassData(mPageClassDevelop.DevelopInfo.FeedSlot.Key);

                        if (true == feedClassData.IsLock)
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_3);
                        }
                        else if (Player.Instance.GetMyGuildShareNpcDbId() == feedClassData.DbId)
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_2);
                        }
                        else if (true == Player.Instance.IsDispatchingNpc(feedClassData.DbId))
                        {
                            mNoDevelop = true;
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_1);
                        }
                        else if (false == GClassHelper.IsMaxLevelNpcClass(feedClassData))
                        {
                            mNoDevelop = true;
                            // Unlike merge, grade is not tested before max level here, so any
                            // grade reaches the exchange table once max level is met.
                            mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_5);
                        }
                        else
                        {
                            // The exchange row is chosen by the feed's current grade, not its base
                            // grade.
                            NPC_Exchange_Data exhcnageData = M2TableDB.NPC_Exchange.GetDataByGRADE(feedClassData.Grade);

                            // The table flag is stored as text; only the exact string "TRUE"
                            // allows a trade.
                            if (false == exhcnageData.EXCHANGEENABLE.Equals("TRUE"))
                            {
                                mNoDevelop = true;
                                mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_6);
                            }
                            else if (SytaVia.GradeType.CURRENT == M2SharedConfig.Instance.NPC_EXCHANGE_GRADE_TYPE)
                            {
                                // With grade type CURRENT, an enabled row is enough.
                                mNoDevelop = false;
                            }
                            else if (SytaVia.GradeType.BASE == M2SharedConfig.Instance.NPC_EXCHANGE_GRADE_TYPE && feedClassData.BaseGrade != feedClassData.Grade)
                            {
                                mNoDevelop = true;
                                // With grade type BASE, a class whose current grade differs from
                                // its base grade is refused.
                                mPageClassDevelop.DevelopInfo.classRewardInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_EXCHANGE_RESTRICTION_7);
                            }
                            else
                            {
                                // Reached by BASE when the two grades match, and by any other
                                // grade-type value.
                                mNoDevelop = false;
                            }
                        }
                    }
                }
                break;

            // The dimmed state adds no refusal, so the result stays false.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_ALL_DIMMED_STATE:
                {
                    // none
                }
                break;
        }

        // Returns the same value it just stored, so the caller and later CheckInventoryDimmdState
        // calls agree.
        return mNoDevelop;
    }

    /// <summary>
    /// Dims the whole inventory when the feature is locked or the last CheckNoDevelop refused; it
    /// does not run CheckNoDevelop itself, so call that first for a current result.
    /// </summary>
    public void CheckInventoryDimmdState()
    {
        // Runs the lock check first, which can show its dialog on every call, and then tests the
        // stored mNoDevelop.
        CheckContentsLock();

        if (true == mContentsLock ||
           true == mNoDevelop)
        {
            // Only switches to the dimmed type. When neither flag is set, the current inventory
            // type is left unchanged.
            mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_ALL_DIMMED_STATE);
        }
    }

    #endregion // CHECK FUNCTION
}

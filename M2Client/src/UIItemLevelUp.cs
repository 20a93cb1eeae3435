/*
 * Drives the equipment level-up tab of the item develop page: the player picks a target equipment,
 * then selects feed equipment and EXP items whose experience is previewed on an animated gauge
 * before a request goes to the game server. EmptyItem fills the shared inventory scroll view with
 * target candidates, and DevelopItem refills it with feed candidates. Each feed click funnels into
 * LevelUpCutScene, which queues Co_PlayExpEffect with UpdateUI as its end callback. UpdateUI
 * switches the action button between a gold-priced level-up (SendLevelUp) and a determine-level
 * request (OnClickDetermineLevel), depending on which items are selected. mIsMaxLevel,
 * mItemLevelUpData and the mCutscene snapshot fields carry state between these steps and into the
 * server reply handlers, which queue a result cutscene that re-initializes the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;
using M2Client;
using M2;
using EquipItem = M2Client.EquipItem;

/// <summary>
/// Reads and writes the selection held by mPageItemDevelop.ItemDevelopInventoryScrollView. Its
/// SelectItemList, pairs of key and slot type, is what previews, cost, the 20-feed cap and the
/// request packets are all built from.
/// </summary>
public class UIItemLevelUp : UIBaseDevelopItem
{
    /// <summary>
    /// Widget references copied out of mPageItemDevelop.DevelopInfo in Initialize. The level-up
    /// button, its label and its gold cost are parts of the shared two-button goods point, so
    /// UpdateUI rewires them on every refresh.
    /// </summary>
    UISlider mTargetItemExpExpect;
    UILabel mTargetItemExpPercent;
    UILabel mTargetItemLevel;
    UIItemDevelopStat mTargetItemStat;
    UIEventListener mItemLevelUpEventListener;
    UILabel mFeedItemNameOrCount;
    UILabel mTwoBtn_RightLabel;
    UIPoint mItemLevelUpCost;

    /// <summary>
    /// True when the target, either as stored or as previewed with the current feeds, has reached
    /// the level cap of its grade. While true, IsFeedEnable only admits the two break-type item
    /// categories and UpdateUI pins the gauge at full.
    /// </summary>
    bool mIsMaxLevel;

    /// <summary>
    /// Holds before and after level and exp plus the BreakCount of level steps for the current
    /// target; rebuilt in DevelopItem and updated by Co_PlayExpEffect.
    /// </summary>
    LevelUpExpData mItemLevelUpData = null;
    /// <summary>
    /// Snapshot of the target and of the consumed feeds, taken right before a request is sent, so
    /// the reply handlers can show the before state and the eaten items in the result cutscene.
    /// </summary>
    EquipItem mCutsceneEquipData = null;
    List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();
    List<EquipItem> mCutsceneFeedEquipItems = new List<EquipItem>();

    int mCurrentExp = 0;
    int mCurrentLevel = 0;

    public UIItemLevelUp()
    {
    }

    /// <summary>
    /// Caches the widgets before base.Initialize so they are already assigned when anything reached
    /// from the base call uses them. The reply handlers also call this with the server's item id to
    /// rebuild the tab after a result cutscene.
    /// </summary>
    public override void Initialize(M2Int64 equipItemDbId)
    {
        mTargetItemExpExpect = mPageItemDevelop.DevelopInfo.TargetItemExpExpect;
        mTargetItemExpPercent = mPageItemDevelop.DevelopInfo.TargetItemExpPercent;
        mTargetItemLevel = mPageItemDevelop.DevelopInfo.TargetItemLevel;
        mTargetItemStat = mPageItemDevelop.DevelopInfo.ItemDevelopStat;
        mItemLevelUpEventListener = mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener;
        mFeedItemNameOrCount = mPageItemDevelop.DevelopInfo.FeedItemNameOrCount;
        mTwoBtn_RightLabel = mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.Label;
        mItemLevelUpCost = mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.Point;

        base.Initialize(equipItemDbId);
    }

    /// <summary>
    /// Switches the scroll view to feed mode before the base call, then collects feed candidates
    /// and refreshes the preview for the new target.
    /// </summary>
    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED);
        base.DevelopItem(equipItemDbId);

        mCurrentExp = (int)mEquipItemData.Exp;
        mCurrentLevel = (byte)mEquipItemData.Level;

        // Example: a level 30 item whose grade cap is 30 starts with mIsMaxLevel set, while a
        // level 29 item starts with it cleared.
        if ((byte)mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel((int)mEquipItemData.Grade))
            mIsMaxLevel = false;
        else
            mIsMaxLevel = true;

        mPageItemDevelop.DevelopInfo.AutoSelect.onClick = OnClickAutoLevelUpList;

        // Feed equipment candidates are every owned equipment that GItemHelper accepts as develop
        // material for the current target.
        List<M2Int64> availableList = new List<M2Int64>();

        Dictionary<M2Int64, EquipItem> equipItemList = Player.Instance.Equips;
        Dictionary<M2Int64, EquipItem>.Enumerator equipItemEnumerator = equipItemList.GetEnumerator();
        while(equipItemEnumerator.MoveNext())
        {
            EquipItem equipItemData = equipItemEnumerator.Current.Value;
            if (GItemHelper.IsEnableDevelopItem(equipItemData, mEquipItemData))
                availableList.Add(equipItemData.EquipItemDbId);
        }

        // Maps item table id to owned amount across the three EXP-type categories. Items the
        // player owns none of are left out so they are not listed, and an id found in more than
        // one category keeps the last amount written.
        Dictionary<M2Int, M2Int> ItemCount = new Dictionary<M2Int, M2Int>();
        List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY(SytaVia.ItemCategory.EXP.ToString());
        for (int i = 0; i < itemList.Count; ++i)
        {
            int itemAsset = Player.Instance.GetAsset(itemList[i].ID);
            if (0 != itemAsset)
            {
                ItemCount[itemList[i].ID] = itemAsset;
            }
        }
        itemList = M2TableDB.Item.SelectByCATEGORY(SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_REMAIN_EN_EXP.ToString());
        for (int i = 0; i < itemList.Count; ++i)
        {
            int itemAsset = Player.Instance.GetAsset(itemList[i].ID);
            if (0 != itemAsset)
            {
                ItemCount[itemList[i].ID] = itemAsset;
            }
        }
        itemList = M2TableDB.Item.SelectByCATEGORY(SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_UPGRADE_EXP.ToString());
        for (int i = 0; i < itemList.Count; ++i)
        {
            int itemAsset = Player.Instance.GetAsset(itemList[i].ID);
            if (0 != itemAsset)
            {
                ItemCount[itemList[i].ID] = itemAsset;
            }
        }

        CheckInventoryDimmdState();

        // Feed clicks go to OnClickFeedEquipItem or OnClickFeedItem, and IsFeedEnable is handed
        // over as the gate deciding whether another feed may be selected.
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(availableList, ItemCount, OnClickFeedEquipItem, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.ITEM_DEVELOP_FEED);

        // Auto-select and level-up are usable only when the content is not locked and mNoDevelop
        // is false.
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.AutoSelect, !mContentsLock && !mNoDevelop, true);
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, !mContentsLock && !mNoDevelop, true);

        // A fresh LevelUpExpData is made for the new target before UpdateUI reads it, so no
        // preview from a previous target carries over.
        mItemLevelUpData = new LevelUpExpData(mEquipItemData);
        UpdateUI(false);
    }

    /// <summary>
    /// With no target chosen, the scroll view lists every develop-capable equipment as a target
    /// candidate. It passes no item counts and no item-click handler, and both action buttons stay
    /// disabled until a target is picked.
    /// </summary>
    public override void EmptyItem()
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_TARGET);
        base.EmptyItem();

        List<M2Int64> tempList = new List<M2Int64>();

        Dictionary<M2Int64, EquipItem> equipItemList = Player.Instance.Equips;
        Dictionary<M2Int64, EquipItem>.Enumerator equipItemEnumerator = equipItemList.GetEnumerator();

        while(equipItemEnumerator.MoveNext())
        {
            EquipItem equipItemData = equipItemEnumerator.Current.Value;
            if (GItemHelper.IsEnableDevelopItem(equipItemData))
                tempList.Add(equipItemData.EquipItemDbId);
        }

        CheckInventoryDimmdState();

        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(tempList, null, OnClickTargetEquipItem, null, mPageItemDevelop.IsTargetEquipItemEmpty, CONTENT_SORT_TYPE.ITEM_DEVELOP);
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.AutoSelect, false, true);
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, false, true);
    }

    /// <summary>
    /// Clicking the equipment already shown in the feed slot is treated as a click on the slot
    /// itself and returns early. Otherwise the item is put in the feed slot only if it is still in
    /// the selection after the click, and the preview is replayed either way.
    /// </summary>
    public override void OnClickFeedEquipItem(M2Int64 itemDbId)
    {
        StopAllCoroutines();

        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != itemDbId)
        {
            List<M2Int64, UISlot.UISlotType> selectItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;

            if(selectItemList.Contains(itemDbId, UISlot.UISlotType.EQUIP_ITEM))
                mPageItemDevelop.DevelopInfo.SetFeedSlot(itemDbId);
        }
        else
        {
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
            return;
        }

        LevelUpCutScene((int)itemDbId, UISlot.UISlotType.EQUIP_ITEM);
    }

    /// <summary>
    /// Items of the two break-type categories behave like equipment when clicked twice: a click on
    /// the one already in the feed slot is routed to OnClickFeedSlot. Plain EXP items skip that
    /// check. If the category lookup by table id fails, the click does nothing.
    /// </summary>
    public override void OnClickFeedItem(M2Int itemTableId)
    {
        SytaVia.ItemCategory itemCategory = (SytaVia.ItemCategory)(-1);
        
        if (GItemHelper.TryGetItemTableCategoryByItemTableId(itemTableId, out itemCategory))
        {
            if (((int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_UPGRADE_EXP)
                || ((int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_REMAIN_EN_EXP))
            {
                if (mPageItemDevelop.DevelopInfo.FeedSlot.Key == itemTableId)
                {
                    OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
                    return;
                }
            }

            Item_Data itemFeedData = M2TableDB.Item.GetDataByID((int)itemTableId);

            List<M2Int64, UISlot.UISlotType> selectItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;

            // Item selections are keyed by table id widened to a long and tagged ITEM, matching
            // how SendLevelUp later reads them back as table ids.
            if (selectItemList.Contains((long)(int)itemTableId, UISlot.UISlotType.ITEM))
                mPageItemDevelop.DevelopInfo.SetFeedSlot(itemFeedData, true);

            LevelUpCutScene((int)itemTableId, UISlot.UISlotType.ITEM);
        }
    }

    public override void OnClickFeedSlot(GameObject obj)
    {
        // A nonzero slot type replays the preview for the slot's content before the base class
        // handles the click.
        UISlot clickSlot = obj.SafeGetComponent<UISlot>();
        if (clickSlot.SlotType != 0)
        {
            LevelUpCutScene((int)clickSlot.Key, clickSlot.SlotType);
        }

        base.OnClickFeedSlot(obj);
    }

    /// <summary>
    /// Restarts the gauge preview. A level-up cutscene still playing is skipped first; if its
    /// preview had raised the level, the level-up effect is spawned on the level label right away
    /// so it is not lost with the skipped steps. The new run is queued through NotifyMgr with ESC
    /// restricted and a tag, which is how the next call and StopDevelopCutScene find it. UpdateUI,
    /// taking a bool, is passed as the end action.
    /// </summary>
    public void LevelUpCutScene(int key, UISlot.UISlotType slot) //피드선택 CS
    {
        if (CutSceneMgr.Instance.IsPlayingCutScene(CutSceneTag.DEVELOP_ITEM_LEVEL_UP))
        {
            if (mItemLevelUpData.BeforeLevel < mItemLevelUpData.AfterLevel)
            {
                string effectName = "UI_EFFECT@ICON_SKILL_M01";

                Fx levelUp = Fx.CreateAndPlay(effectName, mTargetItemLevel.transform, FxUsage.UI);
                levelUp.SetTargetUIWidget(mTargetItemLevel.GetComponent<UIWidget>());

                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mTargetItemLevel.GetComponent<UIWidget>(), levelUp.gameObject, true);
            }

            CutSceneMgr.Instance.Skip(CutSceneTag.DEVELOP_ITEM_LEVEL_UP);
        }
        else
        {
            UpdateUI(false);
        }

        CutSceneEndFuncData enforceCutsceneData = new CutSceneEndFuncData(Co_PlayExpEffect(key, slot), new System.Action<bool>(UpdateUI), PriorityType.DEVELOP_LEVELUP_GAUGE);
        enforceCutsceneData.SetFlag(CutSceneBitFlag.RESTRIC_ESC);
        enforceCutsceneData.SetTag(CutSceneTag.DEVELOP_ITEM_LEVEL_UP);
        NotifyMgr.Instance.AddNotifyData(enforceCutsceneData);
    }

    public override void StopDevelopCutScene()
    {
        CutSceneMgr.Instance.Skip(CutSceneTag.DEVELOP_ITEM_LEVEL_UP);
    }

    /// <summary>
    /// Recomputes the projected result for the whole current selection and animates the gauge level
    /// by level from the before state to the after state.
    /// </summary>
    private IEnumerator Co_PlayExpEffect(int key, UISlot.UISlotType type)
    {
        if (mEquipItemData == null)
            yield break;

        if (mIsMaxLevel)
            UpdateUI(false);

        // 경험치 설정
        int afterLevel = 0;
        int afterExp = 0;
        int maxExp = 0;
        int maxLevel = 0;

        List<M2Int64, UISlot.UISlotType> feedItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;

        // afterExp, afterLevel, maxExp and maxLevel are filled by reference from the target and
        // every selected feed, not only the one just clicked.
        GUIHelper.GetLevelUpExpValue(mEquipItemData.EquipItemDbId, UISlot.UISlotType.EQUIP_ITEM, feedItemList, ref afterExp, ref afterLevel, ref maxExp, ref maxLevel);

        mItemLevelUpData.SetAfterLevelUpData(afterLevel, afterExp);
        mIsMaxLevel = (afterLevel >= maxLevel);

        // 스탯 설정
        mTargetItemStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.LEVELUP, 0, afterLevel - (byte)mEquipItemData.Level, 0);

        // When the preview lowers the level, for example after feeds are deselected, levelUpUse is
        // false and the loop below counts the level downward instead.
        bool levelUpUse = (mItemLevelUpData.BeforeLevel < mItemLevelUpData.AfterLevel);

        // The 0.8 second total is split evenly across the gauge segments, and leftover exp after
        // the last level adds one segment. Example: BreakCount 3 with afterExp 50 gives 4 segments
        // of 0.2 s, with afterExp 0 it gives 3 segments of about 0.27 s, and BreakCount 0 with
        // afterExp 0 falls back to one 0.8 s run.
        int sliderTimeCutNum = (afterExp != 0) ? mItemLevelUpData.BreakCount + 1 : mItemLevelUpData.BreakCount;
        float sliderTime = (sliderTimeCutNum != 0) ? 0.8f / sliderTimeCutNum : 0.8f;

        float startValue = 0f;
        float endValue = 0f;
        // Runs BreakCount + 1 steps, one per level shown, starting from the before level.
        for (int i = 0; i <= mItemLevelUpData.BreakCount; ++i)
        {
            //  연출 도중 실패하면 사라질수 있음
            if (mEquipItemData == null || !mItemLevelUpData.CheckChangeGauge())
                break;

            // Example: a before level of 10 with levelUpUse true shows 10, 11, 12 on steps 0 to 2;
            // with it false the steps show 10, 9, 8.
            int level = levelUpUse ? mItemLevelUpData.BeforeLevel + i : mItemLevelUpData.BeforeLevel - i;
            mTargetItemLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LEVEL_AND_MAX_LEVEL, level, maxLevel);

            // Since && binds tighter than ||, the effect plays on every step after the first when
            // there are at most 4 level steps. Otherwise it plays on every ceil(BreakCount / 4)-th
            // step, including step 0. Example: BreakCount 10 gives a stride of 3, so effects on
            // steps 0, 3, 6 and 9.
            if (levelUpUse && (i != 0 && mItemLevelUpData.BreakCount <= 4 || 4 < mItemLevelUpData.BreakCount && i % Mathf.Ceil((mItemLevelUpData.BreakCount / 4f)) == 0))
            {
                string effectName = "UI_EFFECT@ICON_SKILL_M01";

                Fx levelUp = Fx.CreateAndPlay(effectName, mTargetItemLevel.transform, FxUsage.UI);
                levelUp.SetTargetUIWidget(mTargetItemLevel.GetComponent<UIWidget>());

                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mTargetItemLevel.GetComponent<UIWidget>(), levelUp.gameObject, true);
            }

            // A true result from GetStartAndEndValue, or reaching the level cap, skips the
            // animation for this step and leaves the gauge as it was.
            if(GUIHelper.GetStartAndEndValue(i, mItemLevelUpData.BreakCount, mItemLevelUpData.BeforeExp, mItemLevelUpData.AfterExp, maxExp, levelUpUse, mIsMaxLevel, ref startValue, ref endValue)
                || level == maxLevel)
                continue;

            float time = 0f;
            // Mathf.Lerp clamps its fraction to 0..1, so a last frame overshooting sliderTime
            // still stops at endValue; the value is then set exactly to endValue below.
            while (time <= sliderTime)
            {      
                time += Time.deltaTime;

                mTargetItemExpExpect.value = Mathf.Lerp(startValue, endValue, time / sliderTime);
                // The percent is truncated, not rounded: a gauge value of 0.456 shows as 45.
                mTargetItemExpPercent.text = M2Util.OutputStringFormat(M2StrID.EXP_PERCENT, (int)(mTargetItemExpExpect.value * 100f));

                yield return null;
            }

            mTargetItemExpExpect.value = endValue;
            mTargetItemExpPercent.text = M2Util.OutputStringFormat(M2StrID.EXP_PERCENT, (int)(mTargetItemExpExpect.value * 100f));
        }

        // Commits the previewed after state once every step has run or the loop broke out early.
        mItemLevelUpData.AfterLevelChange();
    }

    /// <summary>
    /// Refreshes labels, cost and the button action from the current selection. Passing skip as
    /// true commits the previewed after state first.
    /// </summary>
    public void UpdateUI(bool skip)
    {
        if (mEquipItemData == null)
            return;

        if (skip)
            mItemLevelUpData.AfterLevelChange();

        List<M2Int64, UISlot.UISlotType> feedItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
        // True when any selected ITEM belongs to the upgrade-exp or remain-en-exp category. Such a
        // selection turns the button into the determine-level request at zero gold instead of a
        // paid level-up. The feed count label below shows the selection against the same cap of 20
        // that IsFeedEnable enforces.
        bool isBreak = feedItemList.Exists((KeyValuePair<M2Int64, UISlot.UISlotType> item) => 
        {
                if(item.Value == UISlot.UISlotType.ITEM)
                {
                    SytaVia.ItemCategory itemCategory = (SytaVia.ItemCategory)(-1);
                    if (GItemHelper.TryGetItemCategoryById((int)item.Key, out itemCategory))
                    {
                        return (int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_UPGRADE_EXP
                            || (int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_REMAIN_EN_EXP;
                    }
                }

                return false;
        });

        // Update UI
        mFeedItemNameOrCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, feedItemList.Count, 20);

        mTwoBtn_RightLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_LEVELUP);

        if (isBreak)
        {
            mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.LabelRoot.SafeSetActive(true);
            mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.PointLabelRoot.SafeSetActive(false);

            mFeedItemNameOrCount.gameObject.SetActive(false);

            mItemLevelUpEventListener.onClick = OnClickDetermineLevel;
            mItemLevelUpCost.SetValue(SytaVia.ItemCategory.ITEM_CATEGORY_GOLD, 0, false, false, false);
        }
        else
        {
            mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.LabelRoot.SafeSetActive(false);
            mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.PointLabelRoot.SafeSetActive(true);

            mFeedItemNameOrCount.gameObject.SetActive(true);

            // Gold cost is the grade's per-feed LEVEL_UP_COST times the number of selected feeds,
            // then adjusted by any running operation event. Example: 500 per feed with 4 feeds
            // gives 2000 before the event. With no feeds the cost is 0 and the event lookup is
            // skipped.
            Item_Grade_Current_Data gradeData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)mEquipItemData.Grade);
            int feedCost = gradeData.LEVEL_UP_COST * feedItemList.Count;

            int operationCost = 0;
            if (feedCost != 0)
            {
                operationCost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.EQUIP_LEVEL_UP, feedCost);
            }

            mItemLevelUpEventListener.onClick = OnClickLevelUp;
            // The fourth argument tells the cost widget whether the event changed the amount;
            // SendLevelUp later checks the player's gold against the value set here.
            mItemLevelUpCost.SetValue(SytaVia.ItemCategory.ITEM_CATEGORY_GOLD, operationCost, true, !(operationCost == feedCost), false);
        }

        // At the cap the gauge is forced full and the level label recolored, overriding whatever
        // the animation last showed.
        if (mIsMaxLevel)
        {
            mTargetItemExpExpect.value = 1f;
            GUIHelper.UpdateLabelGradientColor(mTargetItemLevel, "255,241,172", "234,188,69");
            mTargetItemExpPercent.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVELUP_EXP_MAX);
        }

        // The buttons are re-enabled only when something is selected; with an empty selection they
        // keep whatever state they already had.
        if (feedItemList.Count != 0)
        {
            GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.AutoSelect, !mContentsLock && !mNoDevelop, true);
            GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.EventListener, !mContentsLock && !mNoDevelop, true);
        }
    }

    /// <summary>
    /// Offers every owned equipment except the current target, compared by reference, to the
    /// auto-select page, which reports its choice back through SetAutoLevelList.
    /// </summary>
    public void OnClickAutoLevelUpList(GameObject obj)
    {
        List<M2Int64> targetItemList = new List<M2Int64>();

        Dictionary<M2Int64, EquipItem> equipItemList = Player.Instance.Equips;
        Dictionary<M2Int64, EquipItem>.Enumerator equipItemEnumerator = equipItemList.GetEnumerator();
        while(equipItemEnumerator.MoveNext())
        {
            EquipItem equipItem = equipItemEnumerator.Current.Value;

            if (mEquipItemData == equipItem)
                continue;

            targetItemList.Add(equipItem.EquipItemDbId);
        }

        PageItemSelectAuto.PageData pageData = new PageItemSelectAuto.PageData(targetItemList, SetAutoLevelList);
        M2.UI.PushAdditivePage(UIPageKind.Page_Item_Select_Auto, pageData);
    }

    /// <summary>
    /// Replaces the selection with the auto-select result. EXP stones come first, each entry's
    /// Value giving how many of that table id to add one at a time; equipment follows. After each
    /// addition the exp is applied to a new EquipItem built from the player's stored target data,
    /// which tracks the projected level and thus mIsMaxLevel. Filling stops as soon as IsFeedEnable
    /// refuses further feeds, either at 20 selections or at the cap.
    /// </summary>
    public void SetAutoLevelList(List<M2Int64> GetAutoItem, List<M2Int, int> GetExpStone)
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.ClearSelectList();

        mPageItemDevelop.DevelopInfo.FeedSlotClear();

        mIsMaxLevel = false;

        EquipItem old = new EquipItem(Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId));

        int MaxLevel = GM2DefineValue.GetMaxItemLevel((int)old.Grade);

        bool isExpItemSet = false;
        int currentExpItemIndex = 0;

        for (int i = 0; i < GetExpStone.Count; i++)
        {
            for (int j = 0; j < GetExpStone[i].Value; j++)
            {
                mPageItemDevelop.ItemDevelopInventoryScrollView.UpdateSelectList(GetExpStone[i].Key, UISlot.UISlotType.ITEM, true);
                GItemHelper.AddEquipItemExp(old, GetExpStone[i].Key, UISlot.UISlotType.ITEM);

                mIsMaxLevel = ((byte)old.Level >= MaxLevel);

                isExpItemSet = true;
                currentExpItemIndex = i;

                // This break only leaves the count loop; the matching check after it also stops
                // the outer loop over stone types.
                if (!IsFeedEnable())
                    break;
            }

            if (!IsFeedEnable())
            {
                currentExpItemIndex = i;
                break;
            }
        }

        bool isEquipItemSet = false;
        int currentEquipItemIndex = 0;

        for (int i = 0; i < GetAutoItem.Count; i++)
        {
            if (!IsFeedEnable())
                break;

            mPageItemDevelop.ItemDevelopInventoryScrollView.UpdateSelectList(GetAutoItem[i], UISlot.UISlotType.EQUIP_ITEM, true);
            GItemHelper.AddEquipItemExp(old, GetAutoItem[i], UISlot.UISlotType.EQUIP_ITEM);

            mIsMaxLevel = ((byte)old.Level >= MaxLevel);

            isEquipItemSet = true;
            currentEquipItemIndex = i;

            if (!IsFeedEnable())
            {
                currentEquipItemIndex = i;
                break;
            }
        }

        // The last feed added, with equipment taking precedence over stones, is then clicked in
        // code so it lands in the feed slot and the preview is replayed.
        mPageItemDevelop.ItemDevelopInventoryScrollView.RefreshInventory();

        if (isEquipItemSet)
            OnClickFeedEquipItem(GetAutoItem[currentEquipItemIndex]);
        else if (isExpItemSet)
            OnClickFeedItem(GetExpStone[currentExpItemIndex].Key);
    }

    /// <summary>
    /// Decides whether one more feed may be selected. Without a target the max flag is cleared
    /// first. At the level cap, further feeds are allowed only while the feed slot holds an ITEM of
    /// the upgrade-exp or remain-en-exp category. Otherwise up to 20 selections are allowed, so a
    /// 21st is refused.
    /// </summary>
    public override bool IsFeedEnable()
    {
        if(mEquipItemData == null)
            mIsMaxLevel = false;

        if (mIsMaxLevel)
        {
            UISlot feedSlot = mPageItemDevelop.DevelopInfo.FeedSlot;
            if (feedSlot != null && feedSlot.SlotType == UISlot.UISlotType.ITEM)
            {
                SytaVia.ItemCategory itemCategory = (SytaVia.ItemCategory)(-1);
                if (GItemHelper.TryGetItemCategoryById((int)feedSlot.Key, out itemCategory))
                {
                    return (int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_UPGRADE_EXP
                        || (int)itemCategory == (int)SytaVia.ItemCategory.ITEM_CATEGORY_ITEM_REMAIN_EN_EXP;
                }
            }

            return false;
        }

        return mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Count < 20;
    }

    public bool IsFeedCountEnable() //거리낌식 레벨 확정 가능 여부 체크
    {
        // Requires a positive table id in the feed slot and at least one of that item among the
        // player's assets.
        bool result = false;
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key <= 0)
            return false;

        result =  Player.Instance.GetAsset((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key) >= 1;

        return result;
    }

    //레벨업 클릭
    public void OnClickLevelUp(GameObject obj)
    {
        // Collects the selected equipment feeds. When there are any,
        // GItemHelper.IsAllNeedCheckEquipItem may hold the request back and is given SendLevelUp
        // as its continuation; a false result returns here. A selection made only of items goes
        // straight to SendLevelUp.
        List<M2Int64, UISlot.UISlotType> selectItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
        List<EquipItem> equipItemDataList = new List<EquipItem>();

        for (int i = 0; i < selectItemList.Count; ++i)
        {
            if (selectItemList[i].Value == UISlot.UISlotType.EQUIP_ITEM)
            {
                EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(selectItemList[i].Key);
                equipItemDataList.Add(equipItem);
            }
        }

        if (equipItemDataList.Count > 0)
        {
            if (!GItemHelper.IsAllNeedCheckEquipItem(equipItemDataList, SendLevelUp, PageNpcCheckCondition.CONDITION_TYPE.ITEM_LEVELUP))
                return;
        }

        SendLevelUp();
    }

    /// <summary>
    /// Sends the determine-level request for the item in the feed slot. A dialog refuses it when
    /// the player owns none of that item, or when the item's POINT does not exceed the target's
    /// current level. Example: POINT 40 passes for a level 35 target but not for a level 40 one.
    /// </summary>
    public void OnClickDetermineLevel(GameObject obj)
    {
        if (!IsFeedCountEnable())
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_DETERMINE_LEVEL_RESTRICTION_2),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }

        Item_Data itemTableData = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        if (itemTableData == null)
            return;

        if (itemTableData.POINT <= (byte)mEquipItemData.Level)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_DETERMINE_LEVEL_RESTRICTION_3),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }

        // Snapshots the target and the single consumed item for the result cutscene before the
        // request leaves.
        mCutsceneEquipData = mEquipItemData;
        mCutsceneFeedItems.Clear();
        Item_Data feedItemTableData = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        mCutsceneFeedItems.Add(feedItemTableData);

        CGDetermineLevelItemReqPacket packet = new CGDetermineLevelItemReqPacket();
        packet.TargetItemId = mEquipItemData.EquipItemDbId;
        packet.UseTableId = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;
        GGameServer.Instance.Send(packet, HandlePacket);

        // The accumulate counter is raised before the reply arrives and is removed again by the
        // reply handler on failure.
        Player.Instance.AddCondAccumulateIncrement(AccumulateType.DEVELOP_ITEM_ULTIMATE, 1);

        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(feedItemTableData.NAME, 1, AssetUpdateReason.Item_LevelUp);
    }

    /// <summary>
    /// Sends the paid level-up request. Checks run in order: enough gold for the amount UpdateUI
    /// put on the cost widget, then a non-empty selection, then the cap. A capped item whose grade
    /// has also reached MaxGrade gets the locked message; any other capped item gets the
    /// break-needed message.
    /// </summary>
    private void SendLevelUp()
    {
        if (mEquipItemData == null)
            return;

        if (!Player.Instance.CheckGoods(mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.Point.CurrentType
                                        , mPageItemDevelop.DevelopInfo.TwoBtnGoodsPoint.Point.GetValueAmount()
                                        , true))
            return;

        if (mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Count <= 0) //피드 슬롯 적용 확인
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_3),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }
        else if ((byte)mEquipItemData.Level >= GM2DefineValue.GetMaxItemLevel((int)mEquipItemData.Grade) && (int)mEquipItemData.Grade >= (int)mEquipItemData.MaxGrade) //돌파 잠금 확인
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_4),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }
        else if ((byte)mEquipItemData.Level >= GM2DefineValue.GetMaxItemLevel((int)mEquipItemData.Grade)) //돌파 필요 확인
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_2),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }

        // The snapshot lists are cleared and refilled by the same loop that builds the packet, so
        // the cutscene shows exactly what was sent.
        mCutsceneEquipData = mEquipItemData;

        CGUpgradeEquipLevelReqPacket packet = new CGUpgradeEquipLevelReqPacket();
        packet.ItemId = mEquipItemData.EquipItemDbId;
        packet.FeedItemList = new List<long>();
        packet.ExpItemList = new Dictionary<int, int>();
        mCutsceneFeedItems.Clear();
        mCutsceneFeedEquipItems.Clear();

        List<M2Int64, UISlot.UISlotType> selectItemList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;

        // Items are counted per table id, while equipment is sent by database id. Example: a
        // selection of item 501, item 501 and equipment 77 sends ExpItemList {501: 2} and
        // FeedItemList [77]. Each entry is reported once to the SDK binder.
        for (int k = 0; k < selectItemList.Count; ++k)
        {
            if (selectItemList[k].Value == UISlot.UISlotType.ITEM)
            {
                if (!packet.ExpItemList.ContainsKey((int)selectItemList[k].Key))
                    packet.ExpItemList.Add((int)selectItemList[k].Key, 0);

                packet.ExpItemList[(int)selectItemList[k].Key] += 1;
                Item_Data eatenItem = M2TableDB.Item.GetDataByID((int)selectItemList[k].Key);
                mCutsceneFeedItems.Add(eatenItem);

                SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(eatenItem.NAME, 1, AssetUpdateReason.Item_LevelUp);
            }
            else
            {
                packet.FeedItemList.Add(selectItemList[k].Key);

                EquipItem eatenItem = Player.Instance.GetEquipDataByEquipItemDbId(selectItemList[k].Key);
                mCutsceneFeedEquipItems.Add(eatenItem);

                string itemName = M2TableDB.Item.GetDataByID((int)eatenItem.ItemTableId).NAME;
                SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(itemName, 1, AssetUpdateReason.Item_LevelUp);
            }
        }

        GGameServer.Instance.Send(packet, HandlePacket);

        // Raised by the number of selected entries; a failed reply removes it again.
        Player.Instance.AddCondAccumulateIncrement(AccumulateType.DEVELOP_ITEM_ULTIMATE, selectItemList.Count);
    }

    /// <summary>
    /// The reply is a batch of result packets. Each upgrade or determine-level answer goes to its
    /// handler, and any other packet id is ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket rMsg = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < rMsg.ResultList.Count; ++i)
        {
            PacketBase receivedPacket = rMsg.ResultList[i];
            switch (receivedPacket.PacketId)
            {
                case (int)CGPacketId.GC_UpgradeEquipLevelAnsPacketId:
                    this.UpgradeEquipLevelAnsPacketHandler(receivedPacket);
                    break;
                case (int)CGPacketId.GC_DetermineLevelItemAnsPacketId:
                    this.DetermineLevelItemAnsPacketHandler(receivedPacket);
                    break;
            }
        }
    }

    /// <summary>
    /// On success, compares the refreshed target with the snapshot taken before sending. A level
    /// gain queues an immediate LEVELUP cutscene with the before and after items and the eaten
    /// feeds; its end action re-initializes the tab for the reply's item id. An exp gain without a
    /// level gain only shows a message. Reaching the grade cap reserves the max-level accumulates.
    /// If the target can no longer be found, the handler returns before DevelopEndTargetItem.
    /// </summary>
    private void UpgradeEquipLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpgradeEquipLevelAnsPacket rMsg = recvedPacket as GCUpgradeEquipLevelAnsPacket;
        if (rMsg.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.DEVELOP_ITEM_ULTIMATE);

            var prevCutScene = NotifyMgr.Instance.GetNotifyDataList<CutSceneItemDevelop.CutSceneData>(true);

            EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);

            if (equipItem == null)
                return;

            bool expUp = equipItem.Exp > mCutsceneEquipData.Exp; //장비 경험치 상승 확인
            bool levelUp = (byte)equipItem.Level > (byte)mCutsceneEquipData.Level; //장비 레벨업 확인
            bool maxLevel = (byte)equipItem.Level >= GM2DefineValue.GetMaxItemLevel((int)equipItem.Grade);

            if (maxLevel)
            {
                Player.Instance.ReserveShopCondAccumulate(AccumulateType.DEVELOP_ITEM_LEVEL_UP);
                Player.Instance.ReserveShopCondAccumulate((int)equipItem.Grade, 0, AccumulateType.ANY_ITEM_MAX_LEVEL);
            }

            if (levelUp)
            {
                CutSceneItemDevelop.CutSceneData levelUpData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.LEVELUP,
                    delegate
                    {
                        Initialize(rMsg.ItemId);
                    },
                    mCutsceneEquipData, Player.Instance.GetEquipDataByEquipItemDbId(rMsg.ItemId), mCutsceneFeedEquipItems, mCutsceneFeedItems);
                levelUpData.SetContinuousCutSceneImmedeately(true);
                NotifyMgr.Instance.AddNotifyData(levelUpData);
                NotifyMgr.Instance.UpdateImmedeately();
            }
            else if (expUp)
            {
                SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.CLASS_EXP_UP_ALERT, new object[] { GItemHelper.GetName(mEquipItemData) }), SystemMessageType.NORMAL).Show();
                Player.Instance.OpenShopCondAccumulate();
            }
            
            DevelopEndTargetItem();
        }
        else
        {
            // Takes back the counter raised when the request was sent, since the server reported
            // an error.
            Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.DEVELOP_ITEM_ULTIMATE);
        }
    }

    /// <summary>
    /// On success, queues a BREAKLIMIT cutscene from the snapshot to the item named in the reply.
    /// It passes no feed equipment, because this request consumes only one table item, then ends
    /// the target the same way as the level-up path. Cap accumulates are reserved as in the
    /// level-up reply, and a failed reply takes the counter back.
    /// </summary>
    private void DetermineLevelItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDetermineLevelItemAnsPacket rMsg = recvedPacket as GCDetermineLevelItemAnsPacket;
        if (rMsg.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.DEVELOP_ITEM_ULTIMATE);

            EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(rMsg.ItemId);

            bool maxLevel = (byte)equipItem.Level >= GM2DefineValue.GetMaxItemLevel((int)equipItem.Grade);

            if (maxLevel)
            {
                Player.Instance.ReserveShopCondAccumulate(AccumulateType.DEVELOP_ITEM_LEVEL_UP);
                Player.Instance.ReserveShopCondAccumulate((int)equipItem.Grade, 0, AccumulateType.ANY_ITEM_MAX_LEVEL);
            }

            CutSceneItemDevelop.CutSceneData breakData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.BREAKLIMIT,
            delegate
            {
                Initialize(rMsg.ItemId);
            },
                mCutsceneEquipData, equipItem, null, mCutsceneFeedItems);
            breakData.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(breakData);
            NotifyMgr.Instance.UpdateImmedeately();

            DevelopEndTargetItem();
        }
        else
        {
            Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.DEVELOP_ITEM_ULTIMATE);
        }
    }
}

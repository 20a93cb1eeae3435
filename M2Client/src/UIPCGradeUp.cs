/*
 * Runs the PC grade-up tab of the class development page. The player picks one of their own PC
 * classes, the tab shows the grade-up stone and Rubit cost, and it sends a promotion request to
 * the game server. SetTargetData caches the target class, its grade-up table row, the stone item
 * and the owned and needed stone counts, then redraws the class list and the info panel through
 * InitializeUI. OnClickGradeUp checks that cached state and records the requested class and the
 * stone it uses. The answer handler reads both to queue the grade cutscene and then a coroutine
 * that refreshes the tab.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Network;
using M2Client;
using System.Collections;
using M2;
using PcClassData = M2Client.PcClassData;

public class UIPCGradeUp : MonoBehaviour
{
    /// <summary>
    /// Owning page; it holds the develop info panel and the class inventory scroll view that both
    /// draw methods write into.
    /// </summary>
    private PagePCDevelop mPagePCDevelop;
    /// <summary>
    /// Selected class; null means nothing is selected, and UpdateUI then shows the empty panel.
    /// </summary>
    private M2Client.PcClassData mTargetClassData;

    /// <summary>
    /// Stones needed and owned for the next grade, plus the stone item. SetTargetData fills all
    /// three and ResetData clears them; UpdateUI and OnClickGradeUp compare the two counts.
    /// </summary>
    private int mGradeUpStoneNeedCount;
    private int mGradeUpStoneCount;
    private Item_Data mGradeUpStoneData;

    /// <summary>
    /// Grade-up table row for the target's class type; its per-grade arrays are indexed by grade
    /// minus one.
    /// </summary>
    private PC_Class_Grade_Up_Data mGradeUpData;
    /// <summary>
    /// The target at the moment the last request was sent. The answer handler and PostCutScene read
    /// this rather than the current selection.
    /// </summary>
    private M2Client.PcClassData mRequestClassData;
    /// <summary>
    /// Items passed to the grade-up cutscene, cleared and refilled on each request.
    /// </summary>
    private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

    public void Initialize(PagePCDevelop page, M2Int64 pcClassDbId)
    {
        mPagePCDevelop = page;
        // SetTargetData calls mPagePCDevelop, so the page has to be assigned on the line above
        // first.
        SetTargetData(pcClassDbId);

        // The stone comes from the table, so the feed slot gets no click handler on this tab.
        mPagePCDevelop.DevelopInfo.FeedSlot.Listener.onClick = null;

        mPagePCDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;
        mPagePCDevelop.DevelopInfo.TargetSlot.Listener.onClick = OnClickTargetSlot;
        mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickGradeUp;

        // A positive DbId has already been drawn inside SetTargetData. This redraw matters when
        // nothing is selected, such as Initialize(page, 0) on a fresh tab, where SetTargetData(0)
        // draws nothing.
        if (mTargetClassData == null || mTargetClassData.DbId != pcClassDbId)
        {
            InitializeUI();
        }
    }

    /// <summary>
    /// Leaves mRequestClassData and mCutsceneFeedItems as they are; the answer handler still reads
    /// them.
    /// </summary>
    public void ResetData()
    {
        mTargetClassData = null;
        mGradeUpData = null;
        mGradeUpStoneData = null;
        mGradeUpStoneNeedCount = 0;
        mGradeUpStoneCount = 0;
    }

    /// <summary>
    /// A positive DbId selects that class and reloads every cached value. Zero or below deselects,
    /// but it redraws only if a class was selected, so repeated deselects cost nothing.
    /// </summary>
    public void SetTargetData(M2Int64 pcDbId)
    {
        if (pcDbId > 0)
        {
            mTargetClassData = Player.Instance.GetPcClassDataByDbId(pcDbId);
            mPagePCDevelop.SetTargetPC(pcDbId);

            // Picks the per-grade array index: grade 3 uses index 2. At the maximum grade there is
            // no next grade, so the index is held at the last step. With a maximum of 5, both
            // grade 4 and grade 5 use index 3.
            int graideInex = 0;
            if (mTargetClassData.Grade >= M2SharedConfig.Instance.MAX_CLASS_GRADE)
            {
                graideInex = (int)M2SharedConfig.Instance.MAX_CLASS_GRADE - 2;
            }
            else
            {
                graideInex = mTargetClassData.Grade - 1;
            }

            // Lookup chain: class id to class row, class type to grade-up row, stone name for this
            // grade to item row, plus the needed count from the same index.
            PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);
            mGradeUpData = M2TableDB.PC_Class_Grade_Up.GetDataByCLASS_TYPE(pcClassData.CLASS_TYPE);
            mGradeUpStoneData = M2TableDB.Item.GetDataByNAME(mGradeUpData.GRADE_UP_STONE_G[graideInex]);
            mGradeUpStoneNeedCount = mGradeUpData.GRADE_UP_STONE_COUNT_G[graideInex];

            // Owned stones are read by item id from the player's assets.
            mGradeUpStoneCount = Player.Instance.GetAsset(mGradeUpStoneData.ID);

            InitializeUI();
        }
        else if (mTargetClassData != null)
        {
            ResetData();
            InitializeUI();
        }
    }

    /// <summary>
    /// The order matters: the list is rebuilt first, then the panel is drawn for the same cached
    /// target.
    /// </summary>
    public void InitializeUI()
    {
        UpdateInventoryUI();
        UpdateUI();
    }

    public void UpdateInventoryUI()
    {
        // Keyed by table class id, not DbId; OnClickTargetClass converts it back.
        List<M2Int64, UISlot.UISlotType> idList = new List<M2Int64, UISlot.UISlotType>();

        // The list stays empty unless Player.Instance.IsMine() is true, so the scroll view then
        // shows no classes.
        if (Player.Instance.IsMine())
        {
            for (var it = M2TableDB.PC_Class.rowsByID.GetEnumerator(); it.MoveNext();)
            {
                if (Player.Instance.HasPcClassByClassId((int)it.Current.Key))
                {
                    idList.Add((M2Int64)it.Current.Key, UISlot.UISlotType.PC);
                }
            }
        }

        mPagePCDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET);
        mPagePCDevelop.ClassDevelopInventoryScrollView.Initialize(idList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);
        // Selection is cleared each rebuild. The target is put back below only if it can grade up
        // now, so an ineligible target shows no highlight.
        mPagePCDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();

        if (mTargetClassData != null)
        {
            if (IsGradeUpEnable())
            {
                mPagePCDevelop.ClassDevelopInventoryScrollView.SetCompareClass(mTargetClassData);
                mPagePCDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add((M2Int64)(long)mTargetClassData.ClassId, UISlot.UISlotType.PC);
                mPagePCDevelop.ClassDevelopInventoryScrollView.RefreshInventory();
            }
        }
    }

    /// <summary>
    /// Draws the info panel from cached state. Visibility is first reset to the "ready" layout,
    /// then narrowed by the max-grade, not-ready and stones-short branches.
    /// </summary>
    public void UpdateUI()
    {
        UIClassDevelopStat classDevelopStat = mPagePCDevelop.DevelopInfo.classDevelopStat;
        UILabel feedItemCount = mPagePCDevelop.DevelopInfo.FeedItemNameOrCount;
        UILabel guideLabel = mPagePCDevelop.DevelopInfo.GuideLabel;
        UIEventListener guideBtn = mPagePCDevelop.DevelopInfo.GuideBtn;
        UIPoint point = mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point;

        if (mTargetClassData == null)
        {
            mPagePCDevelop.PCClear();
            mPagePCDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
            mPagePCDevelop.DevelopInfo.SetEmptyItemContents();
            GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
        }
        else
        {
            // IsGradeUpEnable is passed as a method, so the slot can evaluate it later.
            mPagePCDevelop.DevelopInfo.SetPcTargetSlot(mTargetClassData.ClassId, IsGradeUpEnable);
            GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, IsGradeUpEnable());
            mPagePCDevelop.DevelopInfo.SetFeedSlot(mGradeUpStoneData);

            feedItemCount.gameObject.SetActive(true);
            classDevelopStat.gameObject.SetActive(true);
            guideLabel.SafeSetActive(false);
            guideBtn.SafeSetActive(false);
            // At the maximum grade the stone slot, stats and count are hidden and the cost shows
            // 0.
            if (mTargetClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
            {
                mPagePCDevelop.DevelopInfo.FeedSlotClear();
                classDevelopStat.gameObject.SetActive(false);
                feedItemCount.gameObject.SetActive(false);

                guideLabel.text = M2Util.OutputString(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION, StringType.UI);
                guideLabel.gameObject.SetActive(true);
                point.SetValue(ItemCategory.RUBIT, 0, true, false);
            }
            else
            {
                // Previews stats at level + 1; for a level 40 class it asks for level 41.
                classDevelopStat.SetPcDevelopStat(mTargetClassData, (short)mTargetClassData.Level + 1, mTargetClassData.GetRebirthCount(), GClassHelper.UseClassGradeUp((long)mTargetClassData.DbId, BaseClassEnum.PCCLASS));
                feedItemCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, mGradeUpStoneCount, mGradeUpStoneNeedCount);

                // Class has not met the grade-up requirement; the restriction text replaces the
                // stats.
                if (GClassHelper.UseClassGradeUp((long)mTargetClassData.DbId, BaseClassEnum.PCCLASS) == false)
                {
                    guideLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_GRADEUP_NOT_MAX_LEVEL, StringType.UI);
                    guideLabel.gameObject.SetActive(true);
                    guideBtn.gameObject.SetActive(false);
                    classDevelopStat.gameObject.SetActive(false);
                }
                else if (mGradeUpStoneCount < mGradeUpStoneNeedCount)
                {
                    // Enough progress but too few stones, such as 2 owned of 5 needed: the count
                    // turns red, and the shortcut button shows if one is configured.
                    GUIHelper.UpdateLabelColor(feedItemCount, Color.red);

                    guideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_GRADEUP, StringType.UI);
                    guideLabel.gameObject.SetActive(true);
                    guideBtn.gameObject.SetActive(IsGuideButtonActive());

                    classDevelopStat.gameObject.SetActive(false);
                    // Overrides the earlier enable, because IsGradeUpEnable does not look at stone
                    // counts.
                    GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
                }
                

                // Base cost for the current grade; grade 2 reads GRADE_UP_COST_G[1]. The player's
                // operation event may then change it.
                int value = (int)mGradeUpData.GRADE_UP_COST_G[mTargetClassData.Grade - 1];
                int finalValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.CostGradeUp, value, new CharacterOperationEventParam(BaseClassEnum.PCCLASS));
                // The last flag marks a changed price, so a discounted cost shows differently from
                // the base.
                point.SetValue(ItemCategory.RUBIT, finalValue, true, finalValue != value);
            }

            // The button indicator is set for any selected target, including one at the maximum
            // grade.
            var isIndicate = IndicatorMgr.Instance.IsPcClassGradeUp(mTargetClassData.ClassId);

            mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.SetIndicator(isIndicate);
        }
    }

    /// <summary>
    /// True only below the maximum grade, at the level cap for the current grade, with exp at or
    /// above the level's maximum. Stones and Rubit are checked elsewhere.
    /// </summary>
    public bool IsGradeUpEnable()
    {
        if (mTargetClassData == null)
        {
            return false;
        }

        if (mTargetClassData.Grade != M2SharedConfig.Instance.MAX_CLASS_GRADE &&
           mTargetClassData.Level >= GM2DefineValue.GetMaxClassLevel((int)mTargetClassData.Grade) &&
           mTargetClassData.Exp >= GM2DefineValue.GetMaxPcClassExp((short)mTargetClassData.Level))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clicking the class that is already selected deselects it; any other class becomes the
    /// target.
    /// </summary>
    public void OnClickTargetClass(M2Int64 pcClassId, UISlot.UISlotType type)
    {
        M2Int64 pcDbId = Player.Instance.ConvertPcClassIdToClassDbId((int)(long)pcClassId);
        if (mTargetClassData != null && mTargetClassData.DbId == pcDbId)
        {
            SetTargetData(0);
        }
        else
        {
            SetTargetData(pcDbId);
        }
    }

    /// <summary>
    /// Tapping the target slot clears the selection.
    /// </summary>
    public void OnClickTargetSlot(GameObject obj)
    {
        SetTargetData(0);
    }

    /// <summary>
    /// Every class in the list stays clickable on this tab.
    /// </summary>
    public bool IsFeedEnable()
    {
        return true;
    }

    /// <summary>
    /// The shortcut button shows only when a quest shortcut is configured.
    /// </summary>
    public bool IsGuideButtonActive()
    {
        return M2SharedConfig.Instance.PC_GRADE_UP_SHORTCUT != QuestShortcutType.NONE;
    }

    public void OnClickShoutCutButton(GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.PC_GRADE_UP_SHORTCUT);
    }

    public void OnClickGradeUp(GameObject obj)
    {
        // Checks the Rubit amount shown on the button, so it depends on UpdateUI having drawn the
        // current target.
        if (Player.Instance.CheckGoods(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount()) == false)
        {
            return;
        }

        // Stone shortage is checked before any table lookup.
        if (mGradeUpStoneNeedCount > mGradeUpStoneCount)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION_2, StringType.UI),
                                                                  DialogButtonType.ONE_BUTTON,
                                                                  DialogType.NORMAL,
                                                                  PriorityType.DIALOG_PRIORITY));
            return;
        }

        // The stone is looked up again with an unclamped Grade - 1 index, unlike SetTargetData.
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);
        int graideInex = mTargetClassData.Grade - 1;
        PC_Class_Grade_Up_Data Data = M2TableDB.PC_Class_Grade_Up.GetDataByCLASS_TYPE(pcClassData.CLASS_TYPE);
        Item_Data StoneData = M2TableDB.Item.GetDataByNAME(Data.GRADE_UP_STONE_G[graideInex]);

        // Level check against the shared per-grade level cap; the dialog shows the required level.
        if (mTargetClassData.Level < M2SharedConfig.Instance.MAX_LEVEL_GRADE[graideInex])
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputStringFormat(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION_3, M2SharedConfig.Instance.MAX_LEVEL_GRADE[graideInex]), 
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }

        if (mTargetClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.CLASS_DEVELOP_GRADEUP_RESTRICTION, StringType.UI),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY));
            return;
        }
        else
        {
            // Only the stone item goes to the cutscene; its count is not recorded.
            mCutsceneFeedItems.Clear();

            if (mTargetClassData.DbId > 0)
            {
                Item_Data itemData = M2TableDB.Item.GetDataByID(StoneData.ID);
                mCutsceneFeedItems.Add(itemData);
            }
        }

        CGPromotionPcClassReqPacket send = new CGPromotionPcClassReqPacket();
        send.ClassId = mTargetClassData.ClassId;
        // Kept so the answer is matched to the class that was requested, even if the player
        // changes the selection before the reply.
        mRequestClassData = mTargetClassData;
        GGameServer.Instance.Send(send, HandlePacket);
    }

    /// <summary>
    /// The server answer can hold several results; only promotion entries are handled, and the rest
    /// are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket gcAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int index = 0; index < gcAnsPacket.ResultList.Count; ++index)
        {
            PacketBase recvedPacketBase = gcAnsPacket.ResultList[index];
            int packetId = recvedPacketBase.PacketId;

            switch (packetId)
            {
                case (int)CGPacketId.LCPROMOTIONCLASSINFOANS:
                    PromotionPcClassAnsPacketHandler(recvedPacketBase);
                    break;
            }
        }
    }

    private void PromotionPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPromotionPcClassAnsPacket send = recvedPacket as GCPromotionPcClassAnsPacket;
        // Any non-zero error code leaves the tab unchanged, with no dialog shown here.
        if (send.ErrorCode == 0)
        {
            // The first pending class-up cutscene entry supplies the state before promotion
            // (level, exp, grade, break count).
            List<CutSceneClassUp.CutSceneData> notifyList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
            M2Client.PcClassData changedNpcData = Player.Instance.GetPcClassDataByClassId(mRequestClassData.ClassId);
            // If the class or the pending entry is missing, no cutscene is queued and PostCutScene
            // never runs, so the tab is not refreshed here.
            if (changedNpcData == null || notifyList.Count == 0)
            {
                return;
            }
            ClassLevelUpData beforeClassData = new ClassLevelUpData(notifyList[0].Data.BeforeLevel, notifyList[0].Data.BeforeExp, notifyList[0].Data.BeforeGrade, notifyList[0].Data.BeforeBreakCount, changedNpcData);
            CutSceneClassUp.CutSceneItemData classInfo = new CutSceneClassUp.CutSceneItemData(beforeClassData, notifyList[0].BeforeBaseClassData, CutSceneClassUp.CLASS_UP_TYPE.GRADE, mCutsceneFeedItems);
            // Queued and flushed at once so the grade cutscene plays immediately.
            classInfo.SetContinuousCutSceneImmedeately(true);

            NotifyMgr.Instance.AddNotifyData(classInfo);
            NotifyMgr.Instance.UpdateImmedeately();

            // The follow-up coroutine runs at the last cutscene priority, after the cutscene.
            CutSceneBaseData task = new CutSceneBaseData(PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(task);
        }
    }

    /// <summary>
    /// Runs after the cutscene. It may push skill tree selection, then reloads the current target,
    /// which now has its new grade, stone and cost.
    /// </summary>
    private IEnumerator PostCutScene()
    {
        if (mRequestClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            var pcInfo = mRequestClassData;
            // Checks the requested class, not the current selection.
            if (pcInfo.CanSelectSkillTree())
            {
                PageSkillTreeSelect.PageData pageData = new PageSkillTreeSelect.PageData(pcInfo);
                M2.UI.PushAdditivePage(UIPageKind.Page_Skill_SelectSkillTree, pageData);
            }

            if (mTargetClassData != null)
            {
                SetTargetData(mTargetClassData.DbId);
            }
        }

        // A single yield completes the coroutine after the synchronous work above.
        yield return null;
    }
}

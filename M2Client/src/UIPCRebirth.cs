/*
 * Runs the PC rebirth tab of the class development page, in parallel with the grade-up tab. The
 * player picks an owned PC class and sees the rebirth book item, owned and needed book counts, and
 * the Rubit cost. SetTargetData caches these values and redraws the list and the panel.
 * OnClickRebirth checks them and sends a rebirth request. The answer handler reads
 * mRequestClassData and mCutsceneFeedItems to queue the rebirth cutscene, then refreshes the tab
 * directly instead of through a coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Network;
using M2Client;
using M2;

public class UIPCRebirth : MonoBehaviour
{
    /// <summary>
    /// Owning page; it holds the info panel and the class scroll view both draw methods write into.
    /// </summary>
    private PagePCDevelop mPagePCDevelop;
    /// <summary>
    /// Selected class; null means the empty panel is shown.
    /// </summary>
    private M2Client.PcClassData mTargetClassData;

    /// <summary>
    /// Books needed and owned and the book item. SetTargetData fills them, ResetData clears them,
    /// and UpdateUI and OnClickRebirth compare the two counts.
    /// </summary>
    private int mRebirthBookNeedCount;
    private int mRebirthBookCount;
    private Item_Data mRebirthBookData;
    /// <summary>
    /// Items shown in the rebirth cutscene, rebuilt on each request.
    /// </summary>
    private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();
    /// <summary>
    /// The target at send time; the answer handler looks up the changed class through it.
    /// </summary>
    private M2Client.PcClassData mRequestClassData;

    public void Initialize(PagePCDevelop page, M2Int64 pcClassDbId)
    {
        mPagePCDevelop = page;
        // Needs mPagePCDevelop, so the page is assigned first.
        SetTargetData(pcClassDbId);

        mPagePCDevelop.DevelopInfo.FeedSlot.Listener.onClick = null;

        mPagePCDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;
        mPagePCDevelop.DevelopInfo.TargetSlot.Listener.onClick = OnClickTargetSlot;
        mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickRebirth;
        // A positive DbId was already drawn inside SetTargetData. This covers a fresh tab with no
        // target, where SetTargetData(0) draws nothing.
        if (mTargetClassData == null || mTargetClassData.DbId != pcClassDbId)
        {
            InitializeUI();
        }
    }

    /// <summary>
    /// Does not touch mRequestClassData or mCutsceneFeedItems, which an answer that is still
    /// pending reads.
    /// </summary>
    public void ResetData()
    {
        mTargetClassData = null;
        mRebirthBookData = null;
        mRebirthBookNeedCount = 0;
        mRebirthBookCount = 0;
    }

    /// <summary>
    /// A positive DbId selects and reloads the class. Zero or below deselects, and redraws only if
    /// something was selected.
    /// </summary>
    public void SetTargetData(M2Int64 pcDbId)
    {
        if (pcDbId > 0)
        {
            mTargetClassData = Player.Instance.GetPcClassDataByDbId(pcDbId);
            mPagePCDevelop.SetTargetPC(pcDbId);

            PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);
            // The book comes from the class's acquire row, REQUIRE_ITEM, looked up by name. The
            // needed count comes from the player per class id rather than from a table array.
            PC_Class_Acquire_Data acquireData = M2TableDB.PC_Class_Acquire.GetDataByCLASS(pcClassData.CLASS);
            mRebirthBookData = M2TableDB.Item.GetDataByNAME(acquireData.REQUIRE_ITEM);
            mRebirthBookCount = Player.Instance.GetAsset(mRebirthBookData.ID);
            mRebirthBookNeedCount = Player.Instance.GetRebirthPcClassBookCount(mTargetClassData.ClassId);

            InitializeUI();
        }
        else if (mTargetClassData != null)
        {
            ResetData();
            InitializeUI();
        }
    }

    public void InitializeUI()
    {
        UpdateInventoryUI();
        UpdateUI();
    }

    public void UpdateInventoryUI()
    {
        // Keyed by table class id; OnClickTargetClass maps it back to a DbId.
        List<M2Int64, UISlot.UISlotType> idList = new List<M2Int64, UISlot.UISlotType>();

        // Without IsMine() the list is empty.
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

        mPagePCDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET);
        mPagePCDevelop.ClassDevelopInventoryScrollView.Initialize(idList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

        // Selection is rebuilt; the target is highlighted again only if rebirth is possible now.
        mPagePCDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();

        if (mTargetClassData != null)
        {
            if (IsRebirthEnable())
            {
                mPagePCDevelop.ClassDevelopInventoryScrollView.SetCompareClass(mTargetClassData);
                mPagePCDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add((M2Int64)(long)mTargetClassData.ClassId, UISlot.UISlotType.PC);
                mPagePCDevelop.ClassDevelopInventoryScrollView.RefreshInventory();
            }
        }
    }

    /// <summary>
    /// Resets the panel to the "ready" layout, then narrows it for the max-rebirth, not-ready and
    /// books-short cases.
    /// </summary>
    public void UpdateUI()
    {
        var classDevelopStat = mPagePCDevelop.DevelopInfo.classDevelopStat;
        var feedItemCount = mPagePCDevelop.DevelopInfo.FeedItemNameOrCount;
        var guideLabel = mPagePCDevelop.DevelopInfo.GuideLabel;
        var guideBtn = mPagePCDevelop.DevelopInfo.GuideBtn;
        var point = mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point;

        if (mTargetClassData == null)
        {
            mPagePCDevelop.PCClear();
            mPagePCDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
            mPagePCDevelop.DevelopInfo.SetEmptyItemContents();
            GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
        }
        else
        {
            PC_Class_Data pcClassInfoData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);

            // IsRebirthEnable is passed as a method so the slot can re-evaluate it.
            mPagePCDevelop.DevelopInfo.SetPcTargetSlot(mTargetClassData.ClassId, IsRebirthEnable);
            GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, IsRebirthEnable());
            mPagePCDevelop.DevelopInfo.SetFeedSlot(mRebirthBookData);

            feedItemCount.gameObject.SetActive(true);
            classDevelopStat.gameObject.SetActive(true);
            guideLabel.SafeSetActive(false);
            guideBtn.SafeSetActive(false);
            // Exact match with the table maximum hides the book, stats and count and shows cost 0.
            // For example, a class with 3 of 3 rebirths lands here.
            if (mTargetClassData.GetRebirthCount() == (int)pcClassInfoData.REBIRTH_MAX_COUNT)
            {
                mPagePCDevelop.DevelopInfo.FeedSlotClear();
                classDevelopStat.gameObject.SetActive(false);
                feedItemCount.gameObject.SetActive(false);

                guideLabel.text = M2Util.OutputString(M2StrID.PC_DEVELOP_REBIRTH_RESTRICTION, StringType.UI);
                guideLabel.gameObject.SetActive(true);
                point.SetValue(ItemCategory.RUBIT, 0, true, false);
            }
            else
            {
                // Stat preview comes from the rebirth-specific stat method, with no level offset.
                classDevelopStat.SetPcRebirthDevelopStat(mTargetClassData);
                feedItemCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, mRebirthBookCount, mRebirthBookNeedCount);

                // Class has not met the rebirth requirement; restriction text replaces the stats.
                if (GClassHelper.UseClassRebirth((long)mTargetClassData.DbId, BaseClassEnum.PCCLASS) == false)
                {
                    guideLabel.text = M2Util.OutputString(M2StrID.PAGE_PC_REBIRTH_NOT_MAX_LEVEL, StringType.UI);
                    guideLabel.gameObject.SetActive(true);
                    guideBtn.gameObject.SetActive(false);
                    classDevelopStat.gameObject.SetActive(false);
                }
                else if (mRebirthBookCount < mRebirthBookNeedCount)
                {
                    // Too few books, such as 1 owned of 2 needed: the count turns red and the
                    // button is forced off below.
                    GUIHelper.UpdateLabelColor(feedItemCount, Color.red);

                    guideLabel.text = M2Util.OutputString(M2StrID.PC_DEVELOP_REBIRTH_ENOUGH_BOOK, StringType.UI);
                    guideLabel.gameObject.SetActive(true);
                    guideBtn.gameObject.SetActive(IsGuideButtonActive());

                    classDevelopStat.gameObject.SetActive(false);
                    // Needed because IsRebirthEnable does not count books.
                    GUIHelper.UpdateButtonEnable(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
                }

                PC_Class_Data PcData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);

                // Rebirth cost comes straight from the class row, with no operation-event
                // adjustment, so the changed-price flag is false.
                int value = (int)PcData.REBIRTH_RUBIT_COST;
                point.SetValue(ItemCategory.RUBIT, value, true, false);
            }

            var isIndicate = IndicatorMgr.Instance.IsPcClassRebirth(mTargetClassData.ClassId);

            mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.SetIndicator(isIndicate);
        }
    }

    /// <summary>
    /// True only when rebirths are below the table maximum and the class is at the maximum grade
    /// and that grade's level cap. Exp must also reach the cap computed from the level cap and the
    /// class's BaseGrade. Books and Rubit are checked elsewhere.
    /// </summary>
    public bool IsRebirthEnable()
    {
        if (mTargetClassData == null)
        {
            return false;
        }

        PC_Class_Data Data = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);
        if ((int)Data.REBIRTH_MAX_COUNT > mTargetClassData.GetRebirthCount() &&
            mTargetClassData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE &&
            mTargetClassData.Level >= GM2DefineValue.GetMaxClassLevel((int)mTargetClassData.Grade) &&
            mTargetClassData.Exp >= GM2DefineValue.GetMaxNpcClassExp(GM2DefineValue.GetMaxClassLevel((int)mTargetClassData.Grade), (int)mTargetClassData.BaseGrade))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Re-clicking the selected class deselects it; another class becomes the target.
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
    /// All listed classes stay clickable.
    /// </summary>
    public bool IsFeedEnable()
    {
        return true;
    }

    /// <summary>
    /// Shortcut button appears only when a quest shortcut is configured.
    /// </summary>
    public bool IsGuideButtonActive()
    {
        return M2SharedConfig.Instance.PC_REBRITH_SHORTCUT != QuestShortcutType.NONE;
    }

    public void OnClickShoutCutButton(GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.PC_REBRITH_SHORTCUT);
    }

    public void OnClickRebirth(GameObject obj)
    {
        // Checks the Rubit amount drawn on the button by UpdateUI.
        if (Player.Instance.CheckGoods(mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPagePCDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount()) == false)
        {
            return;
        }
        // Book shortage is reported before the eligibility check.
        if (mRebirthBookNeedCount > mRebirthBookCount)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.PC_DEVELOP_REBIRTH_RESTRICTION_1, StringType.UI),
                                                                  DialogButtonType.ONE_BUTTON,
                                                                  DialogType.NORMAL,
                                                                  PriorityType.DIALOG_PRIORITY));
            return;
        }

        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(mTargetClassData.ClassId);
        // Covers grade, level, exp and rebirth limits in one dialog.
        if (IsRebirthEnable() == false)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.PC_DEVELOP_REBIRTH_RESTRICTION_2, StringType.UI),
                                                                  DialogButtonType.ONE_BUTTON,
                                                                  DialogType.NORMAL,
                                                                  PriorityType.DIALOG_PRIORITY));
            return;
        }
        if (mTargetClassData.GetRebirthCount() >= (int)pcClassData.REBIRTH_MAX_COUNT)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.PC_DEVELOP_REBIRTH_RESTRICTION, StringType.UI),
                                                                  DialogButtonType.ONE_BUTTON,
                                                                  DialogType.NORMAL,
                                                                  PriorityType.DIALOG_PRIORITY));
            return;
        }
        else
        {
            // Only the book item is passed to the cutscene.
            mCutsceneFeedItems.Clear();

            if (mTargetClassData.DbId > 0)
            {
                Item_Data itemData = M2TableDB.Item.GetDataByID(mRebirthBookData.ID);
                mCutsceneFeedItems.Add(itemData);
            }
        }

        CGRebirthPcClassReqPacket send = new CGRebirthPcClassReqPacket();
        send.ClassId = mTargetClassData.ClassId;
        // Kept so the answer finds the requested class even if the selection changes before the
        // reply.
        mRequestClassData = mTargetClassData;
        GGameServer.Instance.Send(send, HandlePacket);
    }

    /// <summary>
    /// Only rebirth answer entries in the result list are handled; others are ignored.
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
                case (int)CGPacketId.GC_RebirthPcClassAnsPacketId:
                    RebirthPcClassAnsPacketHandler(recvedPacketBase);
                    break;
            }
        }
    }

    private void RebirthPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRebirthPcClassAnsPacket send = recvedPacket as GCRebirthPcClassAnsPacket;
        // A non-zero error code leaves the tab as it is.
        if (send.ErrorCode == 0)
        {
            List<CutSceneClassUp.CutSceneData> notifyList = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
            M2Client.PcClassData changedNpcData = Player.Instance.GetPcClassDataByClassId(mRequestClassData.ClassId);
            // Without the class or a pending cutscene entry, the cutscene is skipped but the
            // target is still reloaded.
            if (changedNpcData == null || notifyList.Count == 0)
            {
                if (mTargetClassData != null)
                {
                    SetTargetData(mTargetClassData.DbId);
                }
                return;
            }
            // State before rebirth comes from the first pending class-up entry; the state after
            // comes from changedNpcData.
            ClassLevelUpData beforeClassData = new ClassLevelUpData(notifyList[0].Data.BeforeLevel,
                                                                    notifyList[0].Data.BeforeExp,
                                                                    notifyList[0].Data.BeforeGrade,
                                                                    notifyList[0].Data.BeforeBreakCount,                                                        
                                                                    changedNpcData);

            CutSceneClassUp.CutSceneItemData classInfo = new CutSceneClassUp.CutSceneItemData(
                                                                            beforeClassData, 
                                                                            notifyList[0].BeforeBaseClassData, 
                                                                            CutSceneClassUp.CLASS_UP_TYPE.REBIRTH, 
                                                                            mCutsceneFeedItems);
            // Flushed immediately so the rebirth cutscene plays at once.
            classInfo.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(classInfo);
            NotifyMgr.Instance.UpdateImmedeately();

            // Reloads counts and costs right away, since this file queues no follow-up coroutine.
            if (mTargetClassData != null)
            {
                SetTargetData(mTargetClassData.DbId);
            }
        }
    }
}

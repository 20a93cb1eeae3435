/*
 * Drives the break-limit screen of the class develop page. With no target chosen, it lists
 * feed-for-exp NPCs as targets. Once a target is set, it lists candidate feeds from both the NPC
 * dictionary and storage. Each selection change runs SetBreakLimitGauge, which recomputes whether
 * the selection reaches the next break level (setting mIsMaxBreakLimit) and then refreshes gauge,
 * gold cost and indicator; IsFeedEnable reads that flag to gate more picks. The button checks
 * gold, selection and the target's limit, runs the NPC condition check, then sends the request.
 * The answer is compared with the break exp and level captured in DevelopClass to choose a
 * cutscene or a message.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;

public class UIClassBreakLimit : UIBaseDevelopClass
{
    private UIGaugeDivide mGaugeDivide;
    private UIClassDevelopStat mClassDevelopStat;
    private UIEventListener mClassBreakLimitEventListener;
    private UILabel mOneBtn_Label;
    private UIPoint mOneBtn_Point;
    private LevelUpExpData mLevelUpExpData;
    /// <summary>
    /// Break exp and level of the target captured in DevelopClass; BreakLimitNpcAnsPacketHandler
    /// compares the refreshed values against these to tell a level gain from an exp-only gain.
    /// </summary>
    private int mCurrentBreakExp;
    private int mCurrentBreakLevel;
    /// <summary>
    /// Set by PlayExpEffect when the selection would reach the grade's MAX_BREAK_LIMIT_COUNT;
    /// IsFeedEnable and the indicator in UpdateUI read it, so PlayExpEffect must run before them.
    /// </summary>
    private bool mIsMaxBreakLimit;
    /// <summary>
    /// Feed NPCs of the last request, rebuilt in SendBreakLimitReqPacket and handed to the
    /// break-limit cutscene.
    /// </summary>
    private List<NpcClassBaseData> mCutsceneFeedNpcs = new List<NpcClassBaseData>();

    /// <summary>
    /// Caches the gauge, stat panel and the one-button listener, label and point widgets from the
    /// page's develop info so later methods reach them directly.
    /// </summary>
    public override void Initialize(M2Int64 npcClassDbId)
    {
        base.Initialize(npcClassDbId);

        mGaugeDivide = mPageClassDevelop.DevelopInfo.GaugeDivide;
        mClassDevelopStat = mPageClassDevelop.DevelopInfo.classDevelopStat;
        mClassBreakLimitEventListener = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
        mOneBtn_Label = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.PointLabel;
        mOneBtn_Point = mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
    }

    /// <summary>
    /// Switches the inventory to feed mode for the chosen target and fills it with candidate feeds,
    /// each tagged NPC or NPC_STORAGE so the request can split them later.
    /// </summary>
    public override void DevelopClass(M2Int64 npcDbId)
    {
        mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED);

        base.DevelopClass(npcDbId);
        // Cleared here because the new target has no selection yet; PlayExpEffect sets it again.
        mIsMaxBreakLimit = false;

        mCurrentBreakExp = mNpcClassData.GetBreakLimitExp();
        mCurrentBreakLevel = mNpcClassData.GetBreakLimitLevel();

        List<M2Int64, UISlot.UISlotType> InventoryclassList = new List<M2Int64, UISlot.UISlotType>();

        HashSet<int> overlabCheckHash = new System.Collections.Generic.HashSet<int>();
        int feedClassId;

        foreach (var item in Player.Instance.NpcStorageDic)
        {
            feedClassId = item.Value.ClassId;
            NPC_Class_Data bookClassData = M2TableDB.NPC_Class.GetDataByID(feedClassId);
            // Storage entries qualify as feed-for-exp or as the UNIVERSAL and UNIVERSAL_ALL break
            // groups, while NpcDic entries below qualify only as feed-for-exp.
            if (!StringExt.ToBool(bookClassData.FEED_FOR_EXP) && //경험치재료 체크
                   !bookClassData.BREAK_LIMIT_GROUP.Equals("UNIVERSAL") &&//만능
                   !bookClassData.BREAK_LIMIT_GROUP.Equals("UNIVERSAL_ALL"))//총 만능 
            {
                continue;
            }

            //같은 종류를 중복으로 넣어줄 필요는 없으므로 밖으로 꺼냄.
            if (overlabCheckHash.Contains(feedClassId))
            {
                continue;
            }
            overlabCheckHash.Add(feedClassId);

            //storage는 가장 인덱스가 높은 친구로.
            List<long> classDbList = Player.Instance.GetNpcStorageClassDbIdList(feedClassId);
            // Picks the largest db id among storage entries of this class; for ids 12, 40 and 33
            // the slot uses 40.
            long selectItem = 0;

            for (int i = 0; i < classDbList.Count; i++)
            {
                if (selectItem < classDbList[i])
                {
                    selectItem = classDbList[i];
                }
            }

            InventoryclassList.Add(selectItem, UISlot.UISlotType.NPC_STORAGE);

        }
        
        foreach (var item in Player.Instance.NpcDic)
        {

            //경험치 재료 체크
            NPC_Class_Data bookClassData = M2TableDB.NPC_Class.GetDataByID(item.Value.ClassId);
            if (!StringExt.ToBool(bookClassData.FEED_FOR_EXP))
            {
                continue;
            }

            // The target itself is left out of its own feed list; both db id and class enum must
            // match for it to be skipped.
            if (item.Key == mNpcClassData.DbId && item.Value.ClassEnum == mNpcClassData.ClassEnum)//추후 전직에 사용되었을때를 위해서.
            {
                continue;
            }
            InventoryclassList.Add(item.Key, UISlot.UISlotType.NPC);
        }

        CheckInventoryDimmdState();
        // Feed clicks go to OnClickFeedClass and selection is gated by IsFeedEnable.
        mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(InventoryclassList, null, OnClickFeedClass, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

        // The break button starts disabled; PlayExpEffect enables it once a selection can break
        // the limit.
        GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
        mLevelUpExpData = new LevelUpExpData(mNpcClassData, true);
    }

    /// <summary>
    /// Puts the inventory back into target-selection mode, listing every feed-for-exp NPC as a
    /// possible target with OnClickTargetClass as the click handler.
    /// </summary>
    public override void EmptyClass()
    {
        mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_TARGET);


        base.EmptyClass();

        List<M2Int64, UISlot.UISlotType> InventoryclassList = new List<M2Int64, UISlot.UISlotType>();

        foreach (var item in Player.Instance.NpcDic)
        {
            //경험치 재료 체크
            NPC_Class_Data bookClassData = M2TableDB.NPC_Class.GetDataByID(item.Value.ClassId);
            //경험치 재료가 아니면 체크
            if (!StringExt.ToBool(bookClassData.FEED_FOR_EXP))
            {
                continue;
            }
            InventoryclassList.Add(item.Key, UISlot.UISlotType.NPC);
        }

        CheckInventoryDimmdState();

        // The null check covers a call before DevelopClass has ever created the exp data.
        mLevelUpExpData?.Reset();
        mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(InventoryclassList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    //feed슬롯을 만들어내면서.npc도 추가해준다.
    public override void OnClickFeedClass(M2Int64 npcClassDbId, UISlot.UISlotType type)
    {
        // Stops coroutines running on this behaviour before the feed slot changes.
        StopAllCoroutines();
        // A different NPC is shown in the feed slot only if it is already in the selection list;
        // clicking the NPC already shown there removes it through OnClickFeedSlot, which refreshes
        // the gauge itself, hence the early return.
        if (mPageClassDevelop.DevelopInfo.FeedSlot.Key != npcClassDbId)
        {
            var select = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
            if (select.Contains(npcClassDbId, type))
            {
                mPageClassDevelop.DevelopInfo.SetFeedSlot(npcClassDbId, type);
            }
        }
        else
        {
            //가스가 같으면 지워주는 기능으로 바꾼당.
            OnClickFeedSlot(mPageClassDevelop.DevelopInfo.FeedSlot.gameObject);
            return;
        }
        SetBreakLimitGauge();
    }

    //feed슬롯을 지우면서 feedNpc도 지워진다.
    public override void OnClickFeedSlot(GameObject obj)
    {
        // The slot is read before the base call so its type can still be checked afterwards; a
        // CLEAR slot skips the gauge refresh.
        UISlot slot = obj.SafeGetComponent<UISlot>();

        base.OnClickFeedSlot(obj);

        if (slot.SlotType != UISlot.UISlotType.CLEAR)
        {
            SetBreakLimitGauge();
        }
    }

    /// <summary>
    /// PlayExpEffect runs first because it sets mIsMaxBreakLimit, which UpdateUI uses for the
    /// indicator.
    /// </summary>
    public void SetBreakLimitGauge()
    {
        PlayExpEffect();
        UpdateUI();
    }

    public override void StopDevelopCutScene()
    {
        //체크스킵 액션
        CutSceneMgr.Instance.Skip(CutSceneTag.DEVELOP_CLASS_BREAK_LIMIT);
    }

    /// <summary>
    /// Works out whether the current selection reaches the next break level and updates the stat
    /// preview, the level label and the break button.
    /// </summary>
    public void PlayExpEffect()
    {
        if (mNpcClassData == null)
        {
            return;
        }

        List<M2Int64, UISlot.UISlotType> classList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
        NPC_Grade_Base_Data grade_Base_Data = M2TableDB.NPC_Grade_Base.GetDataByGRADE(mNpcClassData.BaseGrade);
        NPC_Grade_Current_Data grade_Current_Data = M2TableDB.NPC_Grade_Current.GetDataByGRADE(mNpcClassData.Grade);
        int beforeBreakLimitLv = mNpcClassData.GetBreakLimitLevel();  //돌파 하기 전 돌파레벨
        // BREAK_LIMIT is indexed by the current break level, so at level 2 the exp needed comes
        // from BREAK_LIMIT[2].
        int maxBreakExp = grade_Base_Data.BREAK_LIMIT[beforeBreakLimitLv];   //돌파를 하기 위한 Exp

        mLevelUpExpData.AfterExp = GUIHelper.GetAfterExpValue(mNpcClassData.DbId, classList);
        // Breaking needs an exact match: with BREAK_LIMIT[2] = 3 and AfterExp 3, breakLimitLv
        // becomes 3; with AfterExp 2 it stays 2.
        bool breakLimitEnable = maxBreakExp == mLevelUpExpData.AfterExp; //돌파 가능
        int breakLimitLv = beforeBreakLimitLv + (breakLimitEnable == false ? 0 : 1);

        // If MAX_BREAK_LIMIT_COUNT is 3, reaching breakLimitLv 3 sets the flag and IsFeedEnable
        // then blocks more feeds.
        mIsMaxBreakLimit = grade_Current_Data.MAX_BREAK_LIMIT_COUNT <= breakLimitLv;

        mClassDevelopStat.SetNpcDevelopStat(mNpcClassData, mNpcClassData.Level, breakLimitLv, true);

        // The effect plays on the level label only when this selection completes a break.
        if (maxBreakExp == mLevelUpExpData.AfterExp)
        {
            Fx fx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_M01", mGaugeDivide.LvLabel.transform, FxUsage.UI);
            fx.SetTargetUIWidget(mGaugeDivide.LvLabel.GetComponent<UIWidget>());
            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mGaugeDivide.LvLabel.GetComponent<UIWidget>(), fx.gameObject);
        }
        mGaugeDivide.SetLvLabel(breakLimitLv, grade_Current_Data.MAX_BREAK_LIMIT_COUNT);

        //돌파 비용 셋팅.
        if (classList.Count != 0)
        {
            GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, mContentsLock ? false : breakLimitEnable, true);
        }

        mLevelUpExpData.AfterLevelChange();
    }

    //feedslot이 바뀌면 마이너스 될 비용이 바뀌기 때문에 바껴줌.
    public void UpdateUI(bool skip = false)
    {
        if (mNpcClassData == null)
        {
            return;
        }

        if (skip)
        {
            mLevelUpExpData.AfterLevelChange();
        }

        List<M2Int64, UISlot.UISlotType> classList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
        int sliderMax = GUIHelper.GetBreakFeedCount(mNpcClassData.DbId);
        int inventory = classList.Count;

        mGaugeDivide.SetDivide(inventory, sliderMax);
        mOneBtn_Label.text = M2Util.OutputString(M2StrID.PAGE_CLASS_BREAKLIMIT);

        NPC_Grade_Base_Data gradeData = M2TableDB.NPC_Grade_Base.GetDataByGRADE(mNpcClassData.BaseGrade);
        int breakLimitCost = gradeData.BREAK_LIMIT_COST * classList.Count;
        var costFee = 0;

        // The discount lookup runs only for a non-zero cost, so an empty selection shows 0 gold.
        if (breakLimitCost != 0)
        {
            costFee = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.NPC_BREAK_LIMIT_COST_DISCOUNT, breakLimitCost);
        }

        mClassBreakLimitEventListener.onClick = OnClickBreakLimit;
        // The last argument is true only when the discount changed the price.
        mOneBtn_Point.SetValue(ItemCategory.ASSET_GOLD, costFee, true, costFee == breakLimitCost ? false : true);

        //볼링기법 -> 이벤트기간 side아이콘 ON.

        bool isIndicator = mIsMaxBreakLimit == false  //돌파 가능
            && inventory > 0    //선택인벤파우치 개수
            && mContentsLock == false  //레벨체크
            && Player.Instance.IsEnoughAsset(ItemCategory.ASSET_GOLD, costFee);   //자금체크
        mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.SetIndicator(isIndicator);
    }

    /// <summary>
    /// Gates further feed picks: none once the max break level would be reached, none when the
    /// selection already holds GetBreakFeedCount feeds (3 of 3 blocks), and never more than 20 in
    /// total.
    /// </summary>
    public override bool IsFeedEnable()
    {
        // With no target, a flag left over from an earlier target must not block selection.
        if (mNpcClassData == null)
            mIsMaxBreakLimit = false;

        if (mIsMaxBreakLimit)
        {
            return false;
        }

        if (mNpcClassData != null)
        {
            List<M2Int64, UISlot.UISlotType> classList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
            if (GUIHelper.GetBreakFeedCount(mNpcClassData.DbId) <= classList.Count)
            {
                return false;
            }
        }

        return mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Count < 20;
    }

    //돌파 요청
    public void OnClickBreakLimit(GameObject obj)
    {
        //돈에 관련된 서버체크는 보류. 다른 처리로직도 있으니 일단 클라에서만 체킹.
        //라벨상에 돈 부족 표시됨.
        if (!Player.Instance.CheckGoods(mOneBtn_Point.CurrentType, mOneBtn_Point.GetValueAmount()))
        {
            return;
        }
        List<M2Int64, UISlot.UISlotType> classList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

        if (classList.Count <= 0)
        {
            SystemDialogData data = SystemDialogData.Create(M2StrID.FAILED_BREAKLIMIT_BY_FEEDNPC, DialogButtonType.ONE_BUTTON);
            data.Show(false);
            return;
        }

        if (mNpcClassData.UseBreakLimit() == false)
        {
            SystemDialogData data = SystemDialogData.Create(M2StrID.FAILED_BREAKLIMIT_BY_MAXCOUNT, DialogButtonType.ONE_BUTTON);
            data.Show(false);
            return;
        }

        List<NpcClassBaseData> selectItems = new List<NpcClassBaseData>();

        // Slots of any other type are not passed to the condition check.
        for (int i = 0; i < classList.Count; i++)
        {
            if (classList[i].Value == UISlot.UISlotType.NPC)
            {

                NpcClassData data = Player.Instance.GetNpcClassData(classList[i].Key);
                selectItems.Add(data);
            }
            else if (classList[i].Value == UISlot.UISlotType.NPC_STORAGE)
            {
                NpcStorageData data = Player.Instance.GetNpcStorageData(classList[i].Key);
                selectItems.Add(data);
            }
        }
       
        Player.Instance.CheckNpcsCondition(selectItems,true,
            ()=> {
                SendBreakLimitReqPacket();
            }
            ,PageNpcCheckCondition.CONDITION_TYPE.ETC);

        return;

    }

    /// <summary>
    /// Rebuilds mCutsceneFeedNpcs from the current selection and splits the feed ids into inventory
    /// and storage sets for the request.
    /// </summary>
    private void SendBreakLimitReqPacket()
    {
        
        mCutsceneFeedNpcs.Clear();

        CGBreakLimitNpcReqPacket reqPacket = new CGBreakLimitNpcReqPacket();
        reqPacket.NpcId = mNpcClassData.DbId;
        reqPacket.FeedNpcIdListInInven = new System.Collections.Generic.HashSet<long>();
        reqPacket.FeedNpcIdListInStorage = new System.Collections.Generic.HashSet<long>();

        List<M2Int64, UISlot.UISlotType> classList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;
        for (int i = 0; i < classList.Count; i++)
        {
            if (classList[i].Value == UISlot.UISlotType.NPC)
            {
                mCutsceneFeedNpcs.Add(Player.Instance.GetNpcClassData(classList[i].Key));
                reqPacket.FeedNpcIdListInInven.Add(classList[i].Key);
            }
            else if (classList[i].Value == UISlot.UISlotType.NPC_STORAGE)
            {
                mCutsceneFeedNpcs.Add(Player.Instance.GetNpcStorageData(classList[i].Key));
                reqPacket.FeedNpcIdListInStorage.Add(classList[i].Key);
            }
        }

        // HandlePacket receives the answer.
        GGameServer.Instance.Send(reqPacket, HandlePacket);

        // The accumulate count is raised before the answer arrives; a failed answer removes it
        // again in BreakLimitNpcAnsPacketHandler.
        Player.Instance.AddCondAccumulateIncrement(AccumulateType.TOTAL_NPC_BREAK_LIMIT_COUNT, mCutsceneFeedNpcs.Count);

        // Each feed NPC is reported by its character table NAME as one consumed item.
        for (int i = 0; i < mCutsceneFeedNpcs.Count; ++i)
        {
            string ItemKey = M2TableDB.Character.GetDataByID(mCutsceneFeedNpcs[i].CharacterTableId).NAME;

            SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(ItemKey, 1,
                AssetUpdateReason.Npc_BreakLimit);
        }
    }

    /// <summary>
    /// Walks the answer's ResultList and dispatches only break-limit answers; other packet ids fall
    /// through the switch.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket requestAnswer = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < requestAnswer.ResultList.Count; ++i)
        {
            PacketBase packet = requestAnswer.ResultList[i];

            switch ((CGPacketId)packet.PacketId)
            {
                case CGPacketId.GC_BreakLimitNpcAnsPacketId:
                    BreakLimitNpcAnsPacketHandler(packet);
                    break;
            }
        }
    }

    /// <summary>
    /// On success, compares the target's break exp and level with the values captured in
    /// DevelopClass; a level gain queues a break-limit cutscene built from the first notification's
    /// before-values, an exp-only gain shows a message.
    /// </summary>
    private void BreakLimitNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBreakLimitNpcAnsPacket getPacket = recvedPacket as GCBreakLimitNpcAnsPacket;
        if (getPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            //신규 스팩 돌파 반영
            Player.Instance.ReserveShopCondAccumulate( AccumulateType.TOTAL_NPC_BREAK_LIMIT_COUNT);
                        
            List<CutSceneClassUp.CutSceneData> list = NotifyMgr.Instance.GetNotifyDataList<CutSceneClassUp.CutSceneData>(true);
            
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(this.mNpcClassData.DbId);

            // Without the NPC or a notification, the method returns before DevelopEndTargetItem.
            if (npcClassData == null || list.Count == 0)
            {
                return;
            }
            bool isBreakExpUp = this.mNpcClassData.GetBreakLimitExp() > this.mCurrentBreakExp;
            bool isBreakLevelUp = this.mNpcClassData.GetBreakLimitLevel() > this.mCurrentBreakLevel;
            if (isBreakLevelUp)
            {
                ClassLevelUpData levelupData = new ClassLevelUpData(  list[0].Data.BeforeLevel,   list[0].Data.BeforeExp,  list[0].Data.BeforeGrade,  list[0].Data.BeforeBreakCount ,npcClassData);
                CutSceneClassUp.CutSceneNpcData classCutSceneData = list[0] as CutSceneClassUp.CutSceneNpcData;
                CutSceneClassUp.CutSceneNpcData newData = new CutSceneClassUp.CutSceneNpcData(levelupData, classCutSceneData.BeforeBaseClassData, CutSceneClassUp.CLASS_UP_TYPE.BREAK_LIMIT, mCutsceneFeedNpcs,true);
                //컷신 이어서 플레이하게끔 설정
                newData.SetContinuousCutSceneImmedeately();
                NotifyMgr.Instance.AddNotifyData(newData);
                NotifyMgr.Instance.UpdateImmedeately();

                // Queued at last priority so PostCutScene's cleanup follows the break-limit
                // cutscene.
                CutSceneBaseData cutSceneEndData = new CutSceneBaseData(PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
                NotifyMgr.Instance.AddNotifyData(cutSceneEndData);
                NotifyMgr.Instance.UpdateImmedeately();
            }
            else
            {
                if (isBreakExpUp)
                {
                    SystemMessageData.Create(
                        M2Util.OutputStringFormat(
                            M2StrID.CLASS_BREAKLIMIT_EXP_UP_ALERT,
                            GClassHelper.GetNpcClassName(this.mNpcClassData)
                            ), SystemMessageType.NORMAL).Show(false);

                    // On the level-up path this call is made from PostCutScene instead.
                    Player.Instance.OpenShopCondAccumulate();
                }
            }

            DevelopEndTargetItem();
        }
        else
        {
            Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.TOTAL_NPC_BREAK_LIMIT_COUNT);
        }
    }

    /// <summary>
    /// Runs after the cutscene as a coroutine: ends the target and opens the shop accumulate, then
    /// yields once.
    /// </summary>
    private IEnumerator PostCutScene()
    {
        DevelopEndTargetItem();
        //신규 스팩 돌파 카운팅 옮기기
        Player.Instance.OpenShopCondAccumulate();
        
        yield return null;
    }
}

/*
 * Builds the quest tracker list from the player's quest state and handles taps on its entries.
 * SetDirty marks the list stale, and SetMiniQuestInfo rebuilds it, then shows the panel or hides
 * it depending on whether any entry remains. Tapping an unfinished entry jumps to a shortcut or
 * opens a quest page. Tapping a finished entry sends a reward request, whose reply goes through
 * HandlePacket to ReceiveManyRewardAnsPacketHandler and then to the reward cut scene.
 * mQuestTableId carries the achievement table id from the tap to that cut scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;
using SytaVia;
using QuestData = M2Client.QuestData;

/// <summary>
/// Tracker panel that lists the current achievement, main and sub story quests, and daily quests.
/// While the panel is active, the list is rebuilt at most once per frame, in LateUpdate, after SetDirty.
/// </summary>
public class UIMiniQuestInfo : MonoBehaviour
{
//--------------------------------------------------------------------------------
// Components
//--------------------------------------------------------------------------------

    public UIRecyclingContent RecyclingContent = null;

//--------------------------------------------------------------------------------
// Variables
//--------------------------------------------------------------------------------

    bool mDirty = false;
    /// <summary>
    /// Filled by SetMiniQuestInfo with finished entries first, then unfinished ones; within each
    /// group the candidate order is kept. NonSerialized keeps Unity from saving or restoring it.
    /// </summary>
    [NonSerialized] public List<MiniQuestData> MiniQuestDataList = new List<MiniQuestData>();

    /// <summary>
    /// Set in OnClickQuest just before a reward request: the achievement's current table id for
    /// achievements, 0 for every other type. When it is non-zero, ShowCompleteQuestRewardList uses
    /// it instead of the id echoed by the server.
    /// </summary>
    int mQuestTableId = 0; // 보상 연출에 사용하는 퀘스트 ID.

//--------------------------------------------------------------------------------
// UnityEngine Methods
//--------------------------------------------------------------------------------

    void Awake()
    {
        // Awake runs only once the object is active, so this first build normally waits for the
        // first LateUpdate.
        SetDirty();
    }

    /// <summary>
    /// Several calls in one frame on an active panel fold into a single rebuild.
    /// </summary>
    public void SetDirty()
    {
        mDirty = true;    

        // A hidden panel gets no LateUpdate, so it rebuilds right away.
        if (gameObject.activeSelf == false)
        {
            // The flag is cleared before the rebuild because SetMiniQuestInfo may activate this
            // object, and LateUpdate would then build the list a second time.
            mDirty = false;
            SetMiniQuestInfo();
        }
    }

    void LateUpdate()
    {
        if (mDirty) 
        {
            // Clearing the flag first means a SetDirty raised during the rebuild schedules another
            // pass instead of being lost.
            mDirty = false;
            SetMiniQuestInfo();
        }   
    }

//--------------------------------------------------------------------------------
// Components Methods
//--------------------------------------------------------------------------------
    // 갱신된 정보를 설정함
    void SetMiniQuestInfo()
    {
        // Without a player nothing changes: the old list and the panel's visibility stay as they
        // were.
        if (Player.Instance == null)
            return;

        // Candidates are gathered in a fixed order: achievement, main story, sub story, then daily
        // quests.
        List<MiniQuestData> candidList = new List<MiniQuestData>();
        
        // 업적 퀘스트는 진행중인 업적 중 완료된 것이 없으면 퀘스트에서 제거, 전부 완료되면 보상 수령이 가능하다고 보여짐
        AchievementDataInfo achievementQuest_DataInfo = Player.Instance.GetMiniQuestAchievementDataInfo();

        // Adds at most one achievement entry. Its id is an achievement table id rather than a
        // quest id, and OnClickQuest resolves it through GetAchievementDataInfo.
        if (achievementQuest_DataInfo != null)
            candidList.Add(new MiniQuestData((int)achievementQuest_DataInfo.AchievementTableId, QuestType.ACHIEVEMENT));


        QuestData currStoryQuestData = null;
        // Main and sub lines each add at most their current quest, and only while the line is not
        // fully cleared and IsMiniQuestVisible accepts the id.
        if (Player.Instance.IsAllClearStoryQuest(QuestType.MAIN) == false)
        {
            currStoryQuestData = Player.Instance.GetCurrentStoryQuest(QuestType.MAIN);

            if (currStoryQuestData != null)
                if (GQuestHelper.IsMiniQuestVisible(currStoryQuestData.Id))
                    candidList.Add(new MiniQuestData(currStoryQuestData.Id, QuestType.MAIN));
        }

        if (Player.Instance.IsAllClearStoryQuest(QuestType.SUB) == false) 
        {
            currStoryQuestData = Player.Instance.GetCurrentStoryQuest(QuestType.SUB);

            if (currStoryQuestData != null)
                if (GQuestHelper.IsMiniQuestVisible(currStoryQuestData.Id))
                    candidList.Add(new MiniQuestData(currStoryQuestData.Id, QuestType.SUB));
        }


        // 일일보상 퀘스트
        List<QuestData> completeAndPossibleDailyQuestDataList = Player.Instance.GetCompleteAndPossibleDailyQuestDataList(new QuestType[]{ QuestType.OUTPOST, QuestType.DAILY_PC, QuestType.DAILY_TOWN });

        // Each daily entry keeps its own Type (OUTPOST, DAILY_PC or DAILY_TOWN), which
        // OnClickQuest later uses to choose the outpost navigation or the page tab.
        if (completeAndPossibleDailyQuestDataList.Count > 0)
        {
            for (int i = 0; i < completeAndPossibleDailyQuestDataList.Count; ++i) 
            {
                if (GQuestHelper.IsMiniQuestVisible(completeAndPossibleDailyQuestDataList[i].Id))
                    candidList.Add(new MiniQuestData(completeAndPossibleDailyQuestDataList[i].Id, completeAndPossibleDailyQuestDataList[i].Type));
            }
        }


        // 최종 리스트 : 우선순위 - 완료/보상 미수령 > 미완료
        MiniQuestDataList.Clear();

        // The two passes split the list while keeping order. Example: candidates [achievement
        // unfinished, main finished, daily finished] become [main, daily, achievement].
        for (int i = 0; i < candidList.Count; ++i) 
        {
            if (GQuestHelper.GetMiniQuestComplete(candidList[i]))
                MiniQuestDataList.Add(candidList[i]);
        }

        for (int i = 0; i < candidList.Count; ++i) 
        {
            if (GQuestHelper.GetMiniQuestComplete(candidList[i]) == false)
                MiniQuestDataList.Add(candidList[i]);
        }


        // 결과
        if (MiniQuestDataList.Count <= 0)
        {
            // Hiding the panel on an empty list also means that later SetDirty calls rebuild at
            // once, because the panel is inactive.
            gameObject.SetActive(false);
        }
        else 
        {
            gameObject.SetActive(true);
            RecyclingContent.SortAlphabetically();
        }
    }

    public bool IsProgressMiniQuest()
    {
        return false;
    }

    /// <summary>
    /// Completion and table id are read from live player data, not from the list snapshot. Taps on
    /// entries with no data, or whose quest no longer exists, do nothing.
    /// </summary>
    public void OnClickQuest(GameObject obj)
    {
        UIMiniQuestBundleData data = obj.GetComponent<UIMiniQuestBundleData>();
        MiniQuestData miniQuestData = data.CurrentMiniQuestData;

        if (miniQuestData == null)
            return;
        
        bool complete = false;
        int tableId = 0;
        
        if(miniQuestData.QuestType == QuestType.ACHIEVEMENT)
        {
            // 업적
            AchievementDataInfo dataInfo = Player.Instance.GetAchievementDataInfo(miniQuestData.Id);

            complete = dataInfo.IsCurrentAchievementClear;
            // For achievements, tableId is the current stage's quest table id, not the entry's own
            // id.
            tableId = (int)dataInfo.CurrentAchieveQuestTableId;
        }
        else
        {
            QuestData questData = Player.Instance.GetQuestDataByQuestType(miniQuestData.QuestType, miniQuestData.Id);

            // 퀘스트
            if (questData == null) 
                return;

            complete = questData.Complete;
            tableId = questData.Id;
        }

        if (complete == false)
        {
            // 퀘스트 바로가기가 설정되어 있는지 확인.
            if(GQuestHelper.UseQuickShortcut(tableId) == false) 
            {
                // 퀘스트 내용 표시
                if (miniQuestData.QuestType == QuestType.DAILY_PC || miniQuestData.QuestType == QuestType.DAILY_TOWN) 
                {
                    // Daily PC and town quests open the quest main page on their own tab. Every
                    // other type opens the story page filtered by that type.
                    QuestPageType pageType = QuestPageType.DAILYPC_TAB;
                    
                    if (miniQuestData.QuestType == QuestType.DAILY_TOWN)
                        pageType = QuestPageType.DAILYTOWN_TAB;

                    PageQuestMain.PageData data2 = new PageQuestMain.PageData(pageType, 1);

                    M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, data2);
                }
                else 
                {
                    PageQuestStory.PageData data2 = new PageQuestStory.PageData(miniQuestData.QuestType);

                    // 스토리,사건,업적 퀘스트 창을 염
                    M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Story, data2);
                }
            }
            else
            {
                // A configured shortcut replaces opening any quest page.
                GQuestHelper.QuestShortcut(tableId);
            }
        }
        else 
        {
            // 해당 퀘스트 보상 받기
            if (miniQuestData.QuestType ==  QuestType.OUTPOST) 
            {
                // 거점 퀘스트는 특별한 동작
                GQuestHelper.AutoOutpostQuestNavigation();
            }
            else
            {
                // 업적 퀘스트의 경우 편지 해제를 위해 가장 높은 단계 달성한 업적을 저장해 놓음
                if (miniQuestData.QuestType == QuestType.ACHIEVEMENT)
                    mQuestTableId = tableId;
                else
                    mQuestTableId = 0;
                
                // 한번에 보낼 수 있는 퀘스트 수를 추가할 경우 여기서 리스트를 만들어 보내는 식으로 하면됨
                List<QuestType, int> questInfoList = new List<QuestType, int>();
                // The request carries exactly one quest even though the packet takes a list, and
                // the reward display reads only the first entry of the answer.
                questInfoList.Add(miniQuestData.QuestType, miniQuestData.Id);

                // 다음 보상 받기 요청 패킷 보내기
                CGReceiveManyRewardReqPacket packet = new CGReceiveManyRewardReqPacket();
                packet.QuestInfoList = questInfoList;
                packet.SequenceId = (int)Player.Instance.QuestSequenceId;

                // HandlePacket receives the server's reply to this request.
                GGameServer.Instance.Send(packet, HandlePacket);
            }
        }
    }

//--------------------------------------------------------------------------------
// Request
//--------------------------------------------------------------------------------
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {        
        // The answer bundles sub-packets. Each one is dispatched by packet id, only id 3368 is
        // handled, and all others are ignored.
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; ++i) 
        {
            PacketBase packet = ansPacket.ResultList[i];
            int subPacketID = packet.PacketId;

            switch (subPacketID) 
            {
                case 3368: ReceiveManyRewardAnsPacketHandler(packet); break;
            }
        }
    }

    void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveManyRewardAnsPacket receiveManyrewardAnsPacket = recvedPacket as GCReceiveManyRewardAnsPacket;
        
        // Only error code 0 plays the sound and queues the reward display; any other code does
        // nothing here.
        if ((int)receiveManyrewardAnsPacket.ErrorCode == 0)
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);
            // 퀘스트는 여러 페이지에서 보상을 요청할 수 있으므로 봉인디파 등의 갱신도 여기서 처리한다.
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);

            // 퀘스트 보상 연출 표시
            ShowCompleteQuestRewardList(receiveManyrewardAnsPacket.QuestInfoList[0].Key, receiveManyrewardAnsPacket.QuestInfoList[0].Value, receiveManyrewardAnsPacket.MailIdSet);
        }
    }

    void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
    {
        // Example: after tapping an achievement with table id 5012, mQuestTableId is 5012 and wins
        // over the echoed id. After tapping a sub quest it is 0, so the echoed id is used.
        int tableId = 0;

        if (mQuestTableId != 0)
            tableId = mQuestTableId;
        else 
            tableId = id;

        string ribbonLabel  = GQuestHelper.GetRewardListRibbonInfo(type);
        string descString   = GQuestHelper.GetQuestName(tableId);
        // Rewards are looked up by table id and by the class id of the deck's main PC.
        List<IRewardData> completeRewardList = GQuestHelper.GetQuestCompleteRewardList(tableId, Player.Instance.GetDeckMainPcClassData().ClassId);

        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX, 1.0f, 0.0f);

        VipSystem.Instance.ShowTownExpSystemMessageByQuest(tableId);
        PageRewardList.QuestCompleteRewardCutSceneData data = new PageRewardList.QuestCompleteRewardCutSceneData(completeRewardList, ribbonLabel, descString, mailIdSet);
        // The cut scene is queued on NotifyMgr rather than shown directly.
        NotifyMgr.Instance.AddNotifyData(data);
    }
}

/*
 * Tracks the player's quest, mission, seven-day event and outpost quest state on the client,
 * manages cached building search results, and stores per-package shop flags as small files. Most
 * quest methods call GQuestHelper.GetQuestType on a table id and then read or update the matching
 * dictionary in mPcData, so one id reaches random, daily, story or event storage. Search results
 * are cached in mSearchResultDataDic, keyed by BuildingCategory. Starting, ending or selling a
 * search drops a cached list, a goods-list packet replaces it, and purchase packets mark entries
 * sold out. Package flags are written by the Set methods, read by the Get and Is methods, and
 * pruned by DeleteExpiredShopPackageFiles.
 */
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using QuestData = M2Client.QuestData;
using M2;
using QuestMissionData = M2Client.QuestMissionData;
using SiteData = M2Client.SiteData;

public partial class BasePlayer
{
    /// <summary>
    /// 획득 가능한 미션 ID를 가져옵니다. 없으면 0을 반환합니다.
    /// </summary>
    public int GetPossibleMissionId()
    {
        // Searches only when HasProgressMission is true and otherwise returns 0. A mission
        // qualifies when its TableIndex is at or below lowIndex, its condition stage is cleared,
        // and its reward is not yet received. The first qualifying key the enumerator reaches is
        // returned. Example: if lowIndex is 5, a cleared, unrewarded mission with TableIndex 3 is
        // returned, and one with TableIndex 6 is skipped.
        if (HasProgressMission()) 
        {
            // lowIndex is int.MaxValue when no mission is incomplete, which lets every mission
            // pass the TableIndex test below.
            int lowIndex = GetPossibleMissionLowIndex();

            var enumerator = mPcData.QuestMissionDataDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var mission = enumerator.Current.Value;
                if (lowIndex >= mission.TableIndex && (IsClearStage(mission.ConditionStageId)) && !mission.ReceiveReward) 
                {
                    return enumerator.Current.Key;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// 해당 서브 타입의 획득 가능한 미션이 있는지 확인합니다.
    /// </summary>
    public bool IsPossibleMissionBySubType(string subType)
    {
        if (HasProgressMission()) 
        {
            int lowIndex = GetPossibleMissionLowIndex();
            // The sub type is turned into a stage difficulty id, and only missions with that
            // StageDifficultyId can match. The other conditions are the same as in
            // GetPossibleMissionId.
            int stageDifficultyId = GQuestHelper.GetMissionStageDifficultyId(subType);

            var enumerator = mPcData.QuestMissionDataDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var mission = enumerator.Current.Value;
                if (lowIndex >= mission.TableIndex && mission.StageDifficultyId == stageDifficultyId && (IsClearStage(mission.ConditionStageId)) && !mission.ReceiveReward) 
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 진행 중인 미션 ID를 가져옵니다. 없으면 0을 반환합니다.
    /// </summary>
    public int GetImpossibleMissionId()
    {
        // Returns the key of the first mission the enumerator yields that is neither complete nor
        // rewarded. Returns 0 when every mission is finished or rewarded, or when the dictionary
        // is empty.
        var enumerator = mPcData.QuestMissionDataDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (!enumerator.Current.Value.Complete && !enumerator.Current.Value.ReceiveReward)
            {
                return enumerator.Current.Key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the TableIndex of the first mission the enumerator yields with Complete false.
    /// Returns int.MaxValue when the dictionary is empty or every mission is complete. The callers
    /// compare each mission's TableIndex against this value.
    /// </summary>
    public int GetPossibleMissionLowIndex()
    {
        Dictionary<M2Int, QuestMissionData>.Enumerator enumerator = mPcData.QuestMissionDataDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            QuestMissionData missionData = enumerator.Current.Value;
            if (!missionData.Complete)
            {
                return missionData.TableIndex;
            }
        }

        return int.MaxValue;
    }

    /// <summary>
    /// The || chain stops at the first check that returns true. Daily and story quests are each
    /// checked for both of their sub types. Achievements are part of this check, but they are not
    /// part of HasProgressAllQuestAndMission.
    /// </summary>
    public bool HasCompleteByAllQuestAndMission()
    {
        return HasCompleteDailyQuest(QuestType.Daily)
            || HasCompleteDailyQuest(QuestType.DailyAdd)
            || HasCompleteStoryQuest(QuestType.StoryMain)
            || HasCompleteStoryQuest(QuestType.StorySub)
            || HasCompleteRandomQuest()
            || HasCompleteMission()
            || HasCompleteAchievement();
    }

    /// <summary>
    /// Six checks, stopping at the first true one. Unlike the completion check above, achievements
    /// are not included.
    /// </summary>
    public bool HasProgressAllQuestAndMission()
    {
        return HasProgressDailyQuest(QuestType.Daily)
            || HasProgressDailyQuest(QuestType.DailyAdd)
            || HasProgressStoryQuest(QuestType.StoryMain)
            || HasProgressStoryQuest(QuestType.StorySub)
            || HasProgressRandomQuest()
            || HasProgressMission();
    }

    /// <summary>
    /// Records that a reward was collected, chosen by quest type. A complete random quest is
    /// removed from RandomQuestDic instead of being flagged, and an incomplete one is left alone. A
    /// story quest is flagged only when its id equals the current story quest of that type;
    /// otherwise nothing happens and nothing is logged. Quest types without a case are ignored.
    /// </summary>
    public void ReceiveReward(int questTableId)
    {
        QuestType questType = GQuestHelper.GetQuestType(questTableId);
        switch (questType)
        {
            case QuestType.RANDOM:
                if (mPcData.RandomQuestDic.ContainsKey(questTableId))
                {
                    QuestRandomData randomQuestData = mPcData.RandomQuestDic[questTableId];
                    if (randomQuestData.Complete)
                    {
                        mPcData.RandomQuestDic.Remove(randomQuestData.Id);
                    }
                }
                else
                {
                    // An unknown random quest id is only logged, and no data changes.
                    Debug.LogErrorFormat("'NpcQuestId : {0}' is not exist.", questTableId);
                }
                break;

            case QuestType.Daily:
            case QuestType.DailyAdd:
            case QuestType.DailyEvent:
            case QuestType.DailyOutpost:
                {
                    QuestData questData = GetDailyQuestData(questType, questTableId);
                    if (questData != null)
                    {
                        questData.SetReceiveReward(true);
                    }
                    else
                    {
                        Debug.LogErrorFormat("'QuestId : {0}' is not exist.", questTableId);
                    }

                    break;
                }

            case QuestType.StoryMain:
            case QuestType.StorySub:
                {
                    // Only the current story quest of this type can be flagged, so an older story
                    // quest id has no effect.
                    QuestData questData = GetCurrentStoryQuest(questType);
                    if (questData != null && questData.Id == questTableId)
                    {
                        questData.SetReceiveReward(true);
                    }

                    break;
                }

            case QuestType.EventAchievement:
                {
                    // Seven-day event quests are looked up through GetQuestEventData and flagged
                    // when found.
                    Quest7DayData questData = GetQuestEventData(questTableId);
                    if (questData != null)
                    {
                        questData.SetReceiveReward(true);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Stores a new objective count for the quest. For daily and story types, it reports completion
    /// to the SDK binder whenever Complete is true after the update. The report is not limited to
    /// the call where the quest first becomes complete.
    /// </summary>
    public void UpdateQuestObjectiveCount(int questTableId, int count)
    {
        QuestType questType = GQuestHelper.GetQuestType(questTableId);
        switch (questType)
        {
            case QuestType.RANDOM:
                if (mPcData.RandomQuestDic.ContainsKey(questTableId))
                {
                    mPcData.RandomQuestDic[questTableId].CurrentCount = count;
                }
                else
                {
                    Debug.LogErrorFormat("'NpcQuestId : {0}' is not exist.", questTableId);
                }
                break;

            case QuestType.Daily:
            case QuestType.DailyAdd:
            case QuestType.DailyEvent:
            case QuestType.DailyOutpost:
                {
                    QuestData questData = GetDailyQuestData(questType, questTableId);
                    if (null != questData)
                    {
                        // Complete is read right after this assignment, so the new count decides
                        // whether the completion is reported below.
                        questData.CurrentCount = count;

                        if (questData.Complete)
                        {
                            // Only QuestType.Daily maps to MissionType.Daily. DailyAdd, DailyEvent
                            // and DailyOutpost all report as MissionType.DailyAdd.
                            MissionType missionType = (questType == QuestType.Daily ? MissionType.Daily : MissionType.DailyAdd);
                            // The third argument is the whole seconds since
                            // Player.Instance.CreationTime. The int cast truncates, so 90061.7
                            // seconds is sent as 90061.
                            SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted(missionType, GQuestHelper.GetQuestNameId(questTableId), (int)TimeUtil.GetDiffPastTime(Player.Instance.CreationTime).TotalSeconds, 3);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("'QuestId : {0}' is not exist.", questTableId);
                    }
                    break;
                }

            case QuestType.StoryMain:
            case QuestType.StorySub:
                {
                    // The count is written by the story helper first, and the current story quest
                    // is then read again to check completion. A completion is reported only when
                    // that current quest has this id.
                    UpdateCurrentStoryQuestObjectiveCount(questType, questTableId, count);

                    QuestData questData = GetCurrentStoryQuest(questType);
                    if (questData != null && questData.Id == questTableId && questData.Complete)
                    {
                        MissionType missionType = (questType == QuestType.StoryMain ? MissionType.Story : MissionType.DailyAdd);
                        SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted(missionType, GQuestHelper.GetQuestNameId(questTableId), (int)TimeUtil.GetDiffPastTime(Player.Instance.CreationTime).TotalSeconds, 3);
                    }
                    break;
                }

            case QuestType.EventAchievement:
                // Event achievement counts are written straight into QuestEventDic. A missing id
                // is logged and otherwise ignored.
                if (mPcData.QuestEventDic.ContainsKey(questTableId) == true)
                {
                    Quest7DayData questEventData = mPcData.QuestEventDic[questTableId];
                    questEventData.CurrentCount = count;
                }
                else
                {
                    Debug.LogErrorFormat("'QuestEvent7DayId : {0}' is not exist.", questTableId);
                }
                break;
        }
    }

    /// <summary>
    /// Returns the stored objective count for the quest, or 0 when it cannot be found. A missing
    /// DailyOutpost quest returns 0 without logging, while other missing daily quests log an error
    /// first. Story quests are looked up in the full dictionary from GetStoryQuestDic, not only in
    /// the current quest, and a miss there returns 0 silently.
    /// </summary>
    public int GetQuestCurrentCount(int questTableId)
    {
        QuestType questType = GQuestHelper.GetQuestType(questTableId);
        switch (questType)
        {
            case QuestType.RANDOM:
                if (mPcData.RandomQuestDic.ContainsKey(questTableId))
                {
                    return mPcData.RandomQuestDic[questTableId].CurrentCount;
                }
                else
                {
                    Debug.LogErrorFormat("'NpcQuestId : {0}' is not exist.", questTableId);
                }
                break;

            case QuestType.Daily:
            case QuestType.DailyAdd:
            case QuestType.DailyEvent:
            case QuestType.DailyOutpost:
                {
                    QuestData questData = GetDailyQuestData(questType, questTableId);
                    if (null != questData)
                    {
                        return questData.CurrentCount;
                    }
                    else if (questType == QuestType.DailyOutpost)
                    {
                        return 0;
                    }
                    else
                    {
                        Debug.LogErrorFormat("'QuestId : {0}' is not exist.", questTableId);
                    }
                    break;
                }

            case QuestType.StoryMain:
            case QuestType.StorySub:
                {
                    // storyQuestDic may be null, which is checked before ContainsKey.
                    ListableDictionary<M2Int, QuestData> storyQuestDic = GetStoryQuestDic(questType);

                    if (storyQuestDic != null && storyQuestDic.ContainsKey(questTableId))
                    {
                        return storyQuestDic[questTableId].CurrentCount;
                    }
                    else
                    {
                        return 0;
                    }
                }

            case QuestType.EventAchievement:
                if (mPcData.QuestEventDic.ContainsKey(questTableId) == true)
                {
                    Quest7DayData questEventData = mPcData.QuestEventDic[questTableId];
                    return questEventData.CurrentCount;
                }
                else
                {
                    Debug.LogErrorFormat("'QuestEvent7DayId : {0}' is not exist.", questTableId);
                }
                break;
        }

        // Reached after an error log in the random, daily or event branches, or for quest types
        // without a case.
        return 0;
    }

    /// <summary>
    /// Returns the first quest whose ObjectiveValueType equals any of the given types. Random
    /// quests are checked before the current story quests, and completion is not considered. An
    /// empty type array never enters the inner loops, so the result is null. Random quest objects
    /// are returned through the QuestData return type.
    /// </summary>
    public QuestData GetQuestDataByQuestObjectiveValueType(params SytaVia.QuestObjectiveValueType[] type)
    {
        int length = type.Length;

        //랜덤퀘스트
        var enumerator1 = mPcData.RandomQuestDic.GetEnumerator();

        while (enumerator1.MoveNext())
        {
            QuestRandomData data = enumerator1.Current.Value;
            //동일한 항목으로 진행하고 있는것을 찾아서 리턴
            for (int i = 0; i < length; i++)
            {
                if (data.ObjectiveValueType == type[i])
                {
                    return enumerator1.Current.Value;
                }
            }
        }
        //스토리퀘스트
        var enumerator2 = mPcData.CurrentStoryQuestData.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            QuestData originData = enumerator2.Current.Value;
            // Current story quest slots can hold null values. These are skipped rather than
            // dereferenced.
            if (originData == null)
            {
                continue;
            }
            for (int i = 0; i < length; i++)
            {
                if (enumerator2.Current.Value.ObjectiveValueType == type[i])
                {
                    return enumerator2.Current.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks only at the current story quest of the given type. Returns it if its objective type is
    /// any of the given types, and null otherwise or when there is no current quest.
    /// </summary>
    public QuestData GetStoryQuestDataByQuestObjectiveValueType(QuestType questType, params SytaVia.QuestObjectiveValueType[] type)
    {
        int length = type.Length;

        QuestData questData = GetCurrentStoryQuest(questType);
        if (questData != null)
        {
            for (int i = 0; i < length; i++)
            {
                if (questData.ObjectiveValueType == type[i])
                {
                    return questData;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Collects the stage ids of the given spot that are targeted by incomplete ClearStage quests.
    /// It first turns the spot's STAGE_ names into stage ids, then checks random quests and current
    /// story quests against that list. If the spot is not open or not found, the result is empty.
    /// The same stage id can appear more than once, for example when a random quest and a story
    /// quest both target it.
    /// </summary>
    public List<M2Int> GetHasQuestStageIdList(int spotTableId)
    {
        List<M2Int> result = new List<M2Int>();
        List<int> stageTableId = new List<int>();

        Spot_Data spotTableData;
        if (!GStageHelper.TryGetOpenSpotData(spotTableId, out spotTableData))
        {
            return result;
        }

        for (int i = 0; i < spotTableData.STAGE_.Length; i++)
        {
            string stageName = spotTableData.STAGE_[i];

            // Stage slots that IsNullOrEmtpyOrZero flags are skipped, and so are names the stage
            // table cannot resolve.
            if (stageName.IsNullOrEmtpyOrZero())
                continue;

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

            if (null != stageData)
            {
                stageTableId.Add((int)stageData.ID);
            }
        }

        //랜덤퀘스트
        var enumerator1 = mPcData.RandomQuestDic.GetEnumerator();

        while (enumerator1.MoveNext())
        {
            QuestRandomData data = enumerator1.Current.Value;
            //동일한 항목으로 진행하고 있는것을 찾아서 추가
            if (data.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage)
            {
                // A random quest's target comes from GetStageId. An IndexOf result of -1 means the
                // stage is not in this spot.
                int index = stageTableId.IndexOf(data.GetStageId());

                if (index > -1 && (!data.Complete))
                {
                    result.Add(stageTableId[index]);
                }
            }
        }
        //스토리퀘스트
        var enumerator2 = mPcData.CurrentStoryQuestData.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            QuestData originData = enumerator2.Current.Value;
            if (originData == null)
            {
                continue;
            }

            // A story quest's target stage is not stored on the quest data. It is the
            // OBJECTIVE_STRING_VALUE name from the quest table row, which is then resolved through
            // the stage table to a stage ID.
            Quest_Data questData = M2TableDB.Quest.GetDataByID(originData.Id);

            if (originData.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage)
            {
                string stageName = questData.OBJECTIVE_STRING_VALUE;
                if (!stageName.IsNullOrEmtpyOrZero())
                {
                    Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

                    if (null != stageData)
                    {
                        int index = stageTableId.IndexOf((int)stageData.ID);

                        if (index > -1 && (!originData.Complete))
                        {
                            result.Add(stageTableId[index]);
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Uses the same matching rules as GetHasQuestStageIdList, for a single stage: an incomplete
    /// ClearStage quest whose target stage ID equals stageId. Random quests are checked first, and
    /// the first match is returned. Returns null when no quest matches.
    /// </summary>
    public QuestData GetQuestDataByStageId(int stageId)
    {
        //랜덤퀘스트
        var enumerator1 = mPcData.RandomQuestDic.GetEnumerator();

        while (enumerator1.MoveNext())
        {
            QuestRandomData data = enumerator1.Current.Value;
            //동일한 항목으로 진행하고 있는것을 찾아서 리턴
            if (data.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage
                && stageId == data.GetStageId() && (!data.Complete))
            {
                return data;
            }
        }
        //스토리퀘스트
        var enumerator2 = mPcData.CurrentStoryQuestData.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            QuestData originData = enumerator2.Current.Value;
            if (originData == null)
            {
                continue;
            }

            Quest_Data questData = M2TableDB.Quest.GetDataByID(originData.Id);

            if (originData.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage)
            {
                string stageName = questData.OBJECTIVE_STRING_VALUE;
                if (!stageName.IsNullOrEmtpyOrZero())
                {
                    Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

                    if (null != stageData && stageId == (int)stageData.ID && (!originData.Complete))
                    {
                        return originData;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// The comparison is strict, so a reset is needed only once the current time is past
    /// DailyAndRandomQuestResetTime, not at that exact moment.
    /// </summary>
    public bool NeedDailyAndRandomResetByTime()
    {
        return (TimeUtil.GetCurrentDateTime() > DailyAndRandomQuestResetTime);
    }

    public bool NeedDailyAndRandomReset(int sequenceId)
    {
        // A sequence id that differs from the stored QuestSequenceId forces a reset, whatever the
        // time check says.
        return sequenceId != QuestSequenceId || NeedDailyAndRandomResetByTime();        
    }

    /// <summary>
    /// Uses the same search as GetQuestDataByStageId but returns only whether a match exists.
    /// </summary>
    public bool IsQuestStage(int stageId)
    {
        //랜덤퀘스트
        var enumerator1 = mPcData.RandomQuestDic.GetEnumerator();

        while (enumerator1.MoveNext())
        {
            QuestRandomData data = enumerator1.Current.Value;
            //동일한 항목으로 진행하고 있는것을 찾아서 리턴
            if (data.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage
                && stageId == data.GetStageId() && (!data.Complete))
            {
                return true;
            }
        }
        //스토리퀘스트
        var enumerator2 = mPcData.CurrentStoryQuestData.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            QuestData originData = enumerator2.Current.Value;
            if (originData == null)
            {
                continue;
            }

            Quest_Data questData = M2TableDB.Quest.GetDataByID(originData.Id);

            if (originData.ObjectiveValueType == SytaVia.QuestObjectiveValueType.ClearStage)
            {
                string stageName = questData.OBJECTIVE_STRING_VALUE;
                if (!stageName.IsNullOrEmtpyOrZero())
                {
                    Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

                    if (null != stageData && stageId == (int)stageData.ID && (!originData.Complete))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The list keeps each id at most once.
    /// </summary>
    public void AddOutpostQuestRewardRecv(int id)
    {
        if (!mOutpostQuestRewardRecvList.Contains(id))
        {
            mOutpostQuestRewardRecvList.Add(id);
        }
    }

    /// <summary>
    /// Dedupes against the list as it grows, so repeated ids within the argument are also added
    /// only once.
    /// </summary>
    public void AddOutpostQuestRewardRecv(List<int> ids)
    {
        for (int i = 0; i < ids.Count; ++i)
        {
            if (!mOutpostQuestRewardRecvList.Contains(ids[i]))
            {
                mOutpostQuestRewardRecvList.Add(ids[i]);
            }
        }
    }

    public bool IsAlreadyRewardOutpostQuest(int id)
    {
        return mOutpostQuestRewardRecvList.Contains(id);
    }

    public void ClearOutpostQuestRewardRecvList()
    {
        mOutpostQuestRewardRecvList.Clear();
    }

    public void ResetoutpostQuest()
    {
        // Clears the outpost quest dictionary reached through Player.Instance, not through this
        // instance's mPcData.
        ListableDictionary<M2Int, QuestData> ouputPostQuestData = Player.Instance.GetDailyQuestDic(QuestType.DailyOutpost);
        ouputPostQuestData.Clear();
    }

    public void RemoveOutpostQuest(int id)
    {
        ListableDictionary<M2Int, QuestData> ouputPostQuestData = Player.Instance.GetDailyQuestDic(QuestType.DailyOutpost);
        // Removing an id that is not present does nothing.
        if (ouputPostQuestData.ContainsKey(id))
        {
            ouputPostQuestData.Remove(id);
        }
    }

    public void AddOutpostQuest(SimpleQuestData simplequestData)
    {
        QuestData questData = new QuestData(simplequestData);
        ListableDictionary<M2Int, QuestData> ouputPostQuestData = Player.Instance.GetDailyQuestDic(QuestType.DailyOutpost);
        // The indexer replaces any outpost quest that already has the same id.
        ouputPostQuestData[questData.Id] = questData;
    }

    public void UseResetOutpostQuest()
    {
        // Capped at MAX_OUTPOST_QUEST_RESET_COUNT. With a cap of 3, the count goes 0, 1, 2, 3, and
        // further calls leave it at 3.
        if (mPcData.ResetOutPostQuestCount < M2SharedConfig.Instance.MAX_OUTPOST_QUEST_RESET_COUNT)
        {
            mPcData.ResetOutPostQuestCount++;
        }
    }

    public int GetResetOutpostQuestCount()
    {
        // Remaining resets. With a cap of 3 and one reset used, this returns 2.
        return M2SharedConfig.Instance.MAX_OUTPOST_QUEST_RESET_COUNT - mPcData.ResetOutPostQuestCount;
    }

    /// <summary>
    /// Rebuilds QuestEventDic from the server map, walking every event group row, each EVENT name
    /// in it, and each EVENT_QUEST name of that event. Only quests whose table ID is a key in map
    /// are kept. A null map returns before the clear, so the existing event data stays as it was.
    /// </summary>
    public void SetQuestEventDic(Dictionary<int, SytaVia.QuestData> map)
    {
        if (null == map)
        {
            return;
        }

        mPcData.QuestEventDic.Clear();

        Quest_7day_Event_Group_Data[] QuestEventGroupDataList = M2TableDB.Quest_7day_Event_Group.Rows;

        for (int i = 0; i < QuestEventGroupDataList.Length; ++i)
        {
            string[] groupEventDatas = QuestEventGroupDataList[i].EVENT;

            for (int j = 0; j < groupEventDatas.Length; ++j)
            {
                string eventDatas = groupEventDatas[j];
                if (eventDatas.IsNullOrEmtpyOrZero())
                {
                    continue;
                }

                Quest_7day_Event_Data questEventDataList = M2TableDB.Quest_7day_Event.GetDataByNAME(eventDatas);
                for (int n = 0; n < questEventDataList.EVENT_QUEST.Length; ++n)
                {
                    string questDataName = questEventDataList.EVENT_QUEST[n];
                    if (questDataName.IsNullOrEmtpyOrZero())
                    {
                        continue;
                    }

                    Quest_Data questData = M2TableDB.Quest.GetDataByNAME(questDataName);
                    if (map.ContainsKey((int)questData.ID))
                    {
                        // The tab comes from the column position j in the group's EVENT array. For
                        // example, the third EVENT column gives (Quest7DayEventTabType)2.
                        Quest7DayEventTabType tabType = (Quest7DayEventTabType)j;
                        Quest7DayData quest7DayData = new Quest7DayData(map[(int)questData.ID], questDataName, (int)questEventDataList.DAY, tabType);
                        // If the same quest ID is listed under several events, the entry processed
                        // last overwrites the earlier ones.
                        mPcData.QuestEventDic[(int)questData.ID] = quest7DayData;
                    }
                }
            }
        }
    }

    public void Delete7DayQuest(int questTableId)
    {
        if (mPcData.QuestEventDic.ContainsKey(questTableId))
        {
            mPcData.QuestEventDic.Remove(questTableId);
        }
    }

    /// <summary>
    /// Replaces the site's building with the packet's state and registers a local push for search
    /// completion. It then drops any cached result list for that building category, so a list from
    /// before this search is no longer returned.
    /// </summary>
    public void StartSearch(GCStartSearchAnsPacket packet)
    {
        // The site is looked up by the packet's SiteIndex, and Building is replaced before its
        // Category is read below.
        SiteData itemSiteData = mPcData.TownData.SiteDic[packet.BuildingData.SiteIndex];
        itemSiteData.Building = new BuildingData(packet.BuildingData);

        SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.CompleteBuildingSearch, packet.BuildingData);

        BuildingCategory buildingType = itemSiteData.Building.Category;
        if (mSearchResultDataDic.ContainsKey(buildingType))
        {
            mSearchResultDataDic.Remove(buildingType);
        }
    }

    /// <summary>
    /// Updates the site's building from the packet, drops the cached results for its category
    /// through the private overload, and unregisters the completion push.
    /// </summary>
    public void EndSearch(GCEndSearchAnsPacket packet)
    {
        SiteData itemSiteData = mPcData.TownData.SiteDic[packet.BuildingData.SiteIndex];
        itemSiteData.Building = new BuildingData(packet.BuildingData);

        EndSearch(itemSiteData.Building);

        SDKBinderManager.Instance.UnregisterLocalPush(LocalPushType.CompleteBuildingSearch, packet.BuildingData);
    }

    /// <summary>
    /// Used when a building is sold. The site's current building is used as it stands, without a
    /// packet copy. Its category, table id and state end time are copied into a BuildingDataBase,
    /// which is passed when unregistering the completion push.
    /// </summary>
    public void EndSearch(GCSellBuildingAnsPacket packet)
    {
        SiteData itemSiteData = mPcData.TownData.SiteDic[packet.SiteIndex];

        EndSearch(itemSiteData.Building);

        BuildingDataBase buildingData = new BuildingDataBase();
        buildingData.Category = itemSiteData.Building.Category;
        buildingData.BuildingTableId = itemSiteData.Building.BuildingTableId;
        buildingData.StateEndTime = itemSiteData.Building.StateEndTime;

        SDKBinderManager.Instance.UnregisterLocalPush(LocalPushType.CompleteBuildingSearch, buildingData);
    }

    /// <summary>
    /// Shared step for every search-ending path. Removes the cached result list for the building's
    /// category if one exists.
    /// </summary>
    void EndSearch(BuildingData data)
    {
        BuildingCategory buildingType = data.Category;
        if (mSearchResultDataDic.ContainsKey(buildingType))
        {
            mSearchResultDataDic.Remove(buildingType);
        }
    }

    public void UpdateSearchResultList(GCSendGoodsListAnsPacket packet)
    {
        // Replaces the whole cached entry for the search type, both the goods list and its expiry.
        mSearchResultDataDic[packet.SearchType] = new SearchResultData(packet.GoodsList, packet.ExpiredTime);
    }

    /// <summary>
    /// Marks as sold out every cached entry whose key matches a bought id. Nothing happens when
    /// BuyIdList is null or when no list is cached for the packet's category. The inner loop checks
    /// every entry, so duplicate keys are all marked.
    /// </summary>
    public void UpdateSearchResultList(GCBuyGoodsAnsPacket packet)
    {
        if (null == packet.BuyIdList)
        {
            return;
        }

        BuildingCategory buildingType = packet.Type;
        if (!mSearchResultDataDic.ContainsKey(buildingType))
        {
            return;
        }
        List<int> idList = packet.BuyIdList;
        var searchResultList = mSearchResultDataDic[buildingType].SearchResultList;
        for (int i = 0; i < idList.Count; i++)
        {
            int index = idList[i];
            for (int j = 0; j < searchResultList.Count; j++)
            {
                var entry = searchResultList[j];
                if (entry.Key == index)
                {
                    searchResultList[j].Value.SoldOut = true;
                }
            }
        }
    }

    /// <summary>
    /// Marks the entries whose key equals index as sold out. Returns early when there is no cached
    /// list or when index is at least the list's Count. With a list of four entries, index 4 is
    /// ignored and index 2 marks key 2.
    /// </summary>
    public void UpdateSearchResultSold(BuildingCategory type, int index)
    {
        if (!mSearchResultDataDic.ContainsKey(type))
        {
            return;
        }

        var searchResultList = mSearchResultDataDic[type].SearchResultList;
        if (index >= searchResultList.Count)
        {
            return;
        }

        for (int j = 0; j < searchResultList.Count; j++)
        {
            var entry = searchResultList[j];
            if (entry.Key == index)
            {
                searchResultList[j].Value.SoldOut = true;
            }
        }
    }

    public bool HasSearchResultList(BuildingCategory type)
    {
        return mSearchResultDataDic.ContainsKey(type);
    }

    /// <summary>
    /// A missing cache keeps DateTime.MinValue and so counts as expired. An expiry time equal to
    /// now also counts as expired.
    /// </summary>
    public bool IsExpiredSearchResultList(BuildingCategory type)
    {
        DateTime expiredTime = DateTime.MinValue;
        if (mSearchResultDataDic.ContainsKey(type))
        {
            expiredTime = mSearchResultDataDic[type].SearchResultExpiredTime;
        }
        return expiredTime <= TimeUtil.GetCurrentDateTime();
    }

    public List<int, SytaVia.RewardObject> GetSearchResultList(BuildingCategory type)
    {
        if (mSearchResultDataDic.ContainsKey(type) == true)
        {
            // Returns the cached list itself, so callers that modify it change the cache. Returns
            // null when no list is cached for the category.
            return mSearchResultDataDic[type].SearchResultList;
        }

        return null;
    }

    /// <summary>
    /// Returns null when no list is cached or when index is outside 0 to Count-1. Otherwise it
    /// returns the value of the first entry whose key equals index, or null if no key matches.
    /// </summary>
    public SytaVia.RewardObject GetSearchResult(BuildingCategory type, int index)
    {
        List<int, SytaVia.RewardObject> searchResultList = null;
        if (!mSearchResultDataDic.ContainsKey(type))
        {
            return null;
        }

        searchResultList = mSearchResultDataDic[type].SearchResultList;

        if (index < 0 || index >= searchResultList.Count)
        {
            return null;
        }

        for (int i = 0; i < searchResultList.Count; ++i)
        {
            var entry = searchResultList[i];
            if (entry.Key == index)
            {
                return searchResultList[i].Value;
            }
        }

        return null;
    }

    public DateTime GetSearchResultListExpiredTime(BuildingCategory type)
    {
        // DateTime.MinValue signals that no list is cached for the category.
        DateTime expiredTime = DateTime.MinValue;
        if (mSearchResultDataDic.ContainsKey(type) == true)
        {
            expiredTime = mSearchResultDataDic[type].SearchResultExpiredTime;
        }
        return expiredTime;
    }

    public List<Building_Search_Data> GetBuildingSearchDataList(BuildingCategory category)
    {
        // The table is filtered by the enum member's name, so the category names must match the
        // BUILDING_CATEGORY strings in the table.
        return M2TableDB.Building_Search.SelectByBUILDING_CATEGORY(category.ToString());
    }

    /// <summary>
    /// The search is usable when the player's building of that category is at least the required
    /// level. An unrecognised category string falls back to BuildingCategory.NONE before the
    /// building level is looked up.
    /// </summary>
    public bool IsUseableSearch(int searchTableId)
    {
        Building_Search_Data searchData = M2TableDB.Building_Search.GetDataByID(searchTableId);
        BuildingCategory category = M2EnumHelper.ToEnumFast<BuildingCategory>(searchData.BUILDING_CATEGORY, BuildingCategory.NONE);
        int buildingLevel = GetBuildingLevel(category);

        return searchData.REQUIRE_LEVEL <= buildingLevel;
    }

    public bool IsSearching(BuildingCategory category)
    {
        // Returns false when the player has no building of that category.
        BuildingData buildingData = GetBuildingData(category, false);
        if (null == buildingData)
        {
            return false;
        }
        return buildingData.State == BuildingState.Search;
    }

    /// <summary>
    /// The file holds a DateTime.ToBinary value written by SetTodayOffPackage. The package stays
    /// hidden until one minute after the time TimeUtil.GetNextResetTime03HourUtc returns for that
    /// stored moment. A missing file returns false, and so does a read or parse error, which is
    /// caught.
    /// </summary>
    public bool IsTodayOffPackage(SalePackageData data)
    {
        string todayOffPath = GetSaveUserFilePath("TodayOffCheck_" + data.ProductKey, "SHOP_PACKAGE");

        if (!File.Exists(todayOffPath))
        {
            return false;
        }

        using (FileStream fileStream = new FileStream(todayOffPath, FileMode.Open))
        {
            try
            {
                StreamReader reader = new StreamReader(fileStream);
                // ToBinary and FromBinary round-trip the DateTime, and InvariantCulture keeps the
                // number text the same whatever the device locale.
                DateTime touchTime = DateTime.FromBinary(long.Parse(reader.ReadToEnd(), CultureInfo.InvariantCulture));
                DateTime offTime = TimeUtil.GetNextResetTime03HourUtc(touchTime).AddMinutes(1);
                return offTime > TimeUtil.GetCurrentDateTime();
            }
            catch (Exception)
            {

            }
            finally
            {
                fileStream.Close();
            }
        }

        return false;
    }

    /// <summary>
    /// Writes the current time, or the current time plus ten years when offInfinity is set. This
    /// keeps IsTodayOffPackage true until the matching reset. The directory is created first if
    /// needed, and FileMode.Create overwrites any earlier value.
    /// </summary>
    public void SetTodayOffPackage(SalePackageDataBase data, bool offInfinity = false)
    {
        string todayOffPath = GetSaveUserFilePath("TodayOffCheck_" + data.ProductKey, "SHOP_PACKAGE");
        string direactoryPath = Path.GetDirectoryName(todayOffPath);
        if (!Directory.Exists(direactoryPath))
        {
            Directory.CreateDirectory(direactoryPath);
        }

        using (FileStream fileStream = new FileStream(todayOffPath, FileMode.Create))
        {
            try
            {
                StreamWriter writer = new StreamWriter(fileStream);

                if (offInfinity)
                {
                    writer.Write(TimeUtil.GetCurrentDateTime().AddYears(10).ToBinary().ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.Write(TimeUtil.GetCurrentDateTime().ToBinary().ToString(CultureInfo.InvariantCulture));
                }

                writer.Flush();
                fileStream.Flush();
            }
            catch (Exception)
            {

            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    /// <summary>
    /// Reads the stored purchase count as invariant integer text. Returns 0 when the file is
    /// missing or its content cannot be parsed.
    /// </summary>
    public int GetPackageAccumulateCount(SalePackageData data)
    {
        string accumulateCountPath = GetSaveUserFilePath("PackageAccumulateCount_" + data.ProductKey, "SHOP_PACKAGE");
        if (!File.Exists(accumulateCountPath))
        {
            return 0;
        }

        using (FileStream fileStream = new FileStream(accumulateCountPath, FileMode.Open))
        {
            try
            {
                StreamReader reader = new StreamReader(fileStream);
                return int.Parse(reader.ReadToEnd(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {

            }
            finally
            {
                fileStream.Close();
            }
        }

        return 0;
    }

    /// <summary>
    /// Overwrites the count file with the value as invariant integer text, creating the folder
    /// first if it does not exist.
    /// </summary>
    public void SetPackageAccumulateCount(SalePackageData data, int accumulateCount)
    {
        string accumulateCountPath = GetSaveUserFilePath("PackageAccumulateCount_" + data.ProductKey, "SHOP_PACKAGE");
        string direactoryPath = Path.GetDirectoryName(accumulateCountPath);
        if (!Directory.Exists(direactoryPath))
        {
            Directory.CreateDirectory(direactoryPath);
        }

        using (FileStream fileStream = new FileStream(accumulateCountPath, FileMode.Create))
        {
            try
            {
                StreamWriter writer = new StreamWriter(fileStream);
                writer.Write(accumulateCount.ToString(CultureInfo.InvariantCulture));
                writer.Flush();
                fileStream.Flush();
            }
            catch (Exception)
            {

            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    /// <summary>
    /// Deletes every file in the SHOP_PACKAGE folder whose name is not expected for the current
    /// table. The expected names are the count file for every package, plus the today-off file for
    /// packages whose TodayNoMore is O. Files are compared by name only, so the folder part of each
    /// expected path does not need to match folderPath.
    /// </summary>
    public void DeleteExpiredShopPackageFiles(Dictionary<int, SalePackageData> latestTableData)
    {
        string folderPath = GFileUtility.PathForDocumentsFile("SHOP_PACKAGE");
        if (!Directory.Exists(folderPath))
        {
            return;
        }

        List<string> checkFilePathList = new List<string>();

        var enumerator = latestTableData.GetEnumerator();
        while (enumerator.MoveNext())
        {
            SalePackageData data = enumerator.Current.Value;
            checkFilePathList.Add(GetSaveUserFilePath("PackageAccumulateCount_" + data.ProductKey, "SHOP_PACKAGE"));

            if (data.TodayNoMore == TodayNoMore.O)
            {
                checkFilePathList.Add(GetSaveUserFilePath("TodayOffCheck_" + data.ProductKey, "SHOP_PACKAGE"));
            }
        }

        List<string> fileList = new List<string>(Directory.GetFiles(folderPath));

        // The loop runs backwards, so RemoveAt(i) does not shift entries that have not been
        // visited yet. Removing the matched expected path lets each expected name account for one
        // file only. Whatever remains in fileList is deleted.
        for (int i = fileList.Count - 1; i >= 0; i--)
        {
            string folderFileName = Path.GetFileName(fileList[i]);
            for (int j = 0; j < checkFilePathList.Count; j++)
            {
                string checkFileName = Path.GetFileName(checkFilePathList[j]);
                if (folderFileName == checkFileName)
                {
                    fileList.RemoveAt(i);
                    checkFilePathList.RemoveAt(j);
                    break;
                }
            }
        }

        for (int i = 0; i < fileList.Count; i++)
        {
            File.Delete(fileList[i]);
        }
    }

    /// <summary>
    /// These setters pass each packet unchanged to the matching mPcData method.
    /// </summary>
    public void SetCashData(GCCashMapInfoAnsPacket packet)
    {
        mPcData.SetCashData(packet);
    }

    public void SetCoinData(GCCoinMapInfoAnsPacket packet)
    {
        mPcData.SetCoinData(packet);
    }

    public void SetPackageData(GCPackageMapInfoAnsPacket packet)
    {
        mPcData.SetPackageData(packet);
    }

    public void SetCoinPackageData(GCVIPMapInfoAnsPacket packet)
    {
        mPcData.SetCoinPackageData(packet);
    }

    public void SetPackagePurchaseItemData(GCPackageCondBuyItemCountAnsPacket packet)
    {
        mPcData.SetPackagePurchaseItemData(packet);
    }
}

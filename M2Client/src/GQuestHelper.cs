/*
 * Static quest helpers that turn table rows and player state into quest types, display strings,
 * reward lists and navigation actions. Table rows come from M2TableDB, live progress comes from
 * Player.Instance, and text templates come from M2Util.OutputString. Placeholders such as
 * #OBJECTIVE_COUNT# are replaced in those templates before Korean particles are fixed. The class
 * keeps two pieces of state: a stage-to-mission map built by initialize, and a set of stage ids
 * whose unlock popup has already been shown. initialize must run before
 * ShowQuestMissionUnlockDialog can show anything. The shortcut methods turn a QuestShortcutType
 * into a page push or a world map or town load; when a town must load first, the page pushes run
 * inside a callback.
 */
using SytaVia;
using M2Client;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using QuestMissionData = M2Client.QuestMissionData;
using QuestData = M2Client.QuestData;

public static class GQuestHelper
{
    #region 1. Public Define
    #endregion


    #region 2. Private Define
    #endregion


    #region 3. Public Variables
    #endregion


    #region 4. Private Variables
    /// <summary>
    /// Maps a stage id to the mission row whose QUEST_CONDITION_STAGE names that stage. Only
    /// initialize fills it. When several missions share one condition stage, the first row in table
    /// order is kept and the later ones are never reachable through this map.
    /// </summary>
    static private Dictionary<int, Quest_Mission_Data> mQuestMissionUnlockDataList = new Dictionary<int, Quest_Mission_Data>();
    /// <summary>
    /// Stage ids whose unlock popup has already been shown. ShowQuestMissionUnlockDialog adds to it
    /// and only ClearAleadyQuestMissionUnlockStageIdList empties it. initialize leaves it
    /// untouched, so calling initialize again does not make popups appear a second time.
    /// </summary>
    static private HashSet<int> mQusetMissionUnlockStageIdList = new HashSet<int>();
    #endregion


    #region 5. Public Func
    // ==================================================
    /// <summary>
    /// 초기화
    /// </summary>
    static public void initialize()
    {
        // Clearing first lets initialize be called again without Dictionary.Add throwing on keys
        // left from an earlier run.
        mQuestMissionUnlockDataList.Clear();
        
        foreach (Quest_Mission_Data questMissionData in M2TableDB.Quest_Mission.Rows)
        {
            // Every mission's condition stage must resolve to a Stage row, because ID is read
            // straight off the lookup result. The numeric id becomes the key that
            // ShowQuestMissionUnlockDialog is later called with.
            int stageId = (int)M2TableDB.Stage.GetDataByNAME(questMissionData.QUEST_CONDITION_STAGE).ID;
            // The ContainsKey check keeps the first mission seen for each stage. For example, if
            // two mission rows are both conditioned on the same stage, only the earlier one is
            // mapped.
            if (!mQuestMissionUnlockDataList.ContainsKey(stageId))
            {
                mQuestMissionUnlockDataList.Add(stageId, questMissionData);
            }
        }
    }

    /// <summary>
    /// 미션 해금 알림 팝업 출력
    /// </summary>
    static public bool ShowQuestMissionUnlockDialog(int stageId)
    {
        // Returns false for any stage with no mapped mission, which includes every stage when
        // initialize has not been called yet.
        if (!mQuestMissionUnlockDataList.ContainsKey(stageId))
        {
            return false;
        }

        Quest_Mission_Data questMissionData = mQuestMissionUnlockDataList[stageId];
        if (questMissionData == null)
        {
            return false;
        }

        // A stage shows its popup at most once until the shown set is cleared.
        if (GQuestHelper.IsAleadyQuestMissionUnlockStageId(stageId))
        {
            return false;
        }

        // A mission with no notice text gives no popup. The stage is not added to the shown set
        // either, so the same checks run again on the next call.
        if (StringExt.IsNullOrEmtpyOrZero(questMissionData.UNLOCK_NOTICE))
        {
            return false;
        }

        // The popup waits until the stage is cleared. Because the stage is not marked before this
        // point, a call made after clearing it will still show the popup.
        if (!GStageHelper.IsClearStage(stageId))
        {
            return false;
        }

        // The notice key is resolved through the string table. It is passed to the content-unlock
        // page together with the mission's SHORTCUT value and the stage id, so the page can offer
        // navigation.
        PageContentUnlock.PageData pageData = new PageContentUnlock.PageData(M2Util.OutputString(questMissionData.UNLOCK_NOTICE, StringType.NORMAL, true), questMissionData.SHORTCUT, stageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_ContentUnlock, pageData);

        // Marking only after the push means a true return and the shown flag always go together.
        // Every earlier false return leaves the set unchanged.
        GQuestHelper.AddAleadyQuestMissionUnlockStageIdList(stageId);

        return true;
    }

    /// <summary>
    /// 이미 미션 해금 알림을 수행했는가
    /// </summary>
    static public bool IsAleadyQuestMissionUnlockStageId(int stageId)
    {
        return mQusetMissionUnlockStageIdList.Contains(stageId);
    }

    /// <summary>
    /// 이미 미션 해금 알림을 수행했다 설정
    /// </summary>
    static public void AddAleadyQuestMissionUnlockStageIdList(int stageId)
    {
        mQusetMissionUnlockStageIdList.Add(stageId);
    }

    /// <summary>
    /// 이미 미션 해금 알림을 수행했다 설정 초기화
    /// </summary>
    static public void ClearAleadyQuestMissionUnlockStageIdList()
    {
        mQusetMissionUnlockStageIdList.Clear();
    }

    /// <summary>
    /// 하위 Type 설정
    /// </summary>
    /// <param name="questTableId">Quest테이블ID</param>
    /// <returns></returns>
    static public QuestSubType GetQuestSubType(int questTableId)
    {
        // A quest id with no Quest row falls back to R_METERIAL_COLLECTION, the same default the
        // string overload uses for a SUB_TYPE it cannot parse.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);
        if (questData == null)
        {
            return QuestSubType.R_METERIAL_COLLECTION;
        }

        return GetQuestSubType(questData.SUB_TYPE);
    }

    /// <summary>
    /// 하위 Type 설정
    /// </summary>
    /// <param name="accumulateId">Quest_Accumulate의 ID값</param>
    /// <returns></returns>
    static public QuestSubType GetQuestSubTypeByAccumulateId(int accumulateId)
    {
        // Uses the same fallback as the quest-id overload, but reads SUB_TYPE from the
        // Quest_Accumulate row instead.
        Quest_Accumulate_Data questAccumulateData = M2TableDB.Quest_Accumulate.GetDataByID(accumulateId);
        if (questAccumulateData == null)
        {
            return QuestSubType.R_METERIAL_COLLECTION;
        }

        return GetQuestSubType(questAccumulateData.SUB_TYPE);
    }

    /// <summary>
    /// 하위 Type 설정
    /// </summary>
    static public QuestSubType GetQuestSubType(string type)
    {
        // The second argument to ToEnumFast is the fallback value. There is no separate
        // empty-string check here, unlike GetQuestType(string).
        return M2EnumHelper.ToEnumFast<QuestSubType>(type, QuestSubType.R_METERIAL_COLLECTION);
    }

    /// <summary>
    /// Main Type 설정
    /// </summary>
    /// <param name="questTableId">Quest테이블ID</param>
    /// <returns></returns>
    static public QuestType GetQuestType(int questTableId)
    {
        // A missing Quest row yields ACHIEVEMENT, but a row with an empty TYPE yields END through
        // the string overload. A caller that tests for END only catches the second case.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);
        if (questData == null)
        {
            return QuestType.ACHIEVEMENT;
        }

        return GetQuestType(questData.TYPE);
    }

    /// <summary>
    /// Main Type 설정
    /// </summary>
    /// <param name="accumulateId">Quest_Accumulate의 ID값</param>
    /// <returns></returns>
    static public QuestType GetQuestTypeByAccumulateId(int accumulateId)
    {
        // Mirrors GetQuestType(int) for accumulate rows: a missing row gives ACHIEVEMENT, while an
        // empty TYPE column gives END.
        Quest_Accumulate_Data questAccumulateData = M2TableDB.Quest_Accumulate.GetDataByID(accumulateId);
        if (questAccumulateData == null)
        {
            return QuestType.ACHIEVEMENT;
        }

        return GetQuestType(questAccumulateData.TYPE);
    }

    /// <summary>
    /// QuestData에서 Main Type 설정
    /// </summary>
    /// <param name="questData">questData</param>
    /// <returns></returns>
    static public QuestType GetQuestType(Quest_Data questData)
    {
        // data is dereferenced without a check, so it must be non-null.
        return GetQuestType(questData.TYPE);
    }

    /// <summary>
    /// string 값에 해당하는 Main Type을 setting
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static public QuestType GetQuestType(string type)
    {
        // Null or empty type text maps to END before any parsing, so END stands for both "no type"
        // and "unparsable type".
        if (string.IsNullOrEmpty(type))
        {
            return QuestType.END;
        }

        return M2EnumHelper.ToEnumFast<QuestType>(type, QuestType.END);
    }

    /// <summary>
    /// Objective 타입 설정
    /// </summary>
    /// <param name="questTableId">Quest테이블ID</param>
    /// <returns></returns>
    static public QuestObjectiveType GetQuestObjectiveType(int questTableId)
    {
        // Unlike GetQuestType(int), the row is not null-checked, so questTableId must exist in the
        // Quest table.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        return GetQuestObjectiveType(questData.OBJECTIVE_TYPE);
    }

    /// <summary>
    /// Objective 타입 설정
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static public QuestObjectiveType GetQuestObjectiveType(string type)
    {
        if (string.IsNullOrEmpty(type))
        {
            // The fallback is the bitwise complement of KILL_THE_MONSTER, which can never equal
            // KILL_THE_MONSTER itself. The same fallback is used below for strings that fail to
            // parse, so callers see one value for both cases.
            return ~QuestObjectiveType.KILL_THE_MONSTER;
        }

        return M2EnumHelper.ToEnumFast<QuestObjectiveType>(type, ~QuestObjectiveType.KILL_THE_MONSTER);
    }

    /// <summary>
    /// Objective Value 타입 설정
    /// </summary>
    /// <param name="questId">Quest테이블ID</param>
    /// <returns></returns>
    static public QuestObjectiveValueType GetQuestObjectiveValueType(int questId)
    {
        // The row is not null-checked, so questId must exist in the Quest table.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questId);

        return GetQuestObjectiveValueType(questData.OBJECTIVE_VALUE_TYPE);
    }

    /// <summary>
    /// Objective Value 타입 설정
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static public QuestObjectiveValueType GetQuestObjectiveValueType(string type)
    {
        if (string.IsNullOrEmpty(type))
        {
            // NONE covers both empty input and, through ToEnumFast's fallback, unparsable input.
            return QuestObjectiveValueType.NONE;
        }

        return M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(type, QuestObjectiveValueType.NONE);
    }

    /// <summary>
    /// 최대 누적 퀘스트 count
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    static public int GetMaxAccumulateCount(int id)
    {
        // Returns the largest entry of OBJECTIVE_COUNT_; for example, counts {10, 50, 30} give 50.
        // Because maxValue starts at 0, an empty array or an array of only negative entries gives
        // 0. The accumulate row must exist.
        int maxValue = 0;

        Quest_Accumulate_Data questAccumulateData = M2TableDB.Quest_Accumulate.GetDataByID(id);

        for (int i = 0; i < questAccumulateData.OBJECTIVE_COUNT_.Length; ++i)
        {
            if (questAccumulateData.OBJECTIVE_COUNT_[i] >= maxValue)
            {
                maxValue = (int)questAccumulateData.OBJECTIVE_COUNT_[i];
            }
        }

        return maxValue;
    }

    /// <summary>
    /// 최대 누적 퀘스트 획득 count
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    static public int GetMaxAccumulateReceivedCount(int id)
    {
        // Starting at -1 makes the result the number of filled reward slots minus one. For
        // example, three filled slots out of five give 2, and no filled slots give -1.
        int maxValue = -1;

        Quest_Accumulate_Data questAccumulateData = M2TableDB.Quest_Accumulate.GetDataByID(id);

        // The loop bound is OBJECTIVE_COUNT_.Length while REWARD_ is the array indexed, so REWARD_
        // must be at least as long as OBJECTIVE_COUNT_.
        for (int i = 0; i < questAccumulateData.OBJECTIVE_COUNT_.Length; ++i)
        {
            if (!StringExt.IsNullOrEmtpyOrZero(questAccumulateData.REWARD_[i]))
            {
                maxValue++;
            }
        }

        return maxValue;
    }

    /// <summary>
    /// 보상 Item 유무
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    static public bool HasRewardItem(Quest_Data data)
    {
        // Returns true on the first slot that StringExt.IsNullOrEmtpyOrZero does not treat as
        // empty. An empty REWARD_ array, or one made only of such empty slots, gives false.
        for (int index = 0; index < data.REWARD_.Length; ++index)
        {
            if (!StringExt.IsNullOrEmtpyOrZero(data.REWARD_[index]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Quest명 nameId
    /// </summary>
    static public string GetQuestNameId(int questTableId)
    {
        // The row must exist. When NAME counts as empty, the id itself is returned as text; for
        // example, id 1203 gives "1203".
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        if (StringExt.IsNullOrEmtpyOrZero(questData.NAME))
        {
            return questTableId.ToString();
        }

        // NAME에는 PC완료 퀘스트일 경우 동일 QUEST_NAME명이 존재하고 있어서 STRING테이블에서 처리.
        return questData.NAME;
    }

    /// <summary>
    /// Quest명, questTableId로 string 파싱해서
    /// </summary>
    static public string GetQuestName(int questTableId)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        return GetQuestName(questData);
    }

    /// <summary>
    /// Quest명, Quest_Data로 string 파싱
    /// </summary>
    static public string GetQuestName(Quest_Data data)
    {
        // Fills #OBJECTIVE_COUNT# with the table's OBJECTIVE_COUNT as plain digits. It does not
        // use the rolled random-quest count or the "n0" grouping that GetQuestDesc applies, so
        // 1500 stays "1500" here.
        string questName = M2Util.OutputString(data.STRING, StringType.NORMAL, false);
        questName = questName.Replace("#OBJECTIVE_COUNT#", data.OBJECTIVE_COUNT.ToString());

        return StringExt.ReplaceJosa(questName);
    }

    /// <summary>
    /// Quest 설명, questTableId로 string 파싱해서
    /// </summary>
    static public string GetQuestDesc(int questTableId)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        // This overload passes isTarget false and so reads STRING_DESC. GetTargetQuestDesc relies
        // on the default true and reads STRING_TARGET.
        return GetQuestDesc(questData, false);
    }

    /// <summary>
    /// Quest 목표, questTableId로 string 파싱해서
    /// </summary>
    static public string GetTargetQuestDesc(int questTableId)
    {
        // The row is not null-checked, and GetQuestDesc dereferences it immediately.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        return GetQuestDesc(questData);
    }

    /// <summary>
    /// Quest 설명, Quest_Data로 string 파싱
    /// </summary>
    static public string GetQuestDesc(Quest_Data data, bool isTarget = true)
    {
        // Picks one template, then handles four placeholders one after another. Each placeholder
        // is replaced only when its own conditions hold; otherwise the token stays in the returned
        // text.
        string desc = string.Empty;

        QuestType questType = GetQuestType(data.TYPE);
        // The player's random-quest stage is fetched for every quest, but it is only used below
        // for the #OBJECTIVE_STAGE_LEVEL# token of RANDOM quests.
        int objectiveStageTableId = Player.Instance.GetRandomQuestStageTableId((int)data.ID);

        if (isTarget)
        {
            desc = M2Util.OutputString(data.STRING_TARGET, StringType.NORMAL, false);
        }
        else
        {
            desc = M2Util.OutputString(data.STRING_DESC, StringType.NORMAL, false);
        }

        // #OBJECTIVE_COUNT#
        if (desc.IndexOf("#OBJECTIVE_COUNT#") >= 0)
        {
            // RANDOM quests take the player's rolled count through GetObjectiveCount, which looks
            // the row up again; every other type uses the table count directly.
            int objectiveCount = 0;

            // 랜덤퀘스트
            if (questType == QuestType.RANDOM)
            {
                objectiveCount = GetObjectiveCount((int)data.ID);
            }
            else
            {
                objectiveCount = (int)data.OBJECTIVE_COUNT;
            }
            // "n0" formats with group separators and no decimals under the current culture. For
            // example, 12000 becomes "12,000" under a culture that groups with commas.
            desc = desc.Replace("#OBJECTIVE_COUNT#", objectiveCount.ToString("n0"));
        }

        // #OBJECTIVE_STAGE_LEVEL#
        if (desc.IndexOf("#OBJECTIVE_STAGE_LEVEL#") >= 0)
        {
            // 랜덤퀘스트                                                           
            if (questType == QuestType.RANDOM)
            {			                
                // Only RANDOM quests fill #OBJECTIVE_STAGE_LEVEL#; for any other type the token is
                // left in the text.
                desc = desc.Replace("#OBJECTIVE_STAGE_LEVEL#", GStageHelper.GetStageNameWithDifficulty(objectiveStageTableId));
            }
        }

        // #OBJECTIVE_STAGE#
        if (desc.IndexOf("#OBJECTIVE_STAGE#") >= 0)
        {
            // #OBJECTIVE_STAGE# is filled only for ACHIEVEMENT, WORLD, MAIN and MISSION quests
            // whose objective value type is STAGE. Other quest types match no case and keep the
            // token.
            switch (questType)
            {
                case QuestType.ACHIEVEMENT:
                case QuestType.WORLD:
                case QuestType.MAIN:
                case QuestType.MISSION:
                {
                    QuestObjectiveValueType objValueType = M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(data.OBJECTIVE_VALUE_TYPE, QuestObjectiveValueType.NONE);
                    if (objValueType == QuestObjectiveValueType.STAGE)
                    {
                        // For a STAGE objective, OBJECTIVE_STRING_VALUE holds a stage NAME, and
                        // that stage must exist because its ID is read directly.
                        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(data.OBJECTIVE_STRING_VALUE);
                        desc = desc.Replace("#OBJECTIVE_STAGE#", GStageHelper.GetStageNameWithDifficulty((int)stageData.ID));
                    }
                }
                break;
            }
        }

        // #OBJECTIVE_SPOT#
        if (desc.IndexOf("#OBJECTIVE_SPOT#") >= 0)
        {
            // objValueType이 지역일때
            QuestObjectiveValueType objValueType = M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(data.OBJECTIVE_VALUE_TYPE, QuestObjectiveValueType.NONE);

            Spot_Data spotData = null;

            // The spot token is replaced only when the value type is SPOT and TryGetOpenSpotData
            // succeeds for the named spot. Otherwise the token remains, and spotData is not used.
            if (objValueType == QuestObjectiveValueType.SPOT && GStageHelper.TryGetOpenSpotData(data.OBJECTIVE_STRING_VALUE, out spotData))
            {
                desc = desc.Replace("#OBJECTIVE_SPOT#", GStageHelper.GetSpotNameWithDifficulty((int)spotData.ID));
            }
        }

        // Particles are fixed last so that they agree with the names just inserted into the text.
        return Korean.ReplaceJosa(desc);
    }

    /// <summary>
    /// Quest 목표 개수
    /// </summary>
    /// <param name="questTableId"></param>
    /// <returns></returns>
    static public int GetObjectiveCount(int questTableId)
    {
        // A missing quest gives 0 instead of throwing, unlike most lookups in this class.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);
        if (questData == null)
        {
            return 0;
        }

        // 랜덤퀘스트 - 랜덤 objectiveCount 참조
        if (GQuestHelper.GetQuestType(questData) == QuestType.RANDOM)
        {            
            // A RANDOM quest with no player random data falls through to the table count, so the
            // method always returns some count for an existing row.
            M2Client.QuestRandomData randomData = Player.Instance.GetRandomQuestData(questTableId);
            if (randomData != null)
            {
                return (int)randomData.ObjectiveCount;
            }
        }

        return (int)questData.OBJECTIVE_COUNT;
    }

    /// <summary>
    /// 업적/퀘스트 타이틀 정리
    /// </summary>
    static public string GetRewardListRibbonInfo(QuestType type)
    {
        // Only ACHIEVEMENT gets the achievement label. Every other type, including END, gets the
        // quest label.
        string clearString = string.Empty;
        if (type == QuestType.ACHIEVEMENT)
        {
            clearString = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ACHIEVEMENT_INFO_LABEL);
        }
        else
        {
            clearString = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_QUEST_INFO_LABEL);
        }

        return clearString;
    }

    /// <summary>
    /// 보상 낼 Class정보 설정
    /// </summary>
    static public string GetQuestClassRewardItem(Quest_Class_Reward_Data data, int classId)
    {
        // The class row must exist. Its CLASS text selects the matching column of the class reward
        // row, so each class can receive a different item name from one reward entry.
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(classId);
        switch (pcClassData.CLASS)
        {
            case "WARRIOR":
                return data.WARRIOR;
            case "THIEF":
                return data.THIEF;
            case "PRIEST":
                return data.PRIEST;
            case "EXPLORER":
                return data.EXPLORER;
            case "KNIGHT":
                return data.KNIGHT;
            case "SNIPER":
                return data.SNIPER;
            case "ASSASSIN":
                return data.ASSASSIN;
            case "SAGE":
                return data.SAGE;
            case "EXCAVATOR":
                return data.EXCAVATOR;
            case "TRACKER":
                return data.TRACKER;
        }

        // An unlisted class text logs an error and yields an empty item name instead of throwing.
        Debug.LogErrorFormat("직업이 정의되지 않았습니다. class {0}", pcClassData.CLASS);
        return string.Empty;
    }

    /// <summary>
    /// 랜덤  퀘스트 레벨보상 정보 설정
    /// </summary>
    static public void SetRandomQuestValue(int level, RandomQuestRankType rankType, out int value, out string reward, out int townExp)
    {
        // The outs are zeroed first, so an unknown rank leaves value and townExp at 0. reward is
        // still taken from the level row in that case.
        value = 0;
        townExp = 0;

        // A reward-rank row must exist for the level, because REWARD is read from it without a
        // check.
        Quest_Reward_Rank_Data questRewardRankData = M2TableDB.Quest_Reward_Rank.GetDataByLEVEL(level);

        reward = questRewardRankData.REWARD;

        // Each rank reads its own pair of columns, one for the reward amount and one for town exp.
        // For example, rank A reads RANK_A and TOWN_EXP_A, and SPLUS reads RANK_S_PLUS and
        // TOWN_EXP_S_PLUS.
        switch (rankType)
        {
            case RandomQuestRankType.C:
                value = (int)questRewardRankData.RANK_C;
                townExp = (int)questRewardRankData.TOWN_EXP_C;
                break;
            case RandomQuestRankType.B:
                value = (int)questRewardRankData.RANK_B;
                townExp = (int)questRewardRankData.TOWN_EXP_B;
                break;
            case RandomQuestRankType.A:
                value = (int)questRewardRankData.RANK_A;
                townExp = (int)questRewardRankData.TOWN_EXP_A;
                break;
			case RandomQuestRankType.S:
                value = (int)questRewardRankData.RANK_S;
                townExp = (int)questRewardRankData.TOWN_EXP_S;
                break;
            case RandomQuestRankType.SPLUS:
                value = (int)questRewardRankData.RANK_S_PLUS;
                townExp = (int)questRewardRankData.TOWN_EXP_S_PLUS;
                break;
            case RandomQuestRankType.SS:
                value = (int)questRewardRankData.RANK_SS;
                townExp = (int)questRewardRankData.TOWN_EXP_SS;
                break;
            case RandomQuestRankType.SSPLUS:
                value = (int)questRewardRankData.RANK_SS_PLUS;
                townExp = (int)questRewardRankData.TOWN_EXP_SS_PLUS;
                break;
            default:
                Debug.LogErrorFormat("랜덤퀘스트 랭크타입이 존재하지 않습니다. RankType {0}", rankType);
                break;
        }
    }

    /// <summary>
    /// 퀘스트 완료 점수
    /// </summary>
    static public List<IRewardData> GetQuestCompleteRewardList(int randomQuestLevel, RandomQuestRankType rankType)
    {
        // The result always has two entries, town exp first and the rank reward second, even when
        // an amount is 0.
        List<IRewardData> returnDataList = new List<IRewardData>();

        int value = 0;
        int townExp = 0;
        string reward = string.Empty;
        GQuestHelper.SetRandomQuestValue(randomQuestLevel, rankType, out value, out reward, out townExp);

        // Town exp is shown as the first item table row of category TOWN_EXP, carrying the exp
        // amount as its count.
        Item_Data townexpItemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.TOWN_EXP);
        returnDataList.Add(new RewardItemData((int)townexpItemData.ID, townExp));

        // The level row's REWARD names the item, and that item must exist in the Item table.
        Item_Data rewardItemData = M2TableDB.Item.GetDataByNAME(reward);
        returnDataList.Add(new RewardItemData((int)rewardItemData.ID, value));

        return returnDataList;
    }

    /// <summary>
    /// 보상 이름 명 얻기
    /// </summary>
    static public string GetQuestRewardItemName(string rewardType, string rewardName, int classId)
    {
        // Only reward type "CLASS" is redirected through Quest_Class_Reward to the player's
        // class-specific item. Any other type uses rewardName as the item name unchanged.
        if (rewardType == "CLASS")
        {
            Quest_Class_Reward_Data questRewardData = M2TableDB.Quest_Class_Reward.GetDataByNAME(rewardName);

            return GQuestHelper.GetQuestClassRewardItem(questRewardData, classId);
        }

        return rewardName;
    }

    /// <summary>
    /// 퀘스트 보상 명 얻기
    /// </summary>
    static public List<IRewardData> GetQuestCompleteRewardList(int questId, int classId)
    {
        List<IRewardData> returnDataList = new List<IRewardData>();

        Quest_Data questData = M2TableDB.Quest.GetDataByID(questId);

        // Town exp is added only when it is positive, so the list may begin with an item reward
        // instead.
        if (questData.TOWN_EXP > 0)
        {
            Item_Data townexpItemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.TOWN_EXP);
            returnDataList.Add(new RewardItemData((int)townexpItemData.ID, (int)questData.TOWN_EXP));
        }

        // REWARD_TYPE_ and REWARD_VALUE_ are read in parallel with REWARD_, so both must be at
        // least as long. Empty slots are skipped; for example, filled slots 0 and 2 produce two
        // entries in that order.
        for (int index = 0; index < questData.REWARD_.Length; ++index)
        {
            if(StringExt.IsNullOrEmtpyOrZero(questData.REWARD_[index]))
                continue;

            string itemName = GetQuestRewardItemName(questData.REWARD_TYPE_[index], questData.REWARD_[index], classId);

            // The resolved item name must exist in the Item table, because its ID is read
            // directly.
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);

            returnDataList.Add(new RewardItemData((int)itemData.ID, (int)questData.REWARD_VALUE_[index]));
        }
        
        return returnDataList;
    }

    /// <summary>
    /// 업적 완료 시점별 획득 보상 설정
    /// </summary>
    static public List<IRewardData> GetQuestAccumulateRewardList(int accumulateId, int rewardIndex)
    {
        List<IRewardData> returnDataList = new List<IRewardData>();

        Quest_Accumulate_Data questAccumulateData = M2TableDB.Quest_Accumulate.GetDataByID(accumulateId);

        // An index at or past the end of REWARD_ logs an error and returns an empty list. Callers
        // pass a non-negative rewardIndex.
        if (rewardIndex >= questAccumulateData.REWARD_.Length)
        {
            Debug.LogErrorFormat("인덱스가 accumulateTableData Reward범위를 넘어갔습니다. accumulateId {0}", accumulateId);
            return returnDataList;
        }

        // REWARD_VALUE_ must be at least as long as REWARD_, since the same index is read from
        // both. The list holds exactly one entry on success.
        int rewardValue = (int)questAccumulateData.REWARD_VALUE_[rewardIndex];
        string rewardName = questAccumulateData.REWARD_[rewardIndex];
        
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardName);

        returnDataList.Add(new RewardItemData((int)itemData.ID, rewardValue));

        return returnDataList;
    }

    /// <summary>
    /// 퀘스트 목표스테이지 ID 설정
    /// </summary>
    static public int GetQuestObjectiveStageTableId(int questTableId)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        // The Quest row must exist, since GetQuestObjectiveStage reads its columns without a
        // check.
        return GetQuestObjectiveStage(questData);
    }

    /// <summary>
    /// 퀘스트 목표스테이지 ID 설정
    /// </summary>
    static public int GetQuestObjectiveStage(Quest_Data data)
    {
        // Returns the stage id when the objective value type is STAGE, and -1 for any other or
        // unparsable type.
        QuestObjectiveValueType objValueType = M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(data.OBJECTIVE_VALUE_TYPE, QuestObjectiveValueType.NONE);

        // objValueType이 스테이지일때
        if (objValueType == QuestObjectiveValueType.STAGE)
        {
            // OBJECTIVE_STRING_VALUE must name an existing stage when the type is STAGE.
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(data.OBJECTIVE_STRING_VALUE);
            return (int)stageData.ID;
        }

        return -1;
    }

    /// <summary>
    /// 퀘스트 목표스팟 ID 설정
    /// </summary>
    static public int GetQuestObjectiveSpotTableId(int questTableId)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        return GetQuestObjectiveSpot(questData);
    }

    /// <summary>
    /// 퀘스트 목표스팟 ID 설정
    /// </summary>
    static public int GetQuestObjectiveSpot(Quest_Data data)
    {
        // objValueType이 지역일때
        QuestObjectiveValueType objValueType = M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(data.OBJECTIVE_VALUE_TYPE, QuestObjectiveValueType.NONE);

        Spot_Data spotData = null;

        // Returns -1 when the value type is not SPOT or when TryGetOpenSpotData fails for the
        // named spot.
        if (objValueType == QuestObjectiveValueType.SPOT && GStageHelper.TryGetOpenSpotData(data.OBJECTIVE_STRING_VALUE, out spotData))
        {
            return (int)spotData.ID;
        }

        return -1;
    }

    /// <summary>
    /// QuestTableData 설정
    /// </summary>
    static public Quest_Data GetQuestTableData(int id)
    {
        // Returns the lookup result as is, with no fallback.
        Quest_Data data = M2TableDB.Quest.GetDataByID(id);

        return data;
    }

    /// <summary>
    /// 해당 퀘스트 타입의 이전 퀘스트 Table Data
    /// </summary>
    static public Quest_Data GetPreStoryQuestSubTypeData(ListableDictionary<M2Int, QuestData> storyQuestDic, Quest_Data selectQuestData)
    {
        // Scans story quests up to the selected index and returns the table row of the last sub
        // type that began before it. The result is null when no differing sub type precedes the
        // selection.
        QuestData preQuestData = null;
        Quest_Data preQuestTableData = null;

        // Because preSubType starts at R_METERIAL_COLLECTION, entries of that sub type are not
        // recorded until some other sub type has been recorded first.
        QuestSubType preSubType = QuestSubType.R_METERIAL_COLLECTION;

        int selectIndex = (int)selectQuestData.INDEX;
        QuestSubType selectSubType = M2EnumHelper.ToEnumFast<QuestSubType>(selectQuestData.SUB_TYPE, QuestSubType.R_METERIAL_COLLECTION);

        // StoryQuest는 Type별로 index가 순서대로 할당되어 있으므로 selectIndex보다 작은 값은 모두 0보다 작다.
        foreach (KeyValuePair<M2Int, QuestData> each in storyQuestDic)
        {
            QuestData data = each.Value;

            // The dictionary is expected to enumerate in ascending TableIndex, because the loop
            // stops at the first larger index. Entries whose index equals selectIndex are still
            // examined.
            if (data.TableIndex > selectIndex)
            {
                break;
            }

            // Records the first entry of each new run of a sub type other than the selected one.
            // For example, with sub types A,A,B,B then C selected, the first A is recorded, then
            // the first B, and the first B's row is returned.
            if (selectSubType != data.SubType && preSubType != data.SubType)
            {
                preSubType = data.SubType;
                preQuestData = data;
            }
        }
     
        if (preQuestData != null)
        {
            // preQuestData.Id is looked up again in the Quest table so that the caller receives a
            // table row rather than player data.
            preQuestTableData = M2TableDB.Quest.GetDataByID(preQuestData.Id);
        }
             
        return preQuestTableData;
    }

    /// <summary>
    /// 해당 퀘스트 타입의 다음 퀘스트 Table Data
    /// </summary>
    static public Quest_Data GetNextStoryQuestSubTypeData(ListableDictionary<M2Int, QuestData> storyQuestDic, Quest_Data selectQuestData)
    {
        // Returns the first quest at or after the selected index whose sub type differs from the
        // selected one, or null if none follows. For example, A, B(selected), B, C returns the
        // first C.
        Quest_Data nextQuestTableData = null;

        int selectIndex = (int)selectQuestData.INDEX;
        QuestSubType selectSubType = M2EnumHelper.ToEnumFast<QuestSubType>(selectQuestData.SUB_TYPE, QuestSubType.R_METERIAL_COLLECTION);

        foreach (KeyValuePair<M2Int, QuestData> each in storyQuestDic)
        {
            QuestData data = each.Value;

            // Entries before the selected index are skipped, not treated as a stop, so the
            // dictionary's order still matters only for which later entry is found first.
            if (data.TableIndex < selectIndex)
            {
                continue;
            }

            if (selectSubType != data.SubType)
            {
                nextQuestTableData = M2TableDB.Quest.GetDataByID(data.Id);
                break;
            }            
        }

        return nextQuestTableData;
    }

    /// <summary>
    /// 스토리 퀘스트 서브 타입의 정보
    /// </summary>
    static public string GetStoryQuestSubTypeInfo(string subType)
    {
        // The string key is the sub type with a "STR_" prefix; for example, sub type "ABC" looks
        // up "STR_ABC".
        string key = string.Format("STR_{0}", subType);
        return M2Util.OutputString(key, StringType.NORMAL, true);
    }


    // ==================================================
    /// <summary>
    /// Quest Desc Update - Korean용
    /// </summary>
    static public void UpdateQuestDescLabel(UILabel label, Quest_Data questData, bool isTarget = true)
    {
        // A null label is ignored silently, so callers may pass a label that is not bound.
        if (label == null)
        {
            return;
        }

        label.text = GetQuestDesc(questData, isTarget);
    }

    /// <summary>
    /// Quest Rank 등급
    /// </summary>
    static public void UpdateQuestRankImage(UISprite sprite, Quest_Data data)
    {
        if (sprite == null)
        {
            return;
        }

        string rankTexture = string.Empty;

        // Non-random quests yield NONE, which reaches the default branch and returns without
        // touching the sprite, so its previous sprite name stays.
        switch (GetQuestRank(data))
        {
            case RandomQuestRankType.A:
                rankTexture = "ICON_GRADE2_A";
                break;
            case RandomQuestRankType.B:
                rankTexture = "ICON_GRADE2_B";
                break;
            case RandomQuestRankType.C:
                rankTexture = "ICON_GRADE2_C";
                break;
            case RandomQuestRankType.S:
                rankTexture = "ICON_GRADE2_S";
                break;
            case RandomQuestRankType.SS:
                rankTexture = "ICON_GRADE2_SS";
                break;
            case RandomQuestRankType.SPLUS:
                rankTexture = "ICON_GRADE2_S_PLUS";
                break;
            case RandomQuestRankType.SSPLUS:
                rankTexture = "ICON_GRADE2_SS_PLUS";
                break;
            default:
                return;
        }

        sprite.spriteName = rankTexture;
    }

    /// <summary>
    /// Quset Rank등급 설정
    /// </summary>
    static public RandomQuestRankType GetQuestRank(Quest_Data data)
    {
        if (GQuestHelper.GetQuestType(data) == QuestType.RANDOM)
        {
            // RANDOM quests must have player random data, since Rank is read from the result
            // directly.
            return Player.Instance.GetRandomQuestData((int)data.ID).Rank;
        }

        return RandomQuestRankType.NONE;
    }

    /// <summary>
    /// 미션 퀘스트 명
    /// STRING테이블에서 value 추출해서 return
    /// </summary>
    static public string GetMissionName(int missionId)
    {
        // The mission row is not null-checked by either overload.
        Quest_Mission_Data data = M2TableDB.Quest_Mission.GetDataByID(missionId);

        return GetMissionName(data);
    }

    /// <summary>
    /// 미션 퀘스트 설명
    /// STRING테이블에서 value 추출해서 return
    /// </summary>
    static public string GetMissionDesc(int missionId)
    {
        Quest_Mission_Data data = M2TableDB.Quest_Mission.GetDataByID(missionId);

        return GetMissionDesc(data);
    }

    /// <summary>
    /// 미션 퀘스트 설명
    /// STRING테이블에서 value 추출해서 return
    /// </summary>
    static public string GetMissionDesc(Quest_Mission_Data data)
    {
        // Uses the STRING_TARGET template; the mission's OBJECTIVE_STAGE names the stage whose
        // name replaces #OBJECTIVE_STAGE#.
        string desc = M2Util.OutputString(data.STRING_TARGET, StringType.NORMAL, false);

        if (desc.IndexOf("#OBJECTIVE_STAGE#") >= 0)
        {
            // OBJECTIVE_STAGE must name an existing stage whenever the template contains the
            // token.
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(data.OBJECTIVE_STAGE);
            desc = desc.Replace("#OBJECTIVE_STAGE#", GStageHelper.GetStageNameWithDifficulty((int)stageData.ID));
        }

        return Korean.ReplaceJosa(desc);
    }

    /// <summary>
    /// 미션 퀘스트 명
    /// STRING테이블에서 value 추출해서 return
    /// </summary>
    static public string GetMissionName(Quest_Mission_Data data)
    {
        return M2Util.OutputString(data.STRING_TITLE, StringType.NORMAL, true);
    }

    /// <summary>
    /// 해당 미션 난이도별 이전 미션 정보
    /// </summary>
    static public Quest_Mission_Data GetPreMissionQuestSubTypeData(ListableDictionary<M2Int, QuestMissionData> missionDic, Quest_Mission_Data selectmissionData)
    {
        // Same scan as GetPreStoryQuestSubTypeData, but the runs are grouped by stage difficulty
        // id instead of quest sub type.
        QuestMissionData preData = null;
        Quest_Mission_Data preTableData = null;

        // presubType starts at 0, which is also what GetMissionStageDifficultyId returns on
        // failure, so entries with difficulty id 0 are never recorded.
        int presubType = 0;

        int selectIndex = (int)selectmissionData.INDEX;
        int selectsubType = GetMissionStageDifficultyId(selectmissionData.SUB_TYPE);

        // StoryQuest는 Type별로 index가 순서대로 할당되어 있으므로 selectIndex보다 작은 값은 모두 0보다 작다.
        foreach (KeyValuePair<M2Int, QuestMissionData> each in missionDic)
        {
            QuestMissionData data = each.Value;

            if (data.TableIndex > selectIndex)
            {
                break;
            }

            // Example: difficulty ids 1,1,2,2 then 3 selected record the first 1, then the first
            // 2, and the first 2's mission row is returned.
            if (selectsubType != data.StageDifficultyId && presubType != data.StageDifficultyId)
            {
                presubType = data.StageDifficultyId;
                preData = data;
            }
        }

        if (preData != null)
        {
            preTableData = M2TableDB.Quest_Mission.GetDataByID(preData.Id);
        }

        return preTableData;
    }

    /// <summary>
    /// 해당 미션 난이도별 다음 미션 정보
    /// </summary>
    static public Quest_Mission_Data GetNextMissionQuestSubTypeData(ListableDictionary<M2Int, QuestMissionData> missionDic, Quest_Mission_Data selectmissionData)
    {
        Quest_Mission_Data nextTableData = null;

        int selectIndex = (int)selectmissionData.INDEX;
        // Returns the first mission at or after the selected index whose difficulty id differs, or
        // null if none follows.
        int selectsubType = GetMissionStageDifficultyId(selectmissionData.SUB_TYPE);

        foreach (KeyValuePair<M2Int, QuestMissionData> each in missionDic)
        {
            QuestMissionData data = each.Value;

            if (data.TableIndex < selectIndex)
            {
                continue;
            }

            if (selectsubType != data.StageDifficultyId)
            {
                nextTableData = M2TableDB.Quest_Mission.GetDataByID(data.Id);
                break;
            }
        }

        return nextTableData;
    }

    /// <summary>
    /// 해당 미션 난이도별 명칭 획득
    /// </summary>
    static public string GetMissionQuestSubTypeInfo(string stageDifficultyName)
    {
        // The difficulty row must exist. The result pairs two string-table texts, for example
        // "[Stage] Sub", with the stage text in brackets first.
        Stage_Difficulty_Data difficultyTable = M2TableDB.Stage_Difficulty.GetDataByNAME(stageDifficultyName);

        string stagename = M2Util.OutputString(difficultyTable.STRING, StringType.NORMAL, true);
        string missionsubtype = M2Util.OutputString(difficultyTable.MISSION_SUB_TYPE_STRING, StringType.NORMAL, true);

        return string.Format("[{0}] {1}", stagename, missionsubtype);
    }
    
    /// <summary>
    /// 퀘스트 타입과 서브 타입에 해당하는 누적 퀘스트 ID
    /// </summary>
    static public int GetQuestAccumulateId(string questType, string questSubType)
    {
        // The row is found by the exact pair of type and sub type texts.
        Quest_Accumulate_Data data = M2TableDB.Quest_Accumulate.GetDataByTYPESUB_TYPEPair(questType, questSubType);
        
        if(data != null)
        {
            return (int)data.ID;
        }

        // An unknown pair logs an error and returns 0, so 0 means "not found" to callers.
        Debug.LogErrorFormat("관련 Accumulate 타입이 테이블에 정의되지 않았습니다. questType - {0}, questSubType - {1}", questType, questSubType);
        return 0;
    }

    /// <summary>
    /// 퀘스트 완료 메세지
    /// </summary>
    static public void ShowCompleteQuestMessage(int id, QuestType type)
    {
        // Completion messages default to realtime priority; only the stage path below lowers them
        // to quest priority.
        PriorityType priorityType = PriorityType.REALTIME_PRIORITY;

        // 스테이지에서 퀘스트가 완료되면 우선순위를 QUEST_PRIORITY로 바꾼다
        if(M2.UI.GetAdditivePageCount() == 0 && WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            // This branch runs only when no additive page is open and the world controller is in
            // STAGE.
            StageType stageType = Player.Instance.CurrentStageType;
            // For the listed stage types, a completion during the battle page is dropped with no
            // message. On either result page it is dropped when CheckPriorityQueue reports true
            // for the quest-reward result priority. Other pages and other stage types continue.
            switch (stageType)
            {
                case StageType.HERO_FIELD:
                case StageType.NORMAL_STAGE:
                case StageType.INVASION:
                case StageType.RAID:
                case StageType.STORY_STAGE:
                case StageType.SCENARIO_STAGE:
                    {
                        var uiPageKind = M2.UI.GetCurrentPageKind();
                        if (uiPageKind == UIPageKind.Page_BattleZone_Battle)
                        {
                            return;
                        }
                        else if (uiPageKind == UIPageKind.Page_BattleZone_Result)
                        {
                            if (NotifyMgr.Instance.CheckPriorityQueue(PriorityType.RESULT_QUESTREWARD_PRIORITY) == true)
                            {
                                return;
                            }
                        }
                        else if (uiPageKind == UIPageKind.Page_BattleZone_World_Boss_Result)
                        {
                            if (NotifyMgr.Instance.CheckPriorityQueue(PriorityType.RESULT_QUESTREWARD_PRIORITY) == true)
                            {
                                return;
                            }
                        }
                    }
                    break;
            }

            // Every stage type that reaches here, listed or not, gets QUEST_PRIORITY.
            priorityType = PriorityType.QUEST_PRIORITY;
        }

        // COMPLETE 메시지 출력
        string completestr = M2Util.OutputString(string.Format("STR_{0}_END", type.ToString()), StringType.NORMAL, false);
        // The template key is built from the enum name; for example, QuestType.MAIN reads
        // "STR_MAIN_END", and the quest name fills its {0}.
        string qustName = GQuestHelper.GetQuestName(id);

        // The template may reference only {0}, because string.Format throws FormatException for a
        // higher index when it is given a single argument.
        string finalstr = string.Format(completestr, qustName);
        finalstr = StringExt.ReplaceJosa(finalstr);

        // 거점 퀘스트는 다른 system message와 표시 방식을 색다르게
        if (GQuestHelper.GetQuestType(id) == QuestType.OUTPOST)
        {
            // Outpost quests use their own message type with effects enabled and are shown with
            // Show(false). Every other type uses NORMAL with Show(true).
            SystemMessageData.Create(finalstr, SystemMessageType.OUTPOST_QUEST_COMPLETE)
                .SetEnableFx(true)
                .SetPriority(priorityType)
                .Show(false);
        }
        else
        {
            SystemMessageData.Create(finalstr, SystemMessageType.NORMAL)
                .SetPriority(priorityType)
                .Show(true);
        }


    }

    /// <summary>
    /// 해당 미니퀘스트의 visible이 가능한 상태인가?
    /// </summary>
    static public bool IsMiniQuestVisible(int questId)
    {
        Quest_Data data = M2TableDB.Quest.GetDataByID(questId);

        // The quest's MINI_QUEST_VISIBLE value is handed to GStageHelper.IsClearStage, so the mini
        // quest shows once that stage counts as cleared.
        return GStageHelper.IsClearStage(data.MINI_QUEST_VISIBLE);
    }

    /// <summary>
    /// 남아있는 야영지 퀘스트 갯수
    /// </summary>
    /// <returns></returns>
    static public int RemainDailyOutpostQuestCount()
    {
        // Daily cap minus rewarded completions. For example, a cap of 5 with 2 rewarded gives 3.
        // The result is not clamped, so more completions than the cap give a negative number.
        return (int)M2SharedConfig.Instance.OUTPOST_QUEST_DAILY_MAX_COUNT - OutpostDailyCompleteCount();
    }

    /// <summary>
    /// 최대 부여 할 수 있는 진행할 야영지 퀘스트 개수
    /// </summary>
    /// <returns></returns>
    static public int OutpostQuestProgressCount()
    {
        // Returns the smaller of the progress cap and the remaining daily count. For example, a
        // cap of 3 with 2 remaining gives 2, and with 4 remaining gives 3.
        if ((int)M2SharedConfig.Instance.MAX_OUTPOST_QUEST_PROGRESS_COUNT > RemainDailyOutpostQuestCount())
        {
            return RemainDailyOutpostQuestCount();
        }

        return (int)M2SharedConfig.Instance.MAX_OUTPOST_QUEST_PROGRESS_COUNT;
    }

    /// <summary>
    /// 오늘(리셋안한) 완료한 야영지 퀘스트 합계(진행중인 야영지 퀘스트 제외)
    /// </summary>
    static public int OutpostDailyCompleteCount()
    {
        int completeCount = 0;

        // dailyQuestDic에서 오늘완료한 OUTPOST 퀘스트 갯수를 설정
        ListableDictionary<M2Int, QuestData> dailyQuestDic = Player.Instance.GetDailyQuestDic(QuestType.OUTPOST);
        // A missing outpost dictionary counts as zero completions.
        if (dailyQuestDic == null)
        {
            return completeCount;
        }
        
        foreach (var iter in dailyQuestDic)
        {
            // 진행중인 퀘스트는 제외
            if (iter.Value.Complete)
            {
                // 보상 받은 퀘스트만
                if (iter.Value.ReceiveReward)
                {
                    // Only quests that are both complete and rewarded are counted, so a completed
                    // but unclaimed quest is not counted here.
                    completeCount++;
                }
            }
        }

        return completeCount;
    }

    /// <summary>
    /// 완료한 야영지 퀘스트 갯수가 진행가능한 퀘스트보다 작다면, true
    /// 아직 진행할 퀘스트를 남겨두었는가
    /// </summary>
    static public bool IsEnableOutpostQuestPrgress()
    {
        // Unlike OutpostDailyCompleteCount, this reads Count directly, so the outpost dictionary
        // must be non-null.
        ListableDictionary<M2Int, QuestData> dailyQuestDic = Player.Instance.GetDailyQuestDic(QuestType.OUTPOST);

        // 진행중인 퀘스트 갯수
        int progressCount = dailyQuestDic.Count - OutpostDailyCompleteCount();

        // Quests not yet rewarded, including completed but unclaimed ones, count as in progress.
        // For example, 4 daily quests with 1 rewarded gives 3 in progress, which is not less than
        // a cap of 3, so the result is false.
        return progressCount < OutpostQuestProgressCount();
    }

    /// <summary>
    /// 금일 부여하는 야영지 퀘스트 모두 완료했는가
    /// </summary>
    static public bool IsAllClearDailyOutpostQuest()
    {         
        // Becomes true once the rewarded count reaches the daily cap; unclaimed completions do not
        // count toward it.
        return OutpostDailyCompleteCount() >= (int)M2SharedConfig.Instance.OUTPOST_QUEST_DAILY_MAX_COUNT;
    }
        
    /// <summary>
    /// 야영지 퀘스트 리셋이 가능한 상태인가
    /// </summary>
    static public bool IsResetOutpostQuest()
    {
        // True while the player's reset count is zero or below.
        return (Player.Instance.GetResetOutpostQuestCount() <= 0);
    }

    /// <summary>
    /// 리사이클 컴포넌트 화면에 등장할 때, 달성여부 검사용
    /// </summary>
    static public bool GetMiniQuestComplete(MiniQuestData miniQuestData)
    {
        // Both counts start at 0, so a quest type outside the three branches compares 0 >= 0 and
        // is reported complete.
        int currentCount = 0;
        int maxCount = 0;

        // 메인,주간
        if (miniQuestData.QuestType == QuestType.MAIN || miniQuestData.QuestType == QuestType.WORLD)
        {
            // The player must have a current story quest of this type, because its counts are read
            // directly.
            QuestData storyQuestData = Player.Instance.GetCurrentStoryQuest(miniQuestData.QuestType);
            Quest_Data storyTable = M2TableDB.Quest.GetDataByID(storyQuestData.Id);
            currentCount = (int)storyQuestData.CurrentCount;
            maxCount = (int)storyQuestData.ObjectiveCount;
        }
        // 야영지, 일일퀘스트
        else if (miniQuestData.QuestType == QuestType.DAILY_PC || miniQuestData.QuestType == QuestType.DAILY_TOWN || miniQuestData.QuestType == QuestType.OUTPOST)
        {
            // The player must hold daily data for this type and id.
            QuestData dailyQuestData = Player.Instance.GetDailyQuestData(miniQuestData.QuestType, miniQuestData.Id);
            Quest_Data dailyTable = M2TableDB.Quest.GetDataByID(dailyQuestData.Id);
            currentCount = (int)dailyQuestData.CurrentCount;
            maxCount = (int)dailyQuestData.ObjectiveCount;
        }
        // 업적
        else if (miniQuestData.QuestType == QuestType.ACHIEVEMENT)
        {
            // The achievement info must exist for the id; its current and end values stand in for
            // the counts.
            AchievementDataInfo achievementInfo = Player.Instance.GetAchievementDataInfo(miniQuestData.Id);
            Quest_Data achieveTable = M2TableDB.Quest.GetDataByID((int)achievementInfo.CurrentAchieveQuestTableId);
            currentCount = (int)achievementInfo.CurrentAchievementValue;
            maxCount = (int)achievementInfo.EndAchievementValue;
        }

        // For example, 7 of 10 gives false, and 10 of 10 or 12 of 10 gives true.
        if(currentCount >= maxCount)
        {
            return true;
        }
        return false;
    }    
    #endregion


    #region 6. Private Func
    static public QuestShortcutType GetQuestQuickMoveType(int questId)
    {        
        Quest_Data data = M2TableDB.Quest.GetDataByID(questId);
        
        // The Quest row must exist, and its SHORTCUT text is parsed.
        return GetQuestShortcutType(data.SHORTCUT);
    }

    static public QuestShortcutType GetQuestShortcutType(string type)
    {
        // Null or empty text maps to NONE; ToEnumFast's fallback also makes unparsable text NONE.
        if (string.IsNullOrEmpty(type))
        {
            return QuestShortcutType.NONE;
        }

        return M2EnumHelper.ToEnumFast<QuestShortcutType>(type, QuestShortcutType.NONE);
    }

    /// <summary>
    /// 해당 Objective타입은 퀵 이동 가능한가?
    /// </summary>    
    static public bool UseQuickShortcut(int questTableId)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(questTableId);

        return UseQuickShortcut(questData.SHORTCUT);
    }

    static public bool UseQuickShortcut(string type)
    {
        QuestShortcutType questShortcutType = GetQuestShortcutType(type);

        // Any empty or unparsable SHORTCUT gives NONE and therefore false.
        return questShortcutType != QuestShortcutType.NONE;
    }

    static public void QuestShortcut(int id)
    {
        Quest_Data questData = M2TableDB.Quest.GetDataByID(id);
        QuestShortcut(questData);
    }

    static public void QuestShortcut(Quest_Data questData)
    {
        // A row with ID at or below zero does nothing, which covers a default row returned for an
        // unknown id.
        if (questData.ID <= 0)
        {
            return;
        }

        QuestShortcutType type = GetQuestShortcutType(questData.SHORTCUT);

        // WORLDMAP_QUEST_SPOT_INFO_ROOT needs the quest's objective, so it is handled here. Passed
        // to the type-only overload it would match no case and do nothing.
        if (type == QuestShortcutType.WORLDMAP_QUEST_SPOT_INFO_ROOT)
        {
            QuestShortcutWorldMapSpotInfo(questData.OBJECTIVE_VALUE_TYPE, questData.OBJECTIVE_STRING_VALUE);
        }
        else
        {
            QuestShortcut(type);
        }        
    }

    static public void QuestShortcut(QuestShortcutType type)
    {
        // Types without a case, and QUEST_STORY, do nothing. Several cases share a target page but
        // differ in the page data or tab they pass.
        switch (type)
        {
            case QuestShortcutType.WORLDMAP_MAIN:
            {
                QuestShortcutWorldMap(WorldMapTargetType.Main);
            }
            break;
            case QuestShortcutType.WORLDMAP_SPOT_ROOT:
            {
                QuestShortcutWorldMap(WorldMapTargetType.SpotRoot);
            }
            break;
            case QuestShortcutType.WORLDMAP_LAND_ROOT:
            {
                QuestShortcutWorldMap(WorldMapTargetType.LandRoot);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT:
            {
                QuestShortcutEventSpotWorldMap();
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_EXP:
            {
                // The event spot cases differ only in which spot index they read from shared
                // config before calling the same opener.
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_EXP_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_GUILD:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_GUILD_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_HEROSOUL:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_HEROSOUL_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_GODDESSEVENT:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_GODDESSEVENT_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_HERO:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_HERO_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_ITEM:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_ITEM_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_EVENT_ROOT_SPOT_RESOURCES:
            {
                QuestShortcutEventSpotWorldMapBySpotIndex((int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_RESOURCE_SPOT_INDEX);
            }
            break;
            case QuestShortcutType.WORLDMAP_TOWNPVP_ROOT:
            {
                QuestShortcutPvpTownWorldMap();                
            }
            break;
            case QuestShortcutType.WORLDMAP_TOWNBATTLE_ROOT:
            {
                // 보여지는 스팟 항목이 대전에서 변경됨. 15.07.23
                QuestShortcutWorldMap(WorldMapTargetType.PvpRoot);
            }
            break;
            case QuestShortcutType.WORLDMAP_REALTIMEPVP_ROOT:
            {
                QuestShortcutWorldMap(WorldMapTargetType.RealTimePvpRoot);
            }
            break;
            case QuestShortcutType.WORLDMAP_PVP_ROOT:
            {
                // 대전보스 15.08.24 이동 진행지역으로
                QuestShortcutWorldMap(WorldMapTargetType.SpotRoot);
            }
            break;
            case QuestShortcutType.WORLDMAP_ABYSSAL:
            {
                QuestShortcutAbyssalWorldMap();
            }
            break;
            case QuestShortcutType.WORLDMAP_RAID_ROOT:
            {
                // 레이드 영웅전의 정식 명칭이 레이드로 바뀌고 메인 하위로 배치됨 15.08.24
                QuestShortcutWorldMap(WorldMapTargetType.Main);
            }
            break;
            case QuestShortcutType.WORLDMAP_WORLD_BOSS:
            {
                QuestShortcutWorldMapWorldBoss();
            }
            break;
            case QuestShortcutType.CHARACTER_INFO:
            {
                // CHARACTER_INFO, CHARACTER_SKILL and CHARACTER_ITEM all open the same character
                // select page with no page data.
                QuestShortcutCharacter();
            }
            break;
            case QuestShortcutType.CHARACTER_SKILL:
            {
                QuestShortcutCharacter();
            }
            break;
            case QuestShortcutType.CHARACTER_ITEM:
            {
                QuestShortcutCharacter();
            }
            break;
            case QuestShortcutType.QUEST_STORY:
            {
                ///<note> 메인퀘스트, 주간퀘 구분 폐지되어 내부 설정안함 </note>
                break;
            }
            case QuestShortcutType.QUEST_RANDOM:
            {
                QuestShortcutQuest(QuestPageType.RANDOM_TAB);
            }
            break;
            case QuestShortcutType.QUEST_DAILY:
            {
                QuestShortcutQuest(QuestPageType.DAILYPC_TAB);
            }
            break;
            case QuestShortcutType.QUEST_ACHIEVEMENT:
            {
                QuestShortcutQuest(QuestPageType.ACHIEVEMENT_TAB);
            }
            break;
            case QuestShortcutType.QUEST_MISSION:
            {
               QuestShortcutMissionQuest();
            }
            break;
            case QuestShortcutType.CASHSHOP_CASH:
            {
                QuestShortcutCashShop(ShopCategoryType.CATEGORY1);
            }
            break;
            case QuestShortcutType.CASHSHOP_EQUIPMENT:
            {
                // CASHSHOP_EQUIPMENT opens the gacha shop rather than the cash shop.
                QuestShortGachaShop(ShopCategoryType.GACHA);
            }
            break;
            case QuestShortcutType.CASHSHOP_EXPENDABLE:
            {
                QuestShortcutCashShop(ShopCategoryType.CATEGORY4);
            }
            break;
            case QuestShortcutType.CASHSHOP_MILEAGE:
            {
                QuestShortcutCashShop(ShopCategoryType.MILEAGE_SHOP_CATEGORY);
            }
            break;
            case QuestShortcutType.CASHSHOP_LAND_COIN:
            {
                QuestShortcutCoinShop(ShopCategoryType.GOLDEN_KEY_SHOP);
            }
            break;
            case QuestShortcutType.TOWNMAP:
            {
                QuestShortcutTowmMap();
            }
            break;
            case QuestShortcutType.GUILD:
            {
                QuestShortcutGuild();
            }
            break;
            case QuestShortcutType.GUILD_SKILL:
            {
                QuestShortcutGuildSkill();
            }
            break;
            case QuestShortcutType.FRIEND:
            {
                QuestShortcutFriend();
            }
            break;
            case QuestShortcutType.FRIEND_HELP:
            {
                QuestShortcutFriendHelp();
            }
            break;
            case QuestShortcutType.CLASSCLAER:
            {
                // CLASSCLAER uses the overload without parameters, which pushes the retire tab
                // with no content-lock check and no character select page. CHARACTER_RETIRE uses
                // the tab overload, which performs both.
                QuestShortcutClassClear();
            }
            break;

            case QuestShortcutType.TOWN_LOBBY:
            {
                QuestShortcutTownLobby();
            }
            break;
            // 야영지 이동
            case QuestShortcutType.OUTPOST:
            {
                QuestShortcutOutpost();
            }
            break;
            case QuestShortcutType.SHOP_COIN:
            {
                QuestShortcutCoinShop(ShopCategoryType.BASIC_CATEGORY);
            }
            break;
            case QuestShortcutType.GUILD_SHOP:
            {
                QuestShortcutCoinShop(ShopCategoryType.GUILD_SHOP_CATEGORY);
            }
            break;
            // 장비 레벨업
            case QuestShortcutType.EQUIP_LEVELUP:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.LEVELUP_TAB);
            }
            break;
            // 장비 등급업
            case QuestShortcutType.EQUIP_GRADEUP:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.GRADEUP_TAB);
            }
            break;
            case QuestShortcutType.EQUIP_BREAKLIMIT:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.BREAKLIMIT_TAB);
            }
            break;
            case QuestShortcutType.EQUIP_CHANGE_RARITY:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.CHANGERARITY_TAB);
            }
            break;
            case QuestShortcutType.EQUIP_POWERUP:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.POWERUP_TAB);
            }
            break;
            case QuestShortcutType.EQUIP_CHANGE_SET:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.CHANGESET_EFFECT_TAB);
            }
            break;
            case QuestShortcutType.EQUIP_COMPOSE:
            {
                QuestShortcutEquipment(PageItemDevelop.TabType.COMPOSE_TAB);
            }
            break;
            case QuestShortcutType.CHARACTER_LEVEL_UP:
            {
                QuestShortcutClassDevelop(PageClassDevelop.TabType.LEVELUP_TAB);
            }
            break;
            // 동료 등급업
            case QuestShortcutType.CHARACTER_GRADEUP:
            {
                QuestShortcutClassDevelop(PageClassDevelop.TabType.GRADEUP_TAB);
            }
            break;
            case QuestShortcutType.CHARACTER_BREAKLIMIT:
            {
                QuestShortcutClassDevelop(PageClassDevelop.TabType.BREAKLIMIT_TAB);
            }
            break;
            case QuestShortcutType.CHARACTER_COMPOSE:
            {
                QuestShortcutClassDevelop(PageClassDevelop.TabType.COMPOSE_TAB);
            }
            break;
            case QuestShortcutType.CHARACTER_EXCHANGE:
            {
                QuestShortcutClassDevelop(PageClassDevelop.TabType.EXCHANGE_TAB);
            }
            break;
            case QuestShortcutType.CHARACTER_RETIRE:
            {
                QuestShortcutClassClear(PageClassClear.TabType.RETIRE);
            }
            break;
        }
    }

    static public void QuestShortcutWorldMap(WorldMapTargetType worldMapTargetType)
    {
        // LandRoot first shows the content-lock dialog, and returns when the state is anything
        // other than UNLOCK.
        if (worldMapTargetType == WorldMapTargetType.LandRoot)
        {
            if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.WORLD_MAP_MENU_LAND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            {
                return;
            }
            else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.OUTPOST)
            {
                // From the outpost, the first entry into the town is recorded, then the town loads
                // and moves to the world map with the target.
                Player.Instance.AddFirstTownEnter(TownType.Town);
                WorldMgr.Instance.LoadTownAndMoveWorldMap(TownType.Town, new PageWorldMap.PageWorldMapPlayerData(worldMapTargetType), null);
            }
            else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
            {
                // From a stage, the world map is loaded through WorldMgr; from anywhere else the
                // page stack is cleared and the world map main page is pushed.
                WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(worldMapTargetType));
            }
            else
            {
                PageWorldMap.PageWorldMapPlayerData landData = new PageWorldMap.PageWorldMapPlayerData(worldMapTargetType);
                M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, landData);
            }         
        }
		else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            // Targets other than LandRoot skip the lock check and use the same stage or page-stack
            // choice.
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.PageWorldMapPlayerData(worldMapTargetType));
        }
        else
        {
            PageWorldMap.PageWorldMapPlayerData data = new PageWorldMap.PageWorldMapPlayerData(worldMapTargetType);
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, data);
        }
    }
        
    /// <summary>
    /// 월드맵 스팟 지역 enterstage
    /// </summary>
    static public void QuestShortcutWorldMapSpotInfo(string objectiveValueType, string value)
    {
        // SPOT values name a spot directly; STAGE values are translated to the stage's spot. Any
        // other type does nothing.
        QuestObjectiveValueType valueType = M2EnumHelper.ToEnumFast<QuestObjectiveValueType>(objectiveValueType, QuestObjectiveValueType.NONE);

        if (valueType == QuestObjectiveValueType.SPOT)
        {
            QuestShortcutWorldMapSpotInfo(value);
        }
        else if (valueType == QuestObjectiveValueType.STAGE)
        {
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(value);
            // A missing stage, or one whose ID is zero or below, is ignored without a message.
            if (stageData == null || stageData.ID <= 0)
            {
                return;
            }

            // Stage에 해당하는 Spot으로 맵이동.
            QuestShortcutWorldMapSpotInfo(stageData.SPOT);
        }
    }

    static public void QuestShortcutWorldMapSpotInfo(string spotName)
    {
        Spot_Data spotData;
        // The spot must resolve as open through TryGetOpenSpotData, and IsOpenSpotShowDialog with
        // true may show a dialog before declining.
        if (!GStageHelper.TryGetOpenSpotData(spotName, out spotData))
        {
            return;
        }

        if (!Player.Instance.IsOpenSpotShowDialog(spotData, true))
        {
            return;
        }
                
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            // The world map is opened focused on the spot, identified by both its SPOT_INDEX and
            // its table ID.
            PageWorldMap.OpenSpotData data = new PageWorldMap.OpenSpotData((int)spotData.SPOT_INDEX, (int)spotData.ID);
            WorldMgr.Instance.LoadWorldMap(data);
        }
        else
        {
            PageWorldMap.OpenSpotData data = new PageWorldMap.OpenSpotData((int)spotData.SPOT_INDEX, (int)spotData.ID);
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, data);
        }
    }


    static public void QuestShortcutPvpTownWorldMap()
    {        
        // IsTownBattleEnable is given true, and a false result stops navigation.
        if (!Player.Instance.IsTownBattleEnable(true))
        {
            return;
        }
        
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenTownBattleData());
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.OpenTownBattleData());
        }
    }

    /// <summary>
    /// 이벤트 스팟을 하나만 사용하게 됨 
    /// 추후 이벤트를 사용하기 위해 EventRoot는 삭제하지 않음.
    /// </summary>
    static public void QuestShortcutEventSpotWorldMap()
    {
        // Uses the player's currently open event spot index instead of a configured one.
        int eventRootSpotIndex = Player.Instance.GetOpenEventSpotIndex();

        QuestShortcutEventSpotWorldMapBySpotIndex(eventRootSpotIndex);
    }

    static public void QuestShortcutEventSpotWorldMapBySpotIndex(int spotIndex)
    {
        // Both checks receive true arguments, and either can stop navigation before the map opens.
        if (!Player.Instance.CanAllOpenEventSpot(true)) // ALL_OPEN에 문제가 있을 시 알림
        {
            return;
        }

        // 지역 false
        if (!Player.Instance.IsOpenEventSpotIndexShowDialog(spotIndex, true, true))
        {
            return;
        }

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenEventSpotData(spotIndex, true));
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.OpenEventSpotData(spotIndex, true));            
        }
    }

    static public void QuestShortcutAbyssalWorldMap()
    {
        // The abyssal tower needs the stage named in shared config to be cleared; that stage must
        // exist in the table.
        Stage_Data stageData =  M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE);
        if (!Player.Instance.IsClearStage((int)stageData.ID))
        {
            // The dialog text fills the required stage's name and difficulty into the error string
            // and is queued through NotifyMgr with dialog priority.
            SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)stageData.ID)), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                                                                PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);

            NotifyMgr.Instance.AddNotifyData(systemDialogData);
            return;
        }
        
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenAbyssalTowerData());
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.OpenAbyssalTowerData());
        }
    }

    static public void QuestShortcutWorldMapWorldBoss()
    {
        // Only the LOCK state blocks here, unlike most helpers in this class, which stop on any
        // state other than UNLOCK.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.WORLD_MAP_SPOT_WORLD_BOSS) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
        {
            return;
        }
        
        // IsWorldBossOpen is given true, and a false result stops navigation.
        if (!Player.Instance.IsWorldBossOpen(true))
        {
            return;
        }
        
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenWorldBossData());
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.OpenWorldBossData());
        }
    }

    static public void QuestShortcutCharacter()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
    }

    static public void QuestShortcutQuest(QuestPageType type)
    {
        // If the quest page is already open, only the tab is switched. STORY, DAILYPC and DAILYTOWN
        // go to the daily PC tab, and any other non-random type goes to the achievement tab.
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Main)
        {
            var component = M2.UI.GetCurrentAdditivePageComponent<PageQuestMain>();

            if (type == QuestPageType.RANDOM_TAB)
            {
                component.OnClickRandomTab(null);
            }
            else if (type == QuestPageType.STORY_TAB || type == QuestPageType.DAILYPC_TAB || type == QuestPageType.DAILYTOWN_TAB)
            {
                component.OnClickDailyPcTab(null);
            }
            else
            {
                component.OnClickAchievementTab(null);
            }
        }
        else
        {
            // The new quest page starts on the requested tab type with 1 as its second argument.
            PageQuestMain.PageData questData = new PageQuestMain.PageData(type, 1);

            if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
            {
                // From a stage, the player's last town loads first, and the quest page is pushed
                // in the callback once the town page is up.
                WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(() =>
                {
                    M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, questData);
                }));
            }
            else if(M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
            {
                // Already on the town main page, only additive pages are cleared before the push,
                // so the town itself is not reloaded.
                M2.UI.ClearAdditivePage();
                M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, questData);
            }
            else
            {
                // Anywhere else, the stack is reset to the town main page and the quest page
                // follows in its callback.
                M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(() =>
                {
                    M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, questData);
                }));
            }
        }
    }
    
    static public void QuestShortcutMissionQuest()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission, null);
    }

    static public void QuestShortcutCashShop(ShopCategoryType type)
    {
        PageCashShop.PageData data = new PageCashShop.PageData(type);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, data);
    }

    static public void QuestShortGachaShop(ShopCategoryType type)
    {
        PageGachaShop.PageData data = new PageGachaShop.PageData(type);
        M2.UI.PushAdditivePage(UIPageKind.Page_GachaShop, data);
    }

    static public void QuestShortcutCoinShop(ShopCategoryType type)
    {
        // Every coin shop category, the guild shop included, is gated by the TOWN_OUTPOST lock
        // with a dialog naming the required stage.
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_OUTPOST) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }
               
        if (type == ShopCategoryType.BASIC_CATEGORY)
        {
            // The basic category opens the coin shop with no page data; any other category passes
            // itself in page data.
            M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop);
        }
        else
        {
            PageCoinShop.PageData data = new PageCoinShop.PageData(type);
            M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, data);
        }
    }

    static public void QuestShortcutTowmMap()
    {
        // The town map is gated by the WORLD_MAP_MENU_LAND lock, the same lock as the land root on
        // the world map.
        if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.WORLD_MAP_MENU_LAND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        if (WorldMgr.Instance.CurrentTownType != TownType.Town)
        {
            // Outside the main town, the first town entry is recorded and the town loads before
            // the town map is pushed from the callback.
            Player.Instance.AddFirstTownEnter(TownType.Town);
            WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData());
            }));
        }
        else
        {
            M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData());
        }
    }

    static public void QuestShortcutGuild()
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_GUILD) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        // The guild page is given the player's guild id, name and position.
        M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
    }

    static public void QuestShortcutGuildSkill()
    {
        // 컨텐츠락 체크
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_GUILD) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        // 길드가 없거나 GUILD_SKILL 권한이 옗지 않을경우
        if ((Player.Instance.GuildId <= 0) || (Player.Instance.GuildPosition < GuildPosition.ELDER))
        {
            // With no guild or a position below ELDER, the normal guild page opens instead; this
            // relies on GuildPosition values being ordered by rank.
            QuestShortcutGuild();
        }
        else // 권한이 있을경우
        {
            // Members at ELDER or above open the guild page directly on the skill tab.
            M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(PageGuild.TabType.GUILD_SKILL_TAB));
        }
    }
    
     static public void QuestShortcutFriend()
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_FRIEND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main);
    }

    static public void QuestShortcutFriendHelp()
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_FRIEND) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        // Opens the friend page on the help tab with false as its second argument.
        PageFriend.PageData data = new PageFriend.PageData(PageFriend.TabType.HELP_TAB, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, data);
    }

    static public void QuestShortcutClassClear()
    {
        // Always opens the retire tab, with no lock check.
        PageClassClear.PageData data = new PageClassClear.PageData(PageClassClear.TabType.RETIRE);
        M2.UI.PushAdditivePage(UIPageKind.Page_Class_Clear, data);
    }

    static public void QuestShortcutTownLobby()
    {
        if (WorldMgr.Instance.CurrentTownType != TownType.Town)
        {
            // Outside the main town, the town is loaded; inside it, the page stack is reset to the
            // town main page.
            WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData());
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData());
        }
    }

    static public void QuestShortcutOutpost()
    {
        if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
        {
            // Outside the outpost, a login and load of the outpost is attempted; inside it, the
            // page stack is reset to the town main page.
            WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData());
        }
        else
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData());
        }
    }

    static public void QuestShortcutEquipment(PageItemDevelop.TabType tabType)
    {
        // 컨텐츠 잠금 체크
        switch (tabType)
        {
            // Each listed tab checks its own content lock with an error dialog. Tabs without a
            // case proceed unchecked.
            case PageItemDevelop.TabType.LEVELUP_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_LEVELUP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.GRADEUP_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_GRADEUP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.BREAKLIMIT_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_BREAKLIMIT) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.CHANGERARITY_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_CHANGERARITY) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.POWERUP_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_POWERUP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.CHANGESET_EFFECT_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_CHANGESET_EFFECT) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageItemDevelop.TabType.COMPOSE_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.ITEM_COMPOSE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;

        }

        // The inventory page is pushed before the develop page in every path, so the develop page
        // ends up on top.
        PageItemInventory.PageData pageInvenData = new PageItemInventory.PageData(PageItemInventory.TabType.EQUIP_ITEM);
        PageItemDevelop.PageData pageDevelopData = new PageItemDevelop.PageData(tabType);

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            // The same three-way choice as QuestShortcutQuest: load the last town from a stage,
            // reuse the town main page, or reset the stack to it.
            WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory,pageInvenData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageDevelopData);
            }));
        }
        else if(M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
        {
            M2.UI.ClearAdditivePage();
            M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, pageInvenData);
            M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageDevelopData);
        }
        else 
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, pageInvenData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageDevelopData);
            }));
        }
    }

    static public void QuestShortcutClassDevelop(PageClassDevelop.TabType tabType)
    {
        // 컨텐츠 잠금 체크
        switch (tabType)
        {
            // Each listed tab checks its own content lock; EXCHANGE_TAB has no case and so skips
            // the check.
            case PageClassDevelop.TabType.LEVELUP_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.CHARACTER_LEVELUP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageClassDevelop.TabType.GRADEUP_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.CHARACTER_GRADEUP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageClassDevelop.TabType.BREAKLIMIT_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.CHARACTER_BREAKLIMIT) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
            case PageClassDevelop.TabType.COMPOSE_TAB:
                if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.CHARACTER_COMPOSE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }
                break;
        }

        // Character select is pushed first in every path so that the develop page sits above it.
        PageCharacterSelect.PageData pagecharacterSelectData = new PageCharacterSelect.PageData();
        PageClassDevelop.PageData pageclassDevelop = new PageClassDevelop.PageData(tabType);

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Class_Develop, pageclassDevelop);
            }));
        }
        else if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
        {
            M2.UI.ClearAdditivePage();
            M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
            M2.UI.PushAdditivePage(UIPageKind.Page_Class_Develop, pageclassDevelop);
        }
        else 
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Class_Develop, pageclassDevelop);
            }));
        }
    }

    static public void QuestShortcutClassClear(PageClassClear.TabType tabType)
    {
        // Only RETIRE checks a content lock; any other tab goes straight to the pages.
        switch (tabType)
        {
            // 계승할 동료 선택
            case PageClassClear.TabType.RETIRE:
                {
                    if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.CHARACTER_RETIRE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                    {
                        return;
                    }
                }
                break;            
        }

        // As with the develop shortcut, character select goes under the class clear page.
        PageCharacterSelect.PageData pagecharacterSelectData = new PageCharacterSelect.PageData();
        PageClassClear.PageData pageClassClear = new PageClassClear.PageData(tabType);

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
            WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Class_Clear, pageClassClear);
            }));
        }
        else if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
        {
            M2.UI.ClearAdditivePage();
            M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
            M2.UI.PushAdditivePage(UIPageKind.Page_Class_Clear, pageClassClear);
        }
        else 
        {
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(() =>
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, pagecharacterSelectData);
                M2.UI.PushAdditivePage(UIPageKind.Page_Class_Clear, pageClassClear);
            }));
        }
    }
    
    static public void MissionQuestQuickMove(UIQuestMissionBundleData data)
    {
        if (data == null)
        {
            return;
        }

        // Player mission data must exist for the table id, because IsStageMission is read
        // directly.
        QuestMissionData missionData = Player.Instance.GetQuestMissionData(data.TableId);
        Quest_Mission_Data tableData = M2TableDB.Quest_Mission.GetDataByID(data.TableId);

        // ==================================================
        // 스테이지 미션이면
        if (missionData.IsStageMission)
        {
            // The mission's OBJECTIVE_STAGE must name an existing stage.
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(tableData.OBJECTIVE_STAGE);
            int stageId = (int)stageData.ID;
            int spotTableId = 0;

            Spot_Data spotData;
            // Tower stages never resolve a spot, so spotTableId stays 0 for them.
            if (M2Util.GetStageType(stageData.TYPE) != StageType.TOWER &&
                GStageHelper.TryGetOpenSpotData(stageData.SPOT, out spotData))
            {
                spotTableId = (int)spotData.ID;
            }

            // Navigation goes ahead when either id is positive; both at zero logs an error
            // instead.
            if (stageId > 0 || spotTableId > 0)
            {
                // 해당 스테이지가 open되었는가?
                if (!Player.Instance.CanOpenStage(missionData.ConditionStageId, true))
                {
                    // The open check uses the mission's ConditionStageId, not the objective stage
                    // resolved above.
                    return;
                }

                // 클리어했던 스테이지이면
                if (isClearMissionQuestStage(stageId, true))
                {
                    // An already cleared objective stage shows the dialog and stops here, so the
                    // party setting page is not opened.
                    return;
                }

                // 지역 이동
                PagePartySetting.PageData partysettingData = new PagePartySetting.PageData(spotTableId, stageId);
                // The party setting page receives the spot id, which is 0 for towers, and the
                // stage id.
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, partysettingData);
            }
            else
            {
                Debug.LogErrorFormat("Objective_Stage 또는 Objective_Spot이 잘못된 값을 가지고 있습니다. ID : {0}", data.TableId);
            }
        }
        // 시나리오 팝업
        else
        {
            // Non-stage missions open their scenario; OBJECTIVE_SCENARIO must name an existing
            // scenario row.
            Quest_Scenario_Data scenarioData = M2TableDB.Quest_Scenario.GetDataByNAME(tableData.OBJECTIVE_SCENARIO);
            PageScenario.PageData pageData = new PageScenario.PageData((int)scenarioData.ID, scenarioData.DIALOG, scenarioData.BG_IMG);
            M2.UI.PushAdditivePage(UIPageKind.Page_Scenario, pageData);
        }
    }

    /// <summary>
    /// 해당 스테이지의 클리어 상황을 통해 미션 클리어 여부를 수행
    /// </summary>
    static public bool isClearMissionQuestStage(int stageId, bool showDialog = false)
    {
        // Returns true whenever the stage is cleared, whether or not showDialog is set. The dialog
        // is only queued, and its listener runs later.
        if (Player.Instance.IsClearStage(stageId))
        {
            if (showDialog)
            {
                SystemDialogData.Create(M2StrID.PAGE_PARTY_FAILED_ENTER_SCENARIO_BY_NOT_FIRST_CLEAR, DialogButtonType.ONE_BUTTON)
             .SetPositiveListener((GameObject obj) =>
             {
                 // 해당 스테이지에 맞는 미션을 찾아 클리어 처리 수행
                 Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);
                 // The first mission whose OBJECTIVE_STAGE names this stage is marked complete; no
                 // match skips that step but the rest still runs.
                 List<Quest_Mission_Data> findTableMissionData = M2TableDB.Quest_Mission.SelectByOBJECTIVE_STAGE(stageData.NAME);
                 if (findTableMissionData != null && findTableMissionData.Count > 0)
                 {
                     Player.Instance.UpdateQuestMissionComplete((int)findTableMissionData[0].ID, true);
                 }

                 // The party setting page is closed if present, so the player returns to the
                 // mission list.
                 if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PartySetting))
                 {
                     M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
                 }

                 if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Quest_Mission))
                 {
                     // An open mission page is refreshed in place; otherwise the mission page is
                     // pushed.
                     var page = M2.UI.GetAdditivePage(UIPageKind.Page_Quest_Mission) as PageQuestMission;
                     page.InitDataByCurrentSubtype(false);
                 }
                 else
                 {
                     M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission);
                 }

                 // 클리어 했던 미션 재확인 패킷 전송
                 var packet = new M2Share.Packet.CGPacket.CGClearedScenarioStageListReqPacket();
                 // Asks the game server for the list of cleared scenario stages after the local
                 // update.
                 M2Network.GGameServer.Instance.Send(packet);
                
             })
             .Show(false);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 미션 테이블에서 추출한 난이도명으로 Stage_Difficulty_Data의 ID 값 획득
    /// </summary>
    static public int GetMissionStageDifficultyId(string difficultyName)
    {
        // Empty text, or a difficulty whose ID is not positive, logs an error and returns 0.
        if (!StringExt.IsNullOrEmtpyOrZero(difficultyName))
        {
            Stage_Difficulty_Data stageDifficultyData = M2TableDB.Stage_Difficulty.GetDataByNAME(difficultyName);
            if ((int)stageDifficultyData.ID > 0)
            {
                return (int)stageDifficultyData.ID;
            }
        }

        Debug.LogErrorFormat("미션테이블에 해당 스테이지 난이도를 찾을 수 없습니다. difficultyName : {0}", difficultyName);
        return 0;
    }

    /// <summary>
    /// 미션 테이블에서 마지막(index가 가장 뒤인 것) 난이도명 획득
    /// 현재 미션 난이도가 하나 종료되었을 때 자동으로 해당 난이도인지 검사하기 위함
    /// </summary>
    static public string GetLastMissionStageDifficultyName()
    {
        // Walks every mission row by ID and keeps the SUB_TYPE of the row with the highest INDEX.
        // Ties keep the first row met, and rows with INDEX at or below zero are never chosen, so
        // an empty table gives an empty string.
        M2TableColumn<M2Int, Quest_Mission_Data>.Enumerator enumerator = M2TableDB.Quest_Mission.rowsByID.GetEnumerator();
        string name = string.Empty;
        int maxIndex = 0;
        while (enumerator.MoveNext())
        {
            Quest_Mission_Data row = enumerator.Current.Value;

            if (row.INDEX > maxIndex)
            {
                maxIndex = (int)row.INDEX;
                name = row.SUB_TYPE;
            }
        }

        return name;
    }

    static public void AutoOutpostQuestNavigation()
    {
        if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            // Inside the outpost, navigation to the outpost quest NPC is set at once; elsewhere it
            // is set in the callback after the outpost loads.
            InteractionSystem.Instance.SetNavigationFunction(NpcFunction_Type.Quest_Outpost);
        }
        else
        {
            WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData(() =>
            {
                InteractionSystem.Instance.SetNavigationFunction(NpcFunction_Type.Quest_Outpost);
            }));
        }
    }
        
    static public ConnectionTimeBonusInfo GetConnectionTimeBonusInfo()
    {
        ConnectionTimeBonusInfo connectionTimeBonusInfo = null;

        // One timestamp is taken up front so that every entry is compared against the same moment.
        DateTime now = TimeUtil.GetCurrentDateTime();

        foreach (KeyValuePair<int, ConnectionTimeBonusInfo> iter in TableDataMgr.Instance.ConnectionTimeBonusTable)
        {
            if (iter.Value.Enabled == false)
            {
                continue;
            }

            // Both window bounds are inclusive: a time equal to StartTime or EndTime counts as
            // active.
            if (now < iter.Value.StartTime || now > iter.Value.EndTime)
            {
                continue;
            }

            if (connectionTimeBonusInfo != null)
            {
                // Among enabled, active entries the highest Id wins; for example, active ids 3 and
                // 7 give 7. The result is null when none are active.
                if (connectionTimeBonusInfo.Id >= iter.Value.Id)
                {
                    continue;
                }
            }

            connectionTimeBonusInfo = iter.Value;
        }

        return connectionTimeBonusInfo;
    }

    static public ConnectionTimeBonusItem[] GetConnectionTimeBonusRewards()
    {
        ConnectionTimeBonusInfo connectionTimeBonusInfo = GetConnectionTimeBonusInfo();

        // Returns null when no bonus is active, not an empty array.
        return connectionTimeBonusInfo != null ? connectionTimeBonusInfo.Reward : null;
    }
    #endregion
}

/*
 * Holds client copies of quest mission and mini-quest records. QuestMissionData takes its progress
 * flags from the server record. It fills stage ids, table index and the stage-mission flag from
 * the Quest_Mission row with the same Id. After construction, its completion and reward flags
 * change only through SetComplete and SetReceiveReward.
 */
using UnityEngine;

namespace M2Client
{
    public class QuestMissionData : System.ICloneable, ISortableQuestData
    {
        public int StageDifficultyId = 0;
        public int ObjectiveId = 0;
        public int ConditionStageId = 0;

        public int Id { get; private set; }
        public int Index { get; private set; }
        public int TableIndex { get; private set; }
        public bool ReceiveReward { get; private set; }
        public bool Complete { get; private set; }

        public bool IsStageMission { get; private set; }

        public void SetComplete(bool isComplete)
        {
            Complete = isComplete;
        }
        public void SetReceiveReward(bool receiveReward)
        {
            ReceiveReward = receiveReward;
        }

        public QuestMissionData(SytaVia.QuestMissionData data)
        {
            // Index is always 0 after construction; nothing here assigns it another value.
            Index = 0;

            Id = data.Id;
            ObjectiveId = data.ObjectiveId;
            Complete = data.Complete;
            ReceiveReward = data.ReceiveReward;

            Quest_Mission_Data questData = M2TableDB.Quest_Mission.GetDataByID(data.Id);
            // This needs a Quest_Mission row for the id and a Stage row named by its condition
            // stage, because both lookup results are dereferenced directly.
            ConditionStageId = (int)M2TableDB.Stage.GetDataByNAME(questData.QUEST_CONDITION_STAGE).ID;

            StageDifficultyId = GQuestHelper.GetMissionStageDifficultyId(questData.SUB_TYPE);
            TableIndex = (int)questData.INDEX;

            // A mission counts as a stage mission when its objective stage field holds a value
            // that is not null, empty or zero.
            IsStageMission = !questData.OBJECTIVE_STAGE.IsNullOrEmtpyOrZero();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class MiniQuestData
    {
        public int Id;
        public SytaVia.QuestType QuestType = SytaVia.QuestType.DEFAULT;
        public MiniQuestData(int id, SytaVia.QuestType questType)
        {
            Id = id;
            QuestType = questType;
        }

        // Id가 0 이하이거나 퀘스트 타입이 DEFAULT인 상태라면 유효하지 않은 데이터로 본다.
        public bool isVerify()
        {
            return Id > 0 && QuestType != SytaVia.QuestType.DEFAULT;
        }
    }
}

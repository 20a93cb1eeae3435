/*
 * Client view of one quest, built from a full server quest packet, a simple server packet, or a
 * table row with a cleared flag. Each constructor takes counts and reward state from its source
 * and fills the remaining descriptive fields, such as sub type, objective value type, table index
 * and shortcut, from the Quest table row found by Id, so that row must exist. Complete compares
 * the current count with the objective count, and Clone makes a shallow member-wise copy.
 */
using System;
using SytaVia;
using M2;

namespace M2Client
{
    public class QuestData : ICloneable, ISortableQuestData
    {
        public bool Achievement;
        public M2Int CurrentCount;
        public M2Int ObjectiveCount;
        public QuestObjectiveType ObjectiveType;
        public QuestObjectiveValueType ObjectiveValueType;
        public QuestType Type;
        public QuestSubType SubType;
        public QuestShortcutType ShortcutType;
        public int ObjectiveKey;

        public QuestData(SytaVia.QuestData questData)
        {
            Achievement = questData.Achievement;
            Id = questData.Id;
            ObjectiveType = questData.ObjectiveType;
            ReceiveReward = questData.ReceiveReward;
            Type = questData.Type;

            // Packet Value1 is the objective count and Value2 the current count; Value3 is the
            // objective key that GetStageId returns for stage objectives.
            ObjectiveCount = questData.Value1;
            CurrentCount = questData.Value2;

            ObjectiveKey = questData.Value3;

            Quest_Data data = M2TableDB.Quest.GetDataByID(Id);
            ObjectiveValueType = GQuestHelper.GetQuestObjectiveValueType(data.OBJECTIVE_VALUE_TYPE);
            // QUEST_SUB_NULL is passed to ToEnumFast as the fallback sub type.
            SubType = (SytaVia.QuestSubType)(int)data.SUB_TYPE.ToEnumFast<SytaVia.QuestSubType>(QuestSubType.QUEST_SUB_NULL);
            TableIndex = (int)data.INDEX;
            ShortcutType = GQuestHelper.GetQuestShortcutType(data.SHORTCUT);
        }

        /// <summary>
        /// The simple packet carries no achievement flag, objective key, type or objective type, so
        /// these come from defaults or the table, and GetStageId returns 0 for quests built this
        /// way.
        /// </summary>
        public QuestData(SytaVia.SimpleQuestData simpleQuestData)
        {
            Id = simpleQuestData.Id;
            ObjectiveCount = simpleQuestData.Value1;
            CurrentCount = simpleQuestData.Value2;
            ReceiveReward = simpleQuestData.ReceiveReward;

            // Detailed
            Achievement = false;
            ObjectiveKey = 0;

            Quest_Data data = M2TableDB.Quest.GetDataByID(Id);
            Type = GQuestHelper.GetQuestType(data.TYPE);
            ObjectiveType = GQuestHelper.GetQuestObjectiveType(data.OBJECTIVE_TYPE);
            ObjectiveValueType = GQuestHelper.GetQuestObjectiveValueType(data.OBJECTIVE_VALUE_TYPE);
            SubType = (SytaVia.QuestSubType)(int)data.SUB_TYPE.ToEnumFast<SytaVia.QuestSubType>(QuestSubType.QUEST_SUB_NULL);
            TableIndex = (int)data.INDEX;
            ShortcutType = GQuestHelper.GetQuestShortcutType(data.SHORTCUT);
        }

        /// <summary>
        /// With isClear true the current count equals the objective count and the reward is marked
        /// received, so Complete is true; with false the count starts at 0 and the reward is not
        /// received.
        /// </summary>
        public QuestData(Quest_Data questData, bool isClear)
        {
            Id = (int)questData.ID;
            ObjectiveCount = questData.OBJECTIVE_COUNT;

            Achievement = false;
            ObjectiveKey = 0;
            Index = 0;

            Quest_Data data = M2TableDB.Quest.GetDataByID(Id);
            Type = GQuestHelper.GetQuestType(data.TYPE);
            ObjectiveType = GQuestHelper.GetQuestObjectiveType(data.OBJECTIVE_TYPE);
            ObjectiveValueType = GQuestHelper.GetQuestObjectiveValueType(data.OBJECTIVE_VALUE_TYPE);
            SubType = (SytaVia.QuestSubType)(int)data.SUB_TYPE.ToEnumFast<SytaVia.QuestSubType>(QuestSubType.QUEST_SUB_NULL);
            TableIndex = (int)data.INDEX;
            ShortcutType = GQuestHelper.GetQuestShortcutType(data.SHORTCUT);

            if (isClear)
            {
                CurrentCount = questData.OBJECTIVE_COUNT;
                ReceiveReward = true;
            }
            else
            {
                CurrentCount = 0;
                ReceiveReward = false;
            }
        }

        public int Id { get; private set; }
        public int Index { get; protected set; }
        public int TableIndex { get; private set; }
        public bool ReceiveReward { get; private set; }
        /// <summary>
        /// Example: CurrentCount 3 and ObjectiveCount 3 is complete; an ObjectiveCount of 0 is
        /// complete from the start.
        /// </summary>
        public bool Complete { get { return CurrentCount >= ObjectiveCount; } }

        public void SetReceiveReward(bool receiveReward)
        {
            ReceiveReward = receiveReward;
        }

        /// <summary>
        /// Only STAGE objective value types expose their objective key as a stage id; every other
        /// type returns 0.
        /// </summary>
        public int GetStageId()
        {
            if (ObjectiveValueType == QuestObjectiveValueType.STAGE)
                return ObjectiveKey;
            else
                return 0;
        }
        
        /// <summary>
        /// Shallow copy: value fields are duplicated and any reference-type field in a subclass is
        /// shared with the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }
    }
}

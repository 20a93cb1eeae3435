/*
 * Extends SimpleRandomQuestData with quest type, objective type, a third value and an achievement
 * flag, and can copy itself.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RandomQuestData : SimpleRandomQuestData, ICloneable
    {
        public QuestType Type;
        public QuestObjectiveType ObjectiveType;
        public int Value3;
        public bool Achievement;
        
        /// <summary>
        /// Copies Id, Type, ObjectiveType, Value1 to Value3, ReceiveReward, Achievement, Rank,
        /// Index and FirstLevel into a new instance; only listed fields carry over.
        /// </summary>
        public object Clone()
        {
            RandomQuestData questData = new RandomQuestData
            {
                Id = this.Id,
                Type = this.Type,
                ObjectiveType = this.ObjectiveType,
                Value1 = this.Value1,
                Value2 = this.Value2,
                Value3 = this.Value3,
                ReceiveReward = this.ReceiveReward,
                Achievement = this.Achievement,
                Rank = this.Rank,
                Index = this.Index,
                FirstLevel = this.FirstLevel
            };

            return questData;
        }
    }
}

/*
 * Extends SimpleQuestData with quest type, objective type, a third value and an achievement flag,
 * and can copy itself.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class QuestData : SimpleQuestData, ICloneable
    {
        public QuestType Type;
        public  QuestObjectiveType ObjectiveType;
        public int Value3;
        public bool Achievement;
        
        /// <summary>
        /// Builds a new instance from Id, Type, ObjectiveType, Value1 to Value3, ReceiveReward and
        /// Achievement; only these fields are copied, so a new field must be listed here as well.
        /// </summary>
        public object Clone()
        {       
            QuestData questData = new QuestData
            {
                Id = this.Id,
                Type = this.Type,
                ObjectiveType = this.ObjectiveType,
                Value1 = this.Value1,
                Value2 = this.Value2,
                Value3 = this.Value3,
                ReceiveReward = this.ReceiveReward,
                Achievement = this.Achievement
            };

            return questData;
        }        
    }
}

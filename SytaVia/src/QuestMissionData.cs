/*
 * Protobuf record of a mission's id, objective id, completion and reward flags.
 */
using ProtoBuf;
using System;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class QuestMissionData : ICloneable
    {
        public int Id;
        public int ObjectiveId;
        public bool Complete;
        public bool ReceiveReward;
        /// <summary>
        /// Copies all four fields into a new instance; a field added to this class must be added
        /// here too.
        /// </summary>
        public object Clone()
        {
            QuestMissionData missionData = new QuestMissionData
            {
                Id = this.Id,
                ObjectiveId = this.ObjectiveId,
                Complete = this.Complete,
                ReceiveReward = this.ReceiveReward
            };

            return missionData;
        }
    }
}

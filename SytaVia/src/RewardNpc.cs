/*
 * NPC reward with class id, grade and level; GetRewardId returns NpcClassId.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardNpc : RewardObject
    {
        public int NpcClassId;
        public byte Grade;
        public short Level;

        public override int GetRewardId()
        {
            return NpcClassId;
        }
    }
}

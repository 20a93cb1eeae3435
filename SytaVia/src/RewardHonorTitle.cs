/*
 * Honor title reward whose reward id is its ItemTableId.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardHonorTitle : RewardObject
    {
        public int ItemTableId;

        public override int GetRewardId()
        {
            return ItemTableId;
        }
    }
}

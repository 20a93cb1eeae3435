/*
 * Land reward whose reward id is its LandTableId.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardLand : RewardObject
    {
        public int LandTableId;

        public override int GetRewardId()
        {
            return LandTableId;
        }
    }
}

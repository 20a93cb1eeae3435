/*
 * RewardNpc plus experience; it keeps NpcClassId as its reward id.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardNpcInven : RewardNpc
    {
        public int Exp;
    }
}

/*
 * Passes 515 to PacketBase with an error code, a BuildingCategory, a reward item id and amount,
 * and a DateTime named UtcTime.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCHarvestMineAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BuildingCategory Category;
        public int RewardItemId;
        public int RewardAmount;
        public DateTime UtcTime;

        public GCHarvestMineAnsPacket()
            : base(515)
        {
        }
    }
}

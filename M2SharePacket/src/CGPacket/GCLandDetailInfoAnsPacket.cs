/*
 * Passes 2189 to PacketBase with an error code, a long target id, an integer land index, a
 * CanHelpReq flag, a guild-skill harvest increase and a shield DateTime.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandDetailInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long TargetPcId;
        public int LandIndex;
        public bool CanHelpReq;
        public int IncreaseHarvestAmountByGuildSkill;
        public DateTime ShieldFinishTime;

        public GCLandDetailInfoAnsPacket()
            : base(2189)
        {
        }
    }
}

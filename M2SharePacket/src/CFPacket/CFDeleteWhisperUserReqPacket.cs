/*
 * Holds two Int64 ids, PcId and TargetPcId, and passes 18. FCDeleteWhisperUserAnsPacket adds an
 * error code and uses 19.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFDeleteWhisperUserReqPacket : PacketBase
    {
        public Int64 PcId;
        public Int64 TargetPcId;
        public CFDeleteWhisperUserReqPacket() : base(18) {}
    }
}

/*
 * Holds a ContentsErrorCode with the two ids from CFDeleteWhisperUserReqPacket, passing 19. Name
 * order gives ErrorCode tag 1, PcId 2 and TargetPcId 3.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCDeleteWhisperUserAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public Int64 PcId;
        public Int64 TargetPcId;
        public FCDeleteWhisperUserAnsPacket() : base(19) {}
    }
}

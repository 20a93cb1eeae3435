/*
 * Holds a single Int64 PcId and passes 20. FCWhisperUserChatDataAnsPacket uses 22.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFWhisperUserChatDataReqPacket : PacketBase
    {
        public Int64 PcId;
        public CFWhisperUserChatDataReqPacket() : base(20) {}
    }
}

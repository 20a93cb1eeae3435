/*
 * Carries a target Int64 PcId and a Message string, passing 8 to PacketBase.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFSendMessageToUserReqPacket : PacketBase
    {
        public Int64 TargetPcId;
        public String Message;
        public CFSendMessageToUserReqPacket() : base(8) {}
    }
}

/*
 * Carries a Message string with a ChattingType, a ChatChannelType, a BroadCastObject and VipLevel,
 * ClassId and Level values, passing 6. By name order, BroadCastObject is tag 1.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFSendMessageReqPacket : PacketBase
    {
        public ChattingType Type;
        public ChatChannelType ChatType;
        public String Message;
        public BroadCastObject BroadCastObject;
        public short VipLevel;
        public int ClassId;
        public short Level;
        public CFSendMessageReqPacket() : base(6) {}
    }
}

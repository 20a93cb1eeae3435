/*
 * Pairs a room object byte with an Int16 Index and passes 40. By name order, Index is tag 1 and
 * RoomObjectId tag 2.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBEmoticonBroadCastReqPacket : PacketBase
    {
        public Byte RoomObjectId;
        public Int16 Index;
        public CBEmoticonBroadCastReqPacket() : base(40) {}
    }
}

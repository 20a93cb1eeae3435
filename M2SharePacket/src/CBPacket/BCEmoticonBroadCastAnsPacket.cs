/*
 * Has the same room object id and Int16 Index as CBEmoticonBroadCastReqPacket, but is built with
 * 41 instead of 40.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEmoticonBroadCastAnsPacket : PacketBase
    {
        public Byte RoomObjectId;
        public Int16 Index;
        public BCEmoticonBroadCastAnsPacket() : base(41) {}
    }
}

/*
 * Carries a room object byte and an Int16 Index, passing 42 to PacketBase.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBTeamRadioBroadCastReqPacket : PacketBase
    {
        public Byte RoomObjectId;
        public Int16 Index;
        public CBTeamRadioBroadCastReqPacket() : base(42) {}
    }
}

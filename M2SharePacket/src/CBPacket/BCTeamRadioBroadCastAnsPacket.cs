/*
 * Shares the RoomObjectId and Index layout of the emoticon packets, but passes 43, one above
 * CBTeamRadioBroadCastReqPacket's 42.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCTeamRadioBroadCastAnsPacket : PacketBase
    {
        public Byte RoomObjectId;
        public Int16 Index;
        public BCTeamRadioBroadCastAnsPacket() : base(43) {}
    }
}

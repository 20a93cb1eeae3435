/*
 * Declares the login fields in a different order, but the implicit tags follow names, so AuthKey,
 * BattleRoomId, GroupName and PcId get tags 1 to 4 in both packets.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBReconnectBattleServerReqPacket : PacketBase
    {
        public String AuthKey;
        public Int64 PcId;
        public Int64 BattleRoomId;
        public String GroupName;
        public CBReconnectBattleServerReqPacket() : base(3) {}
    }
}

/*
 * Sends an auth key string, an Int64 PcId, a group name and a battle room id under 2.
 * CBReconnectBattleServerReqPacket has the same fields and passes 3.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBLoginBattleServerReqPacket : PacketBase
    {
        public String AuthKey;
        public Int64 PcId;
        public String GroupName;
        public Int64 BattleRoomId;
        public CBLoginBattleServerReqPacket() : base(2) {}
    }
}

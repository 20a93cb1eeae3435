/*
 * Names a battle room by its Int64 BattleRoomId and passes 6 to PacketBase.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBBattleRoomEnterReqPacket : PacketBase
    {
        public Int64 BattleRoomId;
        public CBBattleRoomEnterReqPacket() : base(6) {}
    }
}

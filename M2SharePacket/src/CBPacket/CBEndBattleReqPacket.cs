/*
 * Names a battle room by its Int64 BattleRoomId and passes 10 to PacketBase.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBEndBattleReqPacket : PacketBase
    {
        public Int64 BattleRoomId;
        public CBEndBattleReqPacket() : base(10) {}
    }
}

/*
 * Pairs an Int64 battle room id with a BattlePlayerState and passes 8.
 * BCStateChangeBroadcastResPacket uses a slot index instead of the room id.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBBattleRoomPlayerStateUpdateNotiPacket : PacketBase
    {
        public Int64 BattleRoomId;
        public BattlePlayerState State;
        public CBBattleRoomPlayerStateUpdateNotiPacket() : base(8) {}
    }
}

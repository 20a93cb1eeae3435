/*
 * Pairs an Int16 slot index with a BattlePlayerState and passes 16. By name order, SlotIndex gets
 * tag 1 and State tag 2.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCStateChangeBroadcastResPacket : PacketBase
    {
        public Int16 SlotIndex;
        public BattlePlayerState State;
        public BCStateChangeBroadcastResPacket() : base(16) {}
    }
}

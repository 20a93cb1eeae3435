/*
 * Holds two room object id bytes and an Int32 InactiveObjHp. The implicit tags follow name order,
 * not declaration order: ActiveRoomObjId 1, InactiveObjHp 2, InactiveRoomObjId 3.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCActiveUserNotifyPacket : PacketBase
    {
        public Byte InactiveRoomObjId;
        public Byte ActiveRoomObjId;
        public Int32 InactiveObjHp;
        public BCActiveUserNotifyPacket() : base(45) {}
    }
}

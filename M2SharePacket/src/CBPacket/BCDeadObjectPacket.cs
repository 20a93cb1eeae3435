/*
 * Lists byte room object ids under number 26. An empty list is not written and reads back as null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCDeadObjectPacket : PacketBase
    {
        public List<Byte> DeadRoomObjIdList;
        public BCDeadObjectPacket() : base(26) {}
    }
}

/*
 * Names a user by GroupName and Name with a ContentsErrorCode reason. The implicit tags by name
 * order are GroupName 1, Name 2, Reason 3.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCDisConnectUserNotifyPacket : PacketBase
    {
        public String GroupName;
        public String Name;
        public ContentsErrorCode Reason;
        public BCDisConnectUserNotifyPacket() : base(49) {}
    }
}

/*
 * Identifies a user by the GroupName and Name strings under number 50.
 * BCDisConnectUserNotifyPacket adds a reason and uses 49.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCReConnectUserNotifyPacket : PacketBase
    {
        public String GroupName;
        public String Name;
        public BCReConnectUserNotifyPacket() : base(50) {}
    }
}

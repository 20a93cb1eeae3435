/*
 * Carries one byte slot number, SendFromSlot, and passes 15 to PacketBase, one above
 * CBActionSendToPacket's 14.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCActionSendFromPacket : PacketBase
    {
        public Byte SendFromSlot;
        public BCActionSendFromPacket() : base(15) {}
    }
}

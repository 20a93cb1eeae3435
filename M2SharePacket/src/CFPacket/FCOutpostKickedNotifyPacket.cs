/*
 * Declares no fields and only passes 21 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostKickedNotifyPacket : PacketBase
    {
        public FCOutpostKickedNotifyPacket() : base(21) {}
    }
}

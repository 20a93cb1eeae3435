/*
 * Message on PacketBase wrapping a single AnnouncementMessageData; the constructor passes 2325 to
 * the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAnnouncementMessagePacket : PacketBase
    {
        public AnnouncementMessageData Data;
        public GCAnnouncementMessagePacket() : base(2325) { }
    }
}

/*
 * Notification on PacketBase carrying only the current and maximum level; the constructor passes
 * 12 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalMoveLevelNotifyPacket : PacketBase
    {
        public int CurLevel;
        public int MaxLevel;
        public GCAbyssalMoveLevelNotifyPacket() : base(12) { }
    }
}

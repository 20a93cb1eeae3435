/*
 * Notification tagged GC_NOTIFY_PATCH with no fields of its own; only the type id is set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyPatchPacket : PacketBase
    {
        public GCNotifyPatchPacket() : base((ushort)ePacketType.GC_NOTIFY_PATCH) {}
    } // end of 'GCNotifyPatchPacket'
}

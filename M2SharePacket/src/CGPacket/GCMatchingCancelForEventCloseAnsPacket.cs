/*
 * Answer tagged GC_MATCHING_CANCEL_FOR_EVENT_CLOSE_ANS with no fields of its own; its packet type
 * id is the only value this class sets.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMatchingCancelForEventCloseAnsPacket : PacketBase
    {
        public GCMatchingCancelForEventCloseAnsPacket() : base((ushort)ePacketType.GC_MATCHING_CANCEL_FOR_EVENT_CLOSE_ANS) {}
    } // end of 'GCMatchingCancelForEventCloseAnsPacket'
}

/*
 * Answer tagged GC_MIDNIGHT_DAILYUPDATE_ANS with no fields of its own; only the packet type id is
 * set here.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMidnightDailyUpdateAnsPacket : PacketBase
    {
        public GCMidnightDailyUpdateAnsPacket() : base((ushort)ePacketType.GC_MIDNIGHT_DAILYUPDATE_ANS) {}
    } // end of 'GCMidnightDailyUpdateAnsPacket'
}

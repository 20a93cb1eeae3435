/*
 * Answer tagged GC_LATENCY_ANS that reports which CheckTarget was probed and whether the probe
 * succeeded.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLatencyAnsPacket : PacketBase
    {
        /// <summary>
        /// The enum value is cast to ushort, so every packet type id has to fit in 16 bits.
        /// </summary>
        public GCLatencyAnsPacket() : base((ushort)ePacketType.GC_LATENCY_ANS) {}
        public CheckTarget TargetServer;
        public bool Success;
        

        
    } // end of 'GCLatencyAnsPacket'
}

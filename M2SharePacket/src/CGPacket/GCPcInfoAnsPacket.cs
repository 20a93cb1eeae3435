/*
 * Answer tagged GC_PC_INFO_ANS that returns a ContentsErrorCode and a SimplePcData, which is null
 * on receipt if it was not set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPcInfoAnsPacket : PacketBase
    {
        public GCPcInfoAnsPacket() : base((ushort)ePacketType.GC_PC_INFO_ANS) {}
        public ContentsErrorCode ErrorCode;
        public SimplePcData PcInfo;
        

        
    } // end of 'GCPcInfoAnsPacket'
}

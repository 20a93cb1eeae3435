/*
 * Answer tagged GC_NPC_EXCHANGE_ANS that returns a ContentsErrorCode and a long NpcId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcExchangeAnsPacket : PacketBase
    {
        public GCNpcExchangeAnsPacket() : base((ushort)ePacketType.GC_NPC_EXCHANGE_ANS) {}
        public ContentsErrorCode ErrorCode;
        public long NpcId;
        

        
    } // end of 'GCNpcExchangeAnsPacket'
}

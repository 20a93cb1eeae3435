/*
 * Answer tagged GC_MAKE_PRODUCT_ANS that reports a BuildingCategory, a ContentsErrorCode and two
 * int values whose meaning this class does not fix.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMakeProductAnsPacket : PacketBase
    {
        public GCMakeProductAnsPacket() : base((ushort)ePacketType.GC_MAKE_PRODUCT_ANS) {}
        public BuildingCategory Category;
        public ContentsErrorCode ErrorCode;
        public int Value1;
        public int Value2;

        
    } // end of 'GCMakeProductAnsPacket'
}

/*
 * Answer tagged GC_PHONE_NUMBER_EVENT_DATA_ANS that carries a single UpdateTime and no error code.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPhoneNumberEventDataAnsPacket : PacketBase
    {
        public GCPhoneNumberEventDataAnsPacket() : base((ushort)ePacketType.GC_PHONE_NUMBER_EVENT_DATA_ANS) {}
        public System.DateTime UpdateTime;
        

        
    } // end of 'GCPhoneNumberEventDataAnsPacket'
}

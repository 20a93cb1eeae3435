/*
 * Answer tagged GC_NOTIFY_HELP_ANS that carries a Name, a HelpType, two int values and a DateTime;
 * this class does not fix what the values mean.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyHelpAnsPacket : PacketBase
    {
        public GCNotifyHelpAnsPacket() : base((ushort)ePacketType.GC_NOTIFY_HELP_ANS) {}
        public string Name;
        public HelpType Type;
        public int Value1;
        public int Value2;
        public System.DateTime ValueTime;
        

        
    } // end of 'GCNotifyHelpAnsPacket'
}

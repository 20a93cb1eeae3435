/*
 * Notification tagged GC_MAIL_INFO_NOTIFY that carries a single MailInfo object, which is null on
 * receipt if none was set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMailInfoNotifyPacket : PacketBase
    {
        public GCMailInfoNotifyPacket() : base((ushort)ePacketType.GC_MAIL_INFO_NOTIFY) {}
        public MailInfo MailInfo;
        

        
    } // end of 'GCMailInfoNotifyPacket'
}

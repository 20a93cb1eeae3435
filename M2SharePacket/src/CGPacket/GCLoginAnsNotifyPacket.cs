/*
 * Notification tagged GC_LOGIN_ANS_NOTIFY that gives the client its PcId, public and guild channel
 * ids and an error code, together with Domain, Ip, Port and AuthKey values.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoginAnsNotifyPacket : PacketBase
    {
        public GCLoginAnsNotifyPacket() : base((ushort)ePacketType.GC_LOGIN_ANS_NOTIFY) {}
        public long PcId;
        public long PublicChannel;
        public long GuildChannel;
        public ContentsErrorCode ErrorCode;
        public string Domain;
        public string Ip;
        /// <summary>
        /// Port is an int, so the field itself does not limit values to the 0 to 65535 port range.
        /// </summary>
        public int Port;
        public string AuthKey;
        

        
    } // end of 'GCLoginAnsNotifyPacket'
}

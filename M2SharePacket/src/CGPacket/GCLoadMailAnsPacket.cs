/*
 * Answer tagged GC_LOAD_MAIL_ANS that returns a page of MailData, per-tab counts and a
 * ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadMailAnsPacket : PacketBase
    {
        public GCLoadMailAnsPacket() : base((ushort)ePacketType.GC_LOAD_MAIL_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Each pair is a tab category with its count. A ushort count tops out at 65535, and
        /// because this is a list the same category could appear twice.
        /// </summary>
        public List<KeyValuePair<MailTabCategory, ushort>> CountInfo;
        public List<MailData> MailList;
        

        
    } // end of 'GCLoadMailAnsPacket'
}

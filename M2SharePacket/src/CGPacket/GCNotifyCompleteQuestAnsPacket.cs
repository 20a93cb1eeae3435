/*
 * Answer tagged GC_NOTIFY_COMPLETEQUEST_ANS that lists quest ids together with a SequenceId.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyCompleteQuestAnsPacket : PacketBase
    {
        public GCNotifyCompleteQuestAnsPacket() : base((ushort)ePacketType.GC_NOTIFY_COMPLETEQUEST_ANS) {}
        public List<int> QuestIdList;
        /// <summary>
        /// One sequence value covers the whole id list, not each entry in it.
        /// </summary>
        public int SequenceId;
        
        
    } // end of 'GCNotifyCompleteQuestAnsPacket'
}

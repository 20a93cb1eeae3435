/*
 * Answer tagged GC_NPC_COMPOSE_INFO_ANS that gives a compose event id, an open and a close
 * DateTime, and a list of int NPC ids.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcComposeInfoAnsPacket : PacketBase
    {
        public GCNpcComposeInfoAnsPacket() : base((ushort)ePacketType.GC_NPC_COMPOSE_INFO_ANS) {}
        public int NpcComposeEventId;
        public System.DateTime OpenDate;
        public System.DateTime CloseDate;
        /// <summary>
        /// Initialized here, so the list is never null after construction or deserialization; the
        /// fully qualified type is the same List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.List<int> NpcList = new List<int>();
        

        
    } // end of 'GCNpcComposeInfoAnsPacket'
}

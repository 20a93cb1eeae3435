/*
 * Answer tagged GC_LOAD_ILLUSTRATED_NPC_ANS that returns NPC table ids as a bare int list.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadIllustratedNpcAnsPacket : PacketBase
    {
        public GCLoadIllustratedNpcAnsPacket() : base((ushort)ePacketType.GC_LOAD_ILLUSTRATED_NPC_ANS) {}
        /// <summary>
        /// An empty list and a null list look the same on the wire, and both arrive here as null.
        /// </summary>
        public List<int> NpcTableIdList;
        

        
    } // end of 'GCLoadIllustratedNpcAnsPacket'
}

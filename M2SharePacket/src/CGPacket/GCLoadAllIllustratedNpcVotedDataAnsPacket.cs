/*
 * Answer tagged GC_LOAD_ALL_ILLUSTRATED_NPC_VOTED_DATA_ANS that returns all voted-data entries as
 * one list of IllustratedNpcVotedInfo.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadAllIllustratedNpcVotedDataAnsPacket : PacketBase
    {
        public GCLoadAllIllustratedNpcVotedDataAnsPacket() : base((ushort)ePacketType.GC_LOAD_ALL_ILLUSTRATED_NPC_VOTED_DATA_ANS) {}
        /// <summary>
        /// The field has no initializer, so when no entries were sent the receiver sees null rather
        /// than an empty list.
        /// </summary>
        public List<IllustratedNpcVotedInfo> IllustratedNpcVotedInfoList;
        

        
    } // end of 'GCLoadAllIllustratedNpcVotedDataAnsPacket'
}

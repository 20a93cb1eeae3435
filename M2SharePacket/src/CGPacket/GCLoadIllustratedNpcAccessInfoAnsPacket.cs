/*
 * Answer tagged GC_LOAD_ILLUSTRATED_NPC_ACCESS_INFO_ANS that returns only a list of
 * IllustratedNpcAccessInfo, with no error code.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadIllustratedNpcAccessInfoAnsPacket : PacketBase
    {
        public GCLoadIllustratedNpcAccessInfoAnsPacket() : base((ushort)ePacketType.GC_LOAD_ILLUSTRATED_NPC_ACCESS_INFO_ANS) {}
        /// <summary>
        /// After deserialization this is null whenever the sender's list was empty or null.
        /// </summary>
        public List<IllustratedNpcAccessInfo> IllustratedNpcAccessInfoList;

        
    } // end of 'GCLoadIllustratedNpcAccessInfoAnsPacket'
}

/*
 * Answer tagged GC_LOAD_LANDEVENTSHARE_ANS that returns a list of LandEventStageCln entries and a
 * ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadLandEventShareAnsPacket : PacketBase
    {
        public GCLoadLandEventShareAnsPacket() : base((ushort)ePacketType.GC_LOAD_LANDEVENTSHARE_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The list is not initialized, so an empty list is received as null.
        /// </summary>
        public List<LandEventStageCln> LandEventStageList;
        
        
    } // end of 'GCLoadLandEventShareAnsPacket'
}

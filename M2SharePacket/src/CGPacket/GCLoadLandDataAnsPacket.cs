/*
 * Answer tagged GC_LOAD_LAND_DATA_ANS that returns all LandData entries plus a separate list of
 * int land indexes.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadLandDataAnsPacket : PacketBase
    {
        public GCLoadLandDataAnsPacket() : base((ushort)ePacketType.GC_LOAD_LAND_DATA_ANS) {}
        public List<LandData> LandDataList;
        /// <summary>
        /// This list holds plain int indexes rather than LandData objects, and an empty list
        /// arrives as null.
        /// </summary>
        public List<int> HelpReqPossibleLandIndexList;

        
    } // end of 'GCLoadLandDataAnsPacket'
}

/*
 * Answer tagged GC_LOAD_LANDEVENTHISTORY_ANS that returns LandEventHistory records with a
 * ContentsErrorCode; check the code before reading the list, which may be null.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadLandEventHistoryAnsPacket : PacketBase
    {
        public GCLoadLandEventHistoryAnsPacket() : base((ushort)ePacketType.GC_LOAD_LANDEVENTHISTORY_ANS) {}
        public ContentsErrorCode ErrorCode;
        public List<LandEventHistory> LandEventHistoryList;
        
        
    } // end of 'GCLoadLandEventHistoryAnsPacket'
}

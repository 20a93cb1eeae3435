/*
 * Answer tagged GC_OUTPOSTLOGIN_ANS that returns an error code, an outpost channel, a
 * SharedVector3 position, ProudRank entries and MaxChannel.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOutpostLoginAnsPacket : PacketBase
    {
        public GCOutpostLoginAnsPacket() : base((ushort)ePacketType.GC_OUTPOSTLOGIN_ANS) {}
        public ContentsErrorCode ErrorCode;

        public long OutpostChannel;
        public SharedVector3 Position;

        /// <summary>
        /// The list is not initialized, so it is null on receipt when no ranks were sent.
        /// </summary>
        public List<ProudRank> ProudRankList;
        public int MaxChannel;
        

        
    } // end of 'GCOutpostLoginAnsPacket'
}

/*
 * Answer tagged GC_LOAD_SPOT_STAR_REWARD_ANS that returns a list of SpotRewardInfo.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadSpotStarRewardAnsPacket : PacketBase
    {
        public GCLoadSpotStarRewardAnsPacket() : base((ushort)ePacketType.GC_LOAD_SPOT_STAR_REWARD_ANS) {}
        /// <summary>
        /// Because the list is initialized here, the receiver gets an empty list instead of null,
        /// and protobuf-net appends decoded items to this instance.
        /// </summary>
        public List<SpotRewardInfo> SpotRewardInfoList = new List<SpotRewardInfo>();
        

        
    } // end of 'GCLoadSpotStarRewardAnsPacket'
}

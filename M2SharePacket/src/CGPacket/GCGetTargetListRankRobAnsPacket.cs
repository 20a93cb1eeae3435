/*
 * Passes 3591 to PacketBase and bundles an error code, a RankRobTarget list, two DateTime values
 * and two integer ranks.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGetTargetListRankRobAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<RankRobTarget> List;
        public DateTime EnterTime;
        public DateTime RefreshTime;
        /// <summary>
        /// An int also named MyBestRank travels on its own in the 3593 message; here it sits beside
        /// MyRank.
        /// </summary>
        public int MyBestRank;
        public int MyRank;

        public GCGetTargetListRankRobAnsPacket()
            : base(3591)
        {
        }
    }
}

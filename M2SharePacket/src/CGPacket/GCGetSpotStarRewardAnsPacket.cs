/*
 * Message passing 3855 to PacketBase with an error code, a SpotRewardInfo, a byte mask type and a
 * set of mail ids.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGetSpotStarRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public SpotRewardInfo SpotRewardInfo;
        public byte SpotRewardMaskType;
        /// <summary>
        /// A HashSet, so each long mail id appears at most once however often it is added.
        /// </summary>
        public HashSet<long> MailIdSet;

        public GCGetSpotStarRewardAnsPacket()
            : base(3855)
        {
        }
    }
}

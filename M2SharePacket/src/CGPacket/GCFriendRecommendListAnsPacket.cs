/*
 * Error code plus a SimplePcData list, passing 1182 to PacketBase; RecommendList has no
 * initializer, so it is null when sent null or empty.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFriendRecommendListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<SimplePcData> RecommendList;

        public GCFriendRecommendListAnsPacket()
            : base(1182)
        {
        }
    }
}

/*
 * Same shape as the 1189 message but with PcCacheData entries and 1191; the list is created up
 * front, so it is empty, not null, when none arrive.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFriendPcCacheDataAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<PcCacheData> PcCacheDataList = new List<PcCacheData>();

        public GCFriendPcCacheDataAnsPacket()
            : base(1191)
        {
        }
    }
}

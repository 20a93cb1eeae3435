/*
 * Returns an error code with a list of NpcCacheData entries and passes 1189 to PacketBase.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFriendNpcCacheDataAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Created here, so the list is empty rather than null on a fresh or decoded instance
        /// unless it is reassigned.
        /// </summary>
        public List<NpcCacheData> NpcCacheDataList = new List<NpcCacheData>();

        public GCFriendNpcCacheDataAnsPacket()
            : base(1189)
        {
        }
    }
}

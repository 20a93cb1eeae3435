/*
 * Protobuf-net message tagged GC_SendFriendListDataAns. It has the same shape as the approval list
 * message: FriendData keyed by long id, plus a Refresh flag.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendFriendListDataAnsPacket : PacketBase
    {
        public GCSendFriendListDataAnsPacket() : base((short)PacketType.GC_SendFriendListDataAns)
        {
        }

        public Dictionary<long, FriendData> FriendDataMap;
        public bool Refresh;
    }
}

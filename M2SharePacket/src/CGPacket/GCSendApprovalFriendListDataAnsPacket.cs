/*
 * Protobuf-net message tagged GC_SendApprovalFriendListDataAns that ships FriendData keyed by long
 * id, with a Refresh flag alongside it. The map is null unless assigned, and protobuf-net writes
 * it as repeated key-value entries.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendApprovalFriendListDataAnsPacket : PacketBase
    {
        public GCSendApprovalFriendListDataAnsPacket() : base((short)PacketType.GC_SendApprovalFriendListDataAns)
        {
        }

        public Dictionary<long, FriendData> ApprovalFriendDataMap;
        public bool Refresh;
    }
}

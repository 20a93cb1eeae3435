/*
 * Protobuf-net notification tagged GC_TownPcDataListNotify that sends TownPcData entries in a list
 * field named FriendList. The list is null unless assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownPcDataListNotifyPacket : PacketBase
    {
        public GCTownPcDataListNotifyPacket() : base((short)PacketType.GC_TownPcDataListNotify)
        {
        }

        public List<TownPcData> FriendList;
    }
}

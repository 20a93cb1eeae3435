/*
 * Protobuf-net notification tagged GC_SendMessageArrayNotify that batches several ChatInfo entries
 * into one list. The list is null unless assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendMessageArrayNotifyPacket : PacketBase
    {
        public GCSendMessageArrayNotifyPacket() : base((short)PacketType.GC_SendMessageArrayNotify)
        {
        }

        public List<ChatInfo> InfoList;
    }
}

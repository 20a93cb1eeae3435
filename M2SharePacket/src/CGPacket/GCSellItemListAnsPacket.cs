/*
 * Protobuf-net answer tagged GC_SellItemListAns that returns the error code and a list of long
 * values for the sold items. The list is null until assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSellItemListAnsPacket : PacketBase
    {
        public GCSellItemListAnsPacket() : base((short)PacketType.GC_SellItemListAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public List<long> SellItemList;
    }
}

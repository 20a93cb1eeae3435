/*
 * PacketBase reply with an error code, the generated ItemRarity, a sub-stat info list and a GUID
 * string; the base gets 2094.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeRarityAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public ItemRarity GeneratedRarity;
        public List<ItemSubStatInfo> ItemSubStatInfoList;
        public string GUIDString;
        public GCChangeRarityAnsPacket() : base(2094) { }
    }
}

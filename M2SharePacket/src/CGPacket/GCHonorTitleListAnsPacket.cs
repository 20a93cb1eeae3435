/*
 * HonorTitleData list and error code, passing 2123 to PacketBase; protobuf-net gives implicit tags
 * by alphabetical field name, so ErrorCode gets tag 1 ahead of HonorList.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCHonorTitleListAnsPacket : PacketBase
    {
        public List<HonorTitleData> HonorList;
        public ContentsErrorCode ErrorCode;

        public GCHonorTitleListAnsPacket()
            : base(2123)
        {
        }
    }
}

/*
 * PacketBase reply with an ExpireItemList of int ids, null until assigned, and an error code; the
 * base gets 2125.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCheckHonorTitleExpireAnsPacket : PacketBase
    {
        public List<int> ExpireItemList;
        public ContentsErrorCode ErrorCode;
        public GCCheckHonorTitleExpireAnsPacket() : base(2125) { }
    }
}

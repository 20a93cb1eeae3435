/*
 * Protobuf message carrying one int Id under the CGContentsGuideRewardReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGContentsGuideRewardReqPacket : TraceablePacketBase
    {
        public int Id;
        public CGContentsGuideRewardReqPacket() : base((int) GC.Code.CGContentsGuideRewardReq)
        {
        }
    }
}

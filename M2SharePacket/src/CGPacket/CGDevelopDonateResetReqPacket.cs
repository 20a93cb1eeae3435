/*
 * Protobuf message carrying one ItemCategory under the CGDevelopDonateResetReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevelopDonateResetReqPacket : TraceablePacketBase
    {
        public ItemCategory Category; //연구 세부 카테고리.
        public CGDevelopDonateResetReqPacket() : base((int) GC.Code.CGDevelopDonateResetReq)
        {
        }
    }
}

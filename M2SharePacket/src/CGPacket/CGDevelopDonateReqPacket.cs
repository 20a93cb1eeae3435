/*
 * Protobuf message carrying one ItemCategory under the CGDevelopDonateReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevelopDonateReqPacket : TraceablePacketBase
    {
        public ItemCategory Category;
        public CGDevelopDonateReqPacket() : base((int) GC.Code.CGDevelopDonateReq)
        {
        }
    }
}

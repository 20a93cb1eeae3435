/*
 * Protobuf message carrying a new VendorType and an AccessToken string under the CGChangeVendorReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeVendorReqPacket : TraceablePacketBase
    {
        public VendorType NewVendorType;
        public string AccessToken;

        public CGChangeVendorReqPacket() : base((int) GC.Code.CGChangeVendorReq)
        {
        }
    }
}

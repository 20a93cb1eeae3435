/*
 * Declares no fields of its own; it just passes the CGContentsGuideReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGContentsGuideReqPacket : TraceablePacketBase
    {
        public CGContentsGuideReqPacket() : base((int) GC.Code.CGContentsGuideReq)
        {
        }
    }
}

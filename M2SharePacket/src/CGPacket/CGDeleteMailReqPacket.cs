/*
 * Protobuf message carrying one long MailId under the CGDeleteMailReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDeleteMailReqPacket : TraceablePacketBase
    {
        public long MailId;
        public CGDeleteMailReqPacket() : base((int) GC.Code.CGDeleteMailReq)
        {
        }
    }
}

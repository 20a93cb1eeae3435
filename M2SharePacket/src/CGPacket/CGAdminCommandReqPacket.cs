/*
 * Protobuf message carrying one Command string, built on TraceablePacketBase under the
 * CGAdminCommandReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAdminCommandReqPacket : TraceablePacketBase
    {
        public string Command;

        public CGAdminCommandReqPacket() : base((int) GC.Code.CGAdminCommandReq)
        {
        }
    }
}

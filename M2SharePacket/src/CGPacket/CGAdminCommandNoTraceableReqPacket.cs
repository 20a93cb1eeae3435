/*
 * Carries an admin Command string, like CGAdminCommandReqPacket, but derives from PacketBase
 * rather than TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAdminCommandNoTraceableReqPacket : PacketBase
    {
        public string Command;

        public CGAdminCommandNoTraceableReqPacket() : base((int) GC.Code.CGAdminCommandNoTraceableReq)
        {
        }
    }
}

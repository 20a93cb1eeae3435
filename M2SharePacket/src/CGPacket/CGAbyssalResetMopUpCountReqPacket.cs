/*
 * Declares no fields of its own; it just passes the CGAbyssalResetMopUpCountReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAbyssalResetMopUpCountReqPacket : TraceablePacketBase
    {
        public CGAbyssalResetMopUpCountReqPacket() : base((int) GC.Code.CGAbyssalResetMopUpCountReq)
        {
        }
    }
}

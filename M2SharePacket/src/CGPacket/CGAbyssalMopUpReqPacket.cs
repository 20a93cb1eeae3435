/*
 * Protobuf message carrying a single Free flag, sent under the CGAbyssalMopUpReq code that its
 * constructor passes to the base class.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAbyssalMopUpReqPacket : TraceablePacketBase
    {
        public bool Free;

        public CGAbyssalMopUpReqPacket() : base((int) GC.Code.CGAbyssalMopUpReq)
        {
        }
    }
}

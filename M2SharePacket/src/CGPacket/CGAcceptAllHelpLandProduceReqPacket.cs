/*
 * Declares no fields of its own; it just passes the CGAcceptAllHelpLandProduceReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAcceptAllHelpLandProduceReqPacket : TraceablePacketBase
    {
        public CGAcceptAllHelpLandProduceReqPacket() : base((int) GC.Code.CGAcceptAllHelpLandProduceReq)
        {
        }
    }
}

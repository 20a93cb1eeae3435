/*
 * Protobuf message carrying one int LandIndex under the CGAskHelpLandProduceReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAskHelpLandProduceReqPacket : TraceablePacketBase
    {
        public int LandIndex;
        public CGAskHelpLandProduceReqPacket() : base((int) GC.Code.CGAskHelpLandProduceReq)
        {
        }
    }
}

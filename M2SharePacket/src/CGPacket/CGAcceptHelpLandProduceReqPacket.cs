/*
 * Protobuf message carrying one long TargetPcId under the CGAcceptHelpLandProduceReq code passed
 * to its base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAcceptHelpLandProduceReqPacket : TraceablePacketBase
    {
        public long TargetPcId;
        public CGAcceptHelpLandProduceReqPacket() : base((int) GC.Code.CGAcceptHelpLandProduceReq)
        {
        }
    }
}

/*
 * Declares no fields of its own; it just passes the CGClearedScenarioStageListReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGClearedScenarioStageListReqPacket : TraceablePacketBase
    {
        public CGClearedScenarioStageListReqPacket() : base((int) GC.Code.CGClearedScenarioStageListReq)
        {
        }
    }
}

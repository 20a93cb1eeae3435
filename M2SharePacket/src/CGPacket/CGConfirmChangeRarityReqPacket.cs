/*
 * Protobuf message carrying an IsChange flag and a GUIDString under the CGConfirmChangeRarityReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGConfirmChangeRarityReqPacket : TraceablePacketBase
    {
        public bool IsChange;
        public string GUIDString;
        
        public CGConfirmChangeRarityReqPacket() : base((int) GC.Code.CGConfirmChangeRarityReq)
        {
        }
    }
}

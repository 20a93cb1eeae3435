/*
 * Protobuf message carrying an ItemConfirmType, an Apply flag and a GUIDString under the
 * CGConfirmItemReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGConfirmItemReqPacket : TraceablePacketBase
    {
        public ItemConfirmType Type;
        public bool Apply;
        public string GUIDString;
        
        public CGConfirmItemReqPacket() : base((int) GC.Code.CGConfirmItemReq)
        {
        }
    }
}

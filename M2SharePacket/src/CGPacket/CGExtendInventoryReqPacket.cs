/*
 * Protobuf message carrying a StorageType and a short Size, at most 32767, under the
 * CGExtendInventoryReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGExtendInventoryReqPacket : TraceablePacketBase
    {
        public StorageType StorageType;
        public short Size;
        
        public CGExtendInventoryReqPacket() : base((int) GC.Code.CGExtendInventoryReq)
        {
        }
    }
}

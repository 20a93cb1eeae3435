/*
 * Protobuf message carrying a Name, a TownName and a CheckNameType selector under the
 * CGCheckNameReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCheckNameReqPacket : TraceablePacketBase
    {
        public string Name;
        public string TownName;
        public CheckNameType CheckNameType;

        public CGCheckNameReqPacket() : base((int) GC.Code.CGCheckNameReq)
        {
        }
    }
}

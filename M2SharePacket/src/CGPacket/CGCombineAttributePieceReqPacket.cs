/*
 * Protobuf message carrying an ItemTableId and an IsAll flag under the CGCombineAttributePieceReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCombineAttributePieceReqPacket : TraceablePacketBase
    {
        public int ItemTableId;
        public bool IsAll; //CombineAttribute시에는 고정으로 false를 보냄.
        
        public CGCombineAttributePieceReqPacket() : base((int) GC.Code.CGCombineAttributePieceReq)
        {
        }
    }
}

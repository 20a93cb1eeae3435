/*
 * Protobuf message carrying one UserDeleteType value under the CGDeleteUserReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDeleteUserReqPacket : TraceablePacketBase
    {
        public UserDeleteType UserDeleteType;
        
        public CGDeleteUserReqPacket() : base((int) GC.Code.CGDeleteUserReq)
        {
        }
    }
}

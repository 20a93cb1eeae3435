/*
 * Protobuf message carrying one long TargetPcId under the CGDeleteFriendReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDeleteFriendReqPacket : TraceablePacketBase
    {
        public long TargetPcId;
        public CGDeleteFriendReqPacket() : base((int) GC.Code.CGDeleteFriendReq)
        {
        }
    }
}

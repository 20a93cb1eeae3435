/*
 * Protobuf message carrying one long TargetPcId under the CGApprovalFriendReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGApprovalFriendReqPacket : TraceablePacketBase
    {
        public long TargetPcId;
        public CGApprovalFriendReqPacket() : base((int) GC.Code.CGApprovalFriendReq)
        {
        }
    }
}

/*
 * Field-less traceable request; its constructor only passes the fixed value 2952 to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGWebVoteOperationEventReqPacket : TraceablePacketBase
    {
        public CGWebVoteOperationEventReqPacket() : base(2952) { }
    }
}

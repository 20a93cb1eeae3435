/*
 * Protobuf message carrying one long TargetId; its constructor passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSearchTownBattlePracticeReqPacket : TraceablePacketBase
    {
        public long TargetId;

        public CGSearchTownBattlePracticeReqPacket() : base(3990)
        {
        }
    }
}

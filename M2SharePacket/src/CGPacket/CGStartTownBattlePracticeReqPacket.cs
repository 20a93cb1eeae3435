/*
 * Protobuf message deriving from EnterStageReqBase, adding a long TargetId and passing a fixed
 * number to that base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartTownBattlePracticeReqPacket : EnterStageReqBase
    {
        public long TargetId;

        public CGStartTownBattlePracticeReqPacket() : base(3992)
        {
        }
    }
}

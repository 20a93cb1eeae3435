/*
 * Protobuf message that adds no fields to EnterStageReqBase and only passes it a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartTownBattleReqPacket : EnterStageReqBase
    {
        public CGStartTownBattleReqPacket() : base(3972)
        {
        }
    }
}

/*
 * Protobuf message adding nothing to EnterStageReqBase beyond the fixed number its constructor
 * passes.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartTownBattleTutorialReqPacket : EnterStageReqBase
    {
        public CGStartTownBattleTutorialReqPacket() : base(3981)
        {
        }
    }
}

/*
 * Protobuf message carrying an int TutorialId and a string TutorialStep; it derives from
 * PacketBase and passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSaveTutorialStepReqPacket : PacketBase
    {
        public int TutorialId;
        public string TutorialStep;

        public CGSaveTutorialStepReqPacket() : base(4230)
        {
        }
    }
}

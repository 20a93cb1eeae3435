/*
 * Protobuf message carrying one int TutorialId; the constructor hands TraceablePacketBase a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartTutorialReqPacket : TraceablePacketBase
    {
        public int TutorialId;

        public CGStartTutorialReqPacket() : base(4226)
        {
        }
    }
}

/*
 * Protobuf message carrying one string Name, left out of the output when null, built on
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSearchWhisperUserReqPacket : TraceablePacketBase
    {
        public string Name;

        public CGSearchWhisperUserReqPacket() : base(783)
        {
        }
    }
}

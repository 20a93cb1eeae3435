/*
 * PacketBase reply with an error code plus both the reset count and the mop-up count; the base
 * gets 11.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalResetMopUpCountAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int ResetMopUpCount;
        public int MopUpCount;
        public GCAbyssalResetMopUpCountAnsPacket() : base(11) { }
    }
}

/*
 * PacketBase reply pairing an error code with a MopUpCount; the constructor passes 9 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalMopUpAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int MopUpCount;
        public GCAbyssalMopUpAnsPacket() : base(9) { }
    }
}

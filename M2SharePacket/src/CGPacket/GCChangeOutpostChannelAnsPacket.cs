/*
 * PacketBase reply with an error code, the channel number, a SharedVector3 position and the
 * MaxChannel; the base gets 773.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeOutpostChannelAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int Channel;
        public SharedVector3 Position;
        public int MaxChannel;
        public GCChangeOutpostChannelAnsPacket() : base(773) { }
    }
}

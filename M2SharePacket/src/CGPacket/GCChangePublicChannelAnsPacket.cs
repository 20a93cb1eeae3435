/*
 * Returns a channel number and the maximum channel count with the error code, with tags in name
 * order: Channel, ErrorCode, then MaxChannelCount.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 771.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangePublicChannelAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int Channel;
        public int MaxChannelCount;
        public GCChangePublicChannelAnsPacket() : base(771) { }
    }
}

/*
 * Answers a VIP profile change with a result code and the profile and frame IDs.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Answer to a VIP profile change.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateVIPProfileAnsPacket : PacketBase
    {
        public GCUpdateVIPProfileAnsPacket() : base((short)PacketType.GC_UpdateVIPProfileAnsPacket)
        {
        }

        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Tags follow alphabetical names, so VIPFrameId sorts before VIPProfileId despite the
        /// order shown.
        /// </summary>
        public int VIPProfileId;
        public int VIPFrameId;
    }
}

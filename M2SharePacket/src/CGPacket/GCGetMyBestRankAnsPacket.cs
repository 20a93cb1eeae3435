/*
 * Holds one integer rank and passes 3593 to PacketBase; it reads as zero when unset.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGetMyBestRankAnsPacket : PacketBase
    {
        public int MyBestRank;

        public GCGetMyBestRankAnsPacket()
            : base(3593)
        {
        }
    }
}

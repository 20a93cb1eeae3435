/*
 * Base packet whose only state is the id passed to its constructor.
 */
namespace SytaVia
{
    public class PacketBase
    {
        public int PacketId;

        public PacketBase(int packetId)
        {
            PacketId = packetId;
        }
    }
}

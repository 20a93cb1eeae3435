/*
 * Field-less protobuf message deriving from PacketBase, which receives a fixed number from the
 * constructor.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGProhibitedWordListPacket : PacketBase
    {
        public CGProhibitedWordListPacket() : base(2340)
        {
        }
    }
}

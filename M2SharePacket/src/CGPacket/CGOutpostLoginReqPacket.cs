/*
 * Protobuf-serialized message carrying an int Channel; its constructor hands a fixed number to
 * PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGOutpostLoginReqPacket : PacketBase
    {
        public int Channel;

        public CGOutpostLoginReqPacket() : base(779)
        {
        }
    }
}

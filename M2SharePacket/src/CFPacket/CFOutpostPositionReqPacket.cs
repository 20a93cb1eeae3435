/*
 * Carries a single SharedVector3 position and passes 13 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CFOutpostPositionReqPacket : PacketBase
    {
        public SharedVector3 Position;
        public CFOutpostPositionReqPacket() : base(13) {}
    }
}

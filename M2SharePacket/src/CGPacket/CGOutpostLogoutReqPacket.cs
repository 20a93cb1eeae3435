/*
 * Field-less protobuf message whose only content is the fixed number given to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGOutpostLogoutReqPacket : PacketBase
    {
        public CGOutpostLogoutReqPacket() : base(781)
        {
        }
    }
}

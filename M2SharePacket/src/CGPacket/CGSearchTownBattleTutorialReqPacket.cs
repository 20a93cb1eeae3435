/*
 * Field-less protobuf message whose constructor simply forwards a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSearchTownBattleTutorialReqPacket : TraceablePacketBase
    {
        public CGSearchTownBattleTutorialReqPacket() : base(3980)
        {
        }
    }
}

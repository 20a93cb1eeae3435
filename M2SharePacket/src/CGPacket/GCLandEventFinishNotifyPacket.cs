/*
 * Passes 2199 to PacketBase and carries only a long LandId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandEventFinishNotifyPacket : PacketBase
    {
        public long LandId;

        public GCLandEventFinishNotifyPacket()
            : base(2199)
        {
        }
    }
}

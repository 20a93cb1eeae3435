/*
 * Passes 2193 to PacketBase and carries one LandEventStageCln object as its only declared field.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandEventNotifyPacket : PacketBase
    {
        public LandEventStageCln LandEventStage;

        public GCLandEventNotifyPacket()
            : base(2193)
        {
        }
    }
}

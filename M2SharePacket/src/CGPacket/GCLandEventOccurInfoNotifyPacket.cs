/*
 * Passes 2200 to PacketBase with one LandEventOccurInfo object; when it is null, nothing is
 * written for it.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandEventOccurInfoNotifyPacket : PacketBase
    {
        public LandEventOccurInfo LandEventOccurInfo;

        public GCLandEventOccurInfoNotifyPacket()
            : base(2200)
        {
        }
    }
}

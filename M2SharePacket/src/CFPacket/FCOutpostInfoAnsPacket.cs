/*
 * Carries one RenderInfo and passes 15. FCOutpostInfoNotifyPacket carries a list of them.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostInfoAnsPacket : PacketBase
    {
        public RenderInfo RenderInfo;
        public FCOutpostInfoAnsPacket() : base(15) {}
    }
}

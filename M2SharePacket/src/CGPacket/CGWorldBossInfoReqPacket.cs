/*
 * Field-less traceable request; its constructor only passes 3865 to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGWorldBossInfoReqPacket : TraceablePacketBase
    {
        public CGWorldBossInfoReqPacket() : base(3865) { }
    }
}

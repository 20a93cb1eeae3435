/*
 * Field-less traceable request; its constructor only passes the fixed value 2347 to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGWorldBossFinishUserNameReqPacket : TraceablePacketBase
    {
        public CGWorldBossFinishUserNameReqPacket() : base(2347) { }
    }
}

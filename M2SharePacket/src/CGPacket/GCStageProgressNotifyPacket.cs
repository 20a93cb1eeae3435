/*
 * Protobuf-net notification tagged GC_StageProgressNotify whose only field is the int id of a
 * stage.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStageProgressNotifyPacket : PacketBase
    {
        public GCStageProgressNotifyPacket() : base((short)PacketType.GC_StageProgressNotify)
        {
        }

        public int StageId;
    }
}

/*
 * Protobuf-net notification tagged GC_StartRankCalcNotify whose only field is a JobType value that
 * selects the job for the rank calculation.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartRankCalcNotifyPacket : PacketBase
    {
        public GCStartRankCalcNotifyPacket() : base((short)PacketType.GC_StartRankCalcNotify)
        {
        }

        public JobType JobType;
    }
}

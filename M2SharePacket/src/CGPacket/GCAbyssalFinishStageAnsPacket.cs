/*
 * Reply built on FinishStageAnsBase that adds an error code, a daily id, the current and max
 * level, and a FirstReward flag.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalFinishStageAnsPacket : FinishStageAnsBase
    {
        public ContentsErrorCode ErrorCode;
        public int DailyId;
        public int CurLevel;
        public int MaxLevel;
        public bool FirstReward;
        public GCAbyssalFinishStageAnsPacket() : base(5) { }
    }
}

/*
 * Returns the result of a bingo reward claim, and the tags follow field-name order, so
 * BingoAccumulateCount comes first and RewardType last, whatever order they are declared in.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 2959.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBingoRewardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BingoRewardType RewardType;
        public BingoLineType LineType;
        public int BingoAccumulateCount;
        /// <summary>
        /// This is a nested message, and it stays null when the sender wrote none.
        /// </summary>
        public RewardItemData RewardData;
        public GCBingoRewardAnsPacket() : base(2959) { }
    }
}

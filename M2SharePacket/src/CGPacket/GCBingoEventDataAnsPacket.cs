/*
 * PacketBase reply with a bingo data list plus two sets, one of completed reward pairs and one of
 * line types.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBingoEventDataAnsPacket : PacketBase
    {
        public List<BingoData> BinogDataList;
        /// <summary>
        /// Both sets start empty, so unlike BinogDataList they are not null right after
        /// construction.
        /// </summary>
        public HashSet<KeyValuePair<BingoRewardType, int>> CompleteBingoRewardSet = new HashSet<KeyValuePair<BingoRewardType, int>>();
        public HashSet<BingoLineType> CompleteBingoLineSet = new HashSet<BingoLineType>();
        public GCBingoEventDataAnsPacket() : base(2961) { }
    }
}

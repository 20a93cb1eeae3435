/*
 * Passes 1923 to PacketBase with an error code, byte place id, EnterParty flag, integer stage id,
 * a RealtimeMatchType and a GuildWarDeck list.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarGetStageInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public byte PlaceId;
        public bool EnterParty;
        public int StageId;
        public RealtimeMatchType MatchType;
        /// <summary>
        /// Null unless set; an empty deck list arrives as null.
        /// </summary>
        public List<GuildWarDeck> DeckList;

        public GCGuildWarGetStageInfoAnsPacket()
            : base(1923)
        {
        }
    }
}

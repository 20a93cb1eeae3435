// Stand-in for the game's game server: the hand-written answers of the guild war's pick (on the
// schedule's pick day, the master's) and stages (its schedule is the client's Guild_War_Event row,
// its places the Guild_War_Stage rows of GUILDWAR),
// kept in the account's GuildWarRecord: a place's stage info (its Stage row by STAGE_NAME, the
// character's guild attacking: AGIT_ATTACK; the decks entered there), a place entered with the
// war's party (the character's class and heroes; a place a character, up to its PLAYER_NUM) or
// the entry cancelled, the board of the places; a place entered is matched at once against the
// opposing guild (the invitation), its accept the battle server's room for the place's stage
// (a real-time match of the war's party), whose end keeps the place's result.
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    /// <summary>
    /// The guild war as the account's guild plays it: its places (one a Guild_War_Stage row of
    /// GUILDWAR, in order) with their entries and results, the place the character entered
    /// (NoPlace: none) and the party it entered with.
    /// </summary>
    public class GuildWarRecord
    {
        /// <summary>The place id of no place (the client's 100).</summary>
        public const byte NoPlace = 100;

        public List<M2Share.GuildWarPlace> Places = GameServer.GuildWarStages().Select((row, at) => new M2Share.GuildWarPlace { PlaceId = (byte)at, Result = BattleResult.YET }).ToList();
        public byte SelectedPlaceId = NoPlace;
        /// <summary>Whether the guild's master entered the guild in the war on the pick day.</summary>
        public bool Picked;
        public List<long> PcClassIdList = new List<long>();
        public List<long> NpcIdList = new List<long>();
    }

    public partial class GameServer
    {
        /// <summary>The war's places: the Guild_War_Stage rows of GUILDWAR, in the table's order.</summary>
        internal static List<Dictionary<string, object>> GuildWarStages()
        {
            return DesignTables.Rows("Guild_War_Stage").Where(r => (string)r["TYPE"] == "GUILDWAR").ToList();
        }

        /// <summary>
        /// The answers of a guild war stage request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> GuildWarAnswers(Account account, PacketBase packet)
        {
            if (packet is CGGuildWarGetStageInfoReqPacket)
                return new List<PacketBase> { GuildWarStageInfo(account, (CGGuildWarGetStageInfoReqPacket)packet) };
            if (packet is CGGuildWarSelectStageReqPacket)
                return GuildWarSelectStage(account, (CGGuildWarSelectStageReqPacket)packet);
            if (packet is CGGuildWarGetStageBoardReqPacket)
                return new List<PacketBase> { GuildWarBoard(account) };
            if (packet is CGGuildWarInvitationAcceptReqPacket)
                return GuildWarAccept(account);
            if (packet is CGGuildWarInvitationRefuseReqPacket)
                return new List<PacketBase> { new GCGuildWarInvitationRefuseAnsPacket() };
            if (packet is CGPickGuildWarReqPacket)
            {
                // On the schedule's pick day the guild's master enters the guild in the war, kept.
                var answer = new GCPickGuildWarAnsPacket();
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (account.Guild.MasterPcId != account.PcId)
                    answer.ErrorCode = ContentsErrorCode.PickGuildWarNotMaster;
                else
                {
                    account.GuildWar.Picked = true;
                    account.LogGuild(account.Guild, GuildLogType.GUILD_WAR_PICK);
                }
                return new List<PacketBase> { answer };
            }
            return null;
        }

        /// <summary>Why the character can't play a place of the war (SUCCESS: it can).</summary>
        static ContentsErrorCode GuildWarError(Account account, byte placeId)
        {
            if (account.Guild == null)
                return ContentsErrorCode.GUILD_NOT_JOINED;
            if (GuildWarTarget(account) == null)
                return ContentsErrorCode.GuildWarNotParticipate;
            return placeId < account.GuildWar.Places.Count ? ContentsErrorCode.SUCCESS : ContentsErrorCode.INVALID_ARGUMENT;
        }

        /// <summary>The Stage row id of a place's stage (its Guild_War_Stage STAGE_NAME).</summary>
        static int GuildWarStageId(byte placeId)
        {
            return DesignTables.Int("Stage", "NAME", GuildWarStages()[placeId]["STAGE_NAME"], "ID");
        }

        /// <summary>
        /// A place's stage, to enter (EnterParty: asked, the place has room and the character
        /// entered none) or to look at: its stage, the character's guild attacking (AGIT_ATTACK),
        /// the decks entered there (the character's, where it entered this place).
        /// </summary>
        GCGuildWarGetStageInfoAnsPacket GuildWarStageInfo(Account account, CGGuildWarGetStageInfoReqPacket request)
        {
            var answer = new GCGuildWarGetStageInfoAnsPacket { PlaceId = request.PlaceId, MatchType = RealtimeMatchType.AGIT_ATTACK, ErrorCode = GuildWarError(account, request.PlaceId) };
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return answer;
            var war = account.GuildWar;
            answer.StageId = GuildWarStageId(request.PlaceId);
            answer.EnterParty = request.EnterParty && war.SelectedPlaceId == GuildWarRecord.NoPlace && war.Places[request.PlaceId].PlayerCount < (int)GuildWarStages()[request.PlaceId]["PLAYER_NUM"];
            answer.DeckList = new List<GuildWarDeck>();
            if (war.SelectedPlaceId == request.PlaceId)
            {
                var deck = new GuildWarDeck { PcInfo = new TinyPartyPcDataInfo(), PcList = new List<TinyPartyPcClassInfo>(), NpcList = new List<TinyPartyNpcClassInfo>() };
                deck.PcInfo.SetData(account.PcId, account.Name, account.Guild.GuildName);
                var pc = account.PcClass;
                if (war.PcClassIdList.Contains(pc.Id))
                    deck.PcList.Add(new TinyPartyPcClassInfo { ClassDbId = pc.Id, TableId = pc.ClassId, Grade = pc.Grade, Level = (byte)pc.Level });
                foreach (var npc in account.NpcClassDataList.Where(n => war.NpcIdList.Contains(n.Id)))
                    deck.NpcList.Add(new TinyPartyNpcClassInfo { ClassDbId = npc.Id, TableId = npc.ClassId, Grade = npc.Grade, Level = (byte)npc.Level });
                answer.DeckList.Add(deck);
            }
            return answer;
        }

        /// <summary>
        /// A place entered with the war's party (the account's character, its heroes), where the
        /// character entered none and the place has room, or the entry cancelled; answered with the
        /// board, and an entry at once with the opposing guild's invitation to the place's match.
        /// </summary>
        List<PacketBase> GuildWarSelectStage(Account account, CGGuildWarSelectStageReqPacket request)
        {
            var answer = new GCGuildWarSelectStageAnsPacket { PlaceId = request.PlaceId, IsCancel = request.IsCancel, ErrorCode = GuildWarError(account, request.PlaceId) };
            var war = account.GuildWar;
            var pcs = request.PcClassIdList ?? new List<long>();
            var npcs = request.NpcIdList ?? new List<long>();
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };
            var place = war.Places[request.PlaceId];
            if (request.IsCancel)
            {
                if (war.SelectedPlaceId != request.PlaceId)
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                else
                {
                    place.PlayerCount--;
                    war.SelectedPlaceId = GuildWarRecord.NoPlace;
                    war.PcClassIdList.Clear();
                    war.NpcIdList.Clear();
                }
            }
            else if (war.SelectedPlaceId != GuildWarRecord.NoPlace)
                answer.ErrorCode = ContentsErrorCode.ALREADY_PICK_GUILD_WAR;
            else if (place.PlayerCount >= (int)GuildWarStages()[request.PlaceId]["PLAYER_NUM"])
                answer.ErrorCode = ContentsErrorCode.NO_GUILDWAR_SLOT;
            else if (pcs.Count == 0 || pcs.Any(id => id != account.PcClass.Id) || npcs.Any(id => account.NpcClassDataList.All(n => n.Id != id)))
                answer.ErrorCode = ContentsErrorCode.INVALID_NPC_ID;
            else
            {
                place.PlayerCount++;
                war.SelectedPlaceId = request.PlaceId;
                war.PcClassIdList = pcs.ToList();
                war.NpcIdList = npcs.ToList();
            }
            var results = new List<PacketBase> { answer };
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return results;
            results.Add(GuildWarBoard(account));
            if (!request.IsCancel)
                results.Add(new GCGuildWarInvitationNotifyPacket { PlaceId = request.PlaceId, MatchType = RealtimeMatchType.AGIT_ATTACK, MatchingTime = DateTime.UtcNow });
            return results;
        }

        /// <summary>The war's places as the account keeps them, and the place the character entered.</summary>
        static GCGuildWarGetStageBoardAnsPacket GuildWarBoard(Account account)
        {
            var answer = new GCGuildWarGetStageBoardAnsPacket { SelectedPlaceId = account.GuildWar.SelectedPlaceId, PlaceList = account.GuildWar.Places };
            if (account.Guild == null)
                answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
            return answer;
        }

        /// <summary>
        /// The invitation to the entered place's match accepted: a real-time match of the war's
        /// party on the place's stage, made at once (the battle server's room to enter).
        /// </summary>
        List<PacketBase> GuildWarAccept(Account account)
        {
            var war = account.GuildWar;
            if (war.SelectedPlaceId == GuildWarRecord.NoPlace || war.Places[war.SelectedPlaceId].Result != BattleResult.YET)
                return new List<PacketBase> { new GCGuildWarInvitationAcceptAnsPacket { ErrorCode = ContentsErrorCode.CANT_FOUND_GUILDWAR_MATCHING } };
            var complete = MatchComplete(account);
            account.RealtimeMatch = new CGRealtimeMatchRegisterReqPacket { RealtimeMatchType = RealtimeMatchType.AGIT_ATTACK, StageId = GuildWarStageId(war.SelectedPlaceId), PcClassIdList = war.PcClassIdList.ToList(), NpcIdList = war.NpcIdList.ToList() };
            account.RealtimeMatchRoomId = complete.BattleRoomId;
            return new List<PacketBase> { new GCGuildWarInvitationAcceptAnsPacket(), complete };
        }

        /// <summary>
        /// The account's match over with its result: a guild war match's place keeps it (the board
        /// shows it); any other match changes nothing here.
        /// </summary>
        internal static void EndGuildWarMatch(Account account, BattleResult result)
        {
            var war = account.GuildWar;
            if (account.RealtimeMatch != null && account.RealtimeMatch.RealtimeMatchType == RealtimeMatchType.AGIT_ATTACK && war.SelectedPlaceId != GuildWarRecord.NoPlace)
                war.Places[war.SelectedPlaceId].Result = result;
        }
    }
}

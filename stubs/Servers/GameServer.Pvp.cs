// Stand-in for the game's game server: the hand-written answers of PvP, which change the account
// or build from it where the generic rule can't (the deck kept as the defence deck under the
// account's deck names; a real-time match's party room, made of the request and the account's
// character and deck).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        long mNextMatchingRoomId = 1;

        /// <summary>
        /// The answers of a PvP request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> PvpAnswers(Account account, PacketBase packet)
        {
            if (packet is CGUpdateDeckReqPacket)
                return new List<PacketBase> { UpdateDeck(account, (CGUpdateDeckReqPacket)packet) };
            if (packet is CGRealtimeMatchCreatePartyRoomReqPacket)
                return new List<PacketBase> { CreatePartyRoom(account, (CGRealtimeMatchCreatePartyRoomReqPacket)packet) };
            return null;
        }

        /// <summary>
        /// The deck (the defence deck too): three character slots and the heroes, kept in the
        /// account's DeckId (main, sub 0, sub 1) and answered as kept. Only the account's own
        /// characters and heroes are taken.
        /// </summary>
        GCUpdateDeckAnsPacket UpdateDeck(Account account, CGUpdateDeckReqPacket request)
        {
            var npcs = request.NpcIdList ?? new List<long>();
            var pcs = new[] { request.PcDbId0, request.PcDbId1, request.PcDbId2 };
            var answer = new GCUpdateDeckAnsPacket();
            if (pcs.Any(id => id != 0 && id != account.PcClass.Id) || npcs.Any(id => account.NpcClassDataList.All(n => n.Id != id)))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_NPC_ID;
                return answer;
            }
            account.DeckId.PcDbIdMain = request.PcDbId0;
            account.DeckId.PcDbIdSub0 = request.PcDbId1;
            account.DeckId.PcDbIdSub1 = request.PcDbId2;
            account.DeckId.NpcIdList = npcs.ToList();
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            answer.PcDbId0 = account.DeckId.PcDbIdMain;
            answer.PcDbId1 = account.DeckId.PcDbIdSub0;
            answer.PcDbId2 = account.DeckId.PcDbIdSub1;
            answer.NpcIdList = account.DeckId.NpcIdList.ToList();
            return answer;
        }

        /// <summary>
        /// A real-time match's party room: of the request's match type and stage, the account's
        /// character its master, in the first of the room's slots (one a member of the match type)
        /// with its class and the heroes of its deck.
        /// </summary>
        GCRealtimeMatchCreatePartyRoomAnsPacket CreatePartyRoom(Account account, CGRealtimeMatchCreatePartyRoomReqPacket request)
        {
            var member = new PartyRoomData { Ready = true, GuildId = account.Guild != null ? account.Guild.GuildId : 0 };
            member.TinyPartyPcDataInfo.SetData(account.PcId, account.Name, account.Guild != null ? account.Guild.GuildName : null);
            var pc = account.PcClass;
            member.TinyPartyPcClassInfoList.Add(new TinyPartyPcClassInfo { ClassDbId = pc.Id, TableId = pc.ClassId, Grade = (byte)pc.Grade, Level = (byte)pc.Level });
            foreach (var npc in account.NpcClassDataList.Where(n => account.DeckId.NpcIdList.Contains(n.Id)))
                member.TinyPartyNpcClassInfoList.Add(new TinyPartyNpcClassInfo { ClassDbId = npc.Id, TableId = npc.ClassId, Grade = (byte)npc.Grade, Level = (byte)npc.Level });

            var slots = new PartyRoomData[request.RealtimeMatchType == RealtimeMatchType.Pvp3VS3 ? 3 : 1];
            slots[0] = member;
            return new GCRealtimeMatchCreatePartyRoomAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                PartyPvpRoomDataInfo = new PartyPlayRoomDataInfo
                {
                    RealtimeMatchType = request.RealtimeMatchType,
                    MasterId = account.PcId,
                    MatchingRoomId = mNextMatchingRoomId++,
                    StageId = request.StageId,
                    PartyRoomData = slots,
                },
            };
        }
    }
}

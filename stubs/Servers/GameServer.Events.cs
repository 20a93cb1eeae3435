// Stand-in for the game's game server: the hand-written answers of the missions, the day's
// quests and the bingo event's quests and board, which change the account where the generic rule
// can't (a done mission's or quest's reward given once, as the client's Quest_Mission and Quest
// rows name it; a number of the board marked for pick tickets), and the day's quests sent with
// the bingo event's. The bingo board and quest list themselves are the account's, its lines done
// counted from its marks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a mission's reward request (the account changed) or of the day's quests
        /// request; null for any other request.
        /// </summary>
        List<PacketBase> EventAnswers(Account account, PacketBase packet)
        {
            if (packet is CGReceiveQuestMissionRewardReqPacket)
                return MissionReward(account, (CGReceiveQuestMissionRewardReqPacket)packet);
            if (packet is CGUseBingoPickTicketReqPacket)
                return BingoPick(account, (CGUseBingoPickTicketReqPacket)packet);
            if (packet is CGBingoEventDataReqPacket)
            {
                var board = (GCBingoEventDataAnsPacket)Packets.Answer(typeof(GCBingoEventDataAnsPacket), account, packet);
                board.CompleteBingoLineSet = BingoLines(account);
                return new List<PacketBase> { board };
            }
            if (packet is CGRequestDailyAndRandomQuestListReqPacket)
            {
                // The day's quests; while a bingo event runs, its quests are the day's too (the
                // client takes the day's quests in place of all it holds, the bingo's among them).
                // They last until the next midnight (UTC), when the client asks again.
                var day = (GCRequestDailyAndRandomQuestListAnsPacket)Packets.Answer(typeof(GCRequestDailyAndRandomQuestListAnsPacket), account, packet);
                day.NextResetTime = DateTime.UtcNow.Date.AddDays(1);
                var answers = new List<PacketBase> { day };
                if (InfoServer.BingoEvents.Any(Runs))
                    answers.Add(new GCRequestBingoQuestListAnsPacket { BingoQuestList = account.BingoQuestList });
                return answers;
            }
            return null;
        }

        /// <summary>
        /// A number of the board chosen for pick tickets (SharedConfig BINGO_NUMBER_PICK_COUNT of the
        /// BINGO_PICK item): marked, the tickets spent and notified, the lines done sent back.
        /// </summary>
        List<PacketBase> BingoPick(Account account, CGUseBingoPickTicketReqPacket request)
        {
            var answer = new GCUseBingoPickTicketAnsPacket { Value = request.Value };
            var bingo = InfoServer.BingoEvents.FirstOrDefault(e => (int)e["Id"] == request.EventId);
            var cell = account.BinogDataList.FirstOrDefault(b => b.Value == request.Value);
            int ticket = DesignTables.Rows("Item").Where(r => (string)r["CATEGORY"] == "BINGO_PICK").Select(r => (int)r["ID"]).First();
            int cost = DesignTables.Int("SharedConfig", "NAME", "BINGO_NUMBER_PICK_COUNT", "INTVALUE"), have;
            account.PlayerAssetMap.TryGetValue(ticket, out have);
            if (bingo == null)
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_NOT_FOUND;
            else if (!Runs(bingo))
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_ALREADY_ENDED;
            else if (cell == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
            else if (cell.Check)
                answer.ErrorCode = ContentsErrorCode.ALREADY_MARKED_BINGO_VALUE;
            else if (have < cost)
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_BINGO_PICK_TICKET;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            cell.Check = true;
            account.PlayerAssetMap[ticket] = have - cost;
            answer.CompleteBingoLineSet = BingoLines(account);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Bingo_Use_Pick_Ticket, ticket), answer };
        }

        /// <summary>
        /// The lines of the account's board whose numbers are all marked, the board read row by row
        /// (ROWn, COLUMNn from 1; DIAGONAL_RIGHT from the top left, DIAGONAL1 from the top right).
        /// </summary>
        static HashSet<BingoLineType> BingoLines(Account account)
        {
            var board = account.BinogDataList;
            int length = (int)Math.Round(Math.Sqrt(board.Count));
            Func<Func<int, int, bool>, bool> all = on => Enumerable.Range(0, board.Count).Where(i => on(i / length, i % length)).All(i => board[i].Check);
            var lines = new HashSet<BingoLineType>();
            for (int n = 0; n < length; n++)
            {
                int line = n;
                if (all((row, column) => row == line))
                    lines.Add((BingoLineType)(1 << line));
                if (all((row, column) => column == line))
                    lines.Add((BingoLineType)(1 << (6 + line)));
            }
            if (all((row, column) => row == column))
                lines.Add(BingoLineType.DIAGONAL_RIGHT);
            if (all((row, column) => row + column == length - 1))
                lines.Add(BingoLineType.DIAGONAL1);
            return lines;
        }

        /// <summary>An event of the info server's tables running now (its StartTime, EndTime).</summary>
        static bool Runs(Dictionary<string, object> info)
        {
            var now = DateTime.UtcNow;
            return DateTime.ParseExact((string)info["StartTime"], "yyyyMMddHHmm", CultureInfo.InvariantCulture) <= now
                && now < DateTime.ParseExact((string)info["EndTime"], "yyyyMMddHHmm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A done mission's reward (its Quest_Mission row's REWARD, REWARD_VALUE), given once: the
        /// mission kept as rewarded and sent back, the reward's new amount notified.
        /// </summary>
        List<PacketBase> MissionReward(Account account, CGReceiveQuestMissionRewardReqPacket request)
        {
            var answer = new GCReceiveQuestMissionRewardAnsPacket();
            QuestMissionData mission;
            var row = DesignTables.Rows("Quest_Mission").FirstOrDefault(r => (int)r["ID"] == request.QuestMissionId);
            if (!account.QuestMissionDataMap.TryGetValue(request.QuestMissionId, out mission) || row == null)
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST;
            else if (mission.ReceiveReward)
                answer.ErrorCode = ContentsErrorCode.CANNOT_RECEIVE_REWARD_ERROR;
            else if (!mission.Complete)
                answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            mission.ReceiveReward = true;
            int reward = Give(account, (string)row["REWARD"], (int)row["REWARD_VALUE"]);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Quset_MissionReward, reward), new GCUpdateQuestMissionPacket { QuestMissionData = mission }, answer };
        }

        /// <summary>
        /// A done quest of the day's (the account's DailyQuestList) or of the bingo event's (its
        /// BingoQuestList), its reward not taken: taken (the REWARD_ items of its Quest row given),
        /// the new amounts notified; null when the quest isn't one that can be rewarded.
        /// </summary>
        GCPlayerAssetNotifyPacket DailyQuestReward(Account account, QuestType type, int questId)
        {
            var quest = (type == QuestType.BINGO ? account.BingoQuestList : account.DailyQuestList).FirstOrDefault(q => q.Id == questId);
            var row = DesignTables.Rows("Quest").FirstOrDefault(r => (int)r["ID"] == questId);
            if (quest == null || row == null || quest.ReceiveReward || quest.Value2 < quest.Value1)
                return null;

            quest.ReceiveReward = true;
            var given = new List<int>();
            for (int i = 1; row.ContainsKey("REWARD_" + i); i++)
                if ((string)row["REWARD_" + i] != string.Empty && (string)row["REWARD_" + i] != "0")
                    given.Add(Give(account, (string)row["REWARD_" + i], (int)row["REWARD_VALUE_" + i]));
            return AssetNotice(account, AssetUpdateReason.Quest_Reward, given.ToArray());
        }

        /// <summary>An amount of the item named added to the account's assets; its table id.</summary>
        int Give(Account account, string item, int amount)
        {
            int id = ItemId(item), have;
            account.PlayerAssetMap.TryGetValue(id, out have);
            account.PlayerAssetMap[id] = have + amount;
            return id;
        }
    }
}

// Stand-in for the game's game server: the hand-written answers of the missions, the quests'
// accumulate boxes, the day's quests, the bingo event's quests, board and rewards, the day and the
// resets, which change the account where the generic rule can't (a scenario mission started and
// played to its end, done; a done mission's or quest's reward given once, as the client's
// Quest_Mission and Quest rows name it; an accumulate box's by
// mail, as its Quest_Accumulate row names it; a number of the board marked for a pick or a
// random ticket; a line's, the lines' or the settlement's reward of the info server's event; the
// login bonus stamped at the day's first login or reset; the resets' times kept and the event keys
// refilled past them), and the day's quests sent with the bingo event's. The bingo board and quest
// list themselves are the account's, its lines done counted from its marks.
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
        /// The answers of a mission's reward request or its scenario's, of the bingo event's, of the
        /// day's update or a reset time's (the account changed) or of the day's quests request; null
        /// for any other request.
        /// </summary>
        List<PacketBase> EventAnswers(Account account, PacketBase packet)
        {
            if (packet is CGReceiveQuestMissionRewardReqPacket)
                return MissionReward(account, (CGReceiveQuestMissionRewardReqPacket)packet);
            if (packet is CGStartScenarioQuestReqPacket)
            {
                var request = (CGStartScenarioQuestReqPacket)packet;
                return new List<PacketBase> { new GCStartScenarioQuestAnsPacket { ScenarioId = request.ScenarioId, ErrorCode = ScenarioRefusal(ScenarioMission(account, request.ScenarioId)) } };
            }
            if (packet is CGCompleteScenarioQuestReqPacket)
                return CompleteScenario(account, (CGCompleteScenarioQuestReqPacket)packet);
            if (packet is CGReceiveQuestAccumulateRewardReqPacket)
                return AccumulateReward(account, (CGReceiveQuestAccumulateRewardReqPacket)packet);
            if (packet is CGUseBingoPickTicketReqPacket)
                return BingoPick(account, (CGUseBingoPickTicketReqPacket)packet);
            if (packet is CGUseBingoRandomTicketReqPacket)
                return BingoRandom(account, (CGUseBingoRandomTicketReqPacket)packet);
            if (packet is CGBingoRewardReqPacket)
                return BingoReward(account, (CGBingoRewardReqPacket)packet);
            if (packet is CGDailyUpdateReqPacket)
            {
                // The day's reset, for a player still online: as the day's first login.
                var day = new List<PacketBase>(NewDay(account));
                day.Add(new GCDailyUpdateAnsPacket { LoginBonusData = account.LoginBonusData, LoginBonusWeekData = account.LoginBonusWeekData, AdditionalLoginBonusWeekData = new LoginBonusWeekData() });
                return day;
            }
            if (packet is CGResetTimeCountDataReqPacket)
                return ResetTime(account, ((CGResetTimeCountDataReqPacket)packet).Type);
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
                // They last until the next midnight of the server's day, when the client asks again.
                var day = (GCRequestDailyAndRandomQuestListAnsPacket)Packets.Answer(typeof(GCRequestDailyAndRandomQuestListAnsPacket), account, packet);
                day.NextResetTime = ServerMidnight(DateTime.UtcNow).AddDays(1);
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
        /// A random ticket (the BINGO_RANDOM item) used: one of the board's numbers not marked yet,
        /// drawn at random, marked; the ticket spent and notified, the lines done sent back.
        /// </summary>
        List<PacketBase> BingoRandom(Account account, CGUseBingoRandomTicketReqPacket request)
        {
            var answer = new GCUseBingoRandomTicketAnsPacket();
            var bingo = InfoServer.BingoEvents.FirstOrDefault(e => (int)e["Id"] == request.EventId);
            var open = account.BinogDataList.Where(b => !b.Check).ToList();
            int ticket = ItemIdOf(ItemCategory.BINGO_RANDOM);
            if (bingo == null)
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_NOT_FOUND;
            else if (!Runs(bingo))
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_ALREADY_ENDED;
            else if (open.Count == 0)
                answer.ErrorCode = ContentsErrorCode.ALREADY_COMPLETE_BINGO_EVENT;
            else if (!account.Spend(ticket, 1))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_BINGO_RANDOM_TICKET;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            var cell = open[Random.Shared.Next(open.Count)];
            cell.Check = true;
            answer.Value = cell.Value;
            answer.CompleteBingoLineSet = BingoLines(account);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Bingo_Use_Random_Ticket, ticket), answer };
        }

        /// <summary>
        /// A reward of the bingo event (the info server's event): of a line done (LineRewardItem by
        /// the line's name), of the lines done counted (BingoRewardItem by the count), each taken
        /// once and kept (CompleteBingoRewardSet); or the board all marked, its TicketCount random
        /// tickets traded for its CalculateRewardItem. The reward given and notified.
        /// </summary>
        List<PacketBase> BingoReward(Account account, CGBingoRewardReqPacket request)
        {
            var answer = new GCBingoRewardAnsPacket { RewardType = request.RewardType, LineType = request.LineType, BingoAccumulateCount = request.BingoAccumulateCount };
            var bingo = InfoServer.BingoEvents.FirstOrDefault(e => (int)e["Id"] == request.EventId);
            var lines = BingoLines(account);
            int ticket = ItemIdOf(ItemCategory.BINGO_RANDOM);
            Func<string, string, Dictionary<string, object>> named = (list, key) => ((Dictionary<string, object>[])bingo[list]).Where(r => (string)r["Key"] == key).Select(r => (Dictionary<string, object>)r["Value"]).FirstOrDefault();
            Dictionary<string, object> reward = null;
            var taken = new KeyValuePair<BingoRewardType, int>(request.RewardType, request.RewardType == BingoRewardType.LINE ? (int)request.LineType : request.BingoAccumulateCount);
            bool done = false;
            if (bingo != null && request.RewardType == BingoRewardType.LINE)
            {
                reward = named("LineRewardItem", request.LineType.ToString());
                done = lines.Contains(request.LineType);
            }
            else if (bingo != null && request.RewardType == BingoRewardType.ACCUMULATE)
            {
                reward = named("BingoRewardItem", request.BingoAccumulateCount.ToString());
                done = lines.Count >= request.BingoAccumulateCount;
            }
            else if (bingo != null && request.RewardType == BingoRewardType.ARITHMETIC)
            {
                reward = (Dictionary<string, object>)bingo["CalculateRewardItem"];
                done = account.BinogDataList.All(b => b.Check);
            }

            if (bingo == null)
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_NOT_FOUND;
            else if (!Runs(bingo))
                answer.ErrorCode = ContentsErrorCode.BINGO_EVENT_ALREADY_ENDED;
            else if (reward == null)
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_BINGO_REWARD;
            else if (!done)
                answer.ErrorCode = request.RewardType == BingoRewardType.LINE ? ContentsErrorCode.NOT_COMPLETE_BINGO_LINE
                    : request.RewardType == BingoRewardType.ACCUMULATE ? ContentsErrorCode.NOT_COMPLETE_BINGO_ACCUMULATE : ContentsErrorCode.NOT_COMPLETE_BINGO_EVENT;
            else if (account.CompleteBingoRewardSet.Contains(taken))
                answer.ErrorCode = ContentsErrorCode.ALREADY_RECEIVE_QUEST_REWARD;
            else if (request.RewardType == BingoRewardType.ARITHMETIC && !account.Spend(ticket, (int)bingo["TicketCount"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_BINGO_RANDOM_TICKET;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            if (request.RewardType != BingoRewardType.ARITHMETIC)
                account.CompleteBingoRewardSet.Add(taken);
            answer.RewardData = new RewardItemData { RewardItemId = (string)reward["RewardItemId"], RewardAmount = (int)reward["RewardAmount"] };
            int given = Give(account, answer.RewardData.RewardItemId, answer.RewardData.RewardAmount);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Bingo_Calculate_Reward, given, ticket), answer };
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

        /// <summary>
        /// The start of the day a time is in: the day's reset, 03:00 of the server's day (ServerGmt,
        /// the login's UtcGapHour; TimeUtil's reset hour).
        /// </summary>
        static DateTime DayStart(DateTime utc)
        {
            var reset = ServerMidnight(utc).AddHours(3);
            return reset <= utc ? reset : reset.AddDays(-1);
        }

        /// <summary>
        /// A new day of the account, at its first login of the day or at the day's reset while
        /// online: the monthly login bonus's next day stamped (its Login_Bonus row's REWARD_ and
        /// REWARD_VALUE_ of the day given; past the row's last day its NEXT_ID row's first), and the
        /// week's (its Login_Bonus_Week row's day, past its seventh the first again), First
        /// true until a later login of the day; the random quests' free refreshes back; the day's
        /// guild donations (REMAIN_DONATE, an asset of no item: its id is its category) all back,
        /// Guild_Donation's counts, and their resets (REMAIN_DONATE_RESET) Guild_Donation_Reset's
        /// largest RESET_COUNT. Nothing on a day already begun (First false). The new amounts'
        /// notices, if any.
        /// </summary>
        List<PacketBase> NewDay(Account account)
        {
            var today = DayStart(DateTime.UtcNow);
            var bonus = account.LoginBonusData;
            if (account.LoginBonusDay == today)
            {
                account.LoginBonusData = new LoginBonusData { Id = bonus.Id, RewardId = bonus.RewardId };
                account.LoginBonusWeekData = new LoginBonusWeekData { Id = account.LoginBonusWeekData.Id, RewardId = account.LoginBonusWeekData.RewardId };
                return new List<PacketBase>();
            }

            var row = DesignTables.Row("Login_Bonus", "ID", bonus.Id);
            int day = bonus.RewardId + 1;
            if (!row.ContainsKey(string.Format("REWARD_{0:00}", day)))
            {
                row = DesignTables.Row("Login_Bonus", "ID", row["NEXT_ID"]);
                day = 1;
            }
            account.LoginBonusData = new LoginBonusData { Id = (int)row["ID"], RewardId = day, First = true };
            account.LoginBonusDay = today;
            account.UserData.BasicInfo.RandomQuestRefreshCount = 0;
            int donations = (int)ItemCategory.REMAIN_DONATE, resets = (int)ItemCategory.REMAIN_DONATE_RESET;
            account.PlayerAssetMap[donations] = DesignTables.Rows("Guild_Donation").Max(r => (int)r["COUNT"]);
            account.PlayerAssetMap[resets] = DesignTables.Rows("Guild_Donation_Reset").Max(r => (int)r["RESET_COUNT"]);
            var refill = AssetNotice(account, AssetUpdateReason.Guild_DonateCountRefill, donations, resets);
            refill.List[0].ItemCategory = ItemCategory.REMAIN_DONATE;
            refill.List[1].ItemCategory = ItemCategory.REMAIN_DONATE_RESET;
            int given = Give(account, (string)row[string.Format("REWARD_{0:00}", day)], (int)row[string.Format("REWARD_VALUE_{0:00}", day)]);
            var week = DesignTables.Row("Login_Bonus_Week", "ID", account.LoginBonusWeekData.Id);
            int weekDay = account.LoginBonusWeekData.RewardId % 7 + 1;
            account.LoginBonusWeekData = new LoginBonusWeekData { Id = (int)week["ID"], RewardId = weekDay, First = true };
            int weekGiven = Give(account, (string)week[string.Format("REWARD_{0:00}", weekDay)], (int)week[string.Format("REWARD_VALUE_{0:00}", weekDay)]);
            return new List<PacketBase>
            {
                AssetNotice(account, AssetUpdateReason.Etc_LoginBonus, given, weekGiven),
                refill,
                new GCUpdateRandomQuestInfoAnsPacket { RefreshCount = 0, ClearCount = account.UserData.BasicInfo.RandomQuestClearCount },
            };
        }

        /// <summary>
        /// The next reset time of every ResetTimeCountType after a time, as the server keeps its
        /// resets (see NextReset).
        /// </summary>
        public static Dictionary<ResetTimeCountType, DateTime> NewResetTimes(DateTime now)
        {
            return Enum.GetValues<ResetTimeCountType>().Distinct().ToDictionary(type => type, type => NextReset(type, now));
        }

        /// <summary>
        /// The first reset of a type after a time: the day's reset (DayStart) of the next day, the
        /// midnight ones' (MIDNIGHT, MIDNIGHT_HOUR, DUNGEONKEY_MIDNIGHT) at 00:00; the week's
        /// (DUNGEONKEY_WEEKLY, EVENT_KEY_WEEK_REFILL, FACTION_QUEST, OUTPOST_ACCUMULATE_REWARD_RESET)
        /// on SharedConfig QUEST_OUTPOST_GROUP_RESET_DAY, the 3-day refill's two days after; all
        /// in the server's day (ServerGmt).
        /// </summary>
        static DateTime NextReset(ResetTimeCountType type, DateTime after)
        {
            bool midnight = type == ResetTimeCountType.MIDNIGHT || type == ResetTimeCountType.MIDNIGHT_HOUR || type == ResetTimeCountType.DUNGEONKEY_MIDNIGHT;
            bool weekly = type == ResetTimeCountType.DUNGEONKEY_WEEKLY || type == ResetTimeCountType.EVENT_KEY_WEEK_REFILL
                || type == ResetTimeCountType.FACTION_QUEST || type == ResetTimeCountType.OUTPOST_ACCUMULATE_REWARD_RESET;
            var next = midnight ? ServerMidnight(after).AddDays(1) : DayStart(after).AddDays(1);
            var weekDay = Enum.Parse<DayOfWeek>((string)DesignTables.Row("SharedConfig", "NAME", "QUEST_OUTPOST_GROUP_RESET_DAY")["STRINGVALUE"]);
            while (weekly && next.AddHours(ServerGmt).DayOfWeek != weekDay)
                next = next.AddDays(1);
            return type == ResetTimeCountType.EVENT_KEY_3DAY_REFILL ? next.AddDays(2) : next;
        }

        /// <summary>
        /// A type's reset time asked for: the resets whose time has passed are run first, each
        /// kept at its next time (all sent, GCResetTimeCountDataNotifyPacket) and the event keys
        /// that wait for it refilled to their Event_Key row's MAX_COUNT (GCDungeonKeyNotifyPacket);
        /// a key waits for the reset its REFILL_TYPE names as the client reads it
        /// (EventKeyData.GetNextRegenTime: ADVANCE_DAY the day's refill, NEW_3DAY the 3 days', the
        /// others but the real-time ones the week's). Answered with the type's next reset time.
        /// </summary>
        List<PacketBase> ResetTime(Account account, ResetTimeCountType type)
        {
            var now = DateTime.UtcNow;
            var results = new List<PacketBase>();
            var passed = account.ResetTimeMap.Where(r => r.Value <= now).Select(r => r.Key).ToList();
            foreach (var reset in passed)
                account.ResetTimeMap[reset] = NextReset(reset, now);
            foreach (var key in DesignTables.Rows("Event_Key"))
            {
                string refill = (string)key["REFILL_TYPE"];
                var waits = refill == "ADVANCE_DAY" ? ResetTimeCountType.EVENT_KEY_DAY_REFILL : refill == "NEW_3DAY" ? ResetTimeCountType.EVENT_KEY_3DAY_REFILL : ResetTimeCountType.EVENT_KEY_WEEK_REFILL;
                RechargeAsset held;
                if (refill.StartsWith("REALTIME_") || !passed.Contains(waits) || !account.RechargeAssetMap.TryGetValue(ItemId((string)key["KEY_ITEM"]), out held) || held.Amount >= (int)key["MAX_COUNT"])
                    continue;
                held.Amount = (int)key["MAX_COUNT"];
                held.UtcTime = now;
                results.Add(new GCDungeonKeyNotifyPacket { KeyItemId = ItemId((string)key["KEY_ITEM"]), RechargeAsset = held });
            }
            if (passed.Count > 0)
                results.Add(ResetTimesNotice(account));
            results.Add(new GCResetTimeCountDataAnsPacket { Type = type, NextResetTime = ClientResetTime(type, account.ResetTimeMap[type]) });
            return results;
        }

        /// <summary>The account's reset times, all, as the client reads them (ClientResetTime).</summary>
        static GCResetTimeCountDataNotifyPacket ResetTimesNotice(Account account)
        {
            return new GCResetTimeCountDataNotifyPacket { ResetTimeMap = account.ResetTimeMap.ToDictionary(r => r.Key, r => ClientResetTime(r.Key, r.Value)) };
        }

        /// <summary>
        /// A reset time (kept in UTC) as the client reads it: the event keys' refills in the
        /// server's local time (ServerGmt), as GUIHelper.UpdateEventKeyDisplay reads
        /// EventKeyData.GetNextRegenTime against TimeUtil.GetCurrentServerLocalDateTime; the others
        /// in UTC (UIOutpostReward reads its reset against GetCurrentDateTime).
        /// </summary>
        static DateTime ClientResetTime(ResetTimeCountType type, DateTime utc)
        {
            bool eventKey = type == ResetTimeCountType.EVENT_KEY_DAY_REFILL || type == ResetTimeCountType.EVENT_KEY_3DAY_REFILL || type == ResetTimeCountType.EVENT_KEY_WEEK_REFILL;
            return eventKey ? utc.AddHours(ServerGmt) : utc;
        }

        /// <summary>An event of the info server's tables running now (its StartTime, EndTime).</summary>
        static bool Runs(Dictionary<string, object> info)
        {
            var now = DateTime.UtcNow;
            return DateTime.ParseExact((string)info["StartTime"], "yyyyMMddHHmm", CultureInfo.InvariantCulture) <= now
                && now < DateTime.ParseExact((string)info["EndTime"], "yyyyMMddHHmm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A quest accumulate box received: the next of its Quest_Accumulate row's boxes (REWARD_ and
        /// REWARD_VALUE_ of the account's LastReceivedCount + 1), once the quests counted reach its
        /// OBJECTIVE_COUNT_; sent as a reward mail, the box kept as received.
        /// </summary>
        List<PacketBase> AccumulateReward(Account account, CGReceiveQuestAccumulateRewardReqPacket request)
        {
            var answer = new GCReceiveQuestAccumulateRewardAnsPacket { QuestAccumulateId = request.QuestAccumulateId, MailIdSet = new HashSet<long>() };
            var row = DesignTables.Rows("Quest_Accumulate").FirstOrDefault(r => (int)r["ID"] == request.QuestAccumulateId);
            QuestAccumulateData box;
            if (row == null || !account.QuestAccumulateDataMap.TryGetValue(request.QuestAccumulateId, out box))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST;
                return new List<PacketBase> { answer };
            }
            int next = box.LastReceivedCount + 1;
            if (!row.ContainsKey("REWARD_" + next) || string.IsNullOrEmpty((string)row["REWARD_" + next]))
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST_ACCUMULATE_REWARD;
            else if (box.ObjectiveCount < (int)row["OBJECTIVE_COUNT_" + next])
                answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST_ACCUMULATE_COUNT;
            else
            {
                box.LastReceivedCount = next;
                answer.MailIdSet.Add(RewardMail(account, MailPurpose.QusetAccumulateReward, (string)row["NAME"], (string)row["REWARD_" + next], (int)row["REWARD_VALUE_" + next]).MailId);
            }
            return new List<PacketBase> { answer, new GCUpdateQuestAccumulateAnsPacket { QuestAccumulateData = box } };
        }

        /// <summary>
        /// The account's mission whose Quest_Mission row's OBJECTIVE_SCENARIO is the Quest_Scenario
        /// row of the id; null where there is none.
        /// </summary>
        QuestMissionData ScenarioMission(Account account, int scenarioId)
        {
            var scenario = DesignTables.Row("Quest_Scenario", "ID", scenarioId);
            var row = scenario == null ? null : DesignTables.Row("Quest_Mission", "OBJECTIVE_SCENARIO", scenario["NAME"]);
            QuestMissionData mission;
            return row != null && account.QuestMissionDataMap.TryGetValue((int)row["ID"], out mission) ? mission : null;
        }

        /// <summary>Why a scenario mission can't be played: none of the account's, or done already.</summary>
        static ContentsErrorCode ScenarioRefusal(QuestMissionData mission)
        {
            if (mission == null)
                return ContentsErrorCode.NOT_EXIST_QUEST;
            return mission.Complete ? ContentsErrorCode.ALREADY_ACTIVATE_SCENARIO_ERROR : ContentsErrorCode.SUCCESS;
        }

        /// <summary>
        /// A scenario played to its end: its mission done, kept and sent back (which the scenario
        /// page waits for to show its result).
        /// </summary>
        List<PacketBase> CompleteScenario(Account account, CGCompleteScenarioQuestReqPacket request)
        {
            var mission = ScenarioMission(account, request.ScenarioId);
            var answer = new GCCompleteScenarioQuestAnsPacket { ScenarioId = request.ScenarioId, ErrorCode = ScenarioRefusal(mission) };
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };
            mission.Complete = true;
            return new List<PacketBase> { new GCUpdateQuestMissionPacket { QuestMissionData = mission }, answer };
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
        /// A done quest of the day's (the account's DailyQuestList), of the random ones (its
        /// RandomQuestList, which it leaves), of the bingo event's (its BingoQuestList), of the
        /// 7-day event's (its EventQuestMap) or of the outpost's (its OutpostQuestList, counted on
        /// the faction's board), its reward not taken: taken (the REWARD_ items of its Quest row
        /// given), the new amounts notified; null when the quest isn't one that can be rewarded.
        /// </summary>
        GCPlayerAssetNotifyPacket DailyQuestReward(Account account, QuestType type, int questId)
        {
            var quests = type == QuestType.BINGO ? account.BingoQuestList : type == QuestType.EventQuests ? account.EventQuestMap.Values
                : type == QuestType.OUTPOST ? account.OutpostQuestList
                : type == QuestType.RANDOM ? account.RandomQuestList : (IEnumerable<SimpleQuestData>)account.DailyQuestList;
            var quest = quests.FirstOrDefault(q => q.Id == questId);
            var row = DesignTables.Rows("Quest").FirstOrDefault(r => (int)r["ID"] == questId);
            if (quest == null || row == null || quest.ReceiveReward || quest.Value2 < quest.Value1)
                return null;

            quest.ReceiveReward = true;
            account.RandomQuestList.RemoveAll(q => q == quest);
            if (type == QuestType.OUTPOST)
                account.OutpostQuestAccumulate++;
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

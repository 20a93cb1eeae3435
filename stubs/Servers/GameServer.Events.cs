// Stand-in for the game's game server: the hand-written answers of the missions, the day's
// quests and the bingo event's quests, which change the account where the generic rule can't
// (a done mission's or quest's reward given once, as the client's Quest_Mission and Quest rows
// name it), and the day's quests sent with the bingo event's. The bingo board and quest list
// themselves are the account's, answered by the generic rule.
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

// Stand-in for the game's game server: the hand-written answers of the abyssal tower, the world
// boss and the epic hero event, from the account's record of each (its
// Pve field) and the client's shipped design tables: the tower's state with its next daily reset,
// its mop-up (the floors that Abyssal_Stage_Clear jumps to, their Abyssal_Clear_Reward rewards),
// its floors entered (the daily set's Spot row's stage of the next floor) and finished (a victory
// the floor cleared, its Abyssal_Clear_Reward rewards given),
// the world boss's damage and ranks (its stage entered for its key, the damage dealt kept), and
// the epic hero event's tiers (the info server's event) taken one by one for the event's points.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    /// <summary>
    /// The account's record of the PvE contents that the server keeps beyond the name rule.
    /// </summary>
    public class PveRecord
    {
        // The abyssal tower: the daily set (0: the client's set 1), the floors cleared now and at
        // most, and the mop-ups left today.
        public short AbyssalSetId;
        public int AbyssalCurLevel = 1;
        public int AbyssalMaxLevel = 3;
        public int AbyssalMopUpCount = 3;
        public int AbyssalResetMopUpCount;
        public List<long> AbyssalDeadNpcIdList = new List<long>();
        // The world boss: the damage the character dealt in the open event (none yet).
        public long WorldBossDamage;
        public int WorldBossLoseCount;
        // The epic hero event: the index of its next tier to take.
        public byte EpicHeroProgress;
    }

    public partial class GameServer
    {
        /// <summary>
        /// The server's day: UTC plus these hours (GMT+9, the client TimeUtil's default mGMT), which
        /// the login's UtcGapHour tells the client; every reset of the stand-in counts in it.
        /// </summary>
        const int ServerGmt = 9;

        /// <summary>The start (00:00) of the server's day that a time is in, in UTC.</summary>
        static DateTime ServerMidnight(DateTime utc)
        {
            return utc.AddHours(ServerGmt).Date.AddHours(-ServerGmt);
        }

        /// <summary>
        /// The answers of an abyssal tower, world boss or epic hero request, the account changed;
        /// null for any other request.
        /// </summary>
        List<PacketBase> PveAnswers(Account account, PacketBase packet)
        {
            if (packet is CGAbyssalInfoReqPacket)
                return new List<PacketBase> { AbyssalInfo(account) };
            if (packet is CGAbyssalMopUpReqPacket)
                return AbyssalMopUp(account, (CGAbyssalMopUpReqPacket)packet);
            if (packet is CGAbyssalEnterStageReqPacket)
                return new List<PacketBase> { AbyssalEnter(account, (CGAbyssalEnterStageReqPacket)packet) };
            if (packet is CGAbyssalFinishStageReqPacket)
                return AbyssalFinish(account, (CGAbyssalFinishStageReqPacket)packet);
            if (packet is CGWorldBossInfoReqPacket)
                return new List<PacketBase> { WorldBossInfo(account) };
            if (packet is CGEnterWorldBossReqPacket)
                return EnterWorldBoss(account, (CGEnterWorldBossReqPacket)packet);
            if (packet is CGFinishWorldBossReqPacket)
                return FinishWorldBoss(account, (CGFinishWorldBossReqPacket)packet);
            if (packet is CGEpicHeroEventDataReqPacket)
                return new List<PacketBase> { new GCEpicHeroEventDataAnsPacket { EventId = ((CGEpicHeroEventDataReqPacket)packet).EventId, Progress = account.Pve.EpicHeroProgress } };
            if (packet is CGEpicHeroRewardReqPacket)
                return EpicHeroReward(account, (CGEpicHeroRewardReqPacket)packet);
            return null;
        }

        /// <summary>
        /// The tower's state; its next reset is the next 04:00 of the server's day.
        /// </summary>
        GCAbyssalInfoAnsPacket AbyssalInfo(Account account)
        {
            var pve = account.Pve;
            DateTime local = DateTime.UtcNow.AddHours(ServerGmt);
            DateTime reset = local.Date.AddHours(4);
            if (reset <= local)
                reset = reset.AddDays(1);
            return new GCAbyssalInfoAnsPacket
            {
                SetId = pve.AbyssalSetId, CurLevel = pve.AbyssalCurLevel, MaxLevel = pve.AbyssalMaxLevel, MopUpCount = pve.AbyssalMopUpCount,
                ResetMopUpCount = pve.AbyssalResetMopUpCount, DeadNpcIdList = pve.AbyssalDeadNpcIdList, NextResetTime = reset, DailyId = local.DayOfYear,
            };
        }

        /// <summary>
        /// A mop-up: from the floor cleared now to the floor that its Abyssal_Stage_Clear row names
        /// (CLEAR_STAGE), one mop-up spent; the rewards of the floors up to there (Abyssal_Clear_Reward),
        /// a free one's at ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION percent, a paid one for its
        /// COST_MAGICSTONE of magic stones (CASH: the client's ITEM_CATEGORY_ED).
        /// </summary>
        List<PacketBase> AbyssalMopUp(Account account, CGAbyssalMopUpReqPacket request)
        {
            var pve = account.Pve;
            var answer = new GCAbyssalMopUpAnsPacket { MopUpCount = pve.AbyssalMopUpCount };
            var clear = DesignTables.Rows("Abyssal_Stage_Clear").FirstOrDefault(r => (int)r["STAGE"] == pve.AbyssalCurLevel);
            int to;
            if (pve.AbyssalMopUpCount <= 0)
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_MOPUP_COUNT;
            else if (clear == null || !int.TryParse((string)clear["CLEAR_STAGE"], out to) || to <= 0)
                answer.ErrorCode = ContentsErrorCode.MAX_ABYSSAL_TOWER_LEVEL;
            else if (!request.Free && !account.Spend(ItemIdOf(ItemCategory.CASH), (int)clear["COST_MAGICSTONE"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else
            {
                int percent = request.Free ? DesignTables.Int("SharedConfig", "NAME", "ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION", "INTVALUE") : 100;
                var rewards = new Dictionary<int, int>();
                foreach (var floor in DesignTables.Rows("Abyssal_Clear_Reward").Where(r => (int)r["STAGE"] <= to))
                    for (int i = 1; floor.ContainsKey("REWARD" + i); i++)
                    {
                        int id = ItemId((string)floor["REWARD" + i]);
                        if (id == 0)
                            continue;
                        int have;
                        rewards.TryGetValue(id, out have);
                        rewards[id] = have + (int)floor["REWARD_COUNT" + i];
                    }
                foreach (var reward in rewards)
                {
                    int have;
                    account.PlayerAssetMap.TryGetValue(reward.Key, out have);
                    account.PlayerAssetMap[reward.Key] = have + reward.Value * percent / 100;
                }
                pve.AbyssalCurLevel = to;
                pve.AbyssalMaxLevel = Math.Max(pve.AbyssalMaxLevel, to);
                answer.MopUpCount = --pve.AbyssalMopUpCount;
                return new List<PacketBase>
                {
                    AssetNotice(account, AssetUpdateReason.Abyssal_MobUp, rewards.Keys.Concat(request.Free ? new int[0] : new[] { ItemIdOf(ItemCategory.CASH) }).ToArray()),
                    new GCAbyssalMoveLevelNotifyPacket { CurLevel = pve.AbyssalCurLevel, MaxLevel = pve.AbyssalMaxLevel },
                    answer,
                };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>The tower's floor entered last (its level), which a finish request ends; 0 when none is.</summary>
        int mAbyssalFloor;

        /// <summary>
        /// The Stage row of a floor of the daily set (the Spot of SPOT_TYPE ABYSSAL_TOWER whose
        /// ABYSSAL_SET is the set's, as the client's set id counts from 1): its STAGE_ of the level.
        /// </summary>
        static Dictionary<string, object> AbyssalFloorStage(Account account, int level)
        {
            var spot = DesignTables.Rows("Spot").FirstOrDefault(r => (string)r["SPOT_TYPE"] == "ABYSSAL_TOWER" && (int)r["ABYSSAL_SET"] == account.Pve.AbyssalSetId + 1);
            object name;
            return spot == null || !spot.TryGetValue("STAGE_" + level.ToString("00"), out name) ? null : DesignTables.Row("Stage", "NAME", name);
        }

        /// <summary>
        /// A floor entered from its card: the floor next to the one cleared now (the request's
        /// challenge level), its Stage row's spawn data; refused for another floor.
        /// </summary>
        GCAbyssalEnterStageAnsPacket AbyssalEnter(Account account, CGAbyssalEnterStageReqPacket request)
        {
            var stage = AbyssalFloorStage(account, request.ChallengeLevel);
            var answer = new GCAbyssalEnterStageAnsPacket { AutoPlay = request.AutoPlay, SpawnList = new List<SpawnPoint>() };
            if (request.ChallengeLevel != account.Pve.AbyssalCurLevel + 1 || stage == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else
            {
                answer.StageId = (int)stage["ID"];
                answer.SpawnName = (string)stage["SPAWN"];
                mAbyssalFloor = request.ChallengeLevel;
            }
            return answer;
        }

        /// <summary>
        /// The floor entered, finished: a victory clears it (the tower's level and its most, in the
        /// account) and gives its Abyssal_Clear_Reward row's rewards (its first clear reward too,
        /// the first time the floor is cleared), shown on the result page; any other reason leaves
        /// the tower as it is. The asset notice goes before the answer.
        /// </summary>
        List<PacketBase> AbyssalFinish(Account account, CGAbyssalFinishStageReqPacket request)
        {
            var pve = account.Pve;
            var answer = new GCAbyssalFinishStageAnsPacket
            {
                FinishReason = request.StageFinishReason, DailyId = AbyssalInfo(account).DailyId,
                RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(),
            };
            var results = new List<PacketBase>();
            if (mAbyssalFloor == 0)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if (request.StageFinishReason == StageFinishReason.VICTORY)
            {
                var floor = DesignTables.Row("Abyssal_Clear_Reward", "STAGE", mAbyssalFloor);
                answer.FirstReward = mAbyssalFloor > pve.AbyssalMaxLevel;
                var given = new List<int>();
                for (int i = 1; floor != null && floor.ContainsKey("REWARD" + i); i++)
                    GiveFloorReward(account, answer, StageFinishRewardType.CLEAR_ITEM, (string)floor["REWARD" + i], (int)floor["REWARD_COUNT" + i], given);
                if (answer.FirstReward && floor != null)
                    GiveFloorReward(account, answer, StageFinishRewardType.FirstReward, (string)floor["FIRST_CLEAR_REWARD"], (int)floor["FIRST_CLEAR_REWARD_COUNT"], given);
                pve.AbyssalCurLevel = mAbyssalFloor;
                pve.AbyssalMaxLevel = Math.Max(pve.AbyssalMaxLevel, mAbyssalFloor);
                if (given.Count > 0)
                    results.Add(AssetNotice(account, AssetUpdateReason.Abyssal_Finish, given.Distinct().ToArray()));
            }
            answer.CurLevel = pve.AbyssalCurLevel;
            answer.MaxLevel = pve.AbyssalMaxLevel;
            mAbyssalFloor = 0;
            results.Add(answer);
            return results;
        }

        /// <summary>A floor's reward (an item of the Item table by its name) given, listed in the answer's rewards of its type.</summary>
        void GiveFloorReward(Account account, GCAbyssalFinishStageAnsPacket answer, StageFinishRewardType type, string name, int count, List<int> given)
        {
            int id = ItemId(name), have;
            if (id == 0 || count <= 0)
                return;
            account.PlayerAssetMap.TryGetValue(id, out have);
            account.PlayerAssetMap[id] = have + count;
            given.Add(id);
            List<StageRewardItem> items;
            if (!answer.RewardObjectDic.TryGetValue(type, out items))
                answer.RewardObjectDic[type] = items = new List<StageRewardItem>();
            items.Add(new StageRewardItem { ItemCategory = CategoryOf(id), RewardId = id, RewardAmount = count });
        }

        /// <summary>
        /// The world boss's damage board as the one account sees it: its character's damage, its
        /// guild's (the character's alone) and its faction's; ranked first where it dealt any.
        /// </summary>
        GCWorldBossInfoAnsPacket WorldBossInfo(Account account)
        {
            long damage = account.Pve.WorldBossDamage;
            bool celestial = account.UserData.PcData.Faction == Faction.CELESTIAL;
            return new GCWorldBossInfoAnsPacket
            {
                DeadNpcIdList = new List<long>(),
                WorldBossPrimaryDamage = damage,
                WorldBossPrimaryRank = damage > 0 ? 1 : 0,
                WorldBossGuildDamage = account.Guild != null ? damage : 0,
                WorldBossGuildRank = account.Guild != null && damage > 0 ? 1 : 0,
                WorldBossCelDamage = celestial ? damage : 0,
                WorldBossDemDamage = celestial ? 0 : damage,
                WorldBossLoseCount = account.Pve.WorldBossLoseCount,
            };
        }

        /// <summary>
        /// The open world boss's stage entered (the info server's event: its World_Boss row's
        /// RAID_STAGE, that Stage row's SPAWN): its cost (the stage's key) spent, its notice sent
        /// before the answer; refused where the account holds less.
        /// </summary>
        List<PacketBase> EnterWorldBoss(Account account, CGEnterWorldBossReqPacket request)
        {
            var boss = DesignTables.Row("World_Boss", "ID", (int)InfoServer.WorldBossEvent["WorldBossId"]);
            var stage = boss == null ? null : DesignTables.Row("Stage", "NAME", boss["RAID_STAGE"]);
            var answer = new GCEnterWorldBossAnsPacket { AutoPlay = request.AutoPlay, SpawnList = new List<SpawnPoint>() };
            var results = new List<PacketBase>();
            if (stage == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if ((answer.ErrorCode = SpendStageCost(account, stage, results)) == ContentsErrorCode.SUCCESS)
            {
                answer.StageId = (int)stage["ID"];
                answer.SpawnName = (string)stage["SPAWN"];
                answer.SpawnList = SpawnMonsters(answer.SpawnName, SpawnEventType.NONE_EVENT);
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// The monsters of a stage's spawn data for an event type (the client's
        /// Resources/Patch/SpawnData/NAME.xml, design data that the server shares): each monster
        /// point's first instance of the event, the stage's goal where the event says so.
        /// </summary>
        static List<SpawnPoint> SpawnMonsters(string spawnName, SpawnEventType type)
        {
            var list = new List<SpawnPoint>();
            string file = Path.Combine(DesignTables.Resources, "Patch", "SpawnData", spawnName + ".xml");
            if (!File.Exists(file))
                return list;
            foreach (var point in XDocument.Load(file).Root.Elements("SpawnPointData").Where(p => (string)p.Attribute("Kind") == "MONSTER"))
            {
                var spawnEvent = point.Elements("SpawnEventData").FirstOrDefault(e => (string)e.Attribute("Type") == type.ToString());
                var instance = spawnEvent == null ? null : spawnEvent.Element("SpawnInstanceData");
                if (instance == null)
                    continue;
                list.Add(new SpawnPoint
                {
                    PointIndex = (int)point.Attribute("Index"), X = (float)point.Attribute("X"), Y = (float)point.Attribute("Y"), Z = (float)point.Attribute("Z"),
                    SpawnInstance = new SpawnInstance
                    {
                        ObjectKey = new StageObjectKey(StageObjectKind.MONSTER, list.Count), InstanceName = (string)instance.Attribute("Name"),
                        StageGoal = (bool?)spawnEvent.Attribute("StageGoal") ?? false, SpawnEventKind = (SpawnEventKind)Enum.Parse(typeof(SpawnEventKind), (string)spawnEvent.Attribute("Kind")),
                    },
                });
            }
            return list;
        }

        /// <summary>
        /// The world boss's battle finished: the damage the character dealt (the request's total)
        /// added to its damage on the board; the stage's finish notice (the battle's result, which
        /// the result page reads) and the answer with the board as it stands after it.
        /// </summary>
        List<PacketBase> FinishWorldBoss(Account account, CGFinishWorldBossReqPacket request)
        {
            account.Pve.WorldBossDamage += Math.Max(0, request.TotalDamage);
            var board = WorldBossInfo(account);
            var boss = DesignTables.Row("World_Boss", "ID", (int)InfoServer.WorldBossEvent["WorldBossId"]);
            var notice = new GCFinishStageNotifyPacket
            {
                StageId = DesignTables.Int("Stage", "NAME", boss["RAID_STAGE"], "ID"), FinishReason = request.Reason,
                FailedStageRewardItemIdList = new List<KeyValuePair<StageFinishRewardType, int>>(), RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(),
            };
            return new List<PacketBase> { notice, new GCFinishWorldBossAnsPacket
            {
                Reason = request.Reason, TotalDamage = request.TotalDamage, DeadNpcIdList = board.DeadNpcIdList,
                WorldBossIndivisualTotalDamage = board.WorldBossPrimaryDamage, WorldBossIndivisualRank = board.WorldBossPrimaryRank, WorldBossGuildRank = board.WorldBossGuildRank,
                WorldBossCelDamage = board.WorldBossCelDamage, WorldBossDemDamage = board.WorldBossDemDamage,
            } };
        }

        /// <summary>
        /// The epic hero event's next tier (the info server's event: its RewardList in order, then
        /// its CalculateItem), taken for its cost in the event's points; the account's progress
        /// moves on.
        /// </summary>
        List<PacketBase> EpicHeroReward(Account account, CGEpicHeroRewardReqPacket request)
        {
            var pve = account.Pve;
            var answer = new GCEpicHeroRewardAnsPacket { Progress = pve.EpicHeroProgress };
            var tiers = InfoServer.EpicHeroTiers;
            int pointId = ItemIdOf(ItemCategory.EPIC_HERO_EVENT_POINT);
            var tier = pve.EpicHeroProgress < tiers.Length ? tiers[pve.EpicHeroProgress] : null;
            if (request.EventId != (int)InfoServer.EpicHeroEvent["Id"])
                answer.ErrorCode = ContentsErrorCode.INVALID_EPIC_HERO_EVENT_ID;
            else if (tier == null)
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_EPIC_HERO_REWARD;
            else if (!account.Spend(pointId, (int)tier["CostCount"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_EPIC_HERO_ITEM;
            else
            {
                int rewardId = ItemId((string)tier["RewardItemId"]), have;
                account.PlayerAssetMap.TryGetValue(rewardId, out have);
                account.PlayerAssetMap[rewardId] = have + (int)tier["RewardAmount"];
                answer.Progress = ++pve.EpicHeroProgress;
                answer.RewardData = new RewardItemData { RewardItemId = (string)tier["RewardItemId"], RewardAmount = (int)tier["RewardAmount"] };
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.None, pointId, rewardId), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>The first item of a category in the client's Item table (0: none).</summary>
        int ItemIdOf(ItemCategory category)
        {
            return DesignTables.Rows("Item").Where(r => CategoryOf((int)r["ID"]) == category).Select(r => (int)r["ID"]).FirstOrDefault();
        }
    }
}

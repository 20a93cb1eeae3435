// Stand-in for the game's game server: the hand-written answers of the stages, which change the
// account where the generic rule can't: a stage entered (its spawn data named by the client's Stage
// row, its cost spent), finished (the clear kept in the account's stage history, a victory's
// rewards given, the result notice sent with the answer), swept (a stage cleared at three stars,
// its rewards by the Stage row) and a spot's star reward taken (once, with the stars of the spot's
// stages counted; a reward mail); the account's AP and star rewards sent at login. Stages and spots
// come from the client's shipped tables, the design data that the server shares with the client.
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The clear level of a victory (the shipped stages name no star conditions).</summary>
        internal const int VictoryClearLevel = 3;

        /// <summary>The stage entered last, which a finish request (without a stage id) ends.</summary>
        int mEnteredStageId;

        /// <summary>The heroes of the party that entered it (the request's), whom a victory gives its exp.</summary>
        List<long> mEnteredNpcIds;

        /// <summary>
        /// The answers of a stage request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> StageAnswers(Account account, PacketBase packet)
        {
            if (packet is CGEnterStageReqPacket)
                return EnterStage(account, (CGEnterStageReqPacket)packet);
            if (packet is CGFinishStageReqPacket)
                return FinishStage(account, (CGFinishStageReqPacket)packet);
            if (packet is CGInstantClearReqPacket)
                return new List<PacketBase> { InstantClear(account, (CGInstantClearReqPacket)packet) };
            if (packet is CGGetSpotStarRewardReqPacket)
                return new List<PacketBase> { SpotStarReward(account, (CGGetSpotStarRewardReqPacket)packet) };
            return null;
        }

        /// <summary>
        /// What the server sends with the login data: the account's AP and the spots' star
        /// rewards taken.
        /// </summary>
        IEnumerable<PacketBase> StageLoginData(Account account)
        {
            yield return new GCUpdateApPacket { StandardTime = account.ApStandardTime };
            yield return new GCLoadSpotStarRewardAnsPacket { SpotRewardInfoList = account.SpotRewardInfoList };
        }

        Dictionary<string, object> StageRow(int stageId)
        {
            return DesignTables.Rows("Stage").FirstOrDefault(r => (int)r["ID"] == stageId);
        }

        /// <summary>
        /// A stage entered: its spawn data (the Stage row's SPAWN); the spawn data's points bring
        /// what the stage holds, so the answer adds no spawn instances. Its cost (the Stage row's
        /// COST_NAME and COST_NUM) is spent, its notice sent before the answer; refused where the
        /// account holds less. A land event's stage costs nothing. The answer carries the levels of
        /// the character's guild skills, which the client takes in place of those it holds.
        /// </summary>
        List<PacketBase> EnterStage(Account account, CGEnterStageReqPacket request)
        {
            var stage = StageRow(request.StageId);
            var answer = new GCEnterStageAnsPacket { StageId = request.StageId, AutoPlay = request.AutoPlay, IsContinuousBattle = request.IsContinuousBattle, SpawnList = new List<SpawnPoint>(), GuildSkillLv = account.GuildSkillValue.LvExpList.Select(s => account.Guild != null ? s.Level : (byte)0).ToArray() };
            var results = new List<PacketBase>();
            if (stage == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if (request.LandEventSequence != 0)
                EnterLandEvent(account, request, answer);
            else
                answer.ErrorCode = SpendStageCost(account, stage, results);
            if (answer.ErrorCode == ContentsErrorCode.SUCCESS)
            {
                answer.SpawnName = (string)stage["SPAWN"];
                mEnteredStageId = request.StageId;
                mEnteredNpcIds = request.NpcIdList ?? new List<long>();
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// A stage's cost spent: AP_01 the account's AP (GCUpdateApPacket), any other name an event
        /// key of the account (GCDungeonKeyNotifyPacket), its notice added to the results; nothing
        /// for a stage of no cost. The error where the account holds less.
        /// </summary>
        ContentsErrorCode SpendStageCost(Account account, Dictionary<string, object> stage, List<PacketBase> results)
        {
            string cost = (string)stage["COST_NAME"];
            int amount = (int)stage["COST_NUM"];
            if (string.IsNullOrEmpty(cost) || cost == "0" || amount <= 0)
                return ContentsErrorCode.SUCCESS;
            if (cost == "AP_01")
            {
                if (!account.SpendAp(amount, DesignTables.Int("SharedConfig", "NAME", "AP_REGEN_TIME", "INTVALUE")))
                    return ContentsErrorCode.NOT_ENOUGH_AP;
                results.Add(new GCUpdateApPacket { StandardTime = account.ApStandardTime });
                return ContentsErrorCode.SUCCESS;
            }
            int keyId = ItemId(cost);
            RechargeAsset key;
            if (!account.RechargeAssetMap.TryGetValue(keyId, out key) || key.Amount < amount)
                return ContentsErrorCode.NOT_ENOUGH_ITEM;
            key.Amount -= amount;
            key.UtcTime = System.DateTime.UtcNow;
            results.Add(new GCDungeonKeyNotifyPacket { KeyItemId = keyId, RechargeAsset = key });
            return ContentsErrorCode.SUCCESS;
        }

        /// <summary>
        /// The stage entered last, finished: a victory clears it (its history's clear count and
        /// highest clear level) and gives the Stage row's three-star rewards (a land event's, its
        /// Land_Event row's), as the sweep does:
        /// its exp (EXP_STAR3; the party's heroes' too, their level and exp in the account, each's
        /// notice first) and its gold (RUBIT_STAR3 and the guild skills' bonus on it, in the
        /// account, shown in the result's reward box); the stage's first clear also its
        /// FIRST_CLEAR_REWARD, an equipment a new
        /// item of the account (of its row's grade and rarity, a sub stat of its SUB_STAT_GROUP_U
        /// for each step of rarity, as a rarity change gives; synced to the client, in the
        /// result's first reward); the asset notice, the answer and the result notice go back
        /// together.
        /// </summary>
        List<PacketBase> FinishStage(Account account, CGFinishStageReqPacket request)
        {
            var notice = new GCFinishStageNotifyPacket { StageId = mEnteredStageId, FinishReason = request.FinishReason, FailedStageRewardItemIdList = new List<KeyValuePair<StageFinishRewardType, int>>(), RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>() };
            if (mEnteredStageId == 0)
                return new List<PacketBase> { new GCFinishStageAnsPacket { ErrorCode = ContentsErrorCode.INVALID_STAGE_ID } };
            var results = new List<PacketBase>();
            if (request.FinishReason == StageFinishReason.VICTORY)
            {
                // A land event's stage gives its Land_Event row's rewards.
                var stage = LandEventRow(mEnteredLandEvent) ?? StageRow(mEnteredStageId);
                notice.ClearLevel = VictoryClearLevel;
                var first = account.StageHistoryList.Any(h => h.StageId == mEnteredStageId && h.HighestStageClearLevel > 0) ? null : DesignTables.Row("Item", "NAME", StageRow(mEnteredStageId)["FIRST_CLEAR_REWARD"]);
                if (first != null && (string)first["CATEGORY"] == ItemCategory.EQUIPMENT.ToString())
                {
                    ItemRarity rarity;
                    System.Enum.TryParse((string)first["RARITY"], out rarity);
                    var group = DesignTables.Row("Item_Stat_Group", "NAME", first["SUB_STAT_GROUP_U"]);
                    var stats = Enumerable.Range(1, 10).Select(i => group != null ? DesignTables.Row("Item_Stat", "NAME", group["STAT_" + i]) : null).Where(r => r != null);
                    var item = new EquipItem { ItemId = account.EquipItemList.Select(e => e.ItemId).DefaultIfEmpty(0).Max() + 1, ItemTableId = (int)first["ID"], Grade = (byte)(int)first["GRADE"], Level = 1, Rarity = rarity, ItemSubStatInfoList = stats.Take((int)rarity).Select(r => new ItemSubStatInfo((int)r["ID"], 0, 0)).ToList() };
                    account.EquipItemList.Add(item);
                    results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item, Reason = AssetUpdateReason.STAGE_WIN });
                    notice.RewardObjectDic[StageFinishRewardType.FirstReward] = new List<StageRewardItem> { new StageRewardItem { ItemCategory = ItemCategory.EQUIPMENT, RewardId = item.ItemId, RewardAmount = 1 } };
                }
                Clear(account, mEnteredStageId, notice.ClearLevel, 1);
                ClearLandEvent(account);
                notice.GainExp = notice.GainNpcExp = (int)stage["EXP_STAR3"];
                // The party's heroes gain it too (GiveNpcExp); each hero's notice goes before the
                // result notice, which counts from it.
                foreach (var npc in account.NpcClassDataList.Where(n => mEnteredNpcIds.Contains(n.Id)))
                {
                    GiveNpcExp(npc, notice.GainNpcExp);
                    results.Add(new GCNpcLevelUpAnsPacket { NpcId = npc.Id, Level = npc.Level, Exp = npc.Exp });
                }
                int gold = (int)stage["RUBIT_STAR3"], goldId = ItemIdOf(ItemCategory.RUBIT), have;
                gold += gold * GuildGoldBonus(account, StageRow(mEnteredStageId)) / 100;
                if (gold > 0)
                {
                    account.PlayerAssetMap.TryGetValue(goldId, out have);
                    account.PlayerAssetMap[goldId] = have + gold;
                    notice.RewardObjectDic[StageFinishRewardType.CLEAR_ITEM] = new List<StageRewardItem> { new StageRewardItem { ItemCategory = ItemCategory.RUBIT, RewardId = goldId, RewardAmount = gold } };
                    results.Add(AssetNotice(account, AssetUpdateReason.STAGE_WIN, goldId));
                }
            }
            mEnteredStageId = 0;
            mEnteredLandEvent = null;
            results.Add(new GCFinishStageAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS });
            results.Add(notice);
            return results;
        }

        /// <summary>
        /// The percent that the account's guild skills add to a stage's gold, as the client counts
        /// it in the result's goods bonus: only in a stage of type STAGE (the campaign's NORMAL),
        /// VILLAGE or BATTLE_FIELD_1; of each Guild_Skill at a level above 0 (the account in a
        /// guild), its Skill row's INCREASE_RUBIT effect (its EFFECT_BASE, which the level leaves as
        /// it is), the last such skill's.
        /// </summary>
        static int GuildGoldBonus(Account account, Dictionary<string, object> stage)
        {
            StageType type;
            System.Enum.TryParse((string)stage["TYPE"], out type);
            var levels = account.GuildSkillValue.LvExpList;
            int bonus = 0;
            if (account.Guild == null || (type != StageType.STAGE && type != StageType.VILLAGE && type != StageType.BATTLE_FIELD_1))
                return bonus;
            foreach (var guildSkill in DesignTables.Rows("Guild_Skill"))
            {
                int i = (int)guildSkill["ID"] - 1;
                var skill = DesignTables.Row("Skill", "NAME", guildSkill["SKILL"]);
                for (int j = 1; i < levels.Count && levels[i].Level > 0 && skill.ContainsKey("EFFECT" + j); j++)
                    if ((string)skill["EFFECT" + j] == "INCREASE_RUBIT")
                        bonus = (int)skill["EFFECT_BASE" + j];
            }
            return bonus;
        }

        internal static void Clear(Account account, int stageId, int clearLevel, int count)
        {
            var history = account.StageHistoryList.FirstOrDefault(h => h.StageId == stageId);
            if (history == null)
                account.StageHistoryList.Add(history = new StageHistory { StageId = stageId });
            history.StageClearCount += count;
            history.HighestStageClearLevel = System.Math.Max(history.HighestStageClearLevel, clearLevel);
        }

        /// <summary>
        /// A sweep of a stage cleared at three stars: ReqCount clears, each with the Stage row's
        /// three-star exp and rubit.
        /// </summary>
        GCInstantClearAnsPacket InstantClear(Account account, CGInstantClearReqPacket request)
        {
            var stage = StageRow(request.StageId);
            var history = account.StageHistoryList.FirstOrDefault(h => h.StageId == request.StageId);
            var answer = new GCInstantClearAnsPacket { RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>() };
            if (stage == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if (history == null || history.HighestStageClearLevel < VictoryClearLevel || request.ReqCount == 0)
                answer.ErrorCode = ContentsErrorCode.DO_NOT_CLEAR_STAGE;
            else
            {
                Clear(account, request.StageId, VictoryClearLevel, request.ReqCount);
                answer.GainExp = (int)stage["EXP_STAR3"] * request.ReqCount;
                answer.GainRubit = (int)stage["RUBIT_STAR3"] * request.ReqCount;
            }
            return answer;
        }

        /// <summary>
        /// A spot's star reward, taken once: the stars of the spot's stages (their highest clear
        /// levels) must reach the reward's count (SharedConfig SPOT_STAR_REWARD_COUNT, by the mask's
        /// step); the account's reward info of the spot keeps the mask, and the reward (the Spot
        /// row's STAR_REWARD and STAR_REWARD_COUNT of the step) comes as a reward mail.
        /// </summary>
        GCGetSpotStarRewardAnsPacket SpotStarReward(Account account, CGGetSpotStarRewardReqPacket request)
        {
            var answer = new GCGetSpotStarRewardAnsPacket { SpotRewardMaskType = request.SpotRewardMaskType, MailIdSet = new HashSet<long>() };
            var spot = DesignTables.Rows("Spot").FirstOrDefault(r => (int)r["ID"] == request.SpotId);
            var info = account.SpotRewardInfoList.FirstOrDefault(i => i.SpotId == request.SpotId) ?? new SpotRewardInfo { SpotId = request.SpotId };
            // The mask's bit gives the step: 1 the first reward, 2 the second, 4 the third.
            int step = request.SpotRewardMaskType == 0 ? -1 : (int)System.Math.Log(request.SpotRewardMaskType, 2);
            var counts = DesignTables.Rows("SharedConfig").Where(r => ((string)r["NAME"]).StartsWith("SPOT_STAR_REWARD_COUNT_")).OrderBy(r => (string)r["NAME"]).Select(r => (int)r["INTVALUE"]).ToList();
            int stars = spot == null ? 0 : account.StageHistoryList.Where(h => (string)StageRow(h.StageId)["SPOT"] == (string)spot["NAME"]).Sum(h => h.HighestStageClearLevel);
            if (spot == null || step < 0 || step >= counts.Count)
                answer.ErrorCode = ContentsErrorCode.INVALID_SPOT_ID;
            else if (info.IsRecvRewardByMaskType(request.SpotRewardMaskType))
                answer.ErrorCode = ContentsErrorCode.ALREADY_RECV_SPOT_STAR_REWARD;
            else if (stars < counts[step])
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_REQ_STAR_COUT;
            else
            {
                info.RewardMask |= request.SpotRewardMaskType;
                if (!account.SpotRewardInfoList.Contains(info))
                    account.SpotRewardInfoList.Add(info);
                var mail = RewardMail(account, MailPurpose.SpotStarReward, (string)spot["STRING"], (string)spot["STAR_REWARD_0" + (step + 1)], (int)spot["STAR_REWARD_COUNT_0" + (step + 1)]);
                answer.MailIdSet.Add(mail.MailId);
            }
            answer.SpotRewardInfo = info;
            return answer;
        }
    }
}

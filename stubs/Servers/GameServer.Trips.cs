// Stand-in for the game's game server: the hand-written answers of the trips out of the town,
// built from the request and the account: another player's town visited (the visit answer from
// that player's data, then its characters' cache pages and the mark that all of it is sent), the
// outpost's login, channel change and logout (the channel the character stands in, of those the
// stand-in runs), and the dispatch teams (a team sent out, a team's end, at once for magic stones
// too: its reward by the client's Dispatch row, its heroes' exp, the team free again; a cancel),
// and the lands (a land's product harvested, at once for magic stones too; an emptied land
// dismantled for its reward; a land given up; a land's ask for its guild's help with its produce;
// the friends' help list: the land events the account's friends share, and one of them or the
// account's own loaded to be fought). At login the server also sends
// the account's dispatch teams and lands (those that may ask for help today) and the rewards taken
// of the outpost's faction board, as the client never asks for them.
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a trip request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> TripAnswers(Account account, PacketBase packet)
        {
            if (packet is CGVisitReqPacket)
                return new List<PacketBase> { Visit(account, (CGVisitReqPacket)packet) };
            if (packet is CGFriendPcCacheDataReqPacket)
                return new List<PacketBase> { VisitedPcCache(account, ((CGFriendPcCacheDataReqPacket)packet).Page) };
            if (packet is CGClientMarkReqPacket && ((CGClientMarkReqPacket)packet).Mark == (byte)ClientMarkState.Visit)
            {
                // The visit's mark follows the visited player's pages: its public data is all sent.
                return new List<PacketBase> { new GCClientMarkResPacket { Mark = (byte)ClientMarkState.PUBLIC } };
            }
            if (packet is CGOutpostLoginReqPacket)
            {
                // The channel asked for, or (0) the first one, if the stand-in runs it; the
                // character enters at the outpost's start (the client's spawn data places it).
                int channel = Math.Max(1, ((CGOutpostLoginReqPacket)packet).Channel);
                var answer = new GCOutpostLoginAnsPacket { Position = new SharedVector3(), MaxChannel = OutpostChannels };
                if (channel > OutpostChannels)
                    answer.ErrorCode = ContentsErrorCode.OUTPOST_IMPOSSIBILITY_CHANNEL;
                else
                    answer.OutpostChannel = account.OutpostChannel = channel;
                return new List<PacketBase> { answer };
            }
            if (packet is CGChangeOutpostChannelReqPacket)
            {
                // Another channel of the outpost that the character stands in, if the stand-in
                // runs it: the character enters it at the outpost's start.
                int channel = ((CGChangeOutpostChannelReqPacket)packet).Channel;
                var answer = new GCChangeOutpostChannelAnsPacket { Position = new SharedVector3(), MaxChannel = OutpostChannels };
                if (account.OutpostChannel == 0 || channel == account.OutpostChannel)
                    answer.ErrorCode = ContentsErrorCode.OUTPOST_IMPOSSIBLE_CHANNEL_MOVE;
                else if (channel < 1 || channel > OutpostChannels)
                    answer.ErrorCode = ContentsErrorCode.OUTPOST_IMPOSSIBILITY_CHANNEL;
                else
                    answer.Channel = (int)(account.OutpostChannel = channel);
                return new List<PacketBase> { answer };
            }
            if (packet is CGOutpostLogoutReqPacket)
            {
                account.OutpostChannel = 0;
                return new List<PacketBase>();
            }
            if (packet is CGTakeLandProductReqPacket)
                return TakeLandProduct(account, (CGTakeLandProductReqPacket)packet);
            if (packet is CGDisassmbleLandReqPacket)
                return DisassembleLand(account, ((CGDisassmbleLandReqPacket)packet).LandIndex);
            if (packet is CGDeleteLandReqPacket)
            {
                // A land given up: it leaves the account, with the event on it if there is one.
                int index = ((CGDeleteLandReqPacket)packet).Index;
                var land = account.LandDataList.FirstOrDefault(l => l.LandIndex == index);
                if (land == null)
                    return new List<PacketBase> { new GCDeleteLandPacket { Index = index, ErrorCode = ContentsErrorCode.NOT_FOUND_LAND_DATA_BY_INDEX } };
                RemoveLand(account, land);
                return new List<PacketBase> { new GCDeleteLandPacket { Index = index } };
            }
            if (packet is CGAskHelpLandProduceReqPacket)
                return new List<PacketBase> { AskHelpLandProduce(account, ((CGAskHelpLandProduceReqPacket)packet).LandIndex) };
            if (packet is CGLoadLandEventShareReqPacket)
                return new List<PacketBase> { new GCLoadLandEventShareAnsPacket { LandEventStageList = FriendsLandEvents(account).Where(e => !e.Clear).ToList() } };
            if (packet is CGLoadLandEventShareOneReqPacket)
                return new List<PacketBase> { LandEventShareOne(account, (CGLoadLandEventShareOneReqPacket)packet) };
            if (packet is CGStartDispatchReqPacket)
                return StartDispatch(account, (CGStartDispatchReqPacket)packet);
            if (packet is CGEndDispatchReqPacket)
                return EndDispatch(account, (CGEndDispatchReqPacket)packet);
            if (packet is CGCancelDispatchReqPacket)
            {
                var request = (CGCancelDispatchReqPacket)packet;
                var team = DispatchTeam(account, request.Index);
                if (team != null)
                    account.PlayerDispatchData.DispatchProgressInfoList.Remove(team);
                return new List<PacketBase> { new GCCancelDispatchAnsPacket { Index = request.Index, ErrorCode = team != null ? ContentsErrorCode.SUCCESS : ContentsErrorCode.DISPATCH_NOT_FOUND_OWN_NPC } };
            }
            return null;
        }

        /// <summary>The outpost's channels that the stand-in runs.</summary>
        const int OutpostChannels = 1;

        /// <summary>
        /// What the server sends with the login data that the client doesn't ask for: the
        /// account's dispatch teams and its lands.
        /// </summary>
        IEnumerable<PacketBase> TripLoginData(Account account)
        {
            yield return new GCLoadDispatchAnsPacket { PlayerDispatchData = account.PlayerDispatchData };
            yield return new GCLoadLandDataAnsPacket { LandDataList = account.LandDataList, HelpReqPossibleLandIndexList = account.LandDataList.Where(l => CanAskHelp(account, l.LandIndex)).Select(l => l.LandIndex).ToList() };
            yield return new GCFactionQuestRewardRecvNotifyPacket { RewardRecvList = account.OutpostRewardRecvList };
        }

        /// <summary>
        /// Whether a land may ask its guild for help today: not since the last 03:00 of the
        /// server's day (the hour at which the client lets every land ask again).
        /// </summary>
        static bool CanAskHelp(Account account, int landIndex)
        {
            DateTime asked;
            if (!account.LandHelpAskTimes.TryGetValue(landIndex, out asked))
                return true;
            return asked < DayStart(DateTime.UtcNow);
        }

        /// <summary>
        /// A land's ask for its guild's help with its produce (once a day a land; in a guild with
        /// another member to help): kept, so the land asks no more today.
        /// </summary>
        GCAskHelpLandProduceAnsPacket AskHelpLandProduce(Account account, int landIndex)
        {
            var answer = new GCAskHelpLandProduceAnsPacket { LandIndex = landIndex };
            if (account.LandDataList.All(l => l.LandIndex != landIndex))
                answer.ErrorCode = ContentsErrorCode.NOT_FOUND_LAND_DATA_BY_INDEX;
            else if (account.Guild == null || account.MemberList.All(m => m.Id == account.PcId))
                answer.ErrorCode = ContentsErrorCode.CANNOT_ASK_HELP_IN_ONE_MEMBER_GUILD;
            else if (!CanAskHelp(account, landIndex))
                answer.ErrorCode = ContentsErrorCode.NO_LAND_HELP_REQ_COUNT;
            else
                account.LandHelpAskTimes[landIndex] = DateTime.UtcNow;
            answer.IsCanAskHelp = CanAskHelp(account, landIndex);
            return answer;
        }

        /// <summary>
        /// A land event of the friends' help list loaded to be fought: the account's own (its owner
        /// the character) or one that a friend shares, with its owner.
        /// </summary>
        GCLoadLandEventShareOneAnsPacket LandEventShareOne(Account account, CGLoadLandEventShareOneReqPacket request)
        {
            var answer = new GCLoadLandEventShareOneAnsPacket { OwnerId = request.OwnerId, LandEventSequence = request.LandEventSequence };
            var found = LandEventOf(account, request.OwnerId, request.LandEventSequence);
            if (found == null)
            {
                answer.ErrorCode = ContentsErrorCode.NotFoundLandEvent;
                return answer;
            }
            answer.LandEventStage = new LandEventStageCln
            {
                LandId = found.LandId, TableId = found.TableId, Type = found.Type, CreateTime = found.CreateTime, ExpiredTime = found.ExpiredTime,
                Sequence = found.Sequence, Clear = found.Clear, ClearCount = found.ClearCount, LandEventLevel = found.LandEventLevel, SimplePcData = found.SimplePcData ?? account.SimplePc(),
            };
            return answer;
        }

        /// <summary>The land events that the account's friends share (the world's).</summary>
        static IEnumerable<LandEventStageCln> FriendsLandEvents(Account account)
        {
            return account.SharedLandEvents.Where(e => account.FriendDataMap.ContainsKey(e.SimplePcData.Id));
        }

        /// <summary>A land event by its owner and sequence: the account's own, or a friend's shared one; null where none is.</summary>
        static LandEventStageCln LandEventOf(Account account, long ownerId, long sequence)
        {
            var events = ownerId == account.PcId ? new[] { account.LandEvent } : FriendsLandEvents(account);
            return events.FirstOrDefault(e => e != null && e.Sequence == sequence);
        }

        /// <summary>A land out of the account, with the event on it and its help asks.</summary>
        static void RemoveLand(Account account, LandData land)
        {
            account.LandDataList.Remove(land);
            account.LandHelpAskTimes.Remove(land.LandIndex);
            if (account.LandEvent != null && account.LandEvent.LandId == land.LandId)
                account.LandEvent = null;
        }

        /// <summary>
        /// A land emptied by its harvests dismantled: its reward, the item whose icon its Land row's
        /// DISASSEMBLE_REWARD_ICON shows (one of it), given; the land out of the account.
        /// </summary>
        List<PacketBase> DisassembleLand(Account account, int landIndex)
        {
            var answer = new GCDisassmbleLandAnsPacket { LandIndex = landIndex };
            var land = account.LandDataList.FirstOrDefault(l => l.LandIndex == landIndex);
            if (land == null)
                answer.ErrorCode = ContentsErrorCode.NOT_FOUND_LAND_DATA_BY_INDEX;
            else if (land.CurrProduce > 0)
                answer.ErrorCode = ContentsErrorCode.NOT_FINISH_LAND_PRODUCE;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            string icon = (string)DesignTables.Row("Land", "ID", land.TableId)["DISASSEMBLE_REWARD_ICON"];
            int reward = DesignTables.Rows("Item").Where(r => (string)r["ICON"] == icon).Select(r => (int)r["ID"]).FirstOrDefault(), have;
            RemoveLand(account, land);
            account.PlayerAssetMap.TryGetValue(reward, out have);
            account.PlayerAssetMap[reward] = have + 1;
            answer.SimpleRewardItem = new SimpleRewardItem { RewardType = RewardType.ITEM, RewardId = reward, RewardAmount = 1 };
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Land_Restoration, reward), answer };
        }

        /// <summary>
        /// A land's product harvested once its time is over, or (Instant) before, for the magic
        /// stones the land's info asks: its Land row's MAGICSTONE_COST by the part of its COOL_TIME
        /// left, rounded up; one batch of its Land row (PRODUCE_AMOUNT1 of PRODUCE_ITEM1, at most
        /// what the land still holds) given, the land's next batch COOL_TIME minutes away.
        /// </summary>
        List<PacketBase> TakeLandProduct(Account account, CGTakeLandProductReqPacket request)
        {
            var answer = new GCTakeLandProductAnsPacket { Index = request.Index, GainProduce = new List<KeyValuePair<ItemCategory, int>>() };
            var land = account.LandDataList.FirstOrDefault(l => l.LandIndex == request.Index);
            var row = land == null ? null : DesignTables.Row("Land", "ID", land.TableId);
            var left = land == null ? TimeSpan.Zero : land.ProduceFinishTime - DateTime.UtcNow;
            int price = left > TimeSpan.Zero ? Math.Min((int)row["MAGICSTONE_COST"], (int)Math.Ceiling((int)row["MAGICSTONE_COST"] * left.TotalMinutes / (int)row["COOL_TIME"])) : 0;
            int stone = ItemIdOf(ItemCategory.CASH);
            if (land == null)
                answer.ErrorCode = ContentsErrorCode.NOT_FOUND_LAND_DATA_BY_INDEX;
            else if (land.CurrProduce <= 0)
                answer.ErrorCode = ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_NO_PRODUCE;
            else if (left > TimeSpan.Zero && !request.Instant)
                answer.ErrorCode = ContentsErrorCode.FAIL_TAKE_LAND_PRODUCT_BY_INVALID_TIME;
            else if (!account.Spend(stone, price))
                answer.ErrorCode = ContentsErrorCode.FAIL_INSTANT_TAKE_LAND_PRODUCT_BY_DIAMOND_REMOVE;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            int item = ItemId((string)row["PRODUCE_ITEM1"]), gain = Math.Min(land.CurrProduce, (int)row["PRODUCE_AMOUNT1"]), have;
            land.CurrProduce -= gain;
            land.ProduceFinishTime = DateTime.UtcNow.AddMinutes((int)row["COOL_TIME"]);
            account.PlayerAssetMap.TryGetValue(item, out have);
            account.PlayerAssetMap[item] = have + gain;
            answer.CurrProduce = land.CurrProduce;
            answer.ProduceCompleteTime = land.ProduceFinishTime;
            answer.GainProduce.Add(new KeyValuePair<ItemCategory, int>(CategoryOf(item), gain));
            return new List<PacketBase> { price > 0 ? AssetNotice(account, AssetUpdateReason.Land_Product, item, stone) : AssetNotice(account, AssetUpdateReason.Land_Product, item), answer };
        }

        /// <summary>
        /// Another player's town, as the server keeps that player: its character, look and town
        /// (level, set, buildings), its deck, and the page of its characters' cache that follows
        /// (its heroes' page only where its deck holds heroes).
        /// </summary>
        GCVisitAnsPacket Visit(Account account, CGVisitReqPacket request)
        {
            UserCommonData host;
            if (!account.OtherUserDataMap.TryGetValue(request.TargetPcId, out host))
                return new GCVisitAnsPacket { ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND };

            account.VisitPcId = request.TargetPcId;
            var pc = host.PcData;
            var info = host.BasicInfo;
            return new GCVisitAnsPacket
            {
                Name = pc.Name,
                Faction = pc.Faction,
                Gender = pc.Gender,
                FrameId = pc.FrameId,
                ProfileId = pc.ProfileId,
                SelectedHonorTitle = pc.SelectHonorTitle,
                TownName = info.TownName,
                TownSetId = info.TownSetId,
                CustomizeData = info.CustomizeData,
                TownLevel = host.TownData.TownLevel,
                BuildingDataList = host.TownData.BuildingMap.Values.ToList(),
                RepresentPcId = host.DeckId.PcDbIdMain,
                NpcIdList = host.DeckId.NpcIdList,
                TotalPcClassPage = (byte)Math.Min(1, info.PcClassData.Count),
                TotalNpcPage = (byte)Math.Min(1, host.DeckId.NpcIdList.Count),
            };
        }

        /// <summary>The visited player's characters (one page holds them all).</summary>
        GCFriendPcCacheDataAnsPacket VisitedPcCache(Account account, byte page)
        {
            UserCommonData host;
            var answer = new GCFriendPcCacheDataAnsPacket();
            if (!account.OtherUserDataMap.TryGetValue(account.VisitPcId, out host))
                answer.ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND;
            else if (page == 1)
                answer.PcCacheDataList = host.BasicInfo.PcClassData.Select(c => new PcCacheData { PcClassData = c, EquipItemData = new EquipItem[0] }).ToList();
            return answer;
        }

        static DispatchProgressInfo DispatchTeam(Account account, byte index)
        {
            var teams = account.PlayerDispatchData.DispatchProgressInfoList;
            return teams == null ? null : teams.FirstOrDefault(t => t.Index == index);
        }

        /// <summary>
        /// A team sent to a land: its Dispatch row open at the town's level (REQUIRE_TOWN_LEVEL), the
        /// team one that the town's level opens (Town_Level MAX_DISPATCH_COUNT) and not out, no other
        /// team on the land, the heroes the account's own (one at least; the stand-in keeps no other
        /// member's shared heroes, so a guild member's isn't found) and none out with a team; the
        /// team out until the row's DISPATCH_TIME minutes from now.
        /// </summary>
        List<PacketBase> StartDispatch(Account account, CGStartDispatchReqPacket request)
        {
            var answer = new GCStartDispatchAnsPacket();
            var row = DesignTables.Row("Dispatch", "ID", request.DispatchId);
            var teams = account.PlayerDispatchData.DispatchProgressInfoList;
            var heroes = request.NpcDbIdList ?? new List<long>();
            int town = account.TownData.TownLevel;
            if (row == null || (int)row["REQUIRE_TOWN_LEVEL"] > town)
                answer.ErrorCode = ContentsErrorCode.NOT_YET_COMPLETE_TO_DISPATCH_STAGE;
            else if (request.Index >= DesignTables.Int("Town_Level", "LEVEL", town, "MAX_DISPATCH_COUNT"))
                answer.ErrorCode = ContentsErrorCode.OVERFLOW_DISPATCH_COUNT;
            else if (DispatchTeam(account, request.Index) != null)
                answer.ErrorCode = ContentsErrorCode.ALREADY_DISPATCHED_INDEX;
            else if (teams.Any(t => t.DispatchId == request.DispatchId))
                answer.ErrorCode = ContentsErrorCode.ALREADY_DISPATCHED_STAGE;
            else if (heroes.Count == 0 || (request.GuildMemberDbIdList != null && request.GuildMemberDbIdList.Count > 0)
                     || heroes.Any(id => account.NpcClassDataList.All(n => n.Id != id)))
                answer.ErrorCode = ContentsErrorCode.NOT_FOUND_DISPATCH_OWN_NPC;
            else if (heroes.Distinct().Count() != heroes.Count)
                answer.ErrorCode = ContentsErrorCode.DUPLICATED_DISPATCH_UNIT;
            else if (teams.Any(t => t.NpcDbIdList.Intersect(heroes).Any()))
                answer.ErrorCode = ContentsErrorCode.ALREADY_DISPATCHED_NPC;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            answer.DispatchProgressInfo = new DispatchProgressInfo { DispatchId = request.DispatchId, Index = request.Index, UtcEndTime = DateTime.UtcNow.AddMinutes((int)row["DISPATCH_TIME"]), NpcDbIdList = new List<long>(heroes) };
            teams.Add(answer.DispatchProgressInfo);
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A team's dispatch ended once its time is over, or (IsInstant) before, for the magic
        /// stones its row on the dispatch page asks (its time left at BUILDING_TIME_COST minutes a
        /// stone, SharedCalculator.GetInstantCompletePrice): the first item of its Dispatch row's
        /// REWARD_INFO_LIST given, its heroes given the row's first EXP band (the stand-in counts
        /// every team in the first power band), the team free again.
        /// </summary>
        List<PacketBase> EndDispatch(Account account, CGEndDispatchReqPacket request)
        {
            var answer = new GCEndDispatchAnsPacket { Index = request.Index };
            var team = DispatchTeam(account, request.Index);
            int price = team == null ? 0 : SharedCalculator.GetInstantCompletePrice(Math.Max(0, (team.UtcEndTime - DateTime.UtcNow).TotalSeconds), DesignTables.Int("SharedConfig", "NAME", "BUILDING_TIME_COST", "INTVALUE"));
            int stone = ItemIdOf(ItemCategory.CASH);
            if (team == null)
                answer.ErrorCode = ContentsErrorCode.DISPATCH_NOT_FOUND_OWN_NPC;
            else if (price > 0 && !request.IsInstant)
                answer.ErrorCode = ContentsErrorCode.FAIL_DISPATCHING_NPC;
            else if (!account.Spend(stone, price))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_DISPATCH_INSTANT;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            var row = DesignTables.Row("Dispatch", "ID", team.DispatchId);
            int reward = ItemId(((string)row["REWARD_INFO_LIST"]).Split(',')[0].Trim()), have;
            account.PlayerDispatchData.DispatchProgressInfoList.Remove(team);
            var results = new List<PacketBase>();
            if (price > 0)
                results.Add(AssetNotice(account, AssetUpdateReason.Etc_Dispatch, stone));
            answer.NpcExp = (int)row["EXP_01"];
            foreach (var npc in account.NpcClassDataList.Where(n => team.NpcDbIdList.Contains(n.Id)))
            {
                npc.Exp += answer.NpcExp;
                results.Add(new GCNpcLevelUpAnsPacket { NpcId = npc.Id, Level = npc.Level, Exp = npc.Exp });
            }
            if (reward != 0)
            {
                account.PlayerAssetMap.TryGetValue(reward, out have);
                account.PlayerAssetMap[reward] = have + 1;
                answer.RewardItem = new SimpleRewardItem { RewardType = RewardType.ITEM, RewardId = reward, RewardAmount = 1 };
                results.Add(AssetNotice(account, AssetUpdateReason.Etc_Dispatch, reward));
            }
            results.Add(answer);
            return results;
        }
    }
}

// Stand-in for the game's game server (CG/GC packets, CGPacketSerializer). The client's game
// session waits on each traceable request until a traceable answer with the same FootPrint
// comes back; that answer is a GCRequestAnsPacket whose ResultList holds the GC answers
// (SessionOwner.RequestAnsPacketHandler dispatches them). Hand-written here: the login
// sequence, the answers whose content the start path reads from the account, the notices that
// lead the client to the chat and battle stand-ins, billing (always unpaid), and the requests
// that change the account beyond the name rule (feeding by the design tables, equipping,
// selling, titles, the collection book's votes, inventory extension); those of the item
// development page's other tabs in GameServer.Items.cs; those of quests, shops
// and events in GameServer.QuestsShops.cs, of guilds in GameServer.Guild.cs (the war's stages in
// GameServer.GuildWar.cs), of character growth and profile in
// GameServer.Characters.cs (the heroes' sale and retirement in GameServer.Heroes.cs, their break limit
// and compose in GameServer.HeroGrowth.cs, their skills and growth items in GameServer.HeroSkills.cs,
// a class's rebirth and skill tree in GameServer.Rebirth.cs), of the trips out of the town (visits, the outpost, dispatch, lands)
// in GameServer.Trips.cs, those of stages in GameServer.Stages.cs; those of the abyssal tower,
// the world boss and the epic hero event in GameServer.Pve.cs; those of PvP in GameServer.Pvp.cs;
// those of the town's buildings in GameServer.Town.cs; those of the chat's public channel and the
// collection book's comments in GameServer.Social.cs; every other request gets the answer class
// of its name, filled by the generic rule (Packets.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer : PacketServer
    {
        /// <summary>
        /// Requests whose answer class doesn't follow the name rule.
        /// </summary>
        static readonly Dictionary<string, string[]> Answers = new Dictionary<string, string[]>
        {
            { "CGSendFriendListReqPacket", new[] { "GCSendFriendListDataAnsPacket" } },
            { "CGSendApprovalFriendListReqPacket", new[] { "GCSendApprovalFriendListDataAnsPacket" } },
            { "CGSearchFriendReqPacket", new[] { "GCSearchFriendAnsPacket", "GCSearchFriendDataAnsPacket" } },
            { "CGApprovalFriendReqPacket", new[] { "GCApprovalFriendAnsPacket", "GCApprovalFriendDataAnsPacket" } },
            { "CGRefuseFriendReqPacket", new[] { "GCRefuseFriendAnsPacket", "GCRefuseFriendDataAnsPacket" } },
            { "CGLoginAssetDataReqPacket", new[] { "GCSendPlayerAssetPacket" } },
            { "CGLoginQuestDataReqPacket", new[] { "GCSendQuestMissionDataPacket", "GCSendQuestAccumulateDataPacket", "GCAchievementMapNotifyPacket", "GCSendEventQuestDataAnsPacket" } },
            { "CGTownPcDataListReqPacket", new[] { "GCTownPcDataListNotifyPacket" } },
            { "CGUpdateServerTimeNontraceableReqPacket", new[] { "GCUpdateServerTimeAnsPacket" } },
            { "CGEnterTownPacket", new[] { "GCTownDataPacket" } },
            { "CGStartLatencyReqPacket", new[] { "GCLatencyAnsPacket" } },
            { "CGSearchTownBattleTutorialReqPacket", new[] { "GCSearchTownBattleTargetAnsPacket" } },
            { "CGStartTownBattleTutorialReqPacket", new[] { "GCStartTownBattleAnsPacket" } },
            { "CGEndTownBattleTutorialReqPacket", new[] { "GCEndTownBattleAnsPacket" } },
            { "CGDevelopSkillLevelReqPacket", new[] { "GCPcDevelopSkillLevelAnsPacket" } },
            { "CGSaveTutorialStepReqPacket", new string[0] },
            { "CGTerminateAppPacket", new string[0] },
            { "CGOutpostLogoutReqPacket", new string[0] },
        };

        long mNextRoomId = 1;

        /// <summary>
        /// How far the stand-in's clock is ahead of the machine's (a test's way to another day of
        /// the week): the time the login, the reconnect and the time syncs give the client, the day
        /// the battle field's schedule is read on, and the battle server's start of a battle.
        /// </summary>
        public TimeSpan ClockAhead;

        public DateTime Now
        {
            get { return DateTime.UtcNow + ClockAhead; }
        }

        public GameServer(ServerHost host) : base(host, new CGPacketSerializer(), true)
        {
        }

        protected override void OnPacket(Peer peer, PacketBase packet)
        {
            var account = Host.Account;
            var results = new List<PacketBase>();
            var notices = new List<PacketBase>();
            string name = packet.GetType().Name;

            if (packet is CGLoginReqPacket || packet is CGDevLoginReqPacket)
            {
                peer.PcId = account.PcId;
                var answer = (GCLoginAnsPacket)Packets.Answer(typeof(GCLoginAnsPacket), account, null);
                // The Uuid is the one the lobby handed out when the character was selected; an
                // account without a character is not found until the client creates one.
                var login = packet as CGLoginReqPacket;
                answer.ErrorCode = login != null && login.Uuid != account.Uuid ? ContentsErrorCode.NO_UUID_PCINFO
                    : account.PcId == 0 ? ContentsErrorCode.Account_not_found : ContentsErrorCode.SUCCESS;
                answer.StandardTime = Now;
                answer.UtcGapHour = ServerGmt;
                answer.EndReturnPlayerCheckTime = DateTime.UtcNow;
                answer.NewPlayerCheckTime = DateTime.UtcNow;
                if (answer.ErrorCode == ContentsErrorCode.SUCCESS)
                    NewDay(account);
                answer.LoginBonusData = account.LoginBonusData;
                answer.LoginBonusWeekData = account.LoginBonusWeekData;
                answer.AdditionalLoginBonusWeekData = new LoginBonusWeekData();
                results.Add(answer);
                if (answer.ErrorCode == ContentsErrorCode.SUCCESS)
                    notices.Add(ChatServerNotice(account));
            }
            else if (packet is CGTargetChatServerReqPacket)
            {
                notices.Add(ChatServerNotice(account));
            }
            else if (packet is CGReconnectPacket)
            {
                peer.PcId = account.PcId;
                results.Add(new GCReconnectAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, NewReconnectOtp = ++account.ReconnectOtp, GroupName = account.GroupName, StandardTime = Now });
            }
            else if (packet is CGUpdateServerTimeReqPacket || packet is CGUpdateServerTimeNontraceableReqPacket)
            {
                // The server's clock (a time sync, a keep-alive), as the login's answer gives it.
                results.Add(new GCUpdateServerTimeAnsPacket { ServerTime = Now });
            }
            else if (packet is CGLoginDataReqPacket)
            {
                // One page answer carries a whole list of the account, so a list takes one page.
                results.AddRange(TripLoginData(account));
                results.AddRange(SweepLoginData(account));
                results.AddRange(StageLoginData(account));
                results.Add(GenerateNotice(account));
                results.Add(MaxBuildingLevelNotice(account));
                results.Add(TownBattleDefenseDeckNotice(account));
                results.Add(ResetTimesNotice(account));
                results.Add(new GCLoginDataAnsPacket { TotalNpcPage = (ushort)Math.Min(1, account.NpcClassDataList.Count), TotalNpcStoragePage = (ushort)Math.Min(1, account.NpcStorageDataItemList.Count), TotalEquipItemPage = (ushort)Math.Min(1, account.EquipItemList.Count) });
            }
            else if (packet is CGLoadMailReqPacket)
            {
                var request = (CGLoadMailReqPacket)packet;
                var answer = (GCLoadMailAnsPacket)Packets.Answer(typeof(GCLoadMailAnsPacket), account, request);
                answer.MailList = account.MailList.Where(m => InMailTab(m, request.Category)).ToList();
                // The mailbox tabs' counts (their badges, their receive-all buttons): the mails each holds.
                answer.CountInfo = new[] { MailTabCategory.MAIL, MailTabCategory.FRIENDSHIP, MailTabCategory.REWARD }
                    .Select(tab => new KeyValuePair<MailTabCategory, ushort>(tab, (ushort)account.MailList.Count(m => InMailTab(m, tab)))).ToList();
                results.Add(answer);
            }
            else if (packet is CGAchievementObjectiveCountReqPacket)
            {
                // One count a requested type, the account's (0 where it holds none).
                var request = (CGAchievementObjectiveCountReqPacket)packet;
                var answer = new GCAchievementObjectiveCountAnsPacket { Results = new Dictionary<QuestObjectiveType, int>() };
                foreach (var type in request.Types ?? new HashSet<QuestObjectiveType>())
                {
                    int count;
                    account.AchievementObjectiveCounts.TryGetValue(type, out count);
                    answer.Results[type] = count;
                }
                results.Add(answer);
            }
            else if (packet is CGSyncTownNotifyPacket)
            {
                // Only the town changes after the client's last update sequence: none when it holds the latest.
                var request = (CGSyncTownNotifyPacket)packet;
                results.Add(new GCSyncTownNotifyPacket { TownData = account.TownData.LastUpdateSequence > request.LastUpdateSequence ? account.TownData : null });
            }
            else if (packet is CGOfflineBattleRewardReqPacket)
            {
                // The account runs no offline battle (it keeps none): nothing to reward.
                results.Add(new GCOfflineBattleRewardAnsPacket { ErrorCode = ContentsErrorCode.OFFLINE_BATTLE_NOT_REWARD });
            }
            else if (packet is CGReadMailReqPacket)
            {
                results.AddRange(ReadMail(account, (CGReadMailReqPacket)packet));
            }
            else if (packet is CGReadMailTabAllReqPacket)
            {
                results.AddRange(ReadMailTab(account, (CGReadMailTabAllReqPacket)packet));
            }
            else if (packet is CGUserRankListReqPacket || packet is CGMyRankReqPacket || packet is CGGuildRankReqPacket || packet is CGMyGuildRankReqPacket
                     || packet is CGRankRobRankListReqPacket || packet is CGRankRobMyRankReqPacket || packet is CGGetTargetListRankRobReqPacket)
            {
                results.Add(Ranking(account, packet));
            }
            else if (packet is CGSearchFriendReqPacket || packet is CGFriendRecommendListReqPacket || packet is CGRequestFriendReqPacket
                     || packet is CGApprovalFriendReqPacket || packet is CGRefuseFriendReqPacket || packet is CGSearchWhisperUserReqPacket || packet is CGSendFriendListReqPacket
                     || packet is CGGiveFriendShipPointReqPacket || packet is CGGiveAllFriendShipPointReqPacket)
            {
                results.AddRange(Friends(account, packet));
            }
            else if (packet is CGExtendInventoryReqPacket)
            {
                // The new extended size of the storage that the request names, kept in the account's
                // basic info (which the login answer carries) and answered with all four sizes, at
                // the cost its page sums (PageInventoryExpand): the MAGICSTONE of the storage's
                // Storage_Cost rows (category INVENTORY, STORAGE, NPC_STORAGE or NPC_INVENTORY) past
                // its current size up to the new one, in magic stones (the client's CASH: the first
                // item of that category); NOT_ENOUGH_ITEM (nothing changed) when the account holds less.
                var request = (CGExtendInventoryReqPacket)packet;
                var info = account.UserData.BasicInfo;
                short current = request.StorageType == StorageType.ITEM_INVENTORY ? info.InventoryExtendSize : request.StorageType == StorageType.ITEM_STORAGE ? info.DepotExtendSize
                    : request.StorageType == StorageType.NPC_STORAGE ? info.NpcStorageExtendSize : info.NpcInvenExtendSize;
                string category = request.StorageType.ToString().Replace("ITEM_", "");
                int cost = DesignTables.Rows("Storage_Cost").Where(r => (string)r["CATEGORY"] == category && (int)r["ADD_SLOT"] > current && (int)r["ADD_SLOT"] <= request.Size).Sum(r => (int)r["MAGICSTONE"]);
                int stone = DesignTables.Rows("Item").Where(r => (string)r["CATEGORY"] == "CASH").Select(r => (int)r["ID"]).FirstOrDefault();
                var answer = Packets.Answer(typeof(GCExtendInventoryAnsPacket), account, request);
                if (!account.Spend(stone, cost))
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_ITEM);
                else
                {
                    if (request.StorageType == StorageType.ITEM_INVENTORY)
                        info.InventoryExtendSize = request.Size;
                    else if (request.StorageType == StorageType.ITEM_STORAGE)
                        info.DepotExtendSize = request.Size;
                    else if (request.StorageType == StorageType.NPC_STORAGE)
                        info.NpcStorageExtendSize = request.Size;
                    else if (request.StorageType == StorageType.NPC_INVENTORY)
                        info.NpcInvenExtendSize = request.Size;
                    results.Add(AssetNotice(account, AssetUpdateReason.Item_ExtendInventory, stone));
                }
                Packets.Fill(answer, info);
                results.Add(answer);
            }
            else if (packet is CGDevelopNpcReqPacket)
            {
                // A hero's level up: the heroes of the bag and the storage (each of level 1) fed to
                // it (its new level and exp, the fed heroes gone), for the price the growth page
                // shows (UIClassLevelUp): each feed's NPC_Class_Level_Up FEED_EXP_COST_G of its
                // level and base grade at its class's FEED_EXP_COST_ADJ percent, in gold.
                var request = (CGDevelopNpcReqPacket)packet;
                var target = account.NpcClassDataList.FirstOrDefault(n => n.Id == request.NpcId);
                var ids = request.FeedNpcIdListInInven ?? new HashSet<long>();
                var storedIds = request.FeedNpcIdListInStorage ?? new HashSet<long>();
                var feeds = account.NpcClassDataList.Where(n => n != target && ids.Contains(n.Id))
                    .Concat(account.NpcStorageDataItemList.Where(n => storedIds.Contains(n.Id)).Select(n => new NpcClassData { ClassId = n.ClassId, Level = 1 })).ToList();
                int price = feeds.Sum(f => (int)(DesignTables.Int("NPC_Class_Level_Up", "LEVEL", (int)f.Level, "FEED_EXP_COST_G" + DesignTables.Int("NPC_Class", "ID", f.ClassId, "GRADE"))
                    * (DesignTables.Int("NPC_Class", "ID", f.ClassId, "FEED_EXP_COST_ADJ") / 100f)));
                var answer = Packets.Answer(typeof(GCDevelopNpcAnsPacket), account, request);
                if (target == null || feeds.Count == 0 || feeds.Count != ids.Count + storedIds.Count)
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.INVALID_NPC_ID);
                else if (!account.Spend(Gold(), price))
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_RUBIT);
                else
                {
                    results.Add(AssetNotice(account, AssetUpdateReason.Npc_Develop, Gold()));
                    // The fed heroes leave the account (and its deck) and their exp goes to the target (see FeedNpc).
                    foreach (var feed in feeds)
                        FeedNpc(target, feed);
                    results.Add(new GCNpcLevelUpAnsPacket { NpcId = target.Id, Level = target.Level, Exp = target.Exp });
                    TakeNpcs(account, ids, storedIds, results);
                }
                results.Add(answer);
            }
            else if (packet is CGVoteIllustratedNpcReqPacket)
            {
                // A collection book's hero rated once: its score counted in its votes, and the vote
                // kept among the account's accesses of it.
                var request = (CGVoteIllustratedNpcReqPacket)packet;
                var access = account.IllustratedNpcAccessInfoList.FirstOrDefault(a => a.NpcTableId == request.NpcTableId);
                var answer = Packets.Answer(typeof(GCVoteIllustratedNpcAnsPacket), account, request);
                if (access != null && (access.AccessMask & (byte)IllustratedNpcAccessMask.VOTE) != 0)
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.ALREADY_VOTE_NPC_TABLE_ID);
                else
                {
                    if (access == null)
                        account.IllustratedNpcAccessInfoList.Add(access = new IllustratedNpcAccessInfo { NpcTableId = request.NpcTableId });
                    access.AccessMask |= (byte)IllustratedNpcAccessMask.VOTE;
                    var votes = account.IllustratedNpcVotedInfoList.FirstOrDefault(v => v.Id == request.NpcTableId);
                    if (votes == null)
                        account.IllustratedNpcVotedInfoList.Add(votes = new IllustratedNpcVotedInfo { Id = request.NpcTableId });
                    votes.TotalScore += request.StarScore;
                    votes.TotalCount++;
                }
                results.Add(answer);
            }
            else if (packet is CGSelectHonorTitleReqPacket)
            {
                // The character's title: one it holds, or none (0).
                var request = (CGSelectHonorTitleReqPacket)packet;
                var answer = Packets.Answer(typeof(GCSelectHonorTitleAnsPacket), account, request);
                if (request.ItemTableId != 0 && !account.HonorList.Any(t => t.ItemDataTableId == request.ItemTableId))
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_ITEM);
                else
                    account.UserData.PcData.SelectHonorTitle = request.ItemTableId;
                results.Add(answer);
            }
            else if (packet is CGUpgradeEquipLevelReqPacket)
            {
                // An item's level up: the items of the bag fed to it (the item synced, the fed ones
                // deleted), for its grade's Item_Grade_Current LEVEL_UP_COST in gold a feed, as the
                // develop page shows it.
                var request = (CGUpgradeEquipLevelReqPacket)packet;
                var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.ItemId);
                var feeds = account.EquipItemList.Where(i => i != target && request.FeedItemList != null && request.FeedItemList.Contains(i.ItemId)).ToList();
                var answer = Packets.Answer(typeof(GCUpgradeEquipLevelAnsPacket), account, request);
                if (target == null || feeds.Count == 0)
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_ITEM);
                else if (!account.Spend(Gold(), DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "LEVEL_UP_COST") * feeds.Count))
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_RUBIT);
                else
                {
                    results.Add(AssetNotice(account, AssetUpdateReason.Item_LevelUp, Gold()));
                    // The fed items leave the account and their exp goes to the target (see FeedEquipItem).
                    FeedEquipItem(target, feeds);
                    account.EquipItemList.RemoveAll(feeds.Contains);
                    results.Add(new GCSyncEquipItemNotifyPacket { ItemData = target });
                    results.AddRange(feeds.Select(i => new GCDeleteItemNotifyPacket { ItemId = i.ItemId }));
                }
                results.Add(answer);
            }
            else if (packet is CGEquipItemReqPacket)
            {
                // The item worn by the owner that the request names, in the slot it names; what the
                // owner wore there back in the bag (Wear).
                var request = (CGEquipItemReqPacket)packet;
                var item = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.ItemId);
                var answer = Packets.Answer(typeof(GCEquipItemAnsPacket), account, request);
                if (item == null)
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NOT_ENOUGH_ITEM);
                else
                {
                    Wear(account, item, request.EquipOwner, request.Type, request.EquipSlot, results);
                    results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item });
                }
                results.Add(answer);
            }
            else if (packet is CGSellItemListReqPacket)
            {
                // The items of the bag that the request names leave the account for their price in
                // gold, as the sale's page shows it (GItemHelper.GetEquipSellPrice): Price EQUIPMENT's
                // SELL_PRICE_G of the item's grade, at its set's Item_Set SELL_RATE and at its
                // rarity's SELL_RATE_ITEM_RARITY_ percent.
                var request = (CGSellItemListReqPacket)packet;
                var sold = account.EquipItemList.Where(i => request.ItemIdList != null && request.ItemIdList.Contains(i.ItemId) && i.InvenType == (byte)ItemInventoryType.INVENTORY).ToList();
                account.EquipItemList.RemoveAll(sold.Contains);
                int gold;
                account.PlayerAssetMap.TryGetValue(Gold(), out gold);
                foreach (var item in sold)
                {
                    float price = DesignTables.Int("Price", "NAME", "EQUIPMENT", "SELL_PRICE_G" + item.Grade);
                    price = price * (item.ItemSetTableId > 0 ? DesignTables.Int("Item_Set", "ID", item.ItemSetTableId, "SELL_RATE") : 100) / 100f;
                    gold += (int)(price * DesignTables.Int("SharedConfig", "NAME", "SELL_RATE_ITEM_RARITY_" + (int)item.Rarity, "INTVALUE") / 100f);
                }
                account.PlayerAssetMap[Gold()] = gold;
                var answer = (GCSellItemListAnsPacket)Packets.Answer(typeof(GCSellItemListAnsPacket), account, request);
                answer.SellItemList = sold.Select(i => i.ItemId).ToList();
                results.Add(AssetNotice(account, AssetUpdateReason.Item_SellPrice, Gold()));
                results.Add(answer);
            }
            else if (IsBilling(name))
            {
                // Billing stays unpaid: every purchase answer carries the verify failure.
                foreach (var type in AnswerTypes(packet))
                {
                    var answer = Packets.Answer(type, account, packet);
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.FAIL_VERIFY_CASHITEM);
                    results.Add(answer);
                }
            }
            else if (ItemAnswers(account, packet) is List<PacketBase> items)
            {
                results.AddRange(items);
            }
            else if (GuildAnswers(account, packet) is List<PacketBase> guild)
            {
                results.AddRange(guild);
            }
            else if (GuildWarAnswers(account, packet) is List<PacketBase> war)
            {
                results.AddRange(war);
            }
            else if (QuestAndShopAnswers(account, packet) is List<PacketBase> own)
            {
                results.AddRange(own);
            }
            else if (TownAnswers(account, packet) is List<PacketBase> town)
            {
                results.AddRange(town);
            }
            else if (PvpMatchAnswers(account, packet) is List<PacketBase> match)
            {
                results.AddRange(match);
            }
            else if (PvpAnswers(account, packet) is List<PacketBase> pvp)
            {
                results.AddRange(pvp);
            }
            else if (CharacterAnswers(account, packet) is List<PacketBase> growth)
            {
                results.AddRange(growth);
            }
            else if (HeroSkillAnswers(account, packet) is List<PacketBase> heroSkills)
            {
                results.AddRange(heroSkills);
            }
            else if (HeroGrowthAnswers(account, packet) is List<PacketBase> heroGrowth)
            {
                results.AddRange(heroGrowth);
            }
            else if (ClassManageAnswers(account, packet) is List<PacketBase> classManage)
            {
                results.AddRange(classManage);
            }
            else if (RebirthAnswers(account, packet) is List<PacketBase> rebirth)
            {
                results.AddRange(rebirth);
            }
            else if (HeroAnswers(account, packet) is List<PacketBase> heroes)
            {
                results.AddRange(heroes);
            }
            else if (TripAnswers(account, packet) is List<PacketBase> trip)
            {
                results.AddRange(trip);
            }
            else if (LandEventAnswers(account, packet) is List<PacketBase> landEvent)
            {
                results.AddRange(landEvent);
            }
            else if (StageAnswers(account, packet) is List<PacketBase> stage)
            {
                results.AddRange(stage);
            }
            else if (PveAnswers(account, packet) is List<PacketBase> pve)
            {
                results.AddRange(pve);
            }
            else if (SocialAnswers(account, packet) is List<PacketBase> social)
            {
                results.AddRange(social);
            }
            else
            {
                var error = Change(account, packet);
                foreach (var type in AnswerTypes(packet))
                {
                    var answer = Packets.Answer(type, account, packet);
                    if (error != ContentsErrorCode.SUCCESS)
                        Packets.Set(answer, "ErrorCode", error);
                    results.Add(answer);
                }

            }

            var traceable = packet as TraceablePacketBase;
            if (traceable != null)
            {
                var wrapper = new GCRequestAnsPacket { FootPrint = traceable.FootPrint };
                wrapper.ResultList.AddRange(results);
                peer.Send(wrapper);
            }
            else
            {
                foreach (var result in results)
                    peer.Send(result);
            }

            if (results.Count == 0 && notices.Count == 0 && !Answers.ContainsKey(name))
                Host.Log("game: no answer class for {0}", name);

            foreach (var notice in notices)
                peer.Send(notice);
        }

        static bool IsBilling(string name)
        {
            return name.Contains("Billing") || name.Contains("BuyCashItem") || name.Contains("CashItemGameOrderNo");
        }

        IEnumerable<Type> AnswerTypes(PacketBase packet)
        {
            string[] names;
            if (Answers.TryGetValue(packet.GetType().Name, out names))
                return names.Select(Packets.Find).Where(t => t != null);

            var type = Packets.AnswerTypeOf(packet.GetType(), "GC");
            return type != null ? new[] { type } : new Type[0];
        }

        /// <summary>
        /// The account changes that the requests ask for: the request's values kept under the same
        /// name, a created character, the account deleted, tutorials started and finished, a coupon
        /// registered (its reward mailed), mail read or deleted, a friend deleted, an asset
        /// spent (ItemTableId with Count or SellCount; NOT_ENOUGH_ITEM when the account holds less).
        /// </summary>
        ContentsErrorCode Change(Account account, PacketBase packet)
        {
            var tableId = Packets.Get(packet, "ItemTableId");
            var count = Packets.Get(packet, "SellCount") ?? Packets.Get(packet, "Count");
            if (tableId is int && count is int && !account.Spend((int)tableId, (int)count))
                return ContentsErrorCode.NOT_ENOUGH_ITEM;

            Packets.Keep(account, packet);
            if (packet is CGCreatePcReqPacket)
                account.CreateCharacter((CGCreatePcReqPacket)packet);
            // A deleted account gives way to a new one of the same sign-in, without a character.
            if (packet is CGDeleteUserReqPacket)
                Host.Account = new Account(false);

            // A tutorial started is kept as not done, one finished (or skipped) as done.
            var tutorials = account.UserData.BasicInfo != null ? account.UserData.BasicInfo.TutorialIdMap : null;
            if (packet is CGStartTutorialReqPacket && tutorials != null && !tutorials.ContainsKey(((CGStartTutorialReqPacket)packet).TutorialId))
                tutorials[((CGStartTutorialReqPacket)packet).TutorialId] = false;
            if (packet is CGFinishTutorialReqPacket && tutorials != null)
                tutorials[((CGFinishTutorialReqPacket)packet).TutorialId] = true;

            var mailId = Packets.Get(packet, "MailId");
            if (mailId is long)
            {
                var mail = account.MailList.FirstOrDefault(m => m.MailId == (long)mailId);
                if (mail != null && packet.GetType().Name.Contains("Delete"))
                    account.MailList.Remove(mail);
                else if (mail != null)
                    mail.MailRead = true;
            }

            // A coupon is registered once, if the account has it: its reward sent as a reward mail.
            if (packet is CGUseCouponReqPacket)
            {
                bool used;
                string code = ((CGUseCouponReqPacket)packet).couponStrId;
                if (!account.Coupons.TryGetValue(code, out used))
                    return ContentsErrorCode.NOT_FOUND_COUPON_INFO;
                if (used)
                    return ContentsErrorCode.ALREADY_USED_COUPON;
                account.Coupons[code] = true;
                RewardMail(account, MailPurpose.Coupon, code, account.CouponRewards[code].Key, account.CouponRewards[code].Value);
            }

            if (packet is CGDeleteFriendReqPacket)
                account.FriendDataMap.Remove(((CGDeleteFriendReqPacket)packet).TargetPcId);
            return ContentsErrorCode.SUCCESS;
        }

        /// <summary>
        /// A mail read: marked read, or taken out of the box when the request says Delete (its
        /// reward given, see TakeMailReward; an item's named in the answer's SimpleRewardItem, which
        /// the mailbox shows on its reward list, an equipment's shown from its sync by the mail's
        /// bundle).
        /// </summary>
        IEnumerable<PacketBase> ReadMail(Account account, CGReadMailReqPacket request)
        {
            var answer = (GCReadMailAnsPacket)Packets.Answer(typeof(GCReadMailAnsPacket), account, request);
            var mail = account.MailList.FirstOrDefault(m => m.MailId == request.MailId);
            if (mail == null)
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_MAIL_ID;
                return new PacketBase[] { answer };
            }
            mail.MailRead = true;
            var results = new List<PacketBase> { answer };
            if (request.Delete)
            {
                account.MailList.Remove(mail);
                results.AddRange(TakeMailReward(account, mail, new List<ReadAllMailResultInfo>()));
                var item = mail.RewardObj as RewardItem;
                if (item != null)
                    answer.SimpleRewardItem = new SimpleRewardItem { RewardType = item.Type, RewardId = item.ItemTableId, RewardAmount = item.ItemAmount };
            }
            return results;
        }

        /// <summary>
        /// A tab's mails read at once (the ones the request names, or all of the tab): each one
        /// that carries a reward taken out of the box, its reward given, as one mail's read with
        /// Delete; the answer lists them and what they gave.
        /// </summary>
        IEnumerable<PacketBase> ReadMailTab(Account account, CGReadMailTabAllReqPacket request)
        {
            var answer = new GCReadMailTabAllAnsPacket { MailIdList = new List<long>(), ReadAllMailResultInfoList = new List<ReadAllMailResultInfo>() };
            var results = new List<PacketBase>();
            foreach (var mail in account.MailList.Where(m => InMailTab(m, request.MailCategory) && m.RewardObj != null && (request.MailIdSet == null || request.MailIdSet.Contains(m.MailId))).ToList())
            {
                account.MailList.Remove(mail);
                results.AddRange(TakeMailReward(account, mail, answer.ReadAllMailResultInfoList));
                answer.MailIdList.Add(mail.MailId);
            }
            if (answer.MailIdList.Count == 0)
                answer.ErrorCode = ContentsErrorCode.ApllyZeroReadAll;
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// A mail's reward given: an item's amount added to the account's assets (their notice),
        /// an equipment a new item of the account (synced to the client); what it gave added to
        /// the list.
        /// </summary>
        List<PacketBase> TakeMailReward(Account account, MailData mail, List<ReadAllMailResultInfo> given)
        {
            var results = new List<PacketBase>();
            var equipment = mail.RewardObj as RewardEquipment;
            var reward = mail.RewardObj as RewardItem;
            if (equipment != null)
            {
                var item = new EquipItem { ItemId = account.EquipItemList.Select(e => e.ItemId).DefaultIfEmpty(0).Max() + 1, ItemTableId = equipment.ItemTableId, Grade = equipment.ItemGrade, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() };
                account.EquipItemList.Add(item);
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item, Reason = equipment.Reason });
                given.Add(new ReadAllMailResultInfo { Category = ItemCategory.EQUIPMENT, Id = item.ItemId, Amount = 1 });
            }
            else if (reward != null)
            {
                int have;
                account.PlayerAssetMap.TryGetValue(reward.ItemTableId, out have);
                account.PlayerAssetMap[reward.ItemTableId] = have + reward.ItemAmount;
                results.Add(AssetNotice(account, AssetUpdateReason.Etc_SystemMail, reward.ItemTableId));
                given.Add(new ReadAllMailResultInfo { Category = CategoryOf(reward.ItemTableId), Id = reward.ItemTableId, Amount = reward.ItemAmount });
            }
            return results;
        }

        /// <summary>
        /// Whether a mail shows in a tab: the tab of its category; the reward list's tab OFFICE
        /// (the mails the game sends a reward with) holds the REWARD tab's mails, ALL every mail.
        /// </summary>
        static bool InMailTab(MailData mail, MailTabCategory tab)
        {
            return mail.Category == tab || tab == MailTabCategory.ALL || tab == MailTabCategory.OFFICE && mail.Category == MailTabCategory.REWARD;
        }

        /// <summary>
        /// A reward the game sends by mail (the mailbox's REWARD tab): an item of the Item table by
        /// its name and its amount, a new mail of the account.
        /// </summary>
        MailData RewardMail(Account account, MailPurpose purpose, string content, string itemName, int amount)
        {
            int item = ItemId(itemName);
            var mail = new MailData
            {
                MailId = account.MailList.Select(m => m.MailId).DefaultIfEmpty(6000).Max() + 1, Category = MailTabCategory.REWARD, Purpose = purpose,
                ReceiverPcId = account.PcId, Content = content, ItemTableId = item, ItemAmount = (short)amount, RewardObj = new RewardItem { Type = RewardType.ITEM, ItemTableId = item, ItemAmount = amount },
                SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow,
            };
            account.MailList.Add(mail);
            return mail;
        }

        /// <summary>
        /// Friends among the other characters of the server: listed (with their combat power),
        /// found by name (ten a page; a whisper partner by the whole name) or recommended (those
        /// not yet friends), asked (kept as a request), the requests of others approved (a friend
        /// then) or refused, and friendship points given to a friend, or to all (each friend given
        /// to answered with its time): once a day, the gift's time kept with the friend (a gift
        /// before the day's reset after it is refused).
        /// </summary>
        IEnumerable<PacketBase> Friends(Account account, PacketBase request)
        {
            var answers = AnswerTypes(request).Select(t => Packets.Answer(t, account, request)).ToList();
            long target = (long)(Packets.Get(request, "TargetPcId") ?? 0L);
            var error = ContentsErrorCode.SUCCESS;
            FriendData asking;
            if (request is CGSearchFriendReqPacket)
            {
                var search = (CGSearchFriendReqPacket)request;
                var found = account.OtherPcList.Where(p => p.Name.IndexOf(search.Name ?? "", StringComparison.OrdinalIgnoreCase) >= 0).Skip(search.Index * 10).Take(10).ToList();
                foreach (var answer in answers.OfType<GCSearchFriendDataAnsPacket>())
                    answer.SearchUserList = found;
            }
            else if (request is CGSearchWhisperUserReqPacket)
            {
                var pc = account.OtherPcList.FirstOrDefault(p => p.Name == ((CGSearchWhisperUserReqPacket)request).Name);
                if (pc == null)
                    error = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND;
                foreach (var answer in answers.OfType<GCSearchWhisperUserAnsPacket>())
                    answer.WhisperChatUserInfo = pc == null ? null : new WhisperChatUserInfo { Sender = pc.Name, SenderPcId = pc.Id, Faction = pc.Faction, ClassId = pc.RepresentClassId, Level = pc.RepresentClassLevel, GuildName = pc.GuildName };
            }
            else if (request is CGFriendRecommendListReqPacket)
            {
                var recommended = account.OtherPcList.Where(p => !account.FriendDataMap.ContainsKey(p.Id)).Select(p =>
                {
                    var pc = new SimplePcData();
                    Packets.Fill(pc, p);
                    return pc;
                }).ToList();
                foreach (var answer in answers.OfType<GCFriendRecommendListAnsPacket>())
                    answer.RecommendList = recommended;
            }
            else if (request is CGGiveFriendShipPointReqPacket)
            {
                FriendData friend;
                long id = ((CGGiveFriendShipPointReqPacket)request).FriendId;
                if (!account.FriendDataMap.TryGetValue(id, out friend))
                    error = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND;
                else if (!GiveFriendShipPoint(friend))
                    error = ContentsErrorCode.INVALID_GIFT_COOL_TIME;
                foreach (var answer in answers.OfType<GCGiveFriendShipPointAnsPacket>())
                    answer.LastUpdateFriendShipPointTime = friend != null ? friend.LastUpdateFriendShipPointTime : DateTime.MinValue;
            }
            else if (request is CGGiveAllFriendShipPointReqPacket)
            {
                var given = account.FriendDataMap.Values.Where(GiveFriendShipPoint).Select(f => new KeyValuePair<long, DateTime>(f.Id, f.LastUpdateFriendShipPointTime)).ToList();
                if (given.Count == 0)
                    error = ContentsErrorCode.INVALID_GIFT_COOL_TIME;
                foreach (var answer in answers.OfType<GCGiveAllFriendShipPointAnsPacket>())
                    answer.ReceiveList = given;
            }
            else if (request is CGSendFriendListReqPacket)
            {
                // The friends, each with its combat power as the rankings give it (the practice tab's).
                foreach (var friend in account.FriendDataMap.Values)
                    friend.CombatPower = CombatPower("PC_Class", friend.RepresentClassId, friend.RepresentClassLevel, null);
            }
            else if (request is CGRequestFriendReqPacket)
            {
                if (account.FriendDataMap.ContainsKey(target))
                    error = ContentsErrorCode.FRIEND_ALREADY_TARGET_FRIEND;
                else if (account.RequestFriendList.Contains(target))
                    error = ContentsErrorCode.FRIEND_ALREADY_TARGET_REQUEST;
                else if (account.OtherPcList.All(p => p.Id != target))
                    error = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND;
                else
                    account.RequestFriendList.Add(target);
            }
            else if (account.ApprovalFriendDataMap.TryGetValue(target, out asking))
            {
                account.ApprovalFriendDataMap.Remove(target);
                if (request is CGApprovalFriendReqPacket)
                {
                    account.FriendDataMap[target] = asking;
                    foreach (var answer in answers.OfType<GCApprovalFriendDataAnsPacket>())
                        answer.FriendData = asking;
                }
            }
            else
            {
                error = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND;
            }
            foreach (var answer in answers)
                Packets.Set(answer, "ErrorCode", error);
            return answers;
        }

        /// <summary>
        /// Friendship points given to a friend now, its time kept; false (nothing given) where its
        /// last gift came since the day's reset (DayStart: 03:00 of the server's day, ServerGmt, as
        /// the login's UtcGapHour tells the client's TimeUtil).
        /// </summary>
        static bool GiveFriendShipPoint(FriendData friend)
        {
            DateTime now = DateTime.UtcNow;
            if (friend.LastUpdateFriendShipPointTime >= DayStart(now))
                return false;
            friend.LastUpdateFriendShipPointTime = now;
            return true;
        }

        /// <summary>
        /// The rankings: every user ranking the characters that the server knows by their combat
        /// power (RankedPcs, its point), the town battle's by their points, the world boss's only
        /// the account by its board's damage where it dealt any, the rank rob's as RankRobList ranks
        /// them, every guild ranking the account's guild and the other guilds by their members' total
        /// combat power (the world boss's with the account's damage on the account's guild); a later
        /// page holds no more.
        /// </summary>
        PacketBase Ranking(Account account, PacketBase request)
        {
            var answer = Packets.Answer(AnswerTypes(request).First(), account, request);
            bool first = (int)(Packets.Get(request, "Page") ?? 0) == 0;
            var pcs = RankedPcs(account, false);
            var users = pcs.Select((pc, at) => new RankUser { PcData = pc, Rank = at + 1, Point = pc.CombatPower }).ToList();
            var user = users.First(u => u.PcData.Id == account.PcId);
            var targets = RankRobList(account);
            var target = targets.First(t => t.PcData.Id == account.PcId);
            var guildType = Packets.Get(request, "Type") as GuildRankType?;
            var guilds = new List<BaseGuildRankData>();
            if (guildType != null)
            {
                CountGuildPowers(account);
                foreach (var info in AllGuilds(account).OrderByDescending(g => g.GuildTotalCombatPower))
                {
                    BaseGuildRankData guild;
                    switch (guildType.Value)
                    {
                        case GuildRankType.WORLD_BOSS: guild = new GuildWorldBossRankData(); break;
                        case GuildRankType.BATTLE_FIELD:
                        case GuildRankType.BATTLE_FIELD_STAGE: guild = new GuildBattleFieldRankData(); break;
                        case GuildRankType.CELESTIAL:
                        case GuildRankType.DEMONIC: guild = new GuildWarRankData(); break;
                        default: guild = new GuildCombatPowerRankData { TotalCombatPower = info.GuildTotalCombatPower }; break;
                    }
                    Packets.Fill(guild, info);
                    guild.Rank = guilds.Count + 1;
                    guild.GuildMasterName = info.MasterCharacterName;
                    guild.CurrentGuildMemberCount = info.CurrentMemberCount;
                    guild.MaxGuildMemberCount = DesignTables.Int("SharedConfig", "NAME", "GUILD_MEMBER_COUNT", "INTVALUE");
                    guilds.Add(guild);
                }
            }
            var mine = guilds.FirstOrDefault(g => account.Guild != null && g.GuildId == account.Guild.GuildId);
            // The combat power ranking answers as its kind, the one whose point the client takes (RankUser).
            if (Packets.Get(request, "Type") as UserRankType? == UserRankType.COMBAT_POWER)
                Packets.Set(answer, "Type", UserRankType.RANK_TOTAL_COMBAT_POWER);

            // The town battle's ranks: the characters by their town battle points (the account's;
            // the others have won none), each at its tier by them (Tier_TownBattle TIER_RESET_POINT).
            if (Equals(Packets.Get(request, "Type"), UserRankType.TOWN_BATTLE_POINT))
            {
                users.ForEach(u => u.Point = u == user ? account.TownBattlePoint : 0);
                users = users.OrderByDescending(u => u.Point).ToList();
                users.ForEach(u => { u.Rank = users.IndexOf(u) + 1; u.Tier = TownBattleTier((int)u.Point); });
            }

            // The world boss's ranks: the damage on the account's board, ranked where it dealt any.
            long damage = account.Pve.WorldBossDamage;
            if (Equals(Packets.Get(request, "Type"), UserRankType.WORLD_BOSS))
            {
                user.Point = damage;
                user.Rank = damage > 0 ? 1 : 0;
                users = damage > 0 ? new List<RankUser> { user } : new List<RankUser>();
            }
            if (mine is GuildWorldBossRankData)
                ((GuildWorldBossRankData)mine).TotalDamage = damage;

            if (answer is GCUserRankListAnsPacket)
                ((GCUserRankListAnsPacket)answer).UserRankList = first ? users : new List<RankUser>();
            else if (answer is GCMyRankAnsPacket)
                ((GCMyRankAnsPacket)answer).MyRank = user;
            else if (answer is GCRankRobRankListAnsPacket)
                ((GCRankRobRankListAnsPacket)answer).UserRankList = first ? targets : new List<RankRobTarget>();
            else if (answer is GCRankRobMyRankAnsPacket)
                ((GCRankRobMyRankAnsPacket)answer).MyRank = target;
            else if (answer is GCGetTargetListRankRobAnsPacket)
            {
                var list = (GCGetTargetListRankRobAnsPacket)answer;
                list.List = targets;
                list.MyRank = list.MyBestRank = target.Rank;
                list.EnterTime = DateTime.UtcNow;
                list.RefreshTime = RankRobListKeepTime();
            }
            else if (answer is GCGuildRankAnsPacket)
                ((GCGuildRankAnsPacket)answer).GuildRankList = first ? guilds : new List<BaseGuildRankData>();
            else if (answer is GCMyGuildRankAnsPacket)
                ((GCMyGuildRankAnsPacket)answer).MyGuildRankData = mine;
            return answer;
        }

        /// <summary>
        /// A hero fed to another, as the design tables rule it: the feed's exp (NPC_Class_Level_Up
        /// FEED_EXP_G of its level and class grade, times its class's FEED_EXP_ADJ percent, and times
        /// NPC_SAME_ATTRIBUTE_EXP_ADJ percent when both classes have one attribute) is added to the
        /// target, which levels up past each level's REQUIRE_EXP_G up to its grade's MAX_LEVEL_GRADE.
        /// </summary>
        static void FeedNpc(NpcClassData target, NpcClassData feed)
        {
            var feedClass = DesignTables.Row("NPC_Class", "ID", feed.ClassId);
            var targetClass = DesignTables.Row("NPC_Class", "ID", target.ClassId);
            float exp = DesignTables.Int("NPC_Class_Level_Up", "LEVEL", (int)feed.Level, "FEED_EXP_G" + feedClass["GRADE"]) * (int)feedClass["FEED_EXP_ADJ"] / 100f;
            if (Equals(feedClass["ATTRIBUTE"], targetClass["ATTRIBUTE"]))
                exp *= DesignTables.Int("SharedConfig", "NAME", "NPC_SAME_ATTRIBUTE_EXP_ADJ", "INTVALUE") / 100f;
            GiveNpcExp(target, (int)exp);
        }

        /// <summary>
        /// Exp given to a hero (a feed's, a stage's): it levels up past each level's REQUIRE_EXP_G
        /// of its class's grade up to its grade's MAX_LEVEL_GRADE, where its exp stops full.
        /// </summary>
        static void GiveNpcExp(NpcClassData target, int exp)
        {
            int maxLevel = DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + target.Grade, "INTVALUE");
            string require = "REQUIRE_EXP_G" + DesignTables.Int("NPC_Class", "ID", target.ClassId, "GRADE");
            target.Exp += exp;
            while (target.Level < maxLevel && target.Exp > DesignTables.Int("NPC_Class_Level_Up", "LEVEL", (int)target.Level, require))
            {
                target.Exp -= DesignTables.Int("NPC_Class_Level_Up", "LEVEL", (int)target.Level, require);
                target.Level++;
            }
            if (target.Level >= maxLevel)
                target.Exp = System.Math.Min(target.Exp, DesignTables.Int("NPC_Class_Level_Up", "LEVEL", (int)target.Level, require));
        }

        /// <summary>
        /// Items fed to another, as the design tables rule it: each feed gives its grade's FEED_EXP
        /// plus the exp of its levels (its level times its grade's REQUIRE_EXP, plus its exp) at its
        /// grade's LEVEL_UP_FEED_EXP_ADJ percent; the target gains a level for each REQUIRE_EXP of its
        /// grade, up to its grade's MAX_LEVEL (Item_Grade_Current).
        /// </summary>
        static void FeedEquipItem(EquipItem target, List<EquipItem> feeds)
        {
            int exp = target.Exp;
            foreach (var feed in feeds)
            {
                var grade = DesignTables.Row("Item_Grade_Current", "GRADE", (int)feed.Grade);
                exp += (int)grade["FEED_EXP"] + (int)((feed.Level * (int)grade["REQUIRE_EXP"] + feed.Exp) * ((int)grade["LEVEL_UP_FEED_EXP_ADJ"] / 100f));
            }
            var targetGrade = DesignTables.Row("Item_Grade_Current", "GRADE", (int)target.Grade);
            int require = (int)targetGrade["REQUIRE_EXP"];
            target.Level = (short)Math.Min((int)targetGrade["MAX_LEVEL"], target.Level + exp / require);
            target.Exp = exp % require;
        }

        /// <summary>
        /// Where the chat stand-in is: SessionOwner.LoginAnsNotifyPacketHandler connects to it.
        /// </summary>
        GCLoginAnsNotifyPacket ChatServerNotice(Account account)
        {
            return new GCLoginAnsNotifyPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                PcId = account.PcId,
                Ip = Host.Address,
                Port = Host.Chat.Port,
                AuthKey = account.Key,
                PublicChannel = account.PublicChannel,
                GuildChannel = account.Guild != null ? account.Guild.GuildId : 0,
            };
        }

        GCRealtimeMatchCompleteNotiPacket MatchComplete(Account account)
        {
            return new GCRealtimeMatchCompleteNotiPacket
            {
                PcId = account.PcId,
                BattleServerIp = Host.Address,
                BattleServerDomain = string.Empty,
                BattleServerPort = Host.Battle.Port,
                AuthKey = account.Key,
                BattleRoomId = mNextRoomId++,
                BattleRoomSlotId = 0,
                GroupName = account.GroupName,
            };
        }
    }
}

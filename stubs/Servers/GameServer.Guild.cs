// Stand-in for the game's game server: the hand-written answers of guild membership, which
// change the account where the generic rule can't: the character's own guild (none: not
// joined), the server's other guilds found by name or recommended and looked at, a join asked
// (the guild's master, another character of the server, accepts it at once: the character is a
// member), a guild created for its cost with the character as its master, a member's leave,
// a member kicked by the master, the world's other characters' requests to join the master's guild
// accepted or refused, the guild of one dismissed by its master, its introduction and
// notice kept, the members' help requests helped (the master's badge while one is open), the
// guilds' and members' combat power as the rankings count it, the hero the character shares
// with its guild, the donations that raise the guild's skills (and the donor's contribution),
// the guild war (its schedule is the client's Guild_War_Event row): the character's guild
// against the server's other guild, on the Guild_War_Stage places; and the guild's log of what
// these did (created, joined, left, kicked, its master changed, its skills and level raised).
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The id that the next guild created gets.</summary>
        long mNextGuildId = 5750;

        /// <summary>
        /// The answers of a guild membership request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> GuildAnswers(Account account, PacketBase packet)
        {
            // The guild's answers carry the guilds' and members' combat power as the rankings count it.
            if (packet.GetType().Name.StartsWith("CGGuild") || packet is CGMyGuildGetInfoReqPacket || packet is CGGetHelpLandListReqPacket)
                CountGuildPowers(account);
            if (packet is CGMyGuildGetInfoReqPacket)
            {
                var answer = (GCMyGuildGetInfoAnsPacket)Packets.Answer(typeof(GCMyGuildGetInfoAnsPacket), account, packet);
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildRecommendListReqPacket)
                return new List<PacketBase> { new GCGuildRecommendListAnsPacket { GuildRecommendList = account.OtherGuildList.Where(g => account.Guild == null || g.GuildId != account.Guild.GuildId).ToList() } };
            if (packet is CGGuildSearchReqPacket)
            {
                // Ten a page, by a part of the name.
                var request = (CGGuildSearchReqPacket)packet;
                var found = AllGuilds(account).Where(g => g.GuildName.IndexOf(request.Query ?? "", StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                return new List<PacketBase> { new GCGuildSearchAnsPacket { GuildList = found.Skip(request.Index * 10).Take(10).ToList(), LastPage = found.Count <= (request.Index + 1) * 10 } };
            }
            if (packet is CGGuildGetInfoReqPacket)
            {
                var request = (CGGuildGetInfoReqPacket)packet;
                var answer = (GCGuildGetInfoAnsPacket)Packets.Answer(typeof(GCGuildGetInfoAnsPacket), account, request);
                var guild = AllGuilds(account).FirstOrDefault(g => g.GuildId == request.GuildId);
                if (guild == null)
                    answer.ErrorCode = ContentsErrorCode.NOT_EXIST_GUILD;
                else if (guild != account.Guild)
                {
                    answer.Info = guild;
                    answer.MemberList = account.OtherGuilds[guild.GuildId];
                    answer.GuildIntro = answer.GuildNotice = string.Empty;
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildJoinReqPacket)
            {
                var request = (CGGuildJoinReqPacket)packet;
                var guild = account.OtherGuildList.FirstOrDefault(g => g.GuildId == request.GuildId);
                var answer = new GCGuildJoinAnsPacket { GuildInfo = guild };
                if (account.Guild != null)
                    answer.ErrorCode = ContentsErrorCode.ALREADY_HAVE_GUILD;
                else if (guild == null)
                    answer.ErrorCode = ContentsErrorCode.NOT_EXIST_GUILD;
                else if (account.GuildJoinRequests.Contains(guild.GuildId))
                    answer.ErrorCode = ContentsErrorCode.ALREADY_GUILD_JOIN_REQUEST;
                if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                    return new List<PacketBase> { answer };
                // The guild's master accepts the request: the character a member, its lands may
                // ask the guild for help.
                SetGuild(account, guild, GuildPosition.NORMAL);
                account.LogGuild(guild, GuildLogType.GUILD_JOIN, account.Name);
                var accepted = new GCGuildJoinAcceptedNotifyPacket { GuildId = guild.GuildId, GuildName = guild.GuildName, GuildLevel = guild.GuildLevel, HelpReqPossibleLandIndexList = account.LandDataList.Select(l => l.LandIndex).ToList() };
                return new List<PacketBase> { answer, accepted };
            }
            if (packet is CGGuildWantJoinReqPacket)
                return new List<PacketBase> { new GCGuildWantJoinAnsPacket { JoinReqGuildList = account.OtherGuildList.Where(g => account.GuildJoinRequests.Contains(g.GuildId)).ToList() } };
            if (packet is CGGuildJoinCancelReqPacket)
            {
                var request = (CGGuildJoinCancelReqPacket)packet;
                var guild = account.OtherGuildList.FirstOrDefault(g => g.GuildId == request.GuildId);
                var answer = new GCGuildJoinCancelAnsPacket { GuildId = request.GuildId, GuildName = guild != null ? guild.GuildName : null };
                if (!account.GuildJoinRequests.Remove(request.GuildId))
                    answer.ErrorCode = ContentsErrorCode.NOT_EXIST_GUILD;
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildCreateReqPacket)
                return CreateGuild(account, (CGGuildCreateReqPacket)packet);
            if (packet is CGGuildLeaveReqPacket)
            {
                var answer = new GCGuildLeaveAnsPacket();
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.CANNOT_LEAVE_GUILD_U_ARE_NOT_MEMBER;
                else if (account.Guild.MasterPcId == account.PcId)
                    answer.ErrorCode = ContentsErrorCode.CANNOT_LEAVE_GUILD_U_ARE_GUILD_MASTER;
                else
                {
                    account.LogGuild(account.Guild, GuildLogType.WITHDRAWAL, account.Name);
                    SetGuild(account, null, GuildPosition.NONE);
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildKickReqPacket)
            {
                // A member put out of the guild by its master (its help request with it).
                var request = (CGGuildKickReqPacket)packet;
                var answer = new GCGuildKickAnsPacket();
                var member = account.MemberList.FirstOrDefault(m => m.Id == request.KickPcId && m.Id != account.PcId);
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (account.Guild.MasterPcId != account.PcId)
                    answer.ErrorCode = ContentsErrorCode.NO_AUTHORITY_KICK_MEMBER;
                else if (member == null)
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                else
                {
                    account.MemberList.Remove(member);
                    account.GuildHelpRequests.Remove(member.Id);
                    account.Guild.CurrentMemberCount = (short)account.MemberList.Count;
                    account.LogGuild(account.Guild, GuildLogType.KICK, member.Name);
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildChangeMasterReqPacket)
            {
                // The master passes its guild on to a member: that member its master, the
                // character a member.
                var request = (CGGuildChangeMasterReqPacket)packet;
                var answer = new GCGuildChangeMasterAnsPacket();
                var member = account.MemberList.FirstOrDefault(m => m.Id == request.NewMasterPcId && m.Id != account.PcId);
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (account.Guild.MasterPcId != account.PcId)
                    answer.ErrorCode = ContentsErrorCode.NO_AUTHORITY_CHANGE_GUILD_MASTER;
                else if (member == null)
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                else
                {
                    account.MemberList.First(m => m.Id == account.PcId).Position = GuildPosition.MEMBER;
                    member.Position = GuildPosition.MASTER;
                    account.Guild.MasterPcId = member.Id;
                    account.Guild.MasterCharacterName = member.Name;
                    account.UserData.BasicInfo.GuildPosition = GuildPosition.MEMBER;
                    account.LogGuild(account.Guild, GuildLogType.CHANGE_MASTER, member.Name);
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildDismissReqPacket)
            {
                // The master's guild of one is no more: the character in no guild (the guild's
                // texts gone with it).
                var answer = new GCGuildDismissAnsPacket();
                var guild = account.Guild;
                if (guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (guild.MasterPcId != account.PcId || account.MemberList.Count > 1)
                    answer.ErrorCode = ContentsErrorCode.NO_AUTHORITY_DISMISS_GUILD;
                else
                {
                    SetGuild(account, null, GuildPosition.NONE);
                    account.GuildIntro = account.GuildNotice = string.Empty;
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildUpdateIntroReqPacket || packet is CGGuildUpdateNoticeReqPacket)
            {
                // The guild's introduction or notice, by its master, kept (the guild's info carries them).
                var answer = Packets.Answer(AnswerTypes(packet).First(), account, packet);
                if (account.Guild == null || account.Guild.MasterPcId != account.PcId)
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.NO_AUTHORITY_UPDATE_GUILD_INTRO);
                else if (packet is CGGuildUpdateIntroReqPacket)
                    account.GuildIntro = ((CGGuildUpdateIntroReqPacket)packet).Introduce ?? string.Empty;
                else
                    account.GuildNotice = ((CGGuildUpdateNoticeReqPacket)packet).NoticeMessage ?? string.Empty;
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildNewMarkReqPacket)
            {
                // The master's badges: a member's help request open, a character asking to join.
                bool master = account.Guild != null && account.Guild.MasterPcId == account.PcId;
                return new List<PacketBase> { new GCGuildNewMarkAnsPacket { Help = account.MemberList.Any(m => m.Id != account.PcId && account.GuildHelpRequests.Contains(m.Id)), Join = master && account.GuildWantJoins.Count > 0 } };
            }
            if (packet is CGGetHelpLandListReqPacket)
                return new List<PacketBase> { new GCGetHelpLandListAnsPacket { TargetList = account.MemberList.Where(m => account.GuildHelpRequests.Contains(m.Id)).ToList() } };
            if (packet is CGAcceptHelpLandProduceReqPacket)
            {
                // One member's request helped: it is answered and leaves the list.
                var request = (CGAcceptHelpLandProduceReqPacket)packet;
                var answer = new GCAcceptHelpLandProduceAnsPacket();
                if (!account.GuildHelpRequests.Remove(request.TargetPcId))
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildShareNpcListReqPacket)
            {
                // The guild's shared heroes: the character's own, if it shares one.
                var shared = account.NpcClassDataList.Where(n => n.Id == account.MyShareNpcDbId).Select(n => new GuildShareNpcData { OwnerPcDbId = account.PcId, UserName = account.Name, NpcClassData = n }).ToList();
                return new List<PacketBase> { new GCGuildShareNpcListAnsPacket { GuildShareNpcList = shared } };
            }
            if (packet is CGGuildShareNpcRegisterMyNpcReqPacket)
            {
                // A hero of the character's shared with the guild, in place of the one before.
                var request = (CGGuildShareNpcRegisterMyNpcReqPacket)packet;
                var answer = new GCGuildShareNpcRegisterMyNpcAnsPacket { NpcId = request.NpcId };
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (account.NpcClassDataList.All(n => n.Id != request.NpcId))
                    answer.ErrorCode = ContentsErrorCode.INVALID_NPC_ID;
                else
                    account.MyShareNpcDbId = request.NpcId;
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildWarInfoDataReqPacket)
            {
                // The character's guild in the war (the lowest tier, no place taken: 100) and its match.
                var answer = new GCGuildWarInfoDataAnsPacket();
                var target = GuildWarTarget(account);
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else
                {
                    var guild = account.Guild;
                    answer.MyGuildWarInfoData = new MyGuildWarInfoData { GuildId = guild.GuildId, GuildName = guild.GuildName, Emblem = guild.Emblem, MasterName = guild.MasterCharacterName, CurrentGuildMemberCount = guild.CurrentMemberCount, MaxGuildMemberCount = DesignTables.Int("SharedConfig", "NAME", "GUILD_MEMBER_COUNT", "INTVALUE"), Tier = 1, PlaceId = 100 };
                    answer.GuildWarInfoDataList = new List<KeyValuePair<GuildWarInfoData, GuildWarInfoData>>();
                    if (target != null)
                        answer.GuildWarInfoDataList.Add(new KeyValuePair<GuildWarInfoData, GuildWarInfoData>(answer.MyGuildWarInfoData, new GuildWarInfoData { GuildId = target.GuildId, GuildName = target.GuildName, Emblem = target.Emblem }));
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildWarGetTargetReqPacket)
            {
                // The opposing guild and the war's places (one a Guild_War_Stage row), the place the
                // character entered, as the account keeps them (GameServer.GuildWar.cs).
                var answer = new GCGuildWarGetTargetAnsPacket { SelectedPlaceId = account.GuildWar.SelectedPlaceId };
                var target = GuildWarTarget(account);
                if (account.Guild == null)
                    answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
                else if (target == null)
                    answer.ErrorCode = ContentsErrorCode.GuildWarNotParticipate;
                else
                {
                    answer.TargetGuildId = target.GuildId;
                    answer.TargetGuildName = target.GuildName;
                    answer.TargetGuildEmblem = target.Emblem;
                    answer.TargetGuildCombatPower = target.GuildTotalCombatPower;
                    answer.MyGuildCombatPower = account.Guild.GuildTotalCombatPower;
                    answer.PlaceList = account.GuildWar.Places;
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGGuildLogReqPacket)
            {
                // The log of the character's guild, oldest first (the page shows it the other way round).
                List<GuildEventLog> log = null;
                if (account.Guild != null)
                    account.GuildLogs.TryGetValue(account.Guild.GuildId, out log);
                return new List<PacketBase> { new GCGuildLogAnsPacket { ErrorCode = account.Guild == null ? ContentsErrorCode.GUILD_NOT_JOINED : ContentsErrorCode.SUCCESS, GuildLog = log ?? new List<GuildEventLog>() } };
            }
            if (packet is CGGuildDonateSkillReqPacket)
                return DonateSkill(account, (CGGuildDonateSkillReqPacket)packet);
            if (packet is CGGuildDonateRefillReqPacket)
                return RefillDonations(account);
            if (packet is CGGuildJoinRequestListReqPacket || packet is CGGuildJoinDecisionReqPacket)
                return WantJoinAnswers(account, packet);
            return null;
        }

        /// <summary>
        /// One of the day's donations (the REMAIN_DONATE asset, which has no item: its id is its
        /// category) to a guild skill: the Guild_Donation row of the donations made so far costs its
        /// RUBIT, FOOD or RESOURCE of the item category asked; the skill's donations reach its
        /// Guild_Skill_Level_Up LV_COUNT of the next level: a level up, up to the skill's top (its
        /// Skill_Level_Up_Type LV_VALUEs before the first 0, and one); the donor gains the row's
        /// CONTRIBUTION_POINT in the guild, the guild the GUILD_EXP of the level the donation works
        /// towards: its exp reaching its Guild_Level row's REQUIRE_EXP, a level up (while a next
        /// level's row exists), the exp over it kept.
        /// </summary>
        List<PacketBase> DonateSkill(Account account, CGGuildDonateSkillReqPacket request)
        {
            var answer = new GCGuildDonateSkillAnsPacket { GuildSkillValue = account.GuildSkillValue };
            var skills = account.GuildSkillValue.LvExpList;
            var guildSkill = DesignTables.Row("Guild_Skill", "ID", request.SkillNo + 1);
            var donations = DesignTables.Rows("Guild_Donation");
            int donation = (int)ItemCategory.REMAIN_DONATE, left, spent = ItemOf(request.ItemCategory);
            account.PlayerAssetMap.TryGetValue(donation, out left);
            var row = donations.FirstOrDefault(r => (int)r["COUNT"] == donations.Max(d => (int)d["COUNT"]) - left + 1);
            string cost = request.ItemCategory == ItemCategory.RUBIT ? "RUBIT" : request.ItemCategory == ItemCategory.FOOD ? "FOOD" : "RESOURCE";
            if (account.Guild == null)
                answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
            else if (guildSkill == null || request.SkillNo >= skills.Count || skills[request.SkillNo].Level >= MaxGuildSkillLevel((string)guildSkill["SKILL"]))
                answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
            else if (left <= 0 || row == null)
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_DONATE_COUNT;
            else if (spent == 0 || !account.Spend(spent, (int)row[cost]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_DONATION;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
            {
                answer.GuildLevel = (byte)(account.Guild != null ? account.Guild.GuildLevel : 0);
                answer.GuildExp = account.Guild != null ? account.Guild.Exp : 0;
                return new List<PacketBase> { answer };
            }

            account.PlayerAssetMap[donation] = left - 1;
            account.MemberList.First(m => m.Id == account.PcId).ContributionPoint += (int)row["CONTRIBUTION_POINT"];
            var skill = skills[request.SkillNo];
            var guild = account.Guild;
            guild.Exp += DesignTables.Int("Guild_Skill_Level_Up", "NAME", guildSkill["SKILL_LEVEL_UP"], "GUILD_EXP" + (skill.Level + 1));
            while (DesignTables.Row("Guild_Level", "LEVEL", guild.GuildLevel + 1) != null && guild.Exp >= DesignTables.Int("Guild_Level", "LEVEL", (int)guild.GuildLevel, "REQUIRE_EXP"))
            {
                guild.Exp -= DesignTables.Int("Guild_Level", "LEVEL", (int)guild.GuildLevel, "REQUIRE_EXP");
                guild.GuildLevel++;
                answer.GuildLevelUp = true;
                account.LogGuild(guild, GuildLogType.LEVELUP, guild.GuildLevel);
            }
            answer.GuildLevel = (byte)guild.GuildLevel;
            answer.GuildExp = guild.Exp;
            skill.Exp++;
            if (skill.Exp >= DesignTables.Int("Guild_Skill_Level_Up", "NAME", guildSkill["SKILL_LEVEL_UP"], "LV_COUNT" + (skill.Level + 1)))
            {
                skill.Level++;
                skill.Exp = 0;
                skill.MaxLevel = skill.Level >= MaxGuildSkillLevel((string)guildSkill["SKILL"]);
                answer.GuildSkillLevelUp = true;
                account.LogGuild(guild, skill.Level == 1 ? GuildLogType.GUILD_SKILL : GuildLogType.GUILD_SKILL_LEVELUP, request.SkillNo, skill.Level);
            }
            var notice = AssetNotice(account, AssetUpdateReason.Guild_Donate, donation, spent);
            notice.List[0].ItemCategory = ItemCategory.REMAIN_DONATE;
            return new List<PacketBase> { notice, answer };
        }

        /// <summary>
        /// The day's donations bought back once they are all made (REMAIN_DONATE at 0): the
        /// Guild_Donation_Reset row of the resets used so far (its largest RESET_COUNT less the
        /// REMAIN_DONATE_RESET left, and one) costs its RESET_COST magic stones; the donations back
        /// to Guild_Donation's counts, one reset fewer left.
        /// </summary>
        List<PacketBase> RefillDonations(Account account)
        {
            var answer = new GCGuildDonateRefillAnsPacket();
            var resets = DesignTables.Rows("Guild_Donation_Reset");
            int donation = (int)ItemCategory.REMAIN_DONATE, reset = (int)ItemCategory.REMAIN_DONATE_RESET, left, resetsLeft, stone = ItemIdOf(ItemCategory.CASH);
            account.PlayerAssetMap.TryGetValue(donation, out left);
            account.PlayerAssetMap.TryGetValue(reset, out resetsLeft);
            var row = resets.FirstOrDefault(r => (int)r["RESET_COUNT"] == resets.Max(d => (int)d["RESET_COUNT"]) - resetsLeft + 1);
            if (account.Guild == null)
                answer.ErrorCode = ContentsErrorCode.GUILD_NOT_JOINED;
            else if (left > 0 || resetsLeft <= 0 || row == null)
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_DONATE_COUNT;
            else if (!account.Spend(stone, (int)row["RESET_COST"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_MAGICSTONE;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            account.PlayerAssetMap[donation] = DesignTables.Rows("Guild_Donation").Max(r => (int)r["COUNT"]);
            account.PlayerAssetMap[reset] = resetsLeft - 1;
            var notice = AssetNotice(account, AssetUpdateReason.Guild_DonateCountRefill, stone, donation, reset);
            notice.List[1].ItemCategory = ItemCategory.REMAIN_DONATE;
            notice.List[2].ItemCategory = ItemCategory.REMAIN_DONATE_RESET;
            return new List<PacketBase> { notice, answer };
        }

        /// <summary>
        /// The master's answers to the world's other characters who ask to join its guild: their
        /// list (each with its combat power as the rankings count it), and its decision on one, who
        /// leaves the list, accepted into the members (up to SharedConfig GUILD_MEMBER_COUNT) or
        /// refused.
        /// </summary>
        List<PacketBase> WantJoinAnswers(Account account, PacketBase packet)
        {
            var asking = account.OtherPcList.Where(pc => account.GuildWantJoins.Contains(pc.Id)).ToList();
            ContentsErrorCode error = account.Guild == null ? ContentsErrorCode.GUILD_NOT_JOINED : ContentsErrorCode.SUCCESS;
            if (packet is CGGuildJoinRequestListReqPacket)
            {
                if (error == ContentsErrorCode.SUCCESS && account.Guild.MasterPcId != account.PcId)
                    error = ContentsErrorCode.NO_AUTHORITY_GET_LIST_JOIN_REQUEST;
                var list = asking.Select(pc => RankedPc(account, pc.Id)).ToList();
                return new List<PacketBase> { new GCGuildJoinRequestListAnsPacket { ErrorCode = error, RequestList = error == ContentsErrorCode.SUCCESS ? list : null } };
            }
            var request = (CGGuildJoinDecisionReqPacket)packet;
            var pcAsking = asking.FirstOrDefault(pc => pc.Id == request.RequestPcId);
            if (error == ContentsErrorCode.SUCCESS && account.Guild.MasterPcId != account.PcId)
                error = ContentsErrorCode.NO_AUTHORITY_DECIDE_MEMBER_JOIN;
            else if (error == ContentsErrorCode.SUCCESS && pcAsking == null)
                error = ContentsErrorCode.CANNOT_GUILD_MEMBER_DECISION_DATA_IS_NONE;
            else if (error == ContentsErrorCode.SUCCESS && request.Accept && account.MemberList.Count >= DesignTables.Int("SharedConfig", "NAME", "GUILD_MEMBER_COUNT", "INTVALUE"))
                error = ContentsErrorCode.GUILD_MEMBER_IS_FULL;
            if (error == ContentsErrorCode.SUCCESS)
            {
                account.GuildWantJoins.Remove(pcAsking.Id);
                if (request.Accept)
                {
                    account.MemberList.Add(new GuildMemberInfo { Id = pcAsking.Id, Name = pcAsking.Name, Faction = Faction.CELESTIAL, RepresentClassId = pcAsking.RepresentClassId, RepresentClassLevel = pcAsking.RepresentClassLevel, GuildId = account.Guild.GuildId, GuildName = account.Guild.GuildName, Position = GuildPosition.NORMAL });
                    account.Guild.CurrentMemberCount = (short)account.MemberList.Count;
                    account.LogGuild(account.Guild, GuildLogType.GUILD_JOIN, pcAsking.Name);
                }
            }
            return new List<PacketBase> { new GCGuildJoinDecisionAnsPacket { ErrorCode = error } };
        }

        /// <summary>The guild that the character's guild meets in the war: the server's first other guild (none where its master didn't pick the war).</summary>
        static GuildInfo GuildWarTarget(Account account)
        {
            return account.Guild == null || !account.GuildWar.Picked ? null : account.OtherGuildList.FirstOrDefault(g => g.GuildId != account.Guild.GuildId);
        }

        /// <summary>The top level of a guild skill: its Skill_Level_Up_Type's LV_VALUEs before the first 0, and one.</summary>
        static int MaxGuildSkillLevel(string skill)
        {
            var levelUp = DesignTables.Row("Skill_Level_Up_Type", "NAME", DesignTables.Row("Skill", "NAME", skill)["SKILL_LEVEL_UP_TYPE"]);
            int level = 1;
            while (levelUp.ContainsKey("LV_VALUE" + level) && (int)levelUp["LV_VALUE" + level] != 0)
                level++;
            return level;
        }

        /// <summary>The first item of the category in the client's Item table.</summary>
        static int ItemOf(ItemCategory category)
        {
            return DesignTables.Rows("Item").Where(r => (string)r["CATEGORY"] == category.ToString()).Select(r => (int)r["ID"]).FirstOrDefault();
        }

        /// <summary>
        /// The combat power of the guilds' members and of the guilds, as the rankings count it: a
        /// member's as the user rankings give it (RankedPcs), else its class's at its level; a
        /// guild's the sum of its members'.
        /// </summary>
        static void CountGuildPowers(Account account)
        {
            var powers = RankedPcs(account, false).ToDictionary(pc => pc.Id, pc => pc.CombatPower);
            foreach (var guild in AllGuilds(account))
            {
                var members = guild == account.Guild ? account.MemberList : account.OtherGuilds[guild.GuildId];
                foreach (var member in members)
                    member.CombatPower = powers.ContainsKey(member.Id) ? powers[member.Id] : CombatPower("PC_Class", member.RepresentClassId, member.RepresentClassLevel, null);
                guild.GuildTotalCombatPower = members.Sum(m => (long)m.CombatPower);
            }
        }

        static IEnumerable<GuildInfo> AllGuilds(Account account)
        {
            return account.Guild != null ? new[] { account.Guild }.Concat(account.OtherGuildList).Distinct() : account.OtherGuildList;
        }

        /// <summary>
        /// A new guild of the name and emblem asked, with the character as its master and only
        /// member, for the points that a guild costs (GUILD_CREATE_COST of the first POINT item);
        /// its join requests are dropped.
        /// </summary>
        List<PacketBase> CreateGuild(Account account, CGGuildCreateReqPacket request)
        {
            var answer = new GCGuildCreateAnsPacket { GuildName = request.GuildName };
            int points = ItemOf(ItemCategory.POINT);
            if (account.Guild != null)
                answer.ErrorCode = ContentsErrorCode.ALREADY_HAVE_GUILD;
            else if (AllGuilds(account).Any(g => g.GuildName == request.GuildName))
                answer.ErrorCode = ContentsErrorCode.DUPLICATE_GUILD_NAME;
            else if (points == 0 || !account.Spend(points, DesignTables.Int("SharedConfig", "NAME", "GUILD_CREATE_COST", "INTVALUE")))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_PLAYER_ASSET;
            else
            {
                var pc = account.SimplePc();
                var guild = new GuildInfo { GuildId = mNextGuildId++, GuildName = request.GuildName, Faction = pc.Faction, MasterPcId = account.PcId, MasterCharacterName = account.Name, GuildLevel = 1, CurrentMemberCount = 1, Emblem = request.Symbol ?? new GuildEmblem() };
                SetGuild(account, guild, GuildPosition.MASTER);
                account.LogGuild(guild, GuildLogType.CREATE);
                account.GuildIntro = request.Introduce ?? string.Empty;
                account.GuildJoinRequests.Clear();
                answer.GuildId = guild.GuildId;
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Guild_Create, points), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// The character's guild (or none) and its position there, in the account's data: it leaves
        /// the members of the guild before (the others stay), and joins those of the server's guild
        /// (a new guild has none yet).
        /// </summary>
        static void SetGuild(Account account, GuildInfo guild, GuildPosition position)
        {
            if (account.Guild != null)
            {
                account.MemberList.RemoveAll(m => m.Id == account.PcId);
                account.Guild.CurrentMemberCount = (short)account.MemberList.Count;
            }
            List<GuildMemberInfo> members;
            account.Guild = guild;
            account.MemberList = guild != null && account.OtherGuilds.TryGetValue(guild.GuildId, out members) ? members : new List<GuildMemberInfo>();
            account.GuildMessage.Clear();
            account.UserData.PcData.GuildId = guild != null ? guild.GuildId : 0;
            account.UserData.PcData.GuildName = guild != null ? guild.GuildName : null;
            account.UserData.BasicInfo.GuildPosition = position;
            if (guild == null)
                return;
            var member = new GuildMemberInfo { Position = position };
            Packets.Fill(member, account.SimplePc());
            account.MemberList.Add(member);
            guild.CurrentMemberCount = (short)account.MemberList.Count;
            // The guild's chat keeps the notice of the character's joining.
            account.GuildMessage.Add(new PrevChatPacketMessage { Sender = account.Name, SenderPcId = account.PcId, Faction = member.Faction, ClassId = account.PcClass.ClassId, Level = account.PcClass.Level, Message = account.Name, Type = ChattingType.SYSTEM, LastChatUtcTime = DateTime.UtcNow });
        }
    }
}

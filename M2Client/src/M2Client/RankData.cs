/*
 * Converts server ranking entries into client rank objects, with one class per kind of ranking.
 * Each copies the server fields and clamps scores that come back negative to zero. Tier-based
 * rankings substitute default table values for sentinel entries. SkillPowerUpData adds up
 * per-level bonuses from the skill level-up table and turns them into per-mille multipliers for
 * effect types.
 */
using SytaVia;
using System;
using UnityEngine;
using M2;

namespace M2Client
{
    /// <summary>
    /// One player's entry in a user ranking; how Point and Tier are filled depends on the ranking
    /// type.
    /// </summary>
    public class RankUser : IRankData
    {
        public SimplePcData PcData;

        public M2Int Rank { get; private set; }
        public double Point;
        public int Tier;

        public SytaVia.UserRankType Type;

        public RankUser(SytaVia.RankUser rankUser, SytaVia.UserRankType type)
        {
            SetServerData(rankUser, type);
        }

        /// <summary>
        /// SetServerData is public, so an existing entry can be refreshed in place. PcData is
        /// rebuilt and Rank and Type are overwritten on every call.
        /// </summary>
        public void SetServerData(SytaVia.RankUser rankUser, SytaVia.UserRankType type)
        {
            PcData = new SimplePcData(rankUser.PcData);
            Rank = rankUser.Rank;
            Type = type;
            // Types not listed here leave Point and Tier untouched. They keep zero from
            // construction or the values from an earlier call.
            switch (type)
            {
                case global::SytaVia.UserRankType.RANK_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_LOWER_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_MODERATE_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_UPPER_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_WYVERN_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_GUARDIAN_TOTAL_COMBAT_POWER:
                    // The point goes through an int cast before clamping, so a negative value such
                    // as -5 becomes 0.
                    Point = Mathf.Max(0, (int)rankUser.Point);
                    Tier = rankUser.Tier;
                    break;

                case global::SytaVia.UserRankType.RANK_1VS1_PVP_POINT:
                case global::SytaVia.UserRankType.RANK_LOWER_1VS1_PVP_POINT:
                case global::SytaVia.UserRankType.RANK_UPPER_1VS1_PVP_POINT:
                    Point = (rankUser.Point >= 0) ? rankUser.Point : 0;
                    Tier = rankUser.Tier;
                    break;

                case global::SytaVia.UserRankType.RANK_3VS3_PVP_POINT:
                case global::SytaVia.UserRankType.RANK_LOWER_3VS3_PVP_POINT:
                case global::SytaVia.UserRankType.RANK_UPPER_3VS3_PVP_POINT:
                    // A point of -1 or a tier of 255 is not shown as it arrives. Instead, the
                    // entry takes the default 3vs3 tier and that tier's reset point from the
                    // table.
                    if (rankUser.Point == -1 || rankUser.Tier == 255)
                    {
                        Tier_PvP_3vs3_Data pvpData = GRankHelper.GetDefaultTierPvp3vs3Data();
                        Point = (int)pvpData.TIER_RESET_POINT;
                        Tier = (int)pvpData.TIER;
                    }
                    else
                    {
                        // Any other negative point is clamped to zero, while the tier is copied
                        // unchanged.
                        Point = (rankUser.Point >= 0) ? rankUser.Point : 0;
                        Tier = rankUser.Tier;
                    }
                    break;

                case global::SytaVia.UserRankType.TOWN_BATTLE_POINT:
                case global::SytaVia.UserRankType.RANK_LOWER_TOWN_BATTLE_POINT:
                case global::SytaVia.UserRankType.RANK_UPPER_TOWN_BATTLE_POINT:
                    // The same substitution as the 3vs3 case, using the default town battle tier.
                    if (rankUser.Point == -1 || rankUser.Tier == 255)
                    {
                        Tier_TownBattle_Data townBattleData = GRankHelper.GetDefaultTierPvpTownData();
                        Point = (int)townBattleData.TIER_RESET_POINT;
                        Tier = (int)townBattleData.TIER;
                    }
                    else
                    {
                        Point = (rankUser.Point >= 0) ? rankUser.Point : 0;
                        Tier = rankUser.Tier;
                    }
                    break;

                case global::SytaVia.UserRankType.RANK_GUILD_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_LOWER_GUILD_TOTAL_COMBAT_POWER:
                case global::SytaVia.UserRankType.RANK_UPPER_GUILD_TOTAL_COMBAT_POWER:
                    // Only Point is set for guild combat power; Tier keeps whatever value it
                    // already had.
                    Point = (rankUser.Point >= 0) ? rankUser.Point : 0;
                    break;
            }
        }
    }

    /// <summary>
    /// A combat power ranking entry with the player's class, level, grade and break-limit level.
    /// </summary>
    public class BaseCombatRankData : IRankData
    {
        public SimplePcData PcData;

        public M2Int Rank { get; private set; }
        public int ClassId;
        public int CombatPower;
        public long DbId;
        public short Level;
        public byte Grade;

        // 초월 레벨 - BreakLimitLevel
        public byte BreakLimitLevel;

        public BaseCombatRankData(SytaVia.CombatRankData rankUser)
        {
            SetServerData(rankUser);
        }

        public void SetServerData(SytaVia.CombatRankData rankUser)
        {
            PcData = new SimplePcData(rankUser.PcData);
            ClassId = rankUser.ClassId;
            // Negative combat power is stored as zero.
            CombatPower = Mathf.Max(0, rankUser.CombatPower);
            Rank = rankUser.Rank;
            Level = rankUser.Level;
            Grade = rankUser.Grade;
            BreakLimitLevel = rankUser.BreakLimitLevel;
        }
    }

    /// <summary>
    /// Fields shared by every guild ranking. Each subclass adds the score for its own ranking and
    /// clamps it where needed.
    /// </summary>
    public abstract class BaseGuildRankData : IRankData
    {
        public M2Int Rank { get; private set; }

        public int CurrentGuildMemberCount;
        public GuildEmblem Emblem;
        public SytaVia.Faction Faction;
        public string GuildMasterName;
        public string GuildName;
        public int MaxGuildMemberCount;
        public int Level;
        public long GuildId;
        public SytaVia.Gender MasterGender;
        public M2Int MasterProfileImageTableId;
        public M2Int MasterProfileFrameTableId;
        public M2Int MasterVipLevel;

        public BaseGuildRankData(SytaVia.BaseGuildRankData data)
        {
            SetServerData(data);
        }

        /// <summary>
        /// Private and called only from the constructor, so the base fields are filled only at
        /// construction.
        /// </summary>
        private void SetServerData(SytaVia.BaseGuildRankData data)
        {
            CurrentGuildMemberCount = data.CurrentGuildMemberCount;
            // The emblem is wrapped in a new GuildEmblem rather than keeping the server object.
            Emblem = new GuildEmblem(data.Emblem);
            Faction = data.Faction;
            GuildMasterName = data.GuildMasterName;
            GuildName = data.GuildName;
            MaxGuildMemberCount = data.MaxGuildMemberCount;
            Level = data.GuildLevel;
            Rank = data.Rank;
            GuildId = data.GuildId;
            MasterGender = data.MasterGender;
            MasterProfileImageTableId = data.MasterProfileId;
            MasterProfileFrameTableId = data.MasterFrameId;
            // The VIP level is cast to int before it is stored as M2Int.
            MasterVipLevel = (int)data.MasterVipLevel;
        }
    }

    public class GuildCombatPowerRankData : BaseGuildRankData
    {
        public long TotalCombatPower;

        public GuildCombatPowerRankData(SytaVia.GuildCombatPowerRankData data) : base(data)
        {
            // A reported total of -1 is stored as 0. The world boss, PvP point and battlefield
            // classes below apply the same clamp.
            TotalCombatPower = (data.TotalCombatPower >= 0) ? data.TotalCombatPower : 0;
        }
    }

    public class GuildWorldBossRankData : BaseGuildRankData
    {
        public long TotalDamage;

        public GuildWorldBossRankData(SytaVia.GuildWorldBossRankData data) : base(data)
        {
            TotalDamage = (data.TotalDamage >= 0) ? data.TotalDamage : 0;
        }
    }

    public class GuildPvpPointRankData : BaseGuildRankData
    {
        public int TotalPvpPoint;

        public GuildPvpPointRankData(SytaVia.GuildPvpPointRankData data) : base(data)
        {
            TotalPvpPoint = Mathf.Max(0, data.TotalPvpPoint);
        }
    }

    public class GuildBattleFieldRankData : BaseGuildRankData
    {
        public int Point;

        public GuildBattleFieldRankData(SytaVia.GuildBattleFieldRankData data) : base(data)
        {
            Point = Mathf.Max(0, data.Point);
        }
    }

    public class GuildWarRankData : BaseGuildRankData
    {
        public int Point;
        public byte Tier;

        public GuildWarRankData(SytaVia.GuildWarRankData data) : base(data)
        {
            Point = data.Point;

            // A tier of 255 or more is shown as tier 1; any lower value is kept.
            if (data.Tier >= 255)
                Tier = 1;
            else
                Tier = data.Tier;
        }
    }

    /// <summary>
    /// A rob-ranking entry that is either a user or a monster preset. The parameterless constructor
    /// together with SetMyRankRobTarget builds the local player's own entry.
    /// </summary>
    public class RankRobTarget : IRankData
    {
        public M2Int Rank { get; private set; }
        public bool IsUser;
        public int MonsterPresetId;
        public SimplePcData PcData;
        public int MyTopRank;

        public RankRobTarget(SytaVia.RankRobTarget rankRobTaget)
        {
            SetServerData(rankRobTaget);
        }

        public RankRobTarget()
        {
        }

        /// <summary>
        /// For the player's own entry, the rank and best rank come from the caller rather than from
        /// server data.
        /// </summary>
        public void SetMyRankRobTarget(int myRank, int myBestRank)
        {
            this.Rank = myRank;
            this.MyTopRank = myBestRank;
        }

        private void SetServerData(SytaVia.RankRobTarget data)
        {
            Rank = data.Rank;
            IsUser = data.IsUser;
            MonsterPresetId = data.MonsterPresetId;
            // Entries built from server data always start with MyTopRank 0.
            MyTopRank = 0;

            // PcData stays null when the server record has none.
            if (data.PcData != null)
                PcData = new SimplePcData(data.PcData);
        }
    }

    /// <summary>
    /// Per-skill bonus totals, exposed through the upper-case properties of ISkillPowerUpData.
    /// </summary>
    public class SkillPowerUpData : SytaVia.ISkillPowerUpData
    {
        // 서버 설정값 변수.
        public M2Int ReduceCooltimePercent;
        public M2Int IncreaseDamagePercent;
        public M2Int IncreaseHealPercent;
        public M2Int IncreaseBuffPercent;
        public M2Int IncreaseDebuffPercent;
        public M2Int IncreaseResurrectHpPercent;
        public M2Int IncreaseRunePercent;
        public M2Int IncreaseGuildBuffPercent;
        public M2Int IncreaseSkillRatePercent;

        /// <summary>
        /// Each upper-case property returns its M2Int field as an int to satisfy the interface.
        /// </summary>
        public int REDUCE_COOLTIME_PERCENT { get { return ReduceCooltimePercent; } }
        public int INCREASE_DAMAGE_PERCENT { get { return IncreaseDamagePercent; } }
        public int INCREASE_HEAL_PERCENT { get { return IncreaseHealPercent; } }
        public int INCREASE_BUFF_PERCENT { get { return IncreaseBuffPercent; } }
        public int INCREASE_DEBUFF_PERCENT { get { return IncreaseDebuffPercent; } }
        public int INCREASE_RESURRECT_HP_PERCENT { get { return IncreaseResurrectHpPercent; } }
        public int INCREASE_RUNE_PERCENT { get { return IncreaseRunePercent; } }
        public int INCREASE_GUILD_BUFF_PERCENT { get { return IncreaseGuildBuffPercent; } }
        public int INCREASE_SKILL_RATE_PERCENT { get { return IncreaseSkillRatePercent; } }

        public SkillPowerUpData(string name, int skillLevel, SkillDataCategory skillCategory = SkillDataCategory.CHAR_SKILL)
        {
            SetSkillInfo(name, skillLevel, skillCategory);
        }

        /// <summary>
        /// Resets every total to zero so that a new lookup does not add onto the previous skill's
        /// values.
        /// </summary>
        void InitValue()
        {
            // 서버 설정값 변수.
            ReduceCooltimePercent = 0;
            IncreaseDamagePercent = 0;
            IncreaseHealPercent = 0;
            IncreaseBuffPercent = 0;
            IncreaseDebuffPercent = 0;
            IncreaseResurrectHpPercent = 0;
            IncreaseRunePercent = 0;
            IncreaseGuildBuffPercent = 0;
            IncreaseSkillRatePercent = 0;
        }

        /// <summary>
        /// Returns a per-mille multiplier: 1000 plus the bonus for the effect's group. With
        /// IncreaseHealPercent at 150, HEAL returns 1150. Strings that fail to parse, and effect
        /// types not listed, fall to the default and return 1000.
        /// </summary>
        public int GetEffectAmountPermil(string effectType)
        {
            switch (M2EnumHelper.ToEnumFast<EffectType>(effectType, EffectType.NONE))
            {
                case EffectType.BUFF_ATTACK:
                case EffectType.BUFF_DEFENSE:
                case EffectType.BUFF_ABILITY:
                case EffectType.BUFF_RESIST:
                case EffectType.BUFF_SPEED:
                    // Stat buffs are scaled by the buff bonus.
                    return 1000 + IncreaseBuffPercent;

                case EffectType.HEAL:
                case EffectType.HEAL_OVER_TIME:
                    return 1000 + IncreaseHealPercent;

                // Heal and HP buffs use the buff bonus, not the heal bonus.
                case EffectType.BUFF_HEAL:
                case EffectType.BUFF_HP:
                    return 1000 + IncreaseBuffPercent;

                case EffectType.DEBUFF_ABILITY:
                    return 1000 + IncreaseDebuffPercent;

                case EffectType.RESURRECT_HP:
                    return 1000 + IncreaseResurrectHpPercent;

                case EffectType.BUFF_DROP_RATE:
                    return 1000 + IncreaseRunePercent;


                // All guild base buffs share the single guild buff total.
                case EffectType.BUFF_GUILD_BASE_DMG:
                case EffectType.BUFF_GUILD_BASE_HEAL:
                case EffectType.BUFF_GUILD_BASE_HEAL_RECEIVE:
                case EffectType.BUFF_GUILD_BASE_DAMAGED_RECEIVE:
                case EffectType.BUFF_GUILD_BASE_TOWER_DMG:
                case EffectType.BUFF_GUILD_BASE_INCOME_CRYSTAL:
                case EffectType.BUFF_GUILD_BASE_DAMAGED_DYNAMIC_RECEIVE:
                case EffectType.BUFF_GUILD_BASE_INT:
                case EffectType.BUFF_GUILD_BASE_DEX:
                    return 1000 + IncreaseGuildBuffPercent;

                default:
                    return 1000;
            }
        }

        /// <summary>
        /// Skill level adds no extra effect rate here; this always returns 0.
        /// </summary>
        public int GetAdditionalEffectRate(string effectType)
        {
            return 0;
        }

        public void SetSkillInfo(string name, int skillLevel, SkillDataCategory skillCategory = SkillDataCategory.CHAR_SKILL)
        {
            // Names that are null, empty or zero return before InitValue, so the previous totals
            // stay in place.
            if (name.IsNullOrEmtpyOrZero())
                return;

            InitValue();

            // Looks up the level-up row by name; the overload returns early if no row is found.
            SetSkillInfo(M2TableDB.Skill_Level_Up_Type.GetDataByNAME(name), skillLevel);
        }

        /// <summary>
        /// Adds onto the current totals without resetting them. The name overload is the path that
        /// calls InitValue first.
        /// </summary>
        public void SetSkillInfo(Skill_Level_Up_Type_Data tableData, int skillLevel)
        {
            if (tableData == null)
                return;

            // Rows with an id of zero or below are ignored.
            if (tableData.ID <= 0)
                return;

            // 레벨 - 1 ~ 레벨 -> 레벨
            for (int i = 0; i < skillLevel - 1; i++)
            {
                // Level L applies entries 0 to L-2. For example, level 3 applies LV_EFFECT[0] and
                // [1] with their LV_VALUE, and level 1 or below applies none. Both arrays need at
                // least skillLevel - 1 entries.
                SkillPowerUpType effectType = M2EnumHelper.ToEnumFast<SkillPowerUpType>(tableData.LV_EFFECT[i], SkillPowerUpType.NONE);
                int effectValue = (int)tableData.LV_VALUE[i];

                switch (effectType)
                {
                    // Each matched type adds its value to one running total. Unknown names parse
                    // to NONE, match no case and are skipped.
                    case SkillPowerUpType.REDUCE_COOLTIME:
                        ReduceCooltimePercent += effectValue;
                        continue;

                    case SkillPowerUpType.DAMAGE:
                        IncreaseDamagePercent += effectValue;
                        continue;

                    case SkillPowerUpType.HEAL:
                        IncreaseHealPercent += effectValue;
                        continue;

                    case SkillPowerUpType.BUFF:
                        IncreaseBuffPercent += effectValue;
                        continue;

                    case SkillPowerUpType.DEBUFF:
                        IncreaseDebuffPercent += effectValue;
                        continue;

                    case SkillPowerUpType.RESURRECT:
                        IncreaseResurrectHpPercent += effectValue;
                        continue;

                    case SkillPowerUpType.RUNE:
                        IncreaseRunePercent += effectValue;
                        continue;

                    case SkillPowerUpType.INCREASE_OCCUR_RATE:
                        IncreaseSkillRatePercent += effectValue;
                        continue;

                    case SkillPowerUpType.GUILD_BASE_DMG_R:
                    case SkillPowerUpType.GUILD_BASE_HEAL_R:
                    case SkillPowerUpType.GUILD_BASE_HEAL_RECV_R:
                    case SkillPowerUpType.GUILD_BASE_DMG_RECV_R:
                    case SkillPowerUpType.GUILD_BASE_TOWER_DMG_R:
                    case SkillPowerUpType.GUILD_BASE_INCOME_CRYSTAL_R:
                    case SkillPowerUpType.GUILD_BASE_DMG_DYNAMIC_RECV_R:
                    case SkillPowerUpType.GUILD_BASE_INT_A:
                    case SkillPowerUpType.GUILD_BASE_DEX_A:
                        // Every guild base type feeds the one guild buff total that
                        // GetEffectAmountPermil reads.
                        IncreaseGuildBuffPercent += effectValue;
                        continue;
                }
            }

        }
    }
}

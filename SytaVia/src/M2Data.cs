/*
 * Declares the codes that classify skill effects: how an effect is applied, why it fails, how its
 * amount is computed and what kind of damage it deals. It also declares IApplyEffectResult, a
 * getter-only report of one applied effect. Several enums mix an implicit run ending in MAX with
 * explicit codes after it, plus alias names that share a value.
 */
namespace SytaVia
{
    /// <summary>
    /// NORMAL to POISON are 0 to 3 and MAX is 4, while MAX_COUNT is a separate 5. These numbers
    /// differ from EffectType's, so (EffectType)DamageType.BLEED is 1, INSTANT_DAMAGE, not
    /// DAMAGE_BLEED (3).
    /// </summary>
    public enum DamageType
    {
        NORMAL,
        BLEED,
        BURN,
        POISON,
        MAX,
        NONE = -1,
        MAX_COUNT = 5,
    }

    /// <summary>
    /// FAILED, INSTANCE and INSTANCE_BUFF alias Failure (3), Instant (0) and InstantBuff (1), and
    /// Instant is the default value.
    /// </summary>
    public enum EffectApplyType
    {
        Instant,
        InstantBuff,
        Temporal,
        Failure,
        FAILED = Failure,
        INSTANCE = Instant,
        INSTANCE_BUFF = InstantBuff,
    }

    public enum EffectCategory
    {
        Damage,
        Heal,
        Buff,
        Debuff,
        CC,
        Etc,
        Passive,
        MAX,
        NONE = -1,
        ApplyStat = 8,
        ApplyStatRatio = 9,
    }

    public enum EffectConditionType
    {
        DAMAGE,
        KNOCKDOWN,
        STUN,
        MAX,
        NONE = -1,
        SLEEP_TARGET = 4,
        STUN_TARGET = 5,
        FAINT_TARGET = 6,
        KNOCKDOWN_TARGET = 7,
    }

    /// <summary>
    /// RESISTANCED equals Resisted, 1, and NOT_EFFECTED_SKILL (3) follows MAX (2).
    /// </summary>
    public enum EffectFailureType
    {
        ReplaceFailed,
        Resisted,
        MAX,
        NONE = -1,
        NOT_EFFECTED_SKILL = 3,
        RESISTANCED = Resisted,
    }

    /// <summary>
    /// NONE to TARGET_RELATIVE are 0 to 4 and MAX is 5, so the explicit codes begin at 6. None is
    /// an alias of NONE.
    /// </summary>
    public enum EffectFormulaType
    {
        NONE,
        ABSOLUTE,
        SELF_ADDITIVE,
        SELF_RELATIVE,
        TARGET_RELATIVE,
        MAX,
        INCREASE_POINT = 6,
        BASIC = 7,
        PCT = 8,
        MILLIPCT = 9,
        BASE_AMOUNT_PERCENT = 10,
        BASE_BOOST_AMOUNT_PERCENT = 11,
        None = NONE,
        RESET = 12,
        RATE_AFFECTED = 13,
        PERMIL = 14,
        Addition = 15,
        Multiple = 16,
        ADD_N = 17,
        ADD_P_RATIO = 18,
        ADD_P_VALUE = 19,
    }

    public enum EffectType
    {
        NONE,
        INSTANT_DAMAGE,
        DAMAGE,
        DAMAGE_BLEED,
        DAMAGE_BURN,
        DAMAGE_POISON,
        INSTANT_HEAL,
        HEAL,
        INSTANT_BUFF,
        BUFF,
        RUNE,
        PROTECT,
        DEBUFF,
        STUN,
        SLEEP,
        SILENCE,
        NO_HEAL,
        KNOCKBACK,
        KNOCKDOWN,
        TAUNT,
        INVINCIBLE,
        DISPEL_BUFF,
        DISPEL_DEBUFF,
        RESURRECT,
        SUMMON_PET,
        SPAWN_MONSTER,
        RESET_SKILL_COOL_TIME,
        TELEPORT,
        BLADEDANCE,
        REDUCE_LAND_PRODUCE_TIME,
        INCREASE_LAND_FOOD_PRODUCE,
        INCREASE_LAND_RESOURCE_PRODUCE,
        INCREASE_RUBIT,
        INCREASE_EXP,
        INCREASE_LAND_FOOD,
        INCREASE_LAND_RESOURCE,
        DECREASE_LAND_FOOD_TIME,
        DECREASE_LAND_RESOURCE_TIME,
        DECREASE_SEARCH_TIME,
        INCREASE_CHEST_REWARD,
        INCREASE_FOOD,
        INCREASE_RESOURCES,
        /// <summary>
        /// MAX is 42, one past INCREASE_RESOURCES, so ON_STATUS's explicit 43 continues the count.
        /// Every member above MAX is implicit, and inserting one there renumbers all that follow.
        /// </summary>
        MAX,
        ON_STATUS = 43,
        BUFF_ATTACK = 44,
        BUFF_DEFENSE = 45,
        BUFF_ABILITY = 46,
        BUFF_RESIST = 47,
        BUFF_SPEED = 48,
        HEAL_OVER_TIME = 49,
        BUFF_HEAL = 50,
        BUFF_HP = 51,
        DEBUFF_ABILITY = 52,
        RESURRECT_HP = 53,
        BUFF_DROP_RATE = 54,
        BUFF_GUILD_BASE_DMG = 55,
        BUFF_GUILD_BASE_HEAL = 56,
        BUFF_GUILD_BASE_HEAL_RECEIVE = 57,
        BUFF_GUILD_BASE_DAMAGED_RECEIVE = 58,
        BUFF_GUILD_BASE_TOWER_DMG = 59,
        BUFF_GUILD_BASE_INCOME_CRYSTAL = 60,
        BUFF_GUILD_BASE_DAMAGED_DYNAMIC_RECEIVE = 61,
        BUFF_GUILD_BASE_INT = 62,
        BUFF_GUILD_BASE_DEX = 63,
        RUNE_SHIELD = 64,
        APPLY_FIXSTATE_KNOCKDOWN = 65,
        FORCEDMOVE_KNOCKBACK = 66,
        APPLY_DRAIN = 67,
        BattleResultIncreasePercent = 68,
        IMMUNITY_NORMAL = 69,
        IMMUNITY_ATTACK = 70,
        DEATH_GUARD = 71,
        BLIND = 72,
        RESISTANCE_CC = 73,
        IMMUNITY_CC = 74,
        POLYMORPH = 75,
        FREEZORB = 76,
        TURMOIL = 77,
        ENFORCE_DAMAGE = 78,
        HEALING = 79,
        DISPEL = 80,
        DEBUFF_DISPEL = 81,
        RESURRECTION = 82,
        RESTORE_PERCENT_BASIS_HEALTH = 83,
        SP_HEAL = 84,
        SUMMON_MOBILE = 85,
        BODY = 86,
        DefenceRuneUp = 87,
        TemporalBarrierDecrease = 88,
        HealHp = 89,
        /// <summary>
        /// ResurrectBreathTime, Poison, Bleed, Burn and Normal alias RESURRECT (23), DAMAGE_POISON
        /// (5), DAMAGE_BLEED (3), DAMAGE_BURN (4) and DAMAGE (2). Values 90 to 94 have no name.
        /// </summary>
        ResurrectBreathTime = RESURRECT,
        Poison = DAMAGE_POISON,
        Bleed = DAMAGE_BLEED,
        Burn = DAMAGE_BURN,
        Normal = DAMAGE,
        GET_EXP_AMP = 95,
        SEARCH_TIME = 96,
    }

    /// <summary>
    /// Shares ApplyType, Attacker and EffectType with IEffectResult but does not extend it, so an
    /// implementation of one can be used as the other only if it implements both.
    /// </summary>
    public interface IApplyEffectResult
    {
        #region Properties

        EffectApplyType ApplyType { get; }
        ICombatInfo Attacker { get; }
        EffectType EffectType { get; }
        StatType TargetStat { get; }
        int Duration { get; }
        CcType CcType { get; }
        bool StackAlways { get; }
        int Amount { get; }

        #endregion
    }
}

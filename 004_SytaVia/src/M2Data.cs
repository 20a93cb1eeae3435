namespace SytaVia
{
    public enum DamageType
    {
        NORMAL,
        BLEED,
        BURN,
        POISON,
        /// <summary>
        /// MAX follows the last real damage type, so it equals their count and can bound loops or
        /// arrays indexed by this enum; new types go above it.
        /// </summary>
        MAX,
        /// <summary>
        /// NONE is -1 so it never collides with index 0, which is NORMAL, and falls outside any
        /// array sized by MAX.
        /// </summary>
        NONE = -1
    }

    public enum EffectApplyType
    {
        Instant,
        InstantBuff,
        Temporal,
        /// <summary>
        /// Failure marks a result that did not apply; EffectFailureType gives the reason.
        /// </summary>
        Failure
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
        NONE = -1
    }

    public enum EffectConditionType
    {
        DAMAGE,
        KNOCKDOWN,
        STUN,
        MAX,
        NONE = -1
    }

    public enum EffectFailureType
    {
        ReplaceFailed,
        Resisted,
        MAX,
        NONE = -1
    }

    public enum EffectFormulaType
    {
        /// <summary>
        /// Unlike the other enums here, NONE is 0, so a default-initialized field reads as no
        /// formula.
        /// </summary>
        NONE,
        ABSOLUTE,
        SELF_ADDITIVE,
        SELF_RELATIVE,
        TARGET_RELATIVE,
        MAX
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
        /// MAX counts the entries including NONE at 0, so a table indexed by this enum needs MAX
        /// slots.
        /// </summary>
        MAX
    }

    /// <summary>
    /// Read-only view of one applied effect, so consumers inspect results without being able to
    /// change them.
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

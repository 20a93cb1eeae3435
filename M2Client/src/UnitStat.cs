/*
 * Holds a unit's combat, healing, rune, gathering, PvP and town battle stats, plus a BonusStatSet.
 * It maps field by field to and from SytaVia.SharedStat, adds two stat sets with the + operator,
 * resets fields with SetAllStat and Clear, and clones with a separately produced bonus set. The
 * mapping, the operator and SetAllStat each name fields by hand, so a new stat has to be added to
 * each of them.
 */
using UnityEngine;
using System;
using SytaVia;
using M2;

[Serializable]
public class UnitStat : ICloneable
{
    /// <summary>
    /// Fields are public and serialized with the class, and each M2Int takes plain int assignment,
    /// as SetAllStat shows by assigning amount directly.
    /// </summary>
    public M2Int MAX_HP;
    public M2Int CUR_HP;
    public M2Int ATK;
    public M2Int DEF;
    public M2Int DEF_PENETRATION;
    public M2Int ATK_SPEED;
    public M2Int MV_SPEED;
    public M2Int CRI;
    public M2Int CRI_DMG_RATE;
    public M2Int CRI_RESISTANCE;
    public M2Int ACC;
    public M2Int EVA;
    public M2Int BLK;       
    public M2Int PARRY;
    public M2Int RESISTANCE;
    public M2Int SKILL_ACC;
    public M2Int HATE_RATE;
    public M2Int HP_REGEN;
    public M2Int SUB_MAX_HP_REGEN;
    public M2Int INCREASE_FOOD_GATHERING;
    public M2Int INCREASE_RESOURCE_GATHERING;
    public M2Int FOOD_GATHERING_SPEED;
    public M2Int RESOURCE_GATHERING_SPEED;
    public M2Float ATK_DELAY;

    public M2Int MAX_RUNE;
    public M2Int CUR_RUNE;

    public M2Int IGNORE_HATE;
    public M2Int SKILL_DMG_RATE;
    public M2Int HEAL_BY_DMG_RATE;    
    public M2Int HEAL_BONUS_RATE;
    public M2Int RECEIVE_HEAL_BONUS_RATE;

    public M2Int STIFFEN_RATE;
    public M2Int PENETRATION_RATE;

    public M2Int TREASURE_CHEST;

    // 비보호리스트 적의 방어력 무시 확률
    public M2Int NO_DEF_RATE;

    // 니알지 팀의 비보호리스트 적의 방어력 무시 확률 저하
    public M2Int NO_DEF_RATE_RESISTANCE;

    // 소환 시스템에서 쓰이는 보호확률
    public M2Int PROTECT_RATE;

    public M2Int PVP_ATK;   
    public M2Int PVP_DEF;

    public M2Int TOWNBATTLE_ATK;
    public M2Int TOWNBATTLE_DEF;

    /// <summary>
    /// Set inline so instances from the int constructor always have a bonus set; the SharedStat
    /// constructor replaces it with one built from the shared stat's bonuses.
    /// </summary>
    public BonusStatSet BonusStats = new BonusStatSet();
    
    /// <summary>
    /// Defaults to 0, so new UnitStat() starts with every field set through SetAllStat(0).
    /// </summary>
    public UnitStat(int amount = 0)
    {
        SetAllStat(amount);
    }

    /// <summary>
    /// IGNORE_HATE, STIFFEN_RATE, PENETRATION_RATE and PROTECT_RATE are not assigned here, so they
    /// keep their type's default rather than going through SetAllStat.
    /// </summary>
    public UnitStat( SytaVia.SharedStat sharedStat )
    {
        MAX_HP = sharedStat.MAX_HP;
        CUR_HP = sharedStat.CUR_HP;
        HP_REGEN = sharedStat.HP_REGEN;
        ATK = sharedStat.ATK;
        DEF = sharedStat.DEF;
        DEF_PENETRATION = sharedStat.DEF_PENETRATION;
        ATK_SPEED = sharedStat.ATK_SPEED;
        MV_SPEED = sharedStat.MV_SPEED;
        CRI = sharedStat.CRI;
        CRI_DMG_RATE = sharedStat.CRI_DMG_RATE;
        ACC = sharedStat.ACC;                
        EVA = sharedStat.EVA;        
        BLK = sharedStat.BLK;
        PARRY = sharedStat.PARRY;
        RESISTANCE = sharedStat.RESISTANCE;
        CRI_RESISTANCE = sharedStat.CRI_RESISTANCE;
        SKILL_ACC = sharedStat.SKILL_ACC;
        HATE_RATE = sharedStat.HATE_RATE;
        SKILL_DMG_RATE = sharedStat.SKILL_DMG_RATE;

        HEAL_BY_DMG_RATE = sharedStat.HEAL_BY_DMG_RATE;
        HEAL_BONUS_RATE = sharedStat.HEAL_BONUS_RATE;
        RECEIVE_HEAL_BONUS_RATE = sharedStat.RECEIVE_HEAL_BONUS_RATE;
        ATK_DELAY = sharedStat.ATK_DELAY;
        MAX_RUNE = sharedStat.MAX_RUNE;
        CUR_RUNE = sharedStat.CUR_RUNE;
        TREASURE_CHEST = sharedStat.TREASURE_CHEST;

        INCREASE_FOOD_GATHERING = sharedStat.INCREASE_FOOD_GATHERING;
        INCREASE_RESOURCE_GATHERING = sharedStat.INCREASE_RESOURCE_GATHERING;
        FOOD_GATHERING_SPEED = sharedStat.FOOD_GATHERING_SPEED;
        RESOURCE_GATHERING_SPEED = sharedStat.RESOURCE_GATHERING_SPEED;

        NO_DEF_RATE = sharedStat.NO_DEF_RATE;
        NO_DEF_RATE_RESISTANCE = sharedStat.NO_DEF_RATE_RESISTANCE;

        SUB_MAX_HP_REGEN = sharedStat.SUB_MAX_HP_REGEN;

        PVP_ATK = sharedStat.PVP_ATK;
        PVP_DEF = sharedStat.PVP_DEF;
        TOWNBATTLE_ATK = sharedStat.TOWNBATTLE_ATK;
        TOWNBATTLE_DEF = sharedStat.TOWNBATTLE_DEF;

        BonusStats = new BonusStatSet(sharedStat.BonusStats);
    }

    /// <summary>
    /// Builds a fresh UnitStat from the sum of each field, except the current HP and rune values,
    /// which are reset to the new maximums.
    /// </summary>
    public static UnitStat operator +( UnitStat a, UnitStat b )
    {
        // A null left side yields null even when b is set. A null right side returns a itself, not
        // a new instance, so changing that result also changes a.
        if (a == null)
            return null;
        if (b == null)
            return a;

        // Every field is overwritten below, so starting from zero only gives a new instance
        // distinct from a and b.
        UnitStat newStat = new UnitStat(0);

        newStat.MAX_HP = a.MAX_HP + b.MAX_HP;
        // CUR_HP is not summed, so the result starts full: when the summed MAX_HP is 120, CUR_HP
        // is 120 whatever either input's CUR_HP was.
        newStat.CUR_HP = newStat.MAX_HP;
        newStat.ATK = a.ATK + b.ATK;
        newStat.DEF = a.DEF + b.DEF;
        newStat.DEF_PENETRATION = a.DEF_PENETRATION + b.DEF_PENETRATION;
        newStat.ATK_SPEED = a.ATK_SPEED + b.ATK_SPEED;
        newStat.MV_SPEED = a.MV_SPEED + b.MV_SPEED;
        newStat.CRI = a.CRI + b.CRI;
        newStat.CRI_DMG_RATE = a.CRI_DMG_RATE + b.CRI_DMG_RATE;
        newStat.CRI_RESISTANCE = a.CRI_RESISTANCE + b.CRI_RESISTANCE;
        newStat.ACC = a.ACC + b.ACC;        
        newStat.EVA = a.EVA + b.EVA;
        newStat.BLK = a.BLK + b.BLK;
        newStat.PARRY = a.PARRY + b.PARRY;
        newStat.RESISTANCE = a.RESISTANCE + b.RESISTANCE;
        newStat.SKILL_ACC = a.SKILL_ACC + b.SKILL_ACC;
        newStat.HATE_RATE = a.HATE_RATE + b.HATE_RATE;
        newStat.HP_REGEN = a.HP_REGEN + b.HP_REGEN;
        newStat.SUB_MAX_HP_REGEN = a.SUB_MAX_HP_REGEN + b.SUB_MAX_HP_REGEN;
        newStat.INCREASE_FOOD_GATHERING = a.INCREASE_FOOD_GATHERING + b.INCREASE_FOOD_GATHERING;
        newStat.INCREASE_RESOURCE_GATHERING = a.INCREASE_RESOURCE_GATHERING + b.INCREASE_RESOURCE_GATHERING;
        newStat.FOOD_GATHERING_SPEED = a.FOOD_GATHERING_SPEED + b.FOOD_GATHERING_SPEED;
        newStat.RESOURCE_GATHERING_SPEED = a.RESOURCE_GATHERING_SPEED + b.RESOURCE_GATHERING_SPEED;
        newStat.ATK_DELAY = a.ATK_DELAY + b.ATK_DELAY;
        newStat.MAX_RUNE = a.MAX_RUNE + b.MAX_RUNE;
        // Same rule as CUR_HP: current runes start at the summed maximum.
        newStat.CUR_RUNE = newStat.MAX_RUNE;
        newStat.IGNORE_HATE = a.IGNORE_HATE + b.IGNORE_HATE;
        newStat.SKILL_DMG_RATE = a.SKILL_DMG_RATE + b.SKILL_DMG_RATE;
        newStat.HEAL_BY_DMG_RATE = a.HEAL_BY_DMG_RATE + b.HEAL_BY_DMG_RATE;
        newStat.HEAL_BONUS_RATE = a.HEAL_BONUS_RATE + b.HEAL_BONUS_RATE;
        newStat.RECEIVE_HEAL_BONUS_RATE = a.RECEIVE_HEAL_BONUS_RATE + b.RECEIVE_HEAL_BONUS_RATE;
        newStat.STIFFEN_RATE = a.STIFFEN_RATE + b.STIFFEN_RATE;
        newStat.PENETRATION_RATE = a.PENETRATION_RATE + b.PENETRATION_RATE;
        newStat.TREASURE_CHEST = a.TREASURE_CHEST + b.TREASURE_CHEST;
        newStat.NO_DEF_RATE = a.NO_DEF_RATE + b.NO_DEF_RATE;
        newStat.NO_DEF_RATE_RESISTANCE = a.NO_DEF_RATE_RESISTANCE + b.NO_DEF_RATE_RESISTANCE;
        newStat.PROTECT_RATE = a.PROTECT_RATE + b.PROTECT_RATE;

        newStat.PVP_ATK = a.PVP_ATK + b.PVP_ATK;
        newStat.PVP_DEF = a.PVP_DEF + b.PVP_DEF;
        newStat.TOWNBATTLE_ATK = a.TOWNBATTLE_ATK + b.TOWNBATTLE_ATK;
        newStat.TOWNBATTLE_DEF = a.TOWNBATTLE_DEF + b.TOWNBATTLE_DEF;
       
        // Bonuses are combined by BonusStatSet's own + operator.
        newStat.BonusStats = a.BonusStats + b.BonusStats;

        return newStat;
    }

    /// <summary>
    /// Writes exactly the fields the SharedStat constructor reads. IGNORE_HATE, STIFFEN_RATE,
    /// PENETRATION_RATE, PROTECT_RATE and BonusStats are left out, so a round trip through
    /// SharedStat does not carry them.
    /// </summary>
    public SytaVia.SharedStat ToSharedStat()
    {
        SytaVia.SharedStat stat = new SytaVia.SharedStat();
        stat.MAX_HP = MAX_HP;
        stat.CUR_HP = CUR_HP;
        stat.HP_REGEN = HP_REGEN;
        stat.ATK = ATK;
        stat.DEF = DEF;
        stat.DEF_PENETRATION = DEF_PENETRATION;
        stat.ATK_SPEED = ATK_SPEED;
        stat.MV_SPEED = MV_SPEED;
        stat.CRI = CRI;
        stat.CRI_DMG_RATE = CRI_DMG_RATE;
        stat.ACC = ACC;
        stat.EVA = EVA;
        stat.BLK = BLK;
        stat.PARRY = PARRY;
        stat.RESISTANCE = RESISTANCE;
        stat.CRI_RESISTANCE = CRI_RESISTANCE;
        stat.SKILL_ACC = SKILL_ACC;
        stat.HATE_RATE = HATE_RATE;
        stat.SKILL_DMG_RATE = SKILL_DMG_RATE;
        stat.HEAL_BY_DMG_RATE = HEAL_BY_DMG_RATE;
        stat.HEAL_BONUS_RATE = HEAL_BONUS_RATE;
        stat.RECEIVE_HEAL_BONUS_RATE = RECEIVE_HEAL_BONUS_RATE;
        stat.ATK_DELAY = ATK_DELAY;
        stat.MAX_RUNE = MAX_RUNE;
        stat.CUR_RUNE = CUR_RUNE;
        stat.TREASURE_CHEST = TREASURE_CHEST;
        stat.INCREASE_FOOD_GATHERING = INCREASE_FOOD_GATHERING;
        stat.INCREASE_RESOURCE_GATHERING = INCREASE_RESOURCE_GATHERING;
        stat.FOOD_GATHERING_SPEED = FOOD_GATHERING_SPEED;
        stat.RESOURCE_GATHERING_SPEED = RESOURCE_GATHERING_SPEED;
        stat.NO_DEF_RATE = NO_DEF_RATE;
        stat.NO_DEF_RATE_RESISTANCE = NO_DEF_RATE_RESISTANCE;
        stat.SUB_MAX_HP_REGEN = SUB_MAX_HP_REGEN;

        stat.PVP_ATK = PVP_ATK;
        stat.PVP_DEF = PVP_DEF;
        stat.TOWNBATTLE_ATK = TOWNBATTLE_ATK;
        stat.TOWNBATTLE_DEF = TOWNBATTLE_DEF;


        return stat;
    }

    /// <summary>
    /// Unlike SetAllStat(0) alone, this also empties the bonus set.
    /// </summary>
    public void Clear()
    {
        SetAllStat(0);
        BonusStats.Clear();
    }

    /// <summary>
    /// Assigns amount to every stat field except the three noted below, and leaves BonusStats
    /// untouched.
    /// </summary>
    public void SetAllStat( int amount )
    {
        MAX_HP = amount;
        CUR_HP = amount;
        ATK = amount;
        DEF = amount;
        DEF_PENETRATION = amount;
        ATK_SPEED = amount;
        MV_SPEED = amount;
        CRI = amount;
        CRI_DMG_RATE = amount;
        CRI_RESISTANCE = amount;
        ACC = amount;
        EVA = amount;
        BLK = amount;
        PARRY = amount;
        RESISTANCE = amount;
        // SKILL_ACC, ATK_DELAY and HATE_RATE are always zeroed, so SetAllStat(5) leaves these
        // three at 0 while the rest become 5.
        SKILL_ACC = (M2Int)0;
        ATK_DELAY = 0f;
        HATE_RATE = (M2Int)0;
        MAX_RUNE = amount;
        CUR_RUNE = amount;
        IGNORE_HATE = amount;
        SKILL_DMG_RATE = amount;
        HEAL_BY_DMG_RATE = amount;
        HEAL_BONUS_RATE = amount;
        RECEIVE_HEAL_BONUS_RATE = amount;
        STIFFEN_RATE = amount;
        PENETRATION_RATE = amount;
        TREASURE_CHEST = amount;
        NO_DEF_RATE = amount;
        NO_DEF_RATE_RESISTANCE = amount;
        PROTECT_RATE = amount;

        PVP_ATK = amount;
        PVP_DEF = amount;
        TOWNBATTLE_ATK = amount;
        TOWNBATTLE_DEF = amount;

        HP_REGEN = amount;
        SUB_MAX_HP_REGEN = amount;
        INCREASE_FOOD_GATHERING = amount;
        INCREASE_RESOURCE_GATHERING = amount;
        FOOD_GATHERING_SPEED = amount;
        RESOURCE_GATHERING_SPEED = amount;
    }

    #region ICloneable 멤버

    /// <summary>
    /// Returns object as ICloneable requires, so callers cast back to UnitStat.
    /// </summary>
    public object Clone()
    {
        // MemberwiseClone is a shallow copy, so the stat fields carry over as they are, and
        // BonusStats is then reassigned from its own Clone rather than left as the original's
        // reference.
        UnitStat newCopy = this.MemberwiseClone() as UnitStat;
        newCopy.BonusStats = this.BonusStats.Clone() as BonusStatSet;

        return newCopy;
    }

    #endregion
}

/*
 * Supplies the shared combat calculator with tuning limits read from the shared config and with
 * elemental attribute bonuses read from the attribute table. The constructor is private, so
 * CreateInstance is the only way to build one. The constructor hands the new object to
 * SharedCombatCalculator.InitCombatConfig, and CreateInstance keeps no reference of its own. Each
 * stat property reads M2SharedConfig again on every access and truncates the value to int.
 */
using SytaVia;

public class M2CombatConfig : ICombatConfig
{
    private M2CombatConfig()
    {
        SharedCombatCalculator.InitCombatConfig(this);
    }

    public static void CreateInstance()
    {
        new M2CombatConfig();
    }

    public int MaxCriStat => (int) M2SharedConfig.Instance.MAX_CRI_STAT;

    public int MaxBlkStat => (int) M2SharedConfig.Instance.MAX_BLK_STAT;

    public int MaxParryStat => (int) M2SharedConfig.Instance.MAX_PARRY_STAT;

    public int MaxEvaStat => (int) M2SharedConfig.Instance.MAX_EVA_STAT;

    public int DmgAbsorbRate => (int) M2SharedConfig.Instance.DMG_ABSORB_RATE;

    public int TownBattleDmgRdcPer => (int) M2SharedConfig.Instance.INSTAGE_TOWNBATTLE_DAMAGE_REDUCE_PERCENT;

    public int InstagePvpDmgRdcPer => (int) M2SharedConfig.Instance.INSTAGE_PVP_DAMAGE_REDUCE_PERCENT;

    public int InstagePvpHealRdcPer => (int) M2SharedConfig.Instance.INSTAGE_PVP_HEAL_REDUCE_PERCENT;

    public int GetAttributeBonus(ClassAttribute attackerAttribute, ClassAttribute targetAttribute)
    {
        // An attacker with no attribute gets no bonus, and the table is never consulted.
        if (attackerAttribute == ClassAttribute.NONE)
            return 0;
        Attribute_Data dataByName = M2TableDB.Attribute.GetDataByNAME(M2Util.GetClassAttributeString(attackerAttribute));
        // An ID of zero is treated as no matching row, which gives no bonus. Otherwise the column
        // named after the target is returned: a FIRE attacker against a WATER target reads the
        // row's WATER value. Any target outside the five named attributes, NONE included, falls to
        // NEUTRAL.
        if (dataByName.ID > (byte) 0)
        {
            switch (targetAttribute)
            {
                case ClassAttribute.FIRE:
                    return (int) dataByName.FIRE;
                case ClassAttribute.WATER:
                    return (int) dataByName.WATER;
                case ClassAttribute.WOOD:
                    return (int) dataByName.WOOD;
                case ClassAttribute.CELEOS:
                    return (int) dataByName.CELEOS;
                case ClassAttribute.HADESIAN:
                    return (int) dataByName.HADESIAN;
                default:
                    return (int) dataByName.NEUTRAL;
            }
        }
        else
            return 0;
    }
}

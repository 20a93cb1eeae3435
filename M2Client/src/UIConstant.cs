/*
 * Wraps rows from the game's stat, item and skill tables in objects that expose them through the
 * client's data interfaces. Character and break-limit stats are copied once in their constructors
 * into M2Int fields, and those fields are only read back afterwards. EquipStatTableData keeps its
 * Item_Stat row and picks per-grade arrays from it on each call. The item-set and item wrappers
 * look up a skill row by name when they are built. Grade arguments index arrays as grade-1, so
 * grades start at 1.
 */
using UnityEngine;
using SytaVia;
using M2Share;
using M2Client;
using M2;

/// <summary>
/// Holds one character row's stats, filled by whichever constructor matches the source table. Each
/// source table supplies a different set of columns, so fields a constructor does not assign keep
/// their default. Private setters mean no other code can change the values after construction.
/// </summary>
public class CharacterStatTableData : ICharacterStatTableData
{
	/// <summary>
	/// Every backing field is M2Int while each property exposes int, so each getter and setter
	/// converts between the two types.
	/// </summary>
	M2Int mLEVEL_MIN;
	M2Int mMAX_HP;
	M2Int mMAX_HP_LV;
	M2Int mATK;
	M2Int mATK_LV;
	M2Int mDEF;
	M2Int mDEF_LV;
	M2Int mDEF_PENETRATION;
	M2Int mDEF_PENETRATION_LV;
	M2Int mCRI;
	M2Int mCRI_LV;
	M2Int mCRI_RESISTANCE;
	M2Int mCRI_RESISTANCE_LV;
	M2Int mCRI_DMG_RATE;
	M2Int mCRI_DMG_RATE_LV;
	M2Int mEVA;
	M2Int mEVA_LV;
	M2Int mPARRY;
	M2Int mPARRY_LV;
	M2Int mBLK;
	M2Int mBLK_LV;
	M2Int mACC;
	M2Int mACC_LV;
	M2Int mSKILL_ACC;
	M2Int mSKILL_ACC_LV;
	M2Int mRESISTANCE;
	M2Int mRESISTANCE_LV;
	M2Int mATK_SPEED;
	M2Int mADJUST_ATK_SPEED;
	M2Int mMV_SPEED;
	M2Int mHP_REGEN;
	M2Int mATK_DELAY;
	M2Int mHATE_RATE;
	M2Int mHATE_RATE_LV;
	M2Int mSUB_MAX_HP_REGEN;
	M2Int mSUB_MAX_HP_REGEN_LV;
	M2Int mNO_DEF_RATE_RESISTANCE;

	public int LEVEL_MIN { get { return mLEVEL_MIN; } private set { mLEVEL_MIN = value; } }
	public int MAX_HP { get { return mMAX_HP; } private set { mMAX_HP = value; } }
	public int MAX_HP_LV { get { return mMAX_HP_LV; } private set { mMAX_HP_LV = value; } }
	public int ATK { get { return mATK; } private set { mATK = value; } }
	public int ATK_LV { get { return mATK_LV; } private set { mATK_LV = value; } }
	public int DEF { get { return mDEF; } private set { mDEF = value; } }
	public int DEF_LV { get { return mDEF_LV; } private set { mDEF_LV = value; } }
	public int DEF_PENETRATION { get { return mDEF_PENETRATION; } private set { mDEF_PENETRATION = value; } }
	public int DEF_PENETRATION_LV { get { return mDEF_PENETRATION_LV; } private set { mDEF_PENETRATION_LV = value; } }
	public int CRI { get { return mCRI; } private set { mCRI = value; } }
	public int CRI_LV { get { return mCRI_LV; } private set { mCRI_LV = value; } }
	public int CRI_RESISTANCE { get { return mCRI_RESISTANCE; } private set { mCRI_RESISTANCE = value; } }
	public int CRI_RESISTANCE_LV { get { return mCRI_RESISTANCE_LV; } private set { mCRI_RESISTANCE_LV = value; } }
	public int CRI_DMG_RATE { get { return mCRI_DMG_RATE; } private set { mCRI_DMG_RATE = value; } }
	public int CRI_DMG_RATE_LV { get { return mCRI_DMG_RATE_LV; } private set { mCRI_DMG_RATE_LV = value; } }
	public int EVA { get { return mEVA; } private set { mEVA = value; } }
	public int EVA_LV { get { return mEVA_LV; } private set { mEVA_LV = value; } }
	public int PARRY { get { return mPARRY; } private set { mPARRY = value; } }
	public int PARRY_LV { get { return mPARRY_LV; } private set { mPARRY_LV = value; } }
	public int BLK { get { return mBLK; } private set { mBLK = value; } }
	public int BLK_LV { get { return mBLK_LV; } private set { mBLK_LV = value; } }
	public int ACC { get { return mACC; } private set { mACC = value; } }
	public int ACC_LV { get { return mACC_LV; } private set { mACC_LV = value; } }
	public int SKILL_ACC { get { return mSKILL_ACC; } private set { mSKILL_ACC = value; } }
	public int SKILL_ACC_LV { get { return mSKILL_ACC_LV; } private set { mSKILL_ACC_LV = value; } }
	public int RESISTANCE { get { return mRESISTANCE; } private set { mRESISTANCE = value; } }
	public int RESISTANCE_LV { get { return mRESISTANCE_LV; } private set { mRESISTANCE_LV = value; } }
	public int ATK_SPEED { get { return mATK_SPEED; } private set { mATK_SPEED = value; } }
	public int ADJUST_ATK_SPEED { get { return mADJUST_ATK_SPEED; } private set { mADJUST_ATK_SPEED = value; } }
	public int MV_SPEED { get { return mMV_SPEED; } private set { mMV_SPEED = value; } }
	public int HP_REGEN { get { return mHP_REGEN; } private set { mHP_REGEN = value; } }
	public int ATK_DELAY { get { return mATK_DELAY; } private set { mATK_DELAY = value; } }
	public int HATE_RATE { get { return mHATE_RATE; } private set { mHATE_RATE = value; } }
	public int HATE_RATE_LV { get { return mHATE_RATE_LV; } private set { mHATE_RATE_LV = value; } }
	public int SUB_MAX_HP_REGEN { get { return mSUB_MAX_HP_REGEN; } private set { mSUB_MAX_HP_REGEN = value; } }
	public int SUB_MAX_HP_REGEN_LV { get { return mSUB_MAX_HP_REGEN_LV; } private set { mSUB_MAX_HP_REGEN_LV = value; } }
	public int NO_DEF_RATE_RESISTANCE { get { return mNO_DEF_RATE_RESISTANCE; } private set { mNO_DEF_RATE_RESISTANCE = value; } }

	
	/// <summary>
	/// The player-class row fills LEVEL_MIN, each base stat with its _LV partner, and the
	/// SUB_MAX_HP_REGEN pair. It never sets HP_REGEN, ATK_DELAY or NO_DEF_RATE_RESISTANCE.
	/// </summary>
	public CharacterStatTableData(PC_Class_Stat_Data data)
	{
		LEVEL_MIN = data.LEVEL_MIN;
		MAX_HP = data.MAX_HP;
		MAX_HP_LV = data.MAX_HP_LV;
		ATK = data.ATK;
		ATK_LV = data.ATK_LV;
		DEF = data.DEF;
		DEF_LV = data.DEF_LV;
		
		DEF_PENETRATION = data.DEF_PENETRATION;
		DEF_PENETRATION_LV = data.DEF_PENETRATION_LV;
		
		CRI = data.CRI;
		CRI_LV = data.CRI_LV;
		CRI_RESISTANCE = data.CRI_RESISTANCE;
		CRI_RESISTANCE_LV = data.CRI_RESISTANCE_LV;
		CRI_DMG_RATE = data.CRI_DMG_RATE;
		CRI_DMG_RATE_LV = data.CRI_DMG_RATE_LV;
		EVA = data.EVA;
		EVA_LV = data.EVA_LV;
		PARRY = data.PARRY;
		PARRY_LV = data.PARRY_LV;
		BLK = data.BLK;
		BLK_LV = data.BLK_LV;
		ACC = data.ACC;
		ACC_LV = data.ACC_LV;
		SKILL_ACC = data.SKILL_ACC;
		SKILL_ACC_LV = data.SKILL_ACC_LV;
		RESISTANCE = data.RESISTANCE;
		RESISTANCE_LV = data.RESISTANCE_LV;
		ATK_SPEED = data.ATK_SPEED;
		ADJUST_ATK_SPEED = data.ADJUST_ATK_SPEED;
		MV_SPEED = data.MV_SPEED;
		HATE_RATE		 = data.HATE_RATE;
		HATE_RATE_LV     = data.HATE_RATE_LV;

		SUB_MAX_HP_REGEN = data.SUB_MAX_HP_REGEN;
		SUB_MAX_HP_REGEN_LV = data.SUB_MAX_HP_REGEN_LV;
	}
	
	/// <summary>
	/// Copies the same columns as the player-class constructor except the SUB_MAX_HP_REGEN pair,
	/// which this row type does not supply.
	/// </summary>
	public CharacterStatTableData(NPC_Class_Stat_Data data)
	{
		LEVEL_MIN = data.LEVEL_MIN;
		MAX_HP = data.MAX_HP;
		MAX_HP_LV = data.MAX_HP_LV;
		ATK = data.ATK;
		ATK_LV = data.ATK_LV;
		DEF = data.DEF;
		DEF_LV = data.DEF_LV;
		
		DEF_PENETRATION = data.DEF_PENETRATION;
		DEF_PENETRATION_LV = data.DEF_PENETRATION_LV;
		
		CRI = data.CRI;
		CRI_LV = data.CRI_LV;
		CRI_RESISTANCE = data.CRI_RESISTANCE;
		CRI_RESISTANCE_LV = data.CRI_RESISTANCE_LV;
		CRI_DMG_RATE = data.CRI_DMG_RATE;
		CRI_DMG_RATE_LV = data.CRI_DMG_RATE_LV;
		EVA = data.EVA;
		EVA_LV = data.EVA_LV;
		PARRY = data.PARRY;
		PARRY_LV = data.PARRY_LV;
		BLK = data.BLK;
		BLK_LV = data.BLK_LV;
		ACC = data.ACC;
		ACC_LV = data.ACC_LV;
		SKILL_ACC = data.SKILL_ACC;
		SKILL_ACC_LV = data.SKILL_ACC_LV;
		RESISTANCE = data.RESISTANCE;
		RESISTANCE_LV = data.RESISTANCE_LV;
		ATK_SPEED = data.ATK_SPEED;
		ADJUST_ATK_SPEED = data.ADJUST_ATK_SPEED;
		MV_SPEED = data.MV_SPEED;
		HATE_RATE		 = data.HATE_RATE;
		HATE_RATE_LV     = data.HATE_RATE_LV;
	}
	
	/// <summary>
	/// Environment-object rows supply only base values: no LEVEL_MIN, no _LV partners, and no
	/// DEF_PENETRATION, MV_SPEED or HATE_RATE.
	/// </summary>
	public CharacterStatTableData(Env_Object_Stat_Group_Data data)
	{
		MAX_HP = data.MAX_HP;
		ATK = data.ATK;
		DEF = data.DEF;
		
		CRI = data.CRI;
		CRI_RESISTANCE = data.CRI_RESISTANCE;
		CRI_DMG_RATE = data.CRI_DMG_RATE;
		EVA = data.EVA;
		PARRY = data.PARRY;
		BLK = data.BLK;
		ACC = data.ACC;
		SKILL_ACC = data.SKILL_ACC;
		RESISTANCE = data.RESISTANCE;
		ATK_SPEED = data.ATK_SPEED;
	}
	
	/// <summary>
	/// Monster rows supply base values plus DEF_PENETRATION, HATE_RATE, NO_DEF_RATE_RESISTANCE,
	/// ATK_DELAY and HP_REGEN, but no _LV partners or LEVEL_MIN.
	/// </summary>
	public CharacterStatTableData(Monster_Stat_Group_Data data)
	{
		MAX_HP = data.MAX_HP;
		ATK = data.ATK;
		DEF = data.DEF;
		
		DEF_PENETRATION = data.DEF_PENETRATION;
		
		CRI = data.CRI;
		CRI_RESISTANCE = data.CRI_RESISTANCE;
		CRI_DMG_RATE = data.CRI_DMG_RATE;
		EVA = data.EVA;
		PARRY = data.PARRY;
		BLK = data.BLK;
		ACC = data.ACC;
		SKILL_ACC = data.SKILL_ACC;
		RESISTANCE = data.RESISTANCE;
		ATK_SPEED = data.ATK_SPEED;

		HATE_RATE		 = data.HATE_RATE;

		NO_DEF_RATE_RESISTANCE = data.NO_DEF_RATE_RESISTANCE;

		ATK_DELAY = data.ATK_DELAY;
		HP_REGEN = data.HP_REGEN;

		// A zero attack speed from the row is replaced with 100, and any other value is kept. For
		// example, 0 becomes 100 while 85 stays 85. No other constructor applies this default.
		if(ATK_SPEED == 0)
		{
			ATK_SPEED = 100;
		}
		// Movement speed is fixed at 100 for every monster because this row type is never read for
		// it.
		MV_SPEED = 100;
	}
}

/// <summary>
/// Holds per-class break-limit caps, plus the two MIN_COUNT values that go with the skill-damage
/// and heal-bonus caps. The values are set once from a player or NPC class row.
/// </summary>
public class CharacterBreakLimitStatTableData : ICharacterBreakLimitStatTableData
{
	M2Int mACC_BREAK_LIMIT;
	M2Int mATK_BREAK_LIMIT;
	M2Int mBLK_BREAK_LIMIT;
	M2Int mCRI_BREAK_LIMIT;
	M2Int mCRI_DMG_RATE_BREAK_LIMIT;
	M2Int mCRI_RESISTANCE_BREAK_LIMIT;
	M2Int mDEF_BREAK_LIMIT;
	M2Int mEVA_BREAK_LIMIT;
	M2Int mMAX_HP_BREAK_LIMIT;
	M2Int mPARRY_BREAK_LIMIT;
	M2Int mRESISTANCE_BREAK_LIMIT;
	M2Int mSKILL_ACC_BREAK_LIMIT;
	M2Int mSKILL_DMG_RATE_BREAK_LIMIT;
	M2Int mSKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT;

	M2Int mHEAL_BONUS_RATE_BREAK_LIMIT;
	M2Int mHEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT;

	public int ACC_BREAK_LIMIT { get { return mACC_BREAK_LIMIT; } private set { mACC_BREAK_LIMIT = value; } }
	public int ATK_BREAK_LIMIT { get { return mATK_BREAK_LIMIT; } private set { mATK_BREAK_LIMIT = value; } }
	public int BLK_BREAK_LIMIT { get { return mBLK_BREAK_LIMIT; } private set { mBLK_BREAK_LIMIT = value; } }
	public int CRI_BREAK_LIMIT { get { return mCRI_BREAK_LIMIT; } private set { mCRI_BREAK_LIMIT = value; } }
	public int CRI_DMG_RATE_BREAK_LIMIT { get { return mCRI_DMG_RATE_BREAK_LIMIT; } private set { mCRI_DMG_RATE_BREAK_LIMIT = value; } }
	public int CRI_RESISTANCE_BREAK_LIMIT { get { return mCRI_RESISTANCE_BREAK_LIMIT; } private set { mCRI_RESISTANCE_BREAK_LIMIT = value; } }
	public int DEF_BREAK_LIMIT { get { return mDEF_BREAK_LIMIT; } private set { mDEF_BREAK_LIMIT = value; } }
	public int EVA_BREAK_LIMIT { get { return mEVA_BREAK_LIMIT; } private set { mEVA_BREAK_LIMIT = value; } }
	public int MAX_HP_BREAK_LIMIT { get { return mMAX_HP_BREAK_LIMIT; } private set { mMAX_HP_BREAK_LIMIT = value; } }
	public int PARRY_BREAK_LIMIT { get { return mPARRY_BREAK_LIMIT; } private set { mPARRY_BREAK_LIMIT = value; } }
	public int RESISTANCE_BREAK_LIMIT { get { return mRESISTANCE_BREAK_LIMIT; } private set { mRESISTANCE_BREAK_LIMIT = value; } }
	public int SKILL_ACC_BREAK_LIMIT { get { return mSKILL_ACC_BREAK_LIMIT; } private set { mSKILL_ACC_BREAK_LIMIT = value; } }
	public int SKILL_DMG_RATE_BREAK_LIMIT { get { return mSKILL_DMG_RATE_BREAK_LIMIT; } private set { mSKILL_DMG_RATE_BREAK_LIMIT = value; } }
	public int SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT { get { return mSKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT; } private set { mSKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT = value; } }

	public int HEAL_BONUS_RATE_BREAK_LIMIT { get { return mHEAL_BONUS_RATE_BREAK_LIMIT; } private set { mHEAL_BONUS_RATE_BREAK_LIMIT = value; } }
	public int HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT { get { return mHEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT; } private set { mHEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT = value; } }

	
	/// <summary>
	/// Copies all sixteen break-limit columns one for one, with no defaults or checks.
	/// </summary>
	public CharacterBreakLimitStatTableData(PC_Class_Stat_Data data)
	{
		ACC_BREAK_LIMIT = data.ACC_BREAK_LIMIT;
		ATK_BREAK_LIMIT = data.ATK_BREAK_LIMIT;
		BLK_BREAK_LIMIT = data.BLK_BREAK_LIMIT;
		CRI_BREAK_LIMIT = data.CRI_BREAK_LIMIT;
		CRI_DMG_RATE_BREAK_LIMIT = data.CRI_DMG_RATE_BREAK_LIMIT;
		CRI_RESISTANCE_BREAK_LIMIT = data.CRI_RESISTANCE_BREAK_LIMIT;
		DEF_BREAK_LIMIT = data.DEF_BREAK_LIMIT;
		EVA_BREAK_LIMIT = data.EVA_BREAK_LIMIT;
		MAX_HP_BREAK_LIMIT = data.MAX_HP_BREAK_LIMIT;
		PARRY_BREAK_LIMIT = data.PARRY_BREAK_LIMIT;
		RESISTANCE_BREAK_LIMIT = data.RESISTANCE_BREAK_LIMIT;
		SKILL_ACC_BREAK_LIMIT = data.SKILL_ACC_BREAK_LIMIT;
		SKILL_DMG_RATE_BREAK_LIMIT = data.SKILL_DMG_RATE_BREAK_LIMIT;
		SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT = data.SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT;

		HEAL_BONUS_RATE_BREAK_LIMIT = data.HEAL_BONUS_RATE_BREAK_LIMIT;
		HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT = data.HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT;
	}
	
	/// <summary>
	/// Copies the same sixteen columns as the player-class constructor, so both sources give
	/// identical field coverage.
	/// </summary>
	public CharacterBreakLimitStatTableData(NPC_Class_Stat_Data data)
	{
		ACC_BREAK_LIMIT = data.ACC_BREAK_LIMIT;
		ATK_BREAK_LIMIT = data.ATK_BREAK_LIMIT;
		BLK_BREAK_LIMIT = data.BLK_BREAK_LIMIT;
		CRI_BREAK_LIMIT = data.CRI_BREAK_LIMIT;
		CRI_DMG_RATE_BREAK_LIMIT = data.CRI_DMG_RATE_BREAK_LIMIT;
		CRI_RESISTANCE_BREAK_LIMIT = data.CRI_RESISTANCE_BREAK_LIMIT;
		DEF_BREAK_LIMIT = data.DEF_BREAK_LIMIT;
		EVA_BREAK_LIMIT = data.EVA_BREAK_LIMIT;
		MAX_HP_BREAK_LIMIT = data.MAX_HP_BREAK_LIMIT;
		PARRY_BREAK_LIMIT = data.PARRY_BREAK_LIMIT;
		RESISTANCE_BREAK_LIMIT = data.RESISTANCE_BREAK_LIMIT;
		SKILL_ACC_BREAK_LIMIT = data.SKILL_ACC_BREAK_LIMIT;
		SKILL_DMG_RATE_BREAK_LIMIT = data.SKILL_DMG_RATE_BREAK_LIMIT;
		SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT = data.SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT;

		HEAL_BONUS_RATE_BREAK_LIMIT = data.HEAL_BONUS_RATE_BREAK_LIMIT;
		HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT = data.HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT;
	}
}

/// <summary>
/// Resolves one equipment stat entry. The methods pick the MAIN, MAIN2 or SUB array from the stored
/// row and index it by grade-1. A grade of 0, or one past an array's length, is out of range for
/// every array lookup.
/// </summary>
public class EquipStatTableData : IEquipStatTableData
{
	private Item_Stat_Data mStatTableData;

	public EquipStatTableData(int statTableId)
	{
		// The row is fetched once, and every method reads it without checking it, so statTableId
		// must match an Item_Stat row.
		mStatTableData = M2TableDB.Item_Stat.GetDataByID(statTableId);
	}

	/// <summary>
	/// MAIN and SUB share the STAT column, while MAIN2 reads STAT2. STR is passed to ToEnumFast
	/// alongside the column and is also what any other type returns.
	/// </summary>
	public StatType GetStatType(EquipStatType type)
	{
		switch (type)
		{
			case EquipStatType.MAIN:
			case EquipStatType.SUB:
				return M2EnumHelper.ToEnumFast<StatType>(mStatTableData.STAT, StatType.STR);
			case EquipStatType.MAIN2:
				return M2EnumHelper.ToEnumFast<StatType>(mStatTableData.STAT2, StatType.STR);
		}

		return StatType.STR;
	}

	/// <summary>
	/// Uses the same column split as GetStatType, reading VALUE_TYPE or VALUE_TYPE2, with FIX
	/// wherever GetStatType uses STR.
	/// </summary>
	public StatValueType GetStatValueType(EquipStatType type)
	{
		switch (type)
		{
			case EquipStatType.MAIN:
			case EquipStatType.SUB:
				return M2EnumHelper.ToEnumFast<StatValueType>(mStatTableData.VALUE_TYPE, StatValueType.FIX);
			case EquipStatType.MAIN2:
				return M2EnumHelper.ToEnumFast<StatValueType>(mStatTableData.VALUE_TYPE2, StatValueType.FIX);
		}

		return StatValueType.FIX;
	}

	/// <summary>
	/// Returns the flat per-grade value. For example, MAIN at grade 3 reads MAIN_G[2]. A type that
	/// matches no case leaves statTable null, and the method returns 0.
	/// </summary>
	public int GetValue(EquipStatType type, int grade)
	{
		M2Int[] statTable = null;
		switch (type)
		{
			case EquipStatType.MAIN:
				statTable = mStatTableData.MAIN_G;
				break;
			case EquipStatType.MAIN2:
				statTable = mStatTableData.MAIN2_G;
				break;
			case EquipStatType.SUB:
				statTable = mStatTableData.SUB_G;
				break;
		}

		if (statTable == null)
			return 0;

		return statTable[grade-1];
	}

	/// <summary>
	/// Returns the per-grade level step multiplied by an effective level. A level of zero or less
	/// returns 0 before any table is touched.
	/// </summary>
	public int GetLevelUpValue(EquipStatType type, int grade, int level)
	{
		if (level <= 0)
			return 0;

		int stateLevel = level;
		M2Int[] statTable = null;

		switch (type)
		{
			case EquipStatType.MAIN:
				statTable = mStatTableData.MAIN_LV_G;
				break;
			case EquipStatType.MAIN2:
				statTable = mStatTableData.MAIN2_LV_G;
				break;
			case EquipStatType.SUB:
				statTable = mStatTableData.SUB_LV_G;
				// Only the SUB branch consults the grade table, because sub stats grow once every
				// SUB_STAT_UP_LV levels instead of every level.
				Item_Grade_Current_Data gradeData = M2TableDB.Item_Grade_Current.GetDataByGRADE(grade);
				// Integer division: level 7 with SUB_STAT_UP_LV 3 gives 2 steps. A value of zero
				// or less skips the division, which also avoids dividing by zero, and then the
				// full level is used.
				if (gradeData.SUB_STAT_UP_LV > 0)
				{
					stateLevel = level / gradeData.SUB_STAT_UP_LV;
				}
				break;
		}

		if (statTable == null)
			return 0;

		// Example: MAIN_LV_G[1] = 5, grade 2, level 4 gives 5 * 4 = 20.
		return statTable[grade - 1] * stateLevel;
	}

	/// <summary>
	/// Break-limit bonuses apply only to MAIN and MAIN2, scaled by the number of breaks. SUB, and
	/// any count of zero or less, return 0. MAIN reads the MAIN1_BREAK_LIMIT_G column.
	/// </summary>
	public int GetBreakLimitValue(EquipStatType type, int grade, int breakLimitCount)
	{
		if (type == EquipStatType.SUB)
		{
			return 0;
		}
		if (breakLimitCount <= 0)
			return 0;

		M2Int[] statTable = null;
		
		switch (type)
		{
			case EquipStatType.MAIN:
				statTable = mStatTableData.MAIN1_BREAK_LIMIT_G;
				break;
			case EquipStatType.MAIN2:
				statTable = mStatTableData.MAIN2_BREAK_LIMIT_G;
				break;
		}

		if (statTable == null)
			return 0;
		
		// Example: a grade-1 entry of 12 with breakLimitCount 3 gives 36.
		return statTable[grade-1] * breakLimitCount;
	}

	/// <summary>
	/// Power-ups are the reverse of break limits: only SUB gets a value. The value comes from a
	/// separate Item_Stat_Up row chosen by powerUpTableId and is not multiplied by anything. An id
	/// of zero or less returns 0 without a lookup.
	/// </summary>
	public int GetPowerUpValue(EquipStatType type, int grade, int powerUpTableId)
	{
		if (type != EquipStatType.SUB)
		{
			return 0;
		}
		if (powerUpTableId <= 0)
			return 0;

		Item_Stat_Up_Data statUp = M2TableDB.Item_Stat_Up.GetDataByID(powerUpTableId);

		return statUp.STAT_G[grade-1];
	}
}

/// <summary>
/// Describes an item set as the number of parts it requires plus the skill it grants. The skill is
/// resolved from the set row's SKILL name when the object is built.
/// </summary>
public class ItemSetTableData : IItemSetTableData
{
	M2Int mRequireParts;

	SkillData mSkillData;

	public ItemSetTableData(Item_Set_Data data)
	{
		// The protected setter lets only this class and its subclasses assign RequireParts, and
		// here it is set once from the row.
		RequireParts = data.REQUIRE_PARTS;

		Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(data.SKILL);

		// The SkillData is built once with the literal arguments 1 and 0f. GetSkillInfo returns
		// this same instance on every call.
		mSkillData = new SkillData(skillData, 1, 0f);
	}

	public int RequireParts { get { return mRequireParts; } protected set { mRequireParts = value; } }

	public ISkillInfo GetSkillInfo()
	{
		return mSkillData;
	}
}

/// <summary>
/// Wraps an item row and resolves its boost item-set skill by name. The lookup happens only when
/// the row's BOOST_ITEM_SET_LEVEL is above zero.
/// </summary>
public class ItemTableData : IItemTableData
{
	private Item_Data mItemData;
	Skill_Data mSkillData;
	public ItemTableData(Item_Data itemData)
	{
		mItemData = itemData;

		// A level of zero or less leaves mSkillData null, and GetBoostItemSetSkillId then reports
		// 0.
		if(mItemData.BOOST_ITEM_SET_LEVEL > 0)
		{
			mSkillData = M2TableDB.Skill.GetDataByNAME(mItemData.BOOST_ITEM_SET);
		}
	}

	public int GetBoostItemSetSkillId()
	{
		// Converts the skill row's ID to int. It returns 0 when no skill was looked up at
		// construction.
		return mSkillData == null ? 0 : (int)mSkillData.ID;
	}
	/// <summary>
	/// Reads the level straight from the stored row on each call, independent of whether a skill
	/// was resolved.
	/// </summary>
	public int GetBoostItemSetLevel()
	{
		return mItemData.BOOST_ITEM_SET_LEVEL;
	}
}

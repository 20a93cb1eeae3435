/*
 * SkillEffectData holds one skill effect's table fields, and SkillEffectHelper adds extension
 * methods that read a SkillData's table row and convert its strings into enums. Each reader
 * returns NONE, null or 0 when the skill has no table data, and passes NONE as ToEnumFast's
 * fallback. IsFirstActivation computes the first-hit flag that SkillEffectSystem hands to the
 * combat calculator.
 */
using SytaVia;
using M2Client;

public class SkillEffectData
{
	public EffectConditionType		EffectCond;
	public int						EffectRate;
	public EffectType				EffectKind;
	public string					EffectStat;
	public string					EffectReqEquip;
	public int						EffectBase;
	public int						EffectLv;
	public EffectFormulaType		EffectFormulaType;
}

public static class SkillEffectHelper
{
	/// <summary>
	/// EFFECT is indexed directly, as are EFFECT_TYPE and EFFECT_STAT below, so effectIndex must
	/// lie within the array; among these readers only GetConditiontType checks the range.
	/// </summary>
	public static EffectType GetEffectKind( this SkillData skillData, int effectIndex ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return EffectType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.EFFECT[ effectIndex ], EffectType.NONE );
	}

	public static EffectFormulaType GetFormulaType( this SkillData skillData, int effectIndex ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return EffectFormulaType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.EFFECT_TYPE[ effectIndex ], EffectFormulaType.NONE );
	}

	/// <summary>
	/// Any stat string that IsNullOrEmtpyOrZero accepts comes back as null, so callers need to test
	/// only for null.
	/// </summary>
	public static string GetEffectStat( this SkillData skillData, int effectIndex ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return null;
		}

		var statString = tableData.EFFECT_STAT[ effectIndex ];
		return statString.IsNullOrEmtpyOrZero() ? null : statString;
	}

	public static SkillConditionType GetPassiveConditionType( this SkillData skillData ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return SkillConditionType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.SKILL_COND, SkillConditionType.NONE );
	}

	public static SkillTargetType GetTargetType( this SkillData skillData ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return SkillTargetType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.TARGET, SkillTargetType.NONE );
	}

	public static SkillTargetType GetTargetSearchType( this SkillData skillData ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return SkillTargetType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.TARGET_SEARCH_TYPE, SkillTargetType.NONE );
	}

	public static EffectConditionType GetConditiontType( this SkillData skillData, int effectIndex ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return EffectConditionType.NONE;
		}

		// A negative index or one past the end of EFFECT_COND yields NONE rather than an
		// exception.
		if ( effectIndex < 0 || tableData.EFFECT_COND.Length <= effectIndex ) 
		{
			return EffectConditionType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.EFFECT_COND[ effectIndex ], EffectConditionType.NONE );
	}

	public static SkillEffectSubSkillConditionType GetSubSkillConditionType( this SkillData skillData ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return SkillEffectSubSkillConditionType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.SUB_SKILL_COND, SkillEffectSubSkillConditionType.NONE );
	}

	public static SkillEffectSubSkillConditionType GetSubSkillCondition2Type( this SkillData skillData ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return SkillEffectSubSkillConditionType.NONE;
		}

		return M2EnumHelper.ToEnumFast( tableData.SUB_SKILL_COND2, SkillEffectSubSkillConditionType.NONE );
	}

	/// <summary>
	/// Gives 1 when there is no condition. Otherwise it divides DURATION by CHECKTIME with integer
	/// division, so 3000 / 1000 gives 3 and 2500 / 1000 gives 2. It gives 0 without table data or
	/// when CHECKTIME is 0, which also prevents a division by zero.
	/// </summary>
	public static int GetSubSkillActivationCount( this SkillData skillData, SkillEffectSubSkillConditionType condType ) 
	{
		if ( condType == SkillEffectSubSkillConditionType.NONE ) 
		{
			return 1;
		}

		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return 0;
		}

		if ( tableData.CHECKTIME == 0 ) 
		{
			return 0;
		}

		return tableData.DURATION / tableData.CHECKTIME;
	}

	/// <summary>
	/// The amount comes from the table row adjusted by the skill's power-up data, or 0 without
	/// table data.
	/// </summary>
	public static int GetBaseAmount( this SkillData skillData, int effectIndex ) 
	{
		var tableData = skillData.SkillTableData;
		if ( tableData == null ) 
		{
			return 0;
		}

		return tableData.GetEffectAmount( effectIndex, skillData.GetSkillPowerUpData() );
	}

	/// <summary>
	/// A null constraint or target gives false. A nonzero FX id counts as the first activation only
	/// if the collider allows activation and the target WasHitFrom that FX id.
	/// </summary>
	public static bool IsFirstActivation( ISkillEffectConstraintValue constraint, ISkillCharacter target ) 
	{
		if ( constraint == null || target == null ) 
		{
			return false;
		}

		// NOTE: 일반공격 및 평타 스킬은 무조건 첫번째 적중
		var firtst = constraint.SkillFxId == 0;
		if( firtst ) 
		{
			return true; 
		}

		return constraint.ActivateSkillEffect && target.WasHitFrom( constraint.SkillFxId, true, true );
	}
}

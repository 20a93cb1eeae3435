/*
 * Builds the FxFlag for an effect. Skill and stage-etc effects get IgnoreVfx while DisableVfx is
 * set, and the result is combined with the base flag or with the skill's own flags.
 */
using M2Client;

public static class FxHelper
{
	public static bool DisableVfx { get; set; }

	/// <summary>
	/// 기본 옵션과 (UsageType, SkillData, ...) 을 통해 FxFlag를 얻을 때 사용.
	/// </summary>
	public static FxFlag GetFxFlag(FxUsage usage, FxFlag baseFlag = FxFlag.None)
	{
		FxFlag output = FxFlag.None;

		if (DisableVfx)
		{
			switch (usage)
			{
			case FxUsage.SkillFx:
			case FxUsage.StageEtc:
				output |= FxFlag.IgnoreVfx;
				break;
			}
		}

		return output | baseFlag;
	}

	public static FxFlag GetFxFlag(FxUsage usage, SkillData skillData)
	{
		FxFlag skillFlag = (skillData != null) ? skillData.FxFlag : FxFlag.None;

		return GetFxFlag(usage, skillFlag);
	}

	public static bool ParseFxFlagTableValue(string value)
	{
		// Only a leading uppercase 'T' counts as true: "TRUE" gives true, but "true", "" and null
		// give false.
		if ((value != null) && (value.Length > 0) && (value[0] == 'T'))
			return true;
		else
			return false;
	}
}

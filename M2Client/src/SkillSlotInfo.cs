/*
 * Tracks one skill slot of a combat character. It holds the skill data and FX description, a
 * cooldown expiry measured against the level's elapsed time, heal strength and a knockdown flag
 * derived from the skill's effects, and a remaining-activation count for summoned pets. The
 * constructor scans up to three effects; summon effects pre-spawn the pet and borrow heal amounts
 * from it. IsAvailable gates use by burst point or cooldown. StartCoolTime, InitCooltime and
 * ResetCooltime move the expiry, and TryUseSkill forwards to the owner by skill kind.
 */
using UnityEngine;

using EffectConditionType = SytaVia.EffectConditionType;
using M2;

public class SkillSlotInfo
{
	public int					SlotIndex;
	public M2Client.SkillData	SkillData;
	public SkillFxDesc			SkillDesc; // 스킬 FX에 대한 정보들, InitSkillFxDescInfo
	public SkillAIType			AIType;
	public SkillTargetType		TargetSearchType; // initcombatSystem
	public M2Client.SkillAiConditionData	ConditionData;
	/// <summary>
	/// Absolute time, compared against LevelController.Instance.ElapasedTime; 0 means ready at
	/// once.
	/// </summary>
	public M2Float				NextAvaliableTime = 0f; // 쿨타임 계산에 쓰인다
	public int					HealAmountPoint;
	public int					HealAmountPermil;
	public bool					IsKnockDownTargetSkill;
	public SytaVia.StageObjectKey	ObjectKey; // 현재 스킬 슬롯을 사용해 소환된 대상 StageObjectKey (없을 경우 Null)

	/// <summary>
	/// -1 means unlimited, 0 means exhausted, and a positive value counts down on ActivateSkill.
	/// </summary>
	private M2Int	mAI_SkillActiavteCount; // 지속 스킬을 써서 소환된 펫인 경우, 남은 발동 횟수
	private SkillKind mSkillKind = SkillKind.NORMAL;
	private M2CombatCharacterBase mOwner;

	public SkillSlotInfo( M2CombatCharacterBase character, M2Client.SkillData skillData, int slotIndex, SkillKind skillKind = SkillKind.NORMAL )
	{
		mOwner = character;
		SlotIndex = slotIndex;
		mSkillKind = skillKind;

		// 아직 로드전일 수도 있으니까 SkillInfo는 SkillSystem에 넘겨받지 않는다
		SkillData = skillData; // 현재 레벨의 SkillInfo

		// SkillDesc stays null when SKILL_FX is null, empty or zero.
		if ( !StringExt.IsNullOrEmtpyOrZero( skillData.SkillTableData.SKILL_FX ) )
		{
			SkillDesc = SkillFxManager.Instance.QuerySkillFxDesc( character, skillData.SkillTableData.SKILL_FX );
		}

		AIType = M2EnumHelper.ToEnumFast<SkillAIType>(skillData.SkillTableData.AI_TYPE, SkillAIType.NONE);
		mAI_SkillActiavteCount = -1; // 명시적으로 -1로 변경한다
		TargetSearchType = SkillEffectHelper.GetTargetSearchType(skillData);
		// Set as an absolute time from level start, e.g. a 10 s cooldown with a factor of 0.5
		// becomes ready at elapsed time 5.
		NextAvaliableTime = GetCoolTime() * GetSkillStartCooltimePercent();
		HealAmountPoint = 0;
		HealAmountPermil = 0;

		// Effects are read in order, and the first NONE ends the scan.
		for ( int effectIndex = 0; effectIndex < 3; effectIndex++ )
		{
			var effectType = SkillEffectHelper.GetEffectKind( skillData, effectIndex );
			// 이펙트 순서가 반드시 있는 것은 아니니 Kind에서 none이 나오면 더 이상 읽을 필요가 없다.
			if ( effectType == SytaVia.EffectType.NONE )
				break;

			if ( effectType == SytaVia.EffectType.HEAL || effectType == SytaVia.EffectType.SP_HEAL )
			{
				var formulaType = SkillEffectHelper.GetFormulaType( skillData, effectIndex );
				if ( formulaType == SytaVia.EffectFormulaType.None )
					continue;

				// Permil amounts are summed from base values; point amounts are only calculated
				// when the owner has Stat.
				if ( formulaType == SytaVia.EffectFormulaType.PERMIL )
					HealAmountPermil += SkillEffectHelper.GetBaseAmount( skillData, effectIndex );
				else
				{
					if ( character.Stat != null )
						HealAmountPoint += SytaVia.SharedCombatCalculator.CalculateSkillEffectAmount( character, null, skillData, effectIndex );
				}
			}
			else if ( effectType == SytaVia.EffectType.SUMMON_MOBILE )
			{
				// 소환형 펫인지 확인하여, 치료 스킬을 가지고 있는지 체크한다.
				var pet = LevelController.Instance.SummonManager.PreSpawnPet(character, skillData.SkillTableData.EFFECT_OBJECT[effectIndex], (int)((int)skillData.SkillTableData.DURATION * 0.001f), skillData.SkillTableData.ID );

				// The pet's duration is converted from milliseconds to whole seconds before
				// pre-spawning.
				ObjectKey = pet.ObjectKey;

				// The first pet skill that heals overwrites this slot's heal amounts rather than
				// adding to them.
				var availableSkills = pet.SkillSystem.GetAvailableActiveSkillList();
				for ( int index = 0; index < availableSkills.Count; ++index )
				{
					var slotInfo = availableSkills[index];

					if ( slotInfo.HealAmountPermil > 0 || slotInfo.HealAmountPoint > 0 )
					{
						HealAmountPermil = slotInfo.HealAmountPermil;
						HealAmountPoint = slotInfo.HealAmountPoint;
						break;
					}
				}

			}
			else
			{
				var conditionType = SkillEffectHelper.GetConditiontType( skillData, effectIndex );
				// Accumulated with |=, so any single knockdown-target effect sets the flag.
				IsKnockDownTargetSkill |= ( conditionType == EffectConditionType.KNOCKDOWN_TARGET );
			}
		}
	}

	private float GetSkillStartCooltimePercent()
	{
		if ( GBattleZoneHelper.IsSyncContents() )
			return M2SharedConfig.Instance.START_SKILL_COOLTIME_PERCENT_PVP;

		return M2SharedConfig.Instance.START_SKILL_COOLTIME_PERCENT;
	}

	public bool IsAvailable()
	{
		// A player's burst slot ignores cooldown and is available only at full burst point.
		if ( mOwner.Type == M2ObjectType.Player && mSkillKind == SkillKind.BURST )
		{
			var player = mOwner as M2Player;
			if ( player == null || !player.IsFullBurstPoint() )
			{
				return false;
			}

			return true;
		}

		// A skill at level 0 is never available.
		if ( SkillData.SkillLevel == 0 )
		{
			return false;
		}

		return NextAvaliableTime <= LevelController.Instance.ElapasedTime;
	}

	public bool IsAvailableAICount()
	{
		// Any nonzero value, including -1, allows use.
		return ( mAI_SkillActiavteCount != 0 ); // -1 무제한 혹은 방금 소환하여 실행 횟수 제한 적용이 안된 경우 허용
	}

	public bool IsAvailableHeal( ICombatable target )
	{
		int dummy = 0;
		return IsAvailableHeal( target, out dummy );
	}

	public bool IsAvailableHeal( ICombatable target, out int hpRatio )
	{
		// 회복 능력이 없으면 사용할 수 없다
		hpRatio = 100;

		var stat = target.Stat;
		// E.g. MAX_HP 2000 with 150 permil gives 300, plus 50 points gives 350.
		int healAmount = stat.MAX_HP * HealAmountPermil / 1000;
		healAmount += HealAmountPoint;

		if ( healAmount <= 0 )
			return false;

		// Continuing that example, CUR_HP 1700 gives ratio 85. The missing 300 is under 350, so
		// the heal is refused.
		hpRatio = stat.CUR_HP * 100 / stat.MAX_HP;
		// 아군의 hp가 일정 이하일 경우 무조건 사용
		if ( hpRatio <= 50 )
			return true;

		// 부족한 HP가 힐량 이상일 때 사용
		int lackOfHP = stat.MAX_HP - stat.CUR_HP;
		return lackOfHP >= healAmount;
	}

	public void InitCooltime()
	{
		// Unlike the constructor, this counts from the current elapsed time.
		NextAvaliableTime = LevelController.Instance.ElapasedTime + ( GetCoolTime() * GetSkillStartCooltimePercent() );
	}

	public void StartCoolTime(bool ignoreCooltime = false, float cooltimeOffset = 0f)
	{	// 버프에 주어진 시간또한 발동 가능한 스킬처럼 계산하기 위해 현재 시간을 받아온다
		float startTime = LevelController.Instance.ElapasedTime;

		float cooltime = 0f;
		// A near-zero 0.1 s is used instead of skipping the cooldown entirely.
		if (ignoreCooltime)
			cooltime = 0.1f;
		else
			cooltime = GetCoolTime();

		NextAvaliableTime = startTime + cooltime + cooltimeOffset;
	}

	public M2Float GetCastingTime()
	{
		return SkillData.CastingTime;
	}

	public float GetRemainAvailableTime()
	{
		return Mathf.Max( 0f, NextAvaliableTime - LevelController.Instance.ElapasedTime );
	}

	public float GetCoolTime()
	{
		// Friend and remote-player burst skills use a config cooldown; other burst skills have
		// none.
		if ( mOwner.Type == M2ObjectType.Friend || mOwner.Type == M2ObjectType.RemotePlayer )
		{
			if( mSkillKind == SkillKind.BURST )
				return M2SharedConfig.Instance.FRIEND_BURST_SKILL_COOL_TIME;
		}

		if ( mSkillKind == SkillKind.BURST )
			return 0f;

		return SkillData.CoolTime;
	}

	public float GetCooltimeRatio()
	{
		var cooltime = GetCoolTime();
		// Without this guard a zero cooldown would divide by zero. The ratio runs from 1 just
		// after use down to 0 when ready.
		if ( cooltime <= 0 )
			return 0f;

		return GetRemainAvailableTime() / cooltime;
	}

	public SkillKind GetSkillKind()
	{
		return mSkillKind;
	}

	public bool TryUseSkill() // UseSkillSlot (skillSystem)
	{
		// Kinds without a case return false.
		switch( mSkillKind )
		{
		case SkillKind.NORMAL:
			return mOwner.TryUseSkill( SlotIndex );

		case SkillKind.BURST:
			return mOwner.TryUseBurstSkill();

		case SkillKind.SIGNATURE:
			return mOwner.TryUseSignatureSkill();
		}

		return false;
	}

	public void ResetCooltime()
	{
		NextAvaliableTime = 0f;
	}

	// 이 스킬을 사용해 소환된 펫인 경우, 남은 발동횟수를 명시한다.
	public void SetAISkillActivateCount( int count )
	{
		// Zero and negative counts become -1, which means unlimited.
		if ( count > 0 )
			mAI_SkillActiavteCount = count;
		else
			mAI_SkillActiavteCount = -1;
	}

	public void ActivateSkill()
	{
		// Only positive counts decrement, so the count stops at 0 and -1 stays unlimited.
		if ( mAI_SkillActiavteCount > 0 )
			--mAI_SkillActiavteCount;
	}
}

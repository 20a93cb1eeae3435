/*
 * Resolves combat between two ICombatInfo participants: basic attacks through CalculateComboDamage
 * and skills through ExecuteSkill, which decides how many of a skill's effects fire, builds an
 * effect result for each and hands it to the target. Both paths snapshot affecting skills, draw
 * their rolls from a LinearRandom (the attacker's CombatRandom unless ExecuteSkill is given one),
 * record its starting seed on the results, fire conditional passives from the rolled attack
 * outcome and clear instant buffs at the end. Damage passes through CalculateDamageInternal, then
 * CalculateDamageAfterDef, then CalculateDamageOffset for battlefield scaling. InitCombatConfig
 * has to run first, because attack outcomes, defence and battlefield offsets read their caps and
 * rates from the static config.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	public static class SharedCombatCalculator
	{
		/// <summary>
		/// Shared by every caller of this class and null until InitCombatConfig runs; calls that
		/// reach GetAttackReseult, the damage pipeline or the battlefield offsets read it without a
		/// null check.
		/// </summary>
		static ICombatConfig mCombatConfig = null;

		/// <summary>
		/// GetMaxActivationEffectCount examines effect slots 0 to 2 at most, so a fourth slot is
		/// never read.
		/// </summary>
		public const int MAX_SKILL_EFFECT_COUNT = 3; //스킬효과 수 최대 3개

		static SharedCombatCalculator()
		{
		}

		/// <summary>
		/// Stores the config that all later calculations read; calling it again swaps the values
		/// for every caller at once.
		/// </summary>
		public static void InitCombatConfig(ICombatConfig config)
		{
			mCombatConfig = config;
		}

		// 데미지에 의한 조건부 스킬 확률 처리
		static void ProcessDamageConditionalPassive(ICombatInfo attacker, ICombatInfo target, AttackResult attackResult,
			bool firstActivation, BattleFieldType battleFieldType, int elapsedTick)
		{
			// Results that compare at or above NORMAL in the AttackResult order count as a landed
			// hit: ATTACK checks the attacker's passives and ATTACKED the target's, since
			// ProcessConditionalPassive swaps holder and target for the latter. The FIRST_ pair is
			// added only on a first activation.
			if (attackResult >= AttackResult.NORMAL)
			{
				ProcessConditionalPassive(SkillConditionType.ATTACK, attacker, target, battleFieldType, null, elapsedTick);
				ProcessConditionalPassive(SkillConditionType.ATTACKED, attacker, target, battleFieldType, null, elapsedTick);

				if (firstActivation)
				{
					ProcessConditionalPassive(SkillConditionType.FIRST_ATTACK, attacker, target, battleFieldType, null, elapsedTick);
					ProcessConditionalPassive(SkillConditionType.FIRST_ATTACKED, attacker, target, battleFieldType, null, elapsedTick);
				}
			}

			// On top of the hit conditions, one outcome-specific condition fires; NONE, NORMAL,
			// INVINCIBLE and any other value add nothing here.
			switch (attackResult)
			{
				case AttackResult.CRITICAL:
					ProcessConditionalPassive(SkillConditionType.CRITICAL, attacker, target, battleFieldType, null, elapsedTick);
					break;
				case AttackResult.PARRY:
					ProcessConditionalPassive(SkillConditionType.PARRY, attacker, target, battleFieldType, null, elapsedTick);
					break;
				case AttackResult.EVADE:
					ProcessConditionalPassive(SkillConditionType.EVADE, attacker, target, battleFieldType, null, elapsedTick);
					break;
				case AttackResult.BLOCK:
					ProcessConditionalPassive(SkillConditionType.BLOCK, attacker, target, battleFieldType, null, elapsedTick);
					break;
			}
		}

		/// <summary>
		/// Checks the passives bound to one condition type and fires each one that passes its
		/// gates. For each entry in the holder's list it resolves a target from SkillTarget, then
		/// skips on cooldown, on a SKILL_USED group mismatch or on a failed rate roll. Survivors
		/// either trigger an advanced passive on the holder or run through ExecuteSkill with
		/// ignoreConditionalPassive set, which keeps a triggered skill from starting another round
		/// of passives. A fired passive then gets its cooldown set.
		/// </summary>
		static void ProcessConditionalPassive(SkillConditionType type, 
			ICombatInfo attacker, ICombatInfo target, 
			BattleFieldType battleFieldType, ISkillInfo skillInfo, int elapsedTick, List<IEffectResult> outputResult = null)
		{
			bool inverse = false;

			// inverse marks conditions about the defender's side of an exchange: the target holds
			// the passive and the attacker becomes its enemy.
			switch( type)
			{
				case SkillConditionType.ATTACKED:
				case SkillConditionType.EVADE:
				case SkillConditionType.PARRY:
				case SkillConditionType.BLOCK:
				case SkillConditionType.FIRST_ATTACKED:
					inverse = true;
					break;

				case SkillConditionType.ATTACK:
				case SkillConditionType.CRITICAL:
				case SkillConditionType.FIRST_ATTACK:
					inverse = false;
					break;

				// SKILL_USED comes from CastSkill and needs the cast skill, because each passive's
				// condition object is compared with its group below; a null skillInfo ends the
				// check.
				case SkillConditionType.SKILL_USED:
					inverse = false;

					if (skillInfo == null)
						return;
				
					break;

				// Condition types not listed here fire no passives.
				default:
					return;
			}

			ICombatInfo passiveHolder = null;
			ICombatInfo passiveTarget = null;

			if (inverse)
			{
				passiveHolder = target;
				passiveTarget = attacker;
			}
			else
			{
				passiveHolder = attacker;
				passiveTarget = target;
			}

			// A null holder, such as a missing target on an inverse condition, leaves nobody to
			// trigger passives for.
			if (passiveHolder == null)
				return;

			// A null list means the holder has no passives for this condition.
			List<ISkillInfo> skillInfoList = passiveHolder.GetPassiveConditionSkillList(type);
			if (skillInfoList == null)
				return;

			for (int i = 0; i < skillInfoList.Count; ++i)
			{
				ISkillInfo passiveSkillInfo = skillInfoList[i];

				ICombatInfo selectTarget = null;
				// selectTarget stays null when SkillTarget is neither ENEMY nor ME, or when the
				// chosen side is null.
				SkillTarget skillTarget = passiveSkillInfo.GetSkillTarget();

				if (skillTarget == SkillTarget.ENEMY)
				{
					selectTarget = passiveTarget;
				}
				else if (skillTarget == SkillTarget.ME)
				{
					selectTarget = passiveHolder;
				}

				// Reads the same list entry as passiveSkillInfo.
				SkillType skillType = skillInfoList[i].GetSkillType();

				// Only PASSIVE_ADVANCED skills may go on without a target, since they trigger on
				// the holder instead of executing against someone; CastSkill passes a null target,
				// so ENEMY-targeted SKILL_USED passives stop here. The cooldown test that follows
				// is inclusive: a next available tick equal to elapsedTick lets the passive fire.
				if (selectTarget == null && skillType != SkillType.PASSIVE_ADVANCED)
					continue;

				// 스킬 쿨타임 체크
				if (passiveHolder.GetPassiveSkillNextAvailableTime(passiveSkillInfo.SkillTableId) > elapsedTick)
					continue;

				//	사용스킬 몬스터 제약조건 체크
				if (type == SkillConditionType.SKILL_USED && skillInfo.GetSkillGroup() != passiveSkillInfo.GetSkillConditionObject())
				{
					// A SKILL_USED passive only answers casts whose skill group equals its
					// condition object.
					continue;
				}

				// 발동 확률 체크
				if (attacker.CombatRandom.Next(0, 100) >= CalculateSkillRate(passiveSkillInfo))
				{
					// The roll always comes from the attacker's CombatRandom, even when the target
					// holds the passive, and draws 0 to 99: a CalculateSkillRate of 30 passes on 0
					// to 29, and 100 or more always passes.
					continue;
				}

				// Advanced passives are handed to the holder by table id instead of producing
				// effect results, so outputResult receives nothing for them.
				if ( skillType == SkillType.PASSIVE_ADVANCED)
				{
					passiveHolder.TriggerPassiveAdvancedSkill(passiveSkillInfo.SkillTableId);
				}
				else
				{
					// Runs at full damage percent and as a first activation, so every effect is
					// eligible; leaving random null makes ExecuteSkill draw from the holder's own
					// CombatRandom, and the nested call neither processes further passives nor
					// clears instant buffs.
					ExecuteSkill(passiveHolder, selectTarget, passiveSkillInfo.SkillTableId, 100,
						true, battleFieldType, elapsedTick, null, true, null, outputResult);
				}

				// 발동후 쿨타임 초기화
				int coolTime = passiveSkillInfo.GetSkillCoolTime();
				if (coolTime > 0)
				{
					// Firing at tick 500 with a cool time of 300 stores 800, and the passive can
					// fire again once elapsedTick reaches 800. A cool time of zero or less stores
					// nothing, so the passive stays available.
					int coolTimeEndTime = elapsedTick + coolTime;
					passiveHolder.SetPasssiveSkillCooltime(passiveSkillInfo.SkillTableId, coolTimeEndTime);
				}
			}
		}

		/// <summary>
		/// Triggers only the caster's SKILL_USED passives for the given skill; the skill's own
		/// effects are not applied here. An unknown skillId does nothing, and outputResult collects
		/// the results of passives that ran through ExecuteSkill.
		/// </summary>
		public static void CastSkill(ICombatInfo attacker, int skillId, BattleFieldType battleFieldType, int elapsedTick, List<IEffectResult> outputResult)
		{
			ISkillInfo skillInfo = attacker.GetSkillInfo(skillId);

			if (skillInfo == null)
				return;

			ProcessConditionalPassive(SkillConditionType.SKILL_USED, attacker, null, battleFieldType, skillInfo, elapsedTick, outputResult);
		}


		/// <summary>
		/// Applies one skill from attacker to target: snapshots both sides, decides how many
		/// effects fire and with which attack result, fires conditional passives unless this call
		/// is itself a passive, then builds one result per eligible effect, hands it to
		/// target.UpdateSkillEffect and optionally collects it. target is dereferenced before any
		/// check, so it cannot be null.
		/// </summary>
		public static void ExecuteSkill(ICombatInfo attacker, ICombatInfo target, int skillId, int damagePercent,
			bool firstActivation, BattleFieldType battleFieldType, int elapsedTick, object userObject = null, bool ignoreConditionalPassive = false
			, LinearRandom random = null, List<IEffectResult> outputResult = null)
		{
			// The process type tells snapshots and damage results whether this run came from a
			// conditional passive.
			CalculateProcess processType = ignoreConditionalPassive ? CalculateProcess.CONDITIONAL_PASSIVE : CalculateProcess.NORMAL;

			// Snapshots are taken before the skill lookup, so an unknown skillId still snapshots
			// both sides before returning.
			attacker.TakeAffectSkillSnapShot(processType);
			target.TakeAffectSkillSnapShot(processType);

			ISkillInfo skillInfo = attacker.GetSkillInfo(skillId);
			if (skillInfo == null)
				return;

			if (random == null)
				random = attacker.CombatRandom;

			// Captured before any roll of this skill and stamped on every result it produces,
			// marking where its random sequence began.
			int startSeed = random.GetSeed();
			int seedUpdateCount = random.SeedUpdateCount;

			AttackResult attackResult;
			// attackResult is the outcome of the last INSTANT_DAMAGE effect that rolled, or NONE
			// if none did; all effects of this cast share it.
			int effectCount = GetMaxActivationEffectCount(random, attacker, target, skillInfo, out attackResult);

			// Passives fire after the attack outcome is known but before any effect is built, so
			// their nested ExecuteSkill calls finish first.
			if (!ignoreConditionalPassive)
			{
				ProcessDamageConditionalPassive(attacker, target, attackResult, firstActivation, battleFieldType, elapsedTick);
			}

			for (int i = 0; i < effectCount; ++i)
			{
				EffectType type = skillInfo.GetEffectType(i);
				// On repeat activations only INSTANT_DAMAGE effects apply.
				if (!_CheckConstraint(type, firstActivation))
				{
					continue;
				}

				BaseEffectResult result = _CreateEffectResult(random, attacker, target, skillInfo, i, 
					damagePercent, battleFieldType, attackResult, processType, false, userObject);

				// A null result, from an unhandled type or a failed cool-time reset roll, applies
				// and records nothing.
				if (result == null)
					continue;

				result.SetFirstActivation(firstActivation);
				result.SetSkillStartSeed(startSeed, seedUpdateCount);

				// Resisted effects reach the target here too, as FailureEffectResult.
				target.UpdateSkillEffect(result, userObject);

				if (outputResult != null)
					outputResult.Add((IEffectResult)result);
			}

			// 일회성(경장..) 버프 지우기
			if (!ignoreConditionalPassive)
			{
				// Only a direct call clears instant buffs; passive skills run nested inside it,
				// before its effects are built, and leave the buffs in place.
				attacker.RemoveAllInstantBuff();
				target.RemoveAllInstantBuff();
			}
		}

		/// <summary>
		/// Counts how many leading effects fire, in slot order, stopping at the first empty slot,
		/// unmet effect condition or failed rate roll. An INSTANT_DAMAGE effect that rolls EVADE
		/// still counts, but no effect after it does. Example: slots INSTANT_DAMAGE at rate 100,
		/// DEBUFF at rate 50, then NONE; an evade on slot 0 gives 1, otherwise a rate draw of 70
		/// gives 1 and a draw of 20 gives 2.
		/// </summary>
		static int GetMaxActivationEffectCount(LinearRandom random, ICombatInfo attacker, ICombatInfo target, ISkillInfo skillInfo, 
			out AttackResult attackResult)
		{
			attackResult = AttackResult.NONE;

			int effectCount = 0;
			for (; effectCount < SharedCombatCalculator.MAX_SKILL_EFFECT_COUNT; ++effectCount )
			{
				// 첫 이펙트가 회피가 나온경우 다음이펙트를 체크할 필요없이 스킬 발동 실패
				if (attackResult == AttackResult.EVADE)
					break;

				EffectType type = skillInfo.GetEffectType(effectCount);
				if (type == EffectType.NONE)
					break;

				if (!skillInfo.CheckEffectCondition(effectCount, target))
				{
					break;
				}

				int effectRate = skillInfo.GetEffectRate(effectCount);
				// Rates of 100 or more consume no roll; below that a 0 to 99 draw must fall under
				// the rate.
				if (effectRate < 100 && random.Next(0, 100) >= effectRate)
				{
					// 이펙트 스킬은 각 이펙트마다 발동확률을 따로 가지고 있고 미스되는경우
					break;
				}

				// 스킬 발동에 의한 공격리절트 확인 (회피발생시 하나의 결과만 나오게 하기위해 사전에 수제)
				if (type == EffectType.INSTANT_DAMAGE)
				{
					// 개별 이펙트가 적용될때 마다 회피결과 발생하도록
					attackResult = GetAttackReseult(random, attacker, target, skillInfo.CRI_ADJ);
				}
			}

			// Each INSTANT_DAMAGE effect replaces attackResult, so with two damage effects the
			// second roll decides the outcome used by both.
			return effectCount;
		}

		/// <summary>
		/// Non-damage effects apply only on the first activation, so a repeat activation deals
		/// instant damage without reapplying buffs, heals or crowd control.
		/// </summary>
		static bool _CheckConstraint(EffectType type, bool firstActivation)
		{
			if (type == EffectType.INSTANT_DAMAGE)
			{
				return true;
			}
			else
			{
				return firstActivation;
			}
		}

		/// <summary>
		/// Only effect types between DEBUFF and TAUNT in enum order can be resisted, and other
		/// types draw no roll. A 0 to 999 draw must fall under target RESISTANCE minus the skill's
		/// and attacker's accuracy: 300 resistance against 50 plus 100 accuracy resists 15% of the
		/// time, and a threshold at or below zero never resists.
		/// </summary>
		static bool _CheckResistance(LinearRandom random, ICombatInfo attacker, ICombatInfo target, EffectType type, int skillAcc)
		{
			// 스킬ACC는 아군 stat은 적용, 적군 stat은 미적용
			if (type >= EffectType.DEBUFF && type <= EffectType.TAUNT
				&& random.Next(0, 1000) < (target.GetCurrentStat(StatType.RESISTANCE) - (skillAcc + attacker.GetCurrentStat(StatType.SKILL_ACC))))
			{
				return true;
			}

			return false;
		}

		// 실제 발동 스킬 결과 생성
		static BaseEffectResult _CreateEffectResult(LinearRandom random, ICombatInfo attacker, ICombatInfo target, ISkillInfo skillInfo, int effectIndex, int damagePercent,
			BattleFieldType battleFieldType, AttackResult attackResult, CalculateProcess processType, bool forceApplyEffect = false, object userObject = null)
		{
			// Returns the per-effect result ExecuteSkill passes to the target, or null when
			// nothing applies.
			int skillAcc = skillInfo.GetSkillAcc();
			EffectType type = skillInfo.GetEffectType(effectIndex);

			// forceApplyEffect skips the resistance roll; ExecuteSkill always passes false.
			if (!forceApplyEffect && _CheckResistance(random, attacker, target, type, skillAcc))
			{
				return new FailureEffectResult(attacker, skillInfo, effectIndex, EffectFailureType.Resisted);
			}

			int effectAmount = CalculateSkillEffectAmount(attacker, target, skillInfo, effectIndex);

			switch (type)
			{
				case EffectType.INSTANT_DAMAGE:
					{
						// A skill with no attribute of its own uses the attacker's.
						ClassAttribute attackerAttr = skillInfo.Attribute;
						if (attackerAttr == ClassAttribute.NONE)
							attackerAttr = attacker.Attribute;

						bool isAbsoluteType = skillInfo.GetEffectFormulaType(effectIndex) == EffectFormulaType.ABSOLUTE;

						// SKILL_DMG_RATE is a per-mille bonus over DEFAULT: a stat equal to a
						// tenth of DEFAULT raises 2000 to 2200. The long cast keeps the product
						// from overflowing int.
						effectAmount = (int)((long)effectAmount *
										(PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.SKILL_DMG_RATE)) / PermilleRate.DEFAULT);

						// Instant damage goes through the full hit pipeline with the outcome
						// already rolled for the skill, plus the skill's CRI_ADJ and NO_DEF_RATE.
						CombatDamageResultData damageResult = CalculateDamageInternal(random, attacker, target,
																	attackerAttr, effectAmount, !isAbsoluteType, skillInfo.CRI_ADJ, skillInfo.NO_DEF_RATE,
																	damagePercent, attackResult, battleFieldType, userObject);

						damageResult.ProcessType = processType;

						return new InstantEffectResult(attacker, skillInfo, effectIndex, damageResult.FinalDamage, damageResult);
					}
				case EffectType.DAMAGE:
				case EffectType.DAMAGE_BLEED:
				case EffectType.DAMAGE_BURN:
				case EffectType.DAMAGE_POISON:
					{
						// Damage over time gets the same skill damage bonus but skips the attack
						// roll and defence, taking only the battlefield offset with its floor of
						// 1.
						effectAmount = (int)((long)effectAmount *
										(PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.SKILL_DMG_RATE)) / PermilleRate.DEFAULT);

						int damageAmount = CalculateDamageOffset(effectAmount, attacker, target, battleFieldType);
						return new TemporalEffectResult(attacker, skillInfo, effectIndex, damageAmount, CcType.NONE);
					}
				case EffectType.INSTANT_HEAL:
					{
						// Caster HEAL_BONUS_RATE and target RECEIVE_HEAL_BONUS_RATE add together
						// as per-mille bonuses before the real-time PvP heal reduction.
						int healByCaster = (int)((long)effectAmount * (PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.HEAL_BONUS_RATE) + target.GetCurrentStat(StatType.RECEIVE_HEAL_BONUS_RATE)) / PermilleRate.DEFAULT);
						healByCaster = CalculateHealOffset(healByCaster, battleFieldType);
						return new InstantEffectResult(attacker, skillInfo, effectIndex, healByCaster);
					}
				case EffectType.HEAL:
					{
						int healByCaster = (int)((long)effectAmount * (PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.HEAL_BONUS_RATE) + target.GetCurrentStat(StatType.RECEIVE_HEAL_BONUS_RATE)) / PermilleRate.DEFAULT);
						healByCaster = CalculateHealOffset(healByCaster, battleFieldType);
						return new TemporalEffectResult(attacker, skillInfo, effectIndex, healByCaster, CcType.NONE);
					}
				case EffectType.INSTANT_BUFF:
					return new InstantBuffEffectResult(attacker, skillInfo, effectIndex, effectAmount);
				case EffectType.BUFF:
				case EffectType.RUNE:
				case EffectType.PROTECT:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.NONE);
				case EffectType.DEBUFF:
					// DEBUFF carries the negated amount, so a computed 150 becomes -150.
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, -effectAmount, CcType.NONE);
				case EffectType.STUN:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.STUN);
				case EffectType.SLEEP:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.SLEEP);
				case EffectType.SILENCE:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.SILENCE);
				case EffectType.NO_HEAL:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.NO_HEAL);
				case EffectType.KNOCKBACK:
					// KNOCKBACK applies STUN crowd control.
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.STUN);
				case EffectType.KNOCKDOWN:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.KNOCKDOWN);
				case EffectType.TAUNT:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.TAUNT);
				case EffectType.INVINCIBLE:
					return new TemporalEffectResult(attacker, skillInfo, effectIndex, effectAmount, CcType.INVINCIBLE);
				case EffectType.DISPEL_BUFF:
				case EffectType.DISPEL_DEBUFF:
				case EffectType.RESURRECT:
				case EffectType.SUMMON_PET:
				case EffectType.SPAWN_MONSTER:
					return new InstantEffectResult(attacker, skillInfo, effectIndex, effectAmount);
				case EffectType.TELEPORT:
					{
						// The angle comes from the skill's random stream, 0 to 359.
						int angle = random.Next(0, 360);
						return new TeleportEffectResult(attacker, skillInfo, effectIndex, effectAmount, angle);
					}
				case EffectType.RESET_SKILL_COOL_TIME:
					// The effect amount acts as a percent chance: 25 resets on draws 0 to 24, and
					// a miss falls through to null.
					if (random.Next(0, 100) < effectAmount )
					{
						return new InstantEffectResult(attacker, skillInfo, effectIndex, effectAmount);
					}

					break;
			}

			// Types without a case above return null.
			return null;
		}

		/// <summary>
		/// Returns a per-mille multiplier for an effect type: DEFAULT plus the matching increase
		/// from the power-up data, or DEFAULT alone when there is no data or no matching field. The
		/// seven types from INCREASE_RUBIT to DECREASE_SEARCH_TIME share
		/// INCREASE_GUILD_BUFF_PERCENT.
		/// </summary>
		public static int GetSkillPowerUpRate(ISkillPowerUpData powerUpData, EffectType effectType)
		{
			if (powerUpData == null)
				return PermilleRate.DEFAULT;

			switch ( effectType)
			{
				case EffectType.INSTANT_DAMAGE:
				case EffectType.DAMAGE:
				case EffectType.DAMAGE_BLEED:
				case EffectType.DAMAGE_BURN:
				case EffectType.DAMAGE_POISON:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_DAMAGE_PERCENT;

				case EffectType.INSTANT_HEAL:
				case EffectType.HEAL:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_HEAL_PERCENT;

				case EffectType.INSTANT_BUFF:
				case EffectType.BUFF:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_BUFF_PERCENT;

				case EffectType.DEBUFF:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_DEBUFF_PERCENT;

				case EffectType.RESURRECT:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_RESURRECT_HP_PERCENT;

				case EffectType.RUNE:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_RUNE_PERCENT;

				case EffectType.INCREASE_RUBIT:
				case EffectType.INCREASE_EXP:
				case EffectType.INCREASE_LAND_FOOD:
				case EffectType.INCREASE_LAND_RESOURCE:
				case EffectType.DECREASE_LAND_FOOD_TIME:
				case EffectType.DECREASE_LAND_RESOURCE_TIME:
				case EffectType.DECREASE_SEARCH_TIME:
					return PermilleRate.DEFAULT + powerUpData.INCREASE_GUILD_BUFF_PERCENT;

				default:
					return PermilleRate.DEFAULT;
			}
		}

		/// <summary>
		/// Per-mille multiplier for the activation rate; DEFAULT without power-up data.
		/// </summary>
		public static int GetSkillPowerUpSkillRate( ISkillPowerUpData powerUpData)
		{
			if (powerUpData == null)
				return PermilleRate.DEFAULT;

			return PermilleRate.DEFAULT + powerUpData.INCREASE_SKILL_RATE_PERCENT;
		}

		/// <summary>
		/// Table amount scaled by the power-up multiplier and truncated: with an increase of half
		/// of DEFAULT, 300 becomes 450.
		/// </summary>
		public static int GetSkillEffectBaseAmount(ISkillInfo skillInfo, int effectIndex)
		{
			EffectType type = skillInfo.GetEffectType(effectIndex);

			return ((int)(((long)skillInfo.GetEffectAmount(effectIndex) *
							GetSkillPowerUpRate(skillInfo.SkillPowerUpData, type)) / PermilleRate.DEFAULT));
		}

		/// <summary>
		/// Activation percent after power-up, truncated; with an increase of half of DEFAULT a base
		/// rate of 40 becomes 60. ProcessConditionalPassive compares it with a 0 to 99 draw.
		/// </summary>
		public static int CalculateSkillRate(ISkillInfo skillInfo)
		{
			return (skillInfo.GetSkillRate() * GetSkillPowerUpSkillRate(skillInfo.SkillPowerUpData)) / PermilleRate.DEFAULT;
		}

		/// <summary>
		/// ABSOLUTE returns the powered-up base amount unchanged. Otherwise SELF_ADDITIVE adds the
		/// attacker's stat, SELF_RELATIVE and TARGET_RELATIVE scale the attacker's or target's stat
		/// per-mille, and any other formula keeps the base amount. BUFF and DEBUFF read
		/// GetBaseStat, every other type GetCurrentStat.
		/// </summary>
		public static int CalculateSkillEffectAmount(ICombatInfo attacker, ICombatInfo target, ISkillInfo skillInfo, int effectIndex)
		{
			EffectType type = skillInfo.GetEffectType(effectIndex);

			int skillEffectAmount = GetSkillEffectBaseAmount(skillInfo, effectIndex);

			EffectFormulaType formulaType = skillInfo.GetEffectFormulaType(effectIndex);
			if (formulaType == EffectFormulaType.ABSOLUTE)
				return skillEffectAmount;

			StatType statType = skillInfo.GetBaseStatType(effectIndex);

			// 버프는 baseStat기준
			if (type == EffectType.BUFF || type == EffectType.DEBUFF)
			{
				if (formulaType == EffectFormulaType.SELF_ADDITIVE)
				{
					skillEffectAmount = attacker.GetBaseStat(statType) + skillEffectAmount;
				}
				else if (formulaType == EffectFormulaType.SELF_RELATIVE)
				{
					// A per-mille amount of half of DEFAULT on a base stat of 800 yields 400.
					skillEffectAmount = (int)(((long)attacker.GetBaseStat(statType) * skillEffectAmount) / PermilleRate.DEFAULT);
				}
				else if (formulaType == EffectFormulaType.TARGET_RELATIVE)
				{
					skillEffectAmount = (int)(((long)target.GetBaseStat(statType) * skillEffectAmount) / PermilleRate.DEFAULT);
				}

				return skillEffectAmount;
			}

			if (formulaType == EffectFormulaType.SELF_ADDITIVE)
			{
				skillEffectAmount = attacker.GetCurrentStat(statType) + skillEffectAmount;
			}
			else if (formulaType == EffectFormulaType.SELF_RELATIVE)
			{
				skillEffectAmount = (int)(((long)attacker.GetCurrentStat(statType) * skillEffectAmount) / PermilleRate.DEFAULT);
			}
			else if (formulaType == EffectFormulaType.TARGET_RELATIVE)
			{
				skillEffectAmount = (int)(((long)target.GetCurrentStat(statType) * skillEffectAmount) / PermilleRate.DEFAULT);
			}

			return skillEffectAmount;
		}

		/// <summary>
		/// True only for STUN, SLEEP, KNOCKBACK and KNOCKDOWN; SILENCE, NO_HEAL and TAUNT return
		/// false.
		/// </summary>
		public static bool IsDisabledEffectType(EffectType type)
		{
			switch (type)
			{
				case EffectType.STUN:
				case EffectType.SLEEP:
				case EffectType.KNOCKBACK:
				case EffectType.KNOCKDOWN:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Builds a new array on each call, so callers may modify it without affecting others.
		/// </summary>
		public static EffectType[] GetDispelBuffEffectTypes()
		{
			return new EffectType[]
			{
				EffectType.HEAL,
				EffectType.BUFF,
				EffectType.RUNE,
				EffectType.PROTECT,
				EffectType.INVINCIBLE
			};
		}

		/// <summary>
		/// Also returns a fresh array per call.
		/// </summary>
		public static EffectType[] GetDispelDebuffEffectTypes()
		{
			return new EffectType[]
			{
				EffectType.DAMAGE,
				EffectType.DAMAGE_BLEED,
				EffectType.DAMAGE_BURN,
				EffectType.DAMAGE_POISON,
				EffectType.DEBUFF,
				EffectType.STUN,
				EffectType.SLEEP,
				EffectType.SILENCE,
				EffectType.NO_HEAL,
				EffectType.KNOCKBACK,
				EffectType.KNOCKDOWN,
				EffectType.TAUNT
			};
		}

		/// <summary>
		/// INVINCIBLE is grouped under CC here though it sits in the buff dispel list; unlisted
		/// types such as INCREASE_EXP map to NONE.
		/// </summary>
		public static EffectCategory GetEffectCategory(EffectType type)
		{
			switch (type)
			{
				case EffectType.INSTANT_DAMAGE:
				case EffectType.DAMAGE:
				case EffectType.DAMAGE_BLEED:
				case EffectType.DAMAGE_BURN:
				case EffectType.DAMAGE_POISON:
					return EffectCategory.Damage;

				case EffectType.INSTANT_HEAL:
				case EffectType.HEAL:
					return EffectCategory.Heal;

				case EffectType.INSTANT_BUFF:
				case EffectType.BUFF:
				case EffectType.RUNE:
				case EffectType.PROTECT:
					return EffectCategory.Buff;

				case EffectType.DEBUFF:
					return EffectCategory.Debuff;

				case EffectType.STUN:
				case EffectType.SLEEP:
				case EffectType.SILENCE:
				case EffectType.NO_HEAL:
				case EffectType.KNOCKBACK:
				case EffectType.KNOCKDOWN:
				case EffectType.TAUNT:
				case EffectType.INVINCIBLE:
					return EffectCategory.CC;

				case EffectType.DISPEL_BUFF:
				case EffectType.DISPEL_DEBUFF:
				case EffectType.RESURRECT:
				case EffectType.SUMMON_PET:
				case EffectType.SPAWN_MONSTER:
				case EffectType.RESET_SKILL_COOL_TIME:
				case EffectType.TELEPORT:
					return EffectCategory.Etc;
			}

			return EffectCategory.NONE;
		}

		/// <summary>
		/// Rolls one hit's outcome in a fixed order: an INVINCIBLE target ends it with no roll,
		/// then critical, then block, evade and parry, else NORMAL. Each check is a 0 to 999 draw
		/// against a stat difference capped by the config, so draws stop at the first success. A
		/// sleeping, stunned or knocked-down target can still take a critical but never blocks,
		/// evades or parries, and only a shield bearer can block.
		/// </summary>
		static AttackResult GetAttackReseult(LinearRandom random, ICombatInfo attacker, ICombatInfo target, int add_CRI)
		{
			//INVINCIBLE
			if (target.IsCced(CcType.INVINCIBLE))
				return AttackResult.INVINCIBLE;

			//CRI
			bool ccSleep = target.IsCced(CcType.SLEEP);
			bool ccDown = ccSleep || target.IsCced(CcType.STUN) || target.IsCced(CcType.KNOCKDOWN);

			// CRI 250 minus CRI_RESISTANCE 50 plus add_CRI 0 gives 200, a 20% critical chance when
			// MaxCriStat is at least 200.
			if (CheckRandomStat(random, attacker.GetCurrentStat(StatType.CRI) - target.GetCurrentStat(StatType.CRI_RESISTANCE) + add_CRI, mCombatConfig.MaxCriStat))
			{
				return AttackResult.CRITICAL;
			}

			if ( !ccDown)
			{
				//BLK
				if (target.ShieldEquipped && CheckRandomStat(random, target.GetCurrentStat(StatType.BLK) - attacker.GetCurrentStat(StatType.ACC), mCombatConfig.MaxBlkStat))
				{
					return AttackResult.BLOCK;
				}

				//EVA
				if (CheckRandomStat(random, target.GetCurrentStat(StatType.EVA) - attacker.GetCurrentStat(StatType.ACC), mCombatConfig.MaxEvaStat))
				{
					return AttackResult.EVADE;
				}

				//PARRY
				if (CheckRandomStat(random, target.GetCurrentStat(StatType.PARRY) - attacker.GetCurrentStat(StatType.ACC), mCombatConfig.MaxParryStat))
				{
					return AttackResult.PARRY;
				}
			}

			return AttackResult.NORMAL;
		}

		/// <summary>
		/// Resolves one basic attack with the attacker's ATK as base damage and its CombatRandom.
		/// The outcome is rolled once up front and passed in, so CalculateDamageInternal does not
		/// roll it again; passives fire between that roll and the damage rolls on the same random,
		/// so reordering these steps shifts every later draw. Instant buffs on both sides are
		/// cleared at the end.
		/// </summary>
		public static CombatDamageResultData CalculateComboDamage(ICombatInfo attacker, ICombatInfo target, ClassAttribute attackerAttr,
			int damagePercent, bool firstActivation, BattleFieldType battleFieldType, int elapsedTick, object userObject = null)
		{
			attacker.TakeAffectSkillSnapShot(CalculateProcess.NORMAL);
			target.TakeAffectSkillSnapShot(CalculateProcess.NORMAL);

			LinearRandom random = attacker.CombatRandom;

			int startSeed = random.GetSeed();
			int seedUpdateCount = random.SeedUpdateCount;

			bool use_ATK_Rnd = true;

			AttackResult attackResult = GetAttackReseult(random, attacker, target, 0);
			ProcessDamageConditionalPassive(attacker, target, attackResult, firstActivation, battleFieldType, elapsedTick);

			int atk = attacker.GetCurrentStat(StatType.ATK);
			CombatDamageResultData result = CalculateDamageInternal(random, attacker, target, attackerAttr,
											atk, use_ATK_Rnd, 0, 0, damagePercent, attackResult, battleFieldType, userObject);

			result.FirstActivation = firstActivation;
			result.PrevSeedUpdateCount = seedUpdateCount;
			result.AttackStartSeed = startSeed;
			result.ProcessType = CalculateProcess.NORMAL;

			attacker.RemoveAllInstantBuff();
			target.RemoveAllInstantBuff();

			return result;
		}


		/// <summary>
		/// Looks up an applied effect on character whose type matches; callers treat null as none
		/// present.
		/// </summary>
		static BaseApplyEffectSkillInfo GetAffectedApplySkillInfo(ICombatInfo character, EffectType effectType)
		{
			return character.FindApplyEffectSkillInfo((BaseApplyEffectSkillInfo effect) =>
			{
				return effect.EffectType == effectType;
			});
		}

		/// <summary>
		/// Builds one hit's damage result. With PROTECT on the target, part of the damage is first
		/// resolved against the protector; the rest then goes through outcome multipliers, the
		/// no-defence roll, attack spread, attribute and class bonuses, defence and battlefield
		/// offset, and finally heal-by-damage for the attacker.
		/// </summary>
		static CombatDamageResultData CalculateDamageInternal(LinearRandom random, ICombatInfo attacker, ICombatInfo target, ClassAttribute attackerAttr,
			int damage, bool use_ATK_Rnd, int add_CRI, int add_NO_DEF_RATE, int damagePercent, AttackResult resultType, BattleFieldType battleFieldType, 
			object userObject = null, bool ignoreProtect = false)
		{
			if (!ignoreProtect)
			{
				//PROTECT
				//- 나 : 보호대상자가 받는료 전담
				//- 적 : 방어자가 받는피해를 실제로 담당
				BaseApplyEffectSkillInfo protect = GetAffectedApplySkillInfo(target, EffectType.PROTECT);
				if (protect != null)
				{
					// Amount is a percent of incoming damage: with 1000 damage and Amount 30 the
					// protector takes a 300 hit and the target continues with 700.
					int protectDamage = (int)((long)damage * protect.Amount / 100); //%피해감소
					// The protector's hit is forced to NORMAL and passes ignoreProtect, so
					// protection never chains; its draws come before the main hit's.
					CombatDamageResultData result = CalculateDamageInternal(random, attacker, protect.Caster, attackerAttr,
						protectDamage, use_ATK_Rnd, add_CRI, add_NO_DEF_RATE, damagePercent, AttackResult.NORMAL, battleFieldType, userObject, true);
					protect.Caster.ProcessProtectDamage(attacker, result);

					damage -= protectDamage;
				}
			}

			CombatDamageResultData damageResult = new CombatDamageResultData();

			damageResult.DamagePercent = damagePercent;
			damageResult.Type = resultType;
			damageResult.UserObject = userObject;

			long fullDamage = 100;
			long hitRate = 100;

			// Callers passing NONE get the outcome rolled here with add_CRI.
			if (damageResult.Type == AttackResult.NONE)
			{
				damageResult.Type = GetAttackReseult(random, attacker, target, add_CRI);
			}

			switch (damageResult.Type)
			{
				case AttackResult.CRITICAL:
					// Percent multipliers: a critical with CRI_DMG_RATE 50 deals 150%, a block 40%
					// and a parry 60%.
					fullDamage = 100 + attacker.GetCurrentStat(StatType.CRI_DMG_RATE);
					break;
				case AttackResult.BLOCK:
					hitRate = 40;
					break;
				case AttackResult.PARRY:
					hitRate = 60;
					break;
			}

			// Only outcomes at or above NORMAL in enum order deal damage; for the rest the result
			// carries just the percent, type and user object.
			if (damageResult.Type >= AttackResult.NORMAL)
			{
				NoDefResult noDefResult = NoDefResult.NONE;
				// NO_DEF
				if (damageResult.Type == AttackResult.NORMAL)
				{
					// Rolled only on NORMAL hits. One 0 to 999 draw serves both checks: with
					// NO_DEF_RATE 100 and target resistance 40, a draw of 30 gives NO_DEF_RESIST,
					// 70 gives NO_DEF and 150 gives NONE.
					int randomNoDef = random.Next(0, 1000);
					if (randomNoDef <= attacker.GetCurrentStat(StatType.NO_DEF_RATE) + add_NO_DEF_RATE)
					{
						noDefResult = NoDefResult.NO_DEF;

						if (randomNoDef <= target.GetCurrentStat(StatType.NO_DEF_RATE_RESISTANCE))
						{
							noDefResult = NoDefResult.NO_DEF_RESIST;
						}
					}
				}

				//ATK_Rnd
				long randomFactor = random.Next(100 - attacker.ATK_Rnd, 100 + attacker.ATK_Rnd + 1);

				// The spread draws uniformly from 100 - ATK_Rnd to 100 + ATK_Rnd inclusive, so
				// ATK_Rnd 10 scales damage by 90% to 110%.
				long damage_before_def_rnd = ((long)damage * randomFactor) / 100;
				// attrBonus sums the attacker's ATK bonus against the target's attribute, role,
				// class and race with the config's attribute matchup; defBonus is the target's DEF
				// bonus against the attacker.
				int attrBonus = attacker.GetBonusStat(StatType.ATK, target.Attribute, target.ClassRole, target.Class, target.Race) + mCombatConfig.GetAttributeBonus(attackerAttr, target.Attribute);
				int defBonus = target.GetBonusStat(StatType.DEF, attacker.Attribute, attacker.ClassRole, attacker.Class, attacker.Race);

				// Bonuses shift the percent directly: a block at 40 with attrBonus 20 and defBonus
				// 10 lands at 50%.
				long finalHitRate = hitRate + attrBonus - defBonus;

				// Damage 1000, spread 105, critical 150 and hitRate 100 give 1050, then 1575, then
				// 1575 before defence.
				int damageBeforeApplyDef = (int)(((damage_before_def_rnd * fullDamage) / 100 * finalHitRate) / 100);

				damageResult.FinalDamage = CalculateDamageAfterDef(damageBeforeApplyDef, attacker, target, noDefResult, target.GetCurrentStat(StatType.DEF),
									attacker.DEF_REQ, attacker.GetCurrentStat(StatType.DEF_PENETRATION), damagePercent, battleFieldType, out damageResult.DamageDefendedRate);

				damageResult.NoDefType = noDefResult;
				damageResult.AttributeBonusPercent = mCombatConfig.GetAttributeBonus(attackerAttr, target.Attribute);
				// Drawn on every damaging hit, so it also advances the random sequence.
				damageResult.StiffRandom = random.Next(0, PermilleRate.DEFAULT / 10);

				//적용 후 피해량에 의한 체력 힐
				int attackerhealByDamageRate = attacker.GetCurrentStat(StatType.HEAL_BY_DMG_RATE);
				if (attackerhealByDamageRate > 0.0f)
				{
					// HEAL_BY_DMG_RATE is a percent of final damage, at least 1 and capped at
					// missing HP: 500 damage at rate 10 heals 50, or 20 if only 20 HP are missing;
					// at full HP nothing happens.
					int healByDamageResult = (int)Math.Max(1, ((long)damageResult.FinalDamage * attackerhealByDamageRate / 100));
					int healAmount = Math.Min(attacker.GetCurrentStat(StatType.MAX_HP) - attacker.GetCurrentStat(StatType.CUR_HP), healByDamageResult);
					if (healAmount > 0)
					{
						attacker.ProcessHealByDamage(healAmount);
					}
				}
			}

			return damageResult;
		}

		/// <summary>
		/// Per-mille chance capped at maxCapValue: a stat of 700 with a cap of 500 succeeds half
		/// the time, and zero or below never does.
		/// </summary>
		static bool CheckRandomStat(LinearRandom pcRandom, int stat, int maxCapValue)
		{
			return pcRandom.Next(0, 1000) < Math.Min(stat, maxCapValue);
		}

		/// <summary>
		/// Unless the roll gave NO_DEF, the defended percent is DmgAbsorbRate times the whole
		/// square root of DEF, divided by DEF_REQ (at least 1), minus DEF_PENETRATION, clamped to 0
		/// to 90. DmgAbsorbRate 30, DEF 400, DEF_REQ 10 and penetration 15 give 45, leaving 55%;
		/// the battlefield offset and damagePercent follow, with a floor of 1. NO_DEF_RESIST takes
		/// full defence.
		/// </summary>
		public static int CalculateDamageAfterDef(int damage_before_def, ICombatInfo attacker, ICombatInfo target, NoDefResult noDef, 
			int DEF, int DEF_REQ, int DEF_PENETRATION, int damagePercent, BattleFieldType battleFieldType, out int defendedRate)
		{
			defendedRate = 0;
			if (noDef != NoDefResult.NO_DEF)
			{
				defendedRate = (mCombatConfig.DmgAbsorbRate * (int)Math.Sqrt(DEF)) / Math.Max(1, DEF_REQ) - DEF_PENETRATION;
				defendedRate = Math.Min(defendedRate, 90);
				if (defendedRate < 0) defendedRate = 0;
			}

			return (int)Math.Max(((long)CalculateDamageOffset(((long)damage_before_def * (100 - defendedRate)) / 100, attacker, target, battleFieldType) * damagePercent) / 100, 1L);
		}

		/// <summary>
		/// Only real-time PvP scales heals, by InstagePvpHealRdcPer percent; other fields return
		/// the amount unchanged.
		/// </summary>
		static int CalculateHealOffset(int healAmount, BattleFieldType battleFieldType)
		{
			switch (battleFieldType)
			{
				case BattleFieldType.REALTIME_PVP:
					return healAmount * mCombatConfig.InstagePvpHealRdcPer / 100;
			}
			return healAmount;
		}

		/// <summary>
		/// Scales damage for the battlefield and floors it at 1. NORMAL fields apply
		/// InstagePvpDmgRdcPer only when both sides pass Util.CheckPvPTarget; town battles and
		/// real-time PvP apply their reduction percent, then a per-mille factor of DEFAULT plus the
		/// attacker's attack stat minus the target's defence stat. Example: 1000 at a 50% reduction
		/// is 500, and a stat gap of a fifth of DEFAULT raises it to 600.
		/// </summary>
		static int CalculateDamageOffset(long damage, ICombatInfo attacker, ICombatInfo target, BattleFieldType battleFieldType)
		{
			switch (battleFieldType)
			{
				case BattleFieldType.NORMAL:
					// pvp damage offset
					if (Util.CheckPvPTarget(attacker.ObjectKey) && Util.CheckPvPTarget(target.ObjectKey))
					{
						damage = (damage * mCombatConfig.InstagePvpDmgRdcPer) / 100;
					}
					break;
				case BattleFieldType.TOWN_BATTLE:
					damage = (damage * mCombatConfig.TownBattleDmgRdcPer) / 100 *
						(PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.TOWNBATTLE_ATK) - target.GetCurrentStat(StatType.TOWNBATTLE_DEF)) / PermilleRate.DEFAULT;
					break;
				case BattleFieldType.REALTIME_PVP:
					damage = (damage * mCombatConfig.InstagePvpDmgRdcPer) / 100 *
						(PermilleRate.DEFAULT + attacker.GetCurrentStat(StatType.PVP_ATK) - target.GetCurrentStat(StatType.PVP_DEF)) / PermilleRate.DEFAULT;
					break;
				default:
					break;
			}
			return (int)Math.Max(damage, 1L);
		}
	}
}

/*
 * Combat state (ID 2) for party and enemy characters: each update picks one skill for the AI to
 * use next, and each late update decides whether to leave combat. OnUpdate first stops when a
 * player is not on full auto, when a usable non-burst skill is already reserved, or while healing,
 * dashing or casting a skill. Otherwise it sorts the owner's special skill and, if needed, its
 * five regular slots into always, resurrect, heal, buff and other groups. The first three groups
 * become heal tasks at once, while the buff and one random other skill are handed to the FSM as
 * reservations, which are cleared on exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAI_Combat : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 2;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		// A reserved signature skill survives entering combat; any other reservation, or none at
		// all, is wiped.
		SkillSlotInfo reservedSkillSlot = fsm.GetReservedSkillSlot();
		if (reservedSkillSlot != null)
		{
			if (reservedSkillSlot.GetSkillKind() != SkillKind.SIGNATURE)
			{
				fsm.ResetAllReservedSkillSlot();
			}
		}
		else
		{
			fsm.ResetAllReservedSkillSlot();
		}
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		bool isFullAuto = LevelController.Instance.AutoPlayLevel == AutoPlayLevel.FULL_AUTO;
		if (owner.Type == M2ObjectType.Player && !isFullAuto)
		{
			return;
		}
		SkillSlotInfo reservedSkillSlot = fsm.GetReservedSkillSlot();
		if (reservedSkillSlot != null)
		{
			// An available non-burst reservation is still waiting to fire, so no new choice is
			// made this update; a burst reservation or an unavailable one is replaced below.
			if (reservedSkillSlot.GetSkillKind() != SkillKind.BURST && reservedSkillSlot.IsAvailable())
			{
				return;
			}
		}
		TaskType currentTaskType = owner.TaskSystem.GetCurrentTaskType();
		if (currentTaskType == TaskType.HEAL_TARGET || TaskHelper.IsDashTask(currentTaskType))
		{
			return;
		}
		if (owner.MoveSystem.State == MoveState.Action)
		{
			if (owner.ActionSystem.State == ActionState.Skill || owner.ActionSystem.State == ActionState.SpecialSkill)
			{
				return;
			}
		}
		SkillSlotInfo alwaysSkillSlot = null;
		SkillSlotInfo resurrectSkillSlot = null;
		SkillSlotInfo healSkillSlot = null;
		SkillSlotInfo buffSkillSlot = null;
		// The list is a field reused on every update, so it must be emptied before this pass
		// refills it.
		this.mEtcSkillSlots.Clear();
		SkillSlotInfo specialSkillSlot = null;
		// Players use their burst skill only on full auto with full burst points, friends use
		// their burst on full auto, NPCs their signature on full auto, and enemy and break-in NPCs
		// their signature at all times.
		switch (owner.Type)
		{
		case M2ObjectType.Player:
			{
				if (!isFullAuto)
				{
					break;
				}
				M2Player m2Player = owner as M2Player;
				if (m2Player != null && m2Player.IsFullBurstPoint())
				{
					specialSkillSlot = owner.SkillSystem.GetBurstSkill();
				}
				break;
			}
		case M2ObjectType.Friend:
			if (!isFullAuto)
			{
				break;
			}
			specialSkillSlot = owner.SkillSystem.GetBurstSkill();
			break;
		case M2ObjectType.Npc:
			if (!isFullAuto)
			{
				break;
			}
			specialSkillSlot = owner.SkillSystem.GetSignatureSkill();
			break;
		case M2ObjectType.EnemyNpc:
		case M2ObjectType.BreakInNpc:
			specialSkillSlot = owner.SkillSystem.GetSignatureSkill();
			break;
		}
		if (specialSkillSlot != null && GCharacterHelper.CanAvailableSkillAI(owner, specialSkillSlot))
		{
			if (specialSkillSlot.AIType == SkillAIType.ALWAYS)
			{
				if (alwaysSkillSlot == null)
				{
					alwaysSkillSlot = specialSkillSlot;
				}
			}
			else if (specialSkillSlot.AIType == SkillAIType.RESURRECT)
			{
				if (resurrectSkillSlot == null)
				{
					resurrectSkillSlot = specialSkillSlot;
				}
			}
			else if (specialSkillSlot.AIType == SkillAIType.HEAL)
			{
				if (healSkillSlot == null)
				{
					healSkillSlot = specialSkillSlot;
				}
			}
			else if (specialSkillSlot.AIType == SkillAIType.BUFF)
			{
				if (buffSkillSlot == null)
				{
					buffSkillSlot = specialSkillSlot;
				}
			}
			else
			{
				this.mEtcSkillSlots.Add(specialSkillSlot);
			}
		}
		// A special skill that lands in the other group skips the regular slots, so it is the only
		// candidate for reservation this update.
		if (this.mEtcSkillSlots.Count <= 0)
		{
			for (int i = 0; i < 5; i++)
			{
				SkillSlotInfo skillSlot = owner.SkillSystem.GetSkillSlot(i);
				if (GCharacterHelper.CanAvailableSkillAI(owner, skillSlot))
				{
					if (skillSlot.AIType == SkillAIType.ALWAYS)
					{
						if (alwaysSkillSlot == null)
						{
							alwaysSkillSlot = skillSlot;
						}
					}
					else if (skillSlot.AIType == SkillAIType.RESURRECT)
					{
						if (resurrectSkillSlot == null)
						{
							resurrectSkillSlot = skillSlot;
						}
					}
					else if (skillSlot.AIType == SkillAIType.HEAL)
					{
						if (healSkillSlot == null)
						{
							healSkillSlot = skillSlot;
						}
						else if (healSkillSlot.TargetSearchType == SkillTargetType.Me && skillSlot.TargetSearchType != SkillTargetType.Me)
						{
							healSkillSlot = skillSlot;
						}
					}
					else if (skillSlot.AIType == SkillAIType.BUFF)
					{
						if (buffSkillSlot == null)
						{
							buffSkillSlot = skillSlot;
						}
					}
					else
					{
						this.mEtcSkillSlots.Add(skillSlot);
					}
				}
			}
		}
		// Priority is always, then resurrect, then heal; each of these adds a heal task on the
		// spot and ends the update without touching reservations.
		if (alwaysSkillSlot != null)
		{
			TaskHelper.AddHealTask(owner, owner, alwaysSkillSlot);
			return;
		}
		if (resurrectSkillSlot != null)
		{
			TaskHelper.AddHealTask(owner, owner, resurrectSkillSlot);
			return;
		}
		if (healSkillSlot != null)
		{
			if (healSkillSlot.TargetSearchType == SkillTargetType.Me)
			{
				TaskHelper.AddHealTask(owner, owner, healSkillSlot);
				return;
			}
			// If no heal target is found, the heal is skipped and control falls through to the
			// buff and other reservations.
			M2CombatCharacterBase healTarget = GCombatHelper.FindHealTarget(owner, healSkillSlot);
			if (healTarget != null)
			{
				TaskHelper.AddHealTask(owner, healTarget, healSkillSlot);
				return;
			}
		}
		fsm.SetReserveBuffSkill(buffSkillSlot);
		if (this.mEtcSkillSlots.Count > 0)
		{
			// Integer Random.Range excludes its upper bound, so with three slots the index is 0, 1
			// or 2, each equally likely.
			int index = UnityEngine.Random.Range(0, this.mEtcSkillSlots.Count);
			SkillSlotInfo reserveSkillSlot = this.mEtcSkillSlots[index];
			fsm.SetReserveSkill(reserveSkillSlot);
		}
		else
		{
			fsm.SetReserveSkill(null);
		}
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		// Checks run in priority order: a sent result packet switches to MANUAL, then death, then
		// an assemble command, and otherwise any task other than attacking or healing drops back
		// to IDLE.
		M2CombatCharacterBase owner = fsm.GetOwner();
		TaskType currentTaskType = owner.TaskSystem.GetCurrentTaskType();
		if (GBattleZoneHelper.SentResultPacket)
		{
			fsm.ChangeState(CharacterAIState.MANUAL);
		}
		else if (owner.IsDead)
		{
			fsm.ChangeState(CharacterAIState.DEATH);
		}
		else if (fsm.IsEnableAssembleCommand())
		{
			fsm.ChangeState(CharacterAIState.ASSEMBLE);
		}
		else if (currentTaskType != TaskType.ATTACK_TARGET && currentTaskType != TaskType.HEAL_TARGET)
		{
			fsm.ChangeState(CharacterAIState.IDLE);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
		fsm.ResetAllReservedSkillSlot();
	}

	private List<SkillSlotInfo> mEtcSkillSlots = new List<SkillSlotInfo>();
}

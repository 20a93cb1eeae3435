/*
 * Extension methods that answer combat AI questions for a character: whether it is melee or ranged
 * from its first combo attack, whether AI may use a skill, which heal skill to use, and whether it
 * can attack, move or harvest right now. IsHealCharacter relies on CanAvailableSkillAI and
 * GetAvailableSkillSlot, and CanHarvet builds on CanMove.
 */
using UnityEngine;
using SytaVia;

public static class GCharacterHelper {
    #region 전투 관련 함수
    /// <summary>
    /// 근접 캐릭터인지 확인한다.
    /// </summary>
    public static bool IsMeleeCharacter(this M2CombatCharacterBase owner) {
        // With no first combo attack description, both this and IsRangeCharacter return false.
        SkillFxDesc attackDesc = owner.ActionSystem.FirstComboAttackSkillFxDesc;
        return attackDesc != null && attackDesc.IsMelee;
    }
    /// <summary>
    /// 원거리 캐릭터인지 확인한다.
    /// </summary>
    public static bool IsRangeCharacter(this M2CombatCharacterBase owner) {
        SkillFxDesc attackDesc = owner.ActionSystem.FirstComboAttackSkillFxDesc;
        return attackDesc != null && !attackDesc.IsMelee;
    }

    /// <summary>
    /// 디자인 및 정책 상으로 사용할수 있는 AI 스킬인지 확인한다. 
    /// </summary>
    public static bool CanAvailableSkillAI(this M2CombatCharacterBase owner, SkillSlotInfo skillSlot) {
        // A null slot, a missing description, an unavailable slot or an exhausted AI use count
        // gives false. Resurrect skills need a dead summon of this owner. Heal skills with GENERAL
        // target search ask the slot itself, and other heal skills need FindHealTarget to find a
        // target. Every other AI type passes.
        if (skillSlot != null && skillSlot.SkillDesc != null && skillSlot.IsAvailable()) {
            if (!skillSlot.IsAvailableAICount()) {
                return false;
            }

            if (skillSlot.AIType == SkillAIType.RESURRECT) {
                if(!LevelController.Instance.SummonManager.HasDeadSummonCharacter(owner.ObjectKey))
                    return false;
            } else if (skillSlot.AIType == SkillAIType.HEAL) {
                if(skillSlot.TargetSearchType == SkillTargetType.GENERAL) {
                    if(!skillSlot.IsAvailableHeal(owner))
                        return false;
                // 아군체력확인해서 사용한다(최소사거리 검색 스킬)
                } else {
                    M2CombatCharacterBase target = GCombatHelper.FindHealTarget(owner, skillSlot);
                    if (target == null) {
                        return false;
                    }
                }
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// 현재 사용할 수 있는 여부를 반환한다.
    /// </summary>
    public static bool IsHealCharacter(this M2CombatCharacterBase owner, out SkillSlotInfo slot) {
        slot = null;
        // 기존 디자인과 다른 새로운 디자인으로 우선적으로 사용되던 스킬을 변경되어 추가한 전투휴무자동스킬
        if (GCombatHelper.IsAvailableAutoSignatureSkill(owner)) {

            // The burst skill is preferred and the signature skill is the fallback. Either one is
            // used only if it is a HEAL skill that passes CanAvailableSkillAI; otherwise the first
            // usable HEAL slot of the current group is taken.
            var skillSlot = owner.SkillSystem.GetBurstSkill();
            if (skillSlot == null) {
                skillSlot = owner.SkillSystem.GetSignatureSkill();
            }

            if (skillSlot != null && skillSlot.AIType == SkillAIType.HEAL && CanAvailableSkillAI(owner, skillSlot)) {
                slot = skillSlot;
                return true;
            }
        }

        var availableSkillSlot = GetAvailableSkillSlot(owner, SkillAIType.HEAL);
        if (availableSkillSlot != null) {
            slot = availableSkillSlot;
            return true;
        }

        return false;
    }

    public static SkillSlotInfo GetAvailableSkillSlot(this M2CombatCharacterBase owner, SkillAIType findAIType) {
        SkillSlotGroup group = owner.SkillSystem.CurrentSkillGroup;
        // Returns the first match in slot order and skips empty slots; returns null when there is
        // none. Usability is judged by CanAvailableSkill, not by the AI checks.
        for (int i = 0; i < group.Slot.Length; i++) {
            SkillSlotInfo skillSlotInfo = group.Slot[i];
            if (skillSlotInfo == null) {
                continue;
            }
            if (skillSlotInfo.AIType == findAIType) {
                if (owner.CanAvailableSkill(skillSlotInfo, false)) {
                    return skillSlotInfo;
                }
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// 캐릭터가 공격할 수 있는지 확인한다.(기본공격 콤보까지 고려함)
    /// </summary>
    public static bool CanAttack(this M2CombatCharacterBase owner) {
        // The checks run in order. Disabling crowd control, a movement system that refuses
        // actions, a combo still waiting for its next attack description, or any active global
        // animation speed caster each block the attack.
        if (owner.IsDisableCced()) {
            return false;
        }

        if (!owner.MoveSystem.CanAction) {
            return false;
        }

        // 콤보공격중이고 다음 스킬Desc가 없는경우 대기시켜놓는다.
        if (owner.ActionSystem.AvailableComboAttack && owner.ActionSystem.NextAttackSkillFxDesc == null) {
            return false;
        }

        // 마스터 AI 발동시 다른 Spawn들은 동작을 멈춘다.
        if (M2CombatCharacterBase.GlobalFxAnimationSpeedCaster != null) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 캐릭터가 이동할 수 있는지 확인한다.
    /// </summary>
    public static bool CanMove(this M2CharacterBase owner) {
        // Relies on enum order: any action state after Harvest, or any move state after Move,
        // blocks movement.
        if(owner.ActionSystem.State > ActionState.Harvest){
            return false;
        }

        if(owner.MoveSystem.State > MoveState.Move) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 캐릭터가 채집 동작을 시작할 수 있는지 확인한다.
    /// </summary>
    public static bool CanHarvet(this M2CharacterBase owner) {
        if(owner.CanMove() == false) {
            return false;
        }

        if(owner.ActionSystem.State > ActionState.Harvest) {
            return false;
        }

        return true;
    }
}

/*
 * Uses the heal task's skill on its target when the target is in range or the skill targets the
 * caster. It tries the skill on every update while the owner can act, and faces the target when
 * the skill fires.
 */
using UnityEngine;

public class BehaviorHealTarget : IBehavior {
  public Vector3 TargetingPosition = Vector3.zero;

  public BehaviorHealTarget() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.HEAL_TARGET;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.TaskSystem.GetCurrentTaskType() == TaskType.HEAL_TARGET) {
      if (owner.IsAttacking()) {
        return 70;
      }
      TaskHealTarget task = owner.TaskSystem.GetCurrentTask<TaskHealTarget>();
      SkillSlotInfo skillInfo = task.GetSkillSlotInfo();

      // Self-target skills return before IsInRange, so TargetingPosition keeps whatever the last
      // range check stored.
      if (skillInfo.TargetSearchType == SkillTargetType.Self) {
        return 70;
      }

      float heroScaleFactor = owner.ScaleFactor;

      float range = 1.5f * heroScaleFactor;

      if (skillInfo != null && skillInfo.SkillDesc != null) {
        float rangeRatio = 0.8f;

        // Heal AI skills need the target within half the skill range, other skills within 80
        // percent. For example, range 6 gives 3 for a heal.
        if (skillInfo.AIType == SkillAIType.HEAL) {
          rangeRatio = 0.5f;
        }

        range = skillInfo.SkillDesc.GetRange(heroScaleFactor, 0.0f) * rangeRatio;
      }

      if (task.TargetObject.IsInRange(owner, range, out TargetingPosition)) {
        return 70;
      }
    }
    return 0;
  }

  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    owner.DisableCasting();
  }

  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
    TaskHealTarget task = owner.TaskSystem.GetCurrentTask<TaskHealTarget>();
    if (owner.MoveSystem.CanAction) {
      SkillSlotInfo skillInfo = task.GetSkillSlotInfo();
      // Facing happens only after a successful use. TargetingPosition set to zero means face the
      // target transform.
      if (skillInfo.TryUseSkill()) {
        if (TargetingPosition == Vector3.zero) {
          owner.LookAt(task.TargetObject.Tm);
        } else {
          owner.LookAt(TargetingPosition);
        }
      }
    }
  }

  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
  }
}

/*
 * Runs a combat character's attack while its current task is an attack task. The score method
 * decides whether the target is close enough and stores the aim point in TargetingPosition. The
 * update method then uses that point to start casts, fire instant skills or make basic attacks. A
 * pending cast is tracked in mCastingSkillSlotInfo across frames and is finished or cancelled in
 * update and exit. mEncounterStartTime marks when an encounter began. It is kept when the behavior
 * switches to attack, heal, disable or move.
 */
using M2;
public class BehaviorAttackTarget : IBehavior {
  /// <summary>
  /// Non-null while a skill with a casting time is in progress. It is cleared when the cast is
  /// used, when it is interrupted, or when the behavior exits.
  /// </summary>
  SkillSlotInfo mCastingSkillSlotInfo;
  public UnityEngine.Vector3 TargetingPosition = UnityEngine.Vector3.zero;
  /// <summary>
  /// This field is compared with UnityEngine.Time.time, while mCastingEndTime is compared with
  /// LevelController's elapsed time. Each must be set from the same clock it is read against.
  /// </summary>
  M2Float mNextAvailableAttackTime = 0.0f;
  M2Float mCastingEndTime = 0.0f;
  /// <summary>
  /// Zero means no encounter is running; OnEnterBehavior stamps a new start time.
  /// </summary>
  M2Float mEncounterStartTime = 0.0f;

  public BehaviorAttackTarget() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.ATTACK_TARGET;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    bool optimize = true;
    // A pending cast scores 60 whatever the current range.
    if (mCastingSkillSlotInfo != null) {
      return 60;
    }
    if (owner.TaskSystem.GetCurrentTaskType() == TaskType.ATTACK_TARGET) {
      if (owner.IsAttacking()) {
        return 60;
      }

      var lastBehaviourType = owner.BehaviorSystem.GetCurrentBehaviorType();
      float attackRange = owner.ScaleFactor;
      float madeRange = 1.5f;
      bool melee = false;
      bool teleport = false;

      // Without combo attacks, the fallback range widens from 1.5 to the AI sight range.
      if (!owner.ActionSystem.AvailableComboAttack) {
        madeRange = owner.AISystem.SightRange;
      }

      var task = owner.TaskSystem.GetCurrentTask() as TaskAttackTarget;

      // Treat skillInfo as priority
      var skillInfo = task.GetReserverdSkillSlot();
      if (skillInfo == null) {
        skillInfo = owner.AISystem.GetReservedSkillSlot();
      }

      // The skill range is cut to 80 percent, so a skill with range 5 needs the target within 4.
      if (skillInfo != null && skillInfo.AIType == SkillAIType.ATK && skillInfo.SkillDesc != null) {
        melee = !skillInfo.SkillDesc.IsMelee;
        teleport = skillInfo.SkillDesc.IsHomingAttack == optimize;

        var moveDstDistance = owner.AnimSystem.GetAnimationMoveDistance(skillInfo.SkillDesc.Data.MotionName);

        madeRange = skillInfo.SkillDesc.GetRange(attackRange, moveDstDistance) * 0.8f;
      } else {
        var skillFxDesc = owner.ActionSystem.NextAttackSkillFxDesc;
        if (skillFxDesc == null) {
          skillFxDesc = owner.ActionSystem.FirstComboAttackSkillFxDesc;
        }

        if (skillFxDesc != null) {
          var moveDstDistance = owner.AnimSystem.GetAnimationMoveDistance(skillFxDesc.Data.MotionName);
          var range = skillFxDesc.GetRange(attackRange, moveDstDistance);

          // A smaller combo range never lowers madeRange. When the action state is None, the
          // margin is 0.9 if this behavior already ran and 0.8 otherwise. For example, a range of
          // 5 lets an ongoing attack go on up to 4.5 but starts one only within 4.
          if (range > madeRange) {
            madeRange = range;

            if (owner.ActionSystem.State == ActionState.None) {
              if (lastBehaviourType == BehaviorType.ATTACK_TARGET) {
                madeRange *= 0.9f;
              } else {
                madeRange *= 0.8f;
              }
            }
          }

          melee = !skillFxDesc.IsMelee;
          teleport = skillFxDesc.IsHomingAttack == optimize;
        }
      }

      // melee is true when the desc is not melee. The height check applies only to such attacks,
      // only for a movable owner and only when the attack does not home.
      bool isCheckingHeight = !owner.IsStaticCharacter && !teleport && melee == optimize;

      if (isCheckingHeight && GCombatHelper.CheckRangeAttackHeight(owner, task.TargetObject) == false) {
        return 0;
      }

      // IsInRange also fills TargetingPosition, which the update method aims at; zero there means
      // aim at the target transform.
      if (task.TargetObject.IsInRange(owner, madeRange, out TargetingPosition)) {
        return 60;
      }
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    if (prevBehavior != null &&
        prevBehavior.Type == Type) {
      return;
    }

    // The start time is set only once per encounter; re-entry during one keeps the first stamp.
    if (mEncounterStartTime <= 0f) {
      mEncounterStartTime = UnityEngine.Time.time;
    }

    owner.StopMove(true);
    owner.DisableCasting();
    mCastingSkillSlotInfo = null;

    // Drops any wait longer than one full attack delay. For example, next time 20, now 10 and
    // delay 2 gives 20 > 12, so the next attack is allowed at once.
    if (mNextAvailableAttackTime > UnityEngine.Time.time + owner.Stat.ATK_DELAY) {
      mNextAvailableAttackTime = 0f;
    }
  }

  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
    bool updateLastCommandTime = false;
    if (mCastingSkillSlotInfo != null) {

      // The cast ended without the skill being used, so the skill still gets its cooldown and its
      // reservation is released.
      if (owner.IsCastingSkill() == false) {

        if (mCastingSkillSlotInfo.IsAvailable()) {
          mCastingSkillSlotInfo.StartCoolTime();
        }

        owner.AISystem.ResetReservedSkillSlot(mCastingSkillSlotInfo);
        mCastingSkillSlotInfo = null;
      }

      else if (mCastingEndTime <= LevelController.Instance.ElapasedTime) {
        // If the skill cannot be used yet, the cast stays pending and is tried again on the next
        // update.
        if (owner.MoveSystem.CanAction && mCastingSkillSlotInfo.TryUseSkill()) {
          owner.AISystem.ResetReservedSkillSlot(mCastingSkillSlotInfo);
          mCastingSkillSlotInfo = null;

          owner.DisableCasting();
          mNextAvailableAttackTime = UnityEngine.Time.time + owner.Stat.ATK_DELAY;
          updateLastCommandTime = true;
        }
      }
    } else if (mNextAvailableAttackTime <= UnityEngine.Time.time) {
      if (owner.MoveSystem.CanAction == false)
        return;

      var task = owner.TaskSystem.GetCurrentTask<TaskAttackTarget>();
      if (task == null)
        return;
      // Silence skips skill selection but still allows the basic attack below. The task's
      // reservation comes before the buff reservation, which comes before the AI's general
      // reservation.
      if (owner.IsCced(SytaVia.CcType.SILENCE) == false) {
        var skillInfo = task.GetReserverdSkillSlot();
        if (skillInfo == null) {
          skillInfo = owner.AISystem.GetReservedBuffSkillSlot();
          if (skillInfo == null) {
            skillInfo = owner.AISystem.GetReservedSkillSlot();
          }
        }
        if (skillInfo != null) {
          M2Float castingTime = skillInfo.GetCastingTime();
          if (castingTime > 0) {
            if (TargetingPosition == UnityEngine.Vector3.zero) {
              owner.LookAt(task.TargetObject.Tm);
            } else {
              owner.LookAt(TargetingPosition);
            }

            // Returns without a basic attack; the skill fires later from the casting branch once
            // mCastingEndTime has passed.
            owner.EnableCasting(skillInfo);
            mCastingEndTime = LevelController.Instance.ElapasedTime + castingTime;
            mCastingSkillSlotInfo = skillInfo;
            return;
          } else {
            var usedSkill = skillInfo.TryUseSkill();
            if (usedSkill) {
              owner.AISystem.ResetReservedSkillSlot(skillInfo);

              if (TargetingPosition == UnityEngine.Vector3.zero) {
                owner.LookAt(task.TargetObject.Tm);
              } else {
                owner.LookAt(TargetingPosition);
              }

              mNextAvailableAttackTime = UnityEngine.Time.time + owner.Stat.ATK_DELAY;
              updateLastCommandTime = true;
            }
          }
        }
      }

      // This still runs after an instant skill succeeded in the same update, subject to CanAttack.
      if (GCharacterHelper.CanAttack(owner)) {
        if (TargetingPosition == UnityEngine.Vector3.zero) {
          owner.Attack(task.TargetObject.Tm);
        } else {
          owner.Attack(TargetingPosition);
        }
        mNextAvailableAttackTime = UnityEngine.Time.time + owner.Stat.ATK_DELAY;
        updateLastCommandTime = true;
      }
    }

    if (updateLastCommandTime) {
      bool optimize = false;
      switch (owner.Type) {
        case global::M2ObjectType.CombatTownBuilding:
        case global::M2ObjectType.CombatGuardTower:
        case global::M2ObjectType.Monster:
        case global::M2ObjectType.Pet: {
          optimize = true;
          break;
        }
      }
      // For these owner types, monster skill AI is switched on after a command. The exception is a
      // goal object within 3 seconds of the encounter start. For example, with a start at 10, an
      // attack at 12 leaves it off and one at 13.5 turns it on.
      if (optimize) {
        if (LevelController.Instance.IsGoalObject(owner.ObjectKey) == false ||
            (mEncounterStartTime + 3f) < UnityEngine.Time.time) {
          owner.AISystem.SetEnableMonsterSkillAI(true);
        }
      }
    }
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
    // A null nextBehavior falls through to the cleanup below.
    if (nextBehavior != null && nextBehavior.Type == Type) {
      return;
    }
    // An unfinished cast is cancelled: the skill gets its cooldown and its reservation is
    // released, as on the interrupted-cast path in OnUpdateBehavior.
    if (mCastingSkillSlotInfo != null) {
      if (mCastingSkillSlotInfo.IsAvailable()) {
        mCastingSkillSlotInfo.StartCoolTime();
      }

      owner.AISystem.ResetReservedSkillSlot(mCastingSkillSlotInfo);
      mCastingSkillSlotInfo = null;
    }

    if (nextBehavior != null &&
        (nextBehavior.Type == BehaviorType.ATTACK_TARGET ||
        nextBehavior.Type == BehaviorType.HEAL_TARGET ||
        nextBehavior.Type == BehaviorType.DISABLE_ACITON ||
        nextBehavior.Type == BehaviorType.MOVE_TARGET)) {
      // Keep Encouter
    } else {
      // Any other next behavior, or none, ends the encounter, so the next OnEnterBehavior stamps a
      // new start time.
      mEncounterStartTime = 0;
    }
  }
}

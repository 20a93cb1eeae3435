/*
 * Static helpers that classify the owner's current task type and queue task chains. The TaskType
 * checks nest: dash covers DASH_TARGET, ATTACK_ONCE and SKILL_ONCE, attack-target adds
 * ATTACK_TARGET, and target adds HEAL_TARGET. Every Add method that takes a fixed target queues
 * its tasks on the owner's TaskSystem and then calls ForceUpdateBehavior. AddAutoTargetSkillTask
 * decides whether an automatic skill first needs a task to close the distance to its target.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 AI,TASK 시스템을 보조하는 헬퍼 클래스.
/// </summary>
public static class TaskHelper
{
    public static ICombatable GetTaskTarget(M2CombatCharacterBase owner)
    {
        if (IsTargetTask(owner))
        {
            return ((owner.TaskSystem.GetCurrentTask() as ITaskTarget).TargetObject);
        }

        return null;
    }

    public static M2Gathering GetGatheringTarget(M2CombatCharacterBase owner)
    {
        if (IsHarvestTask(owner))
        {
            return (owner.TaskSystem.GetCurrentTask<TaskHarvest>().TargetObject);
        }

        return null;
    }

    public static bool IsAttackTargetTask(M2CombatCharacterBase owner)
    {
        return (IsAttackTargetTask(owner.TaskSystem.GetCurrentTaskType()));
    }

    public static bool IsAttackTargetTask(this TaskType taskType)
    {
        return (taskType == TaskType.ATTACK_TARGET || IsDashTask(taskType));
    }

    public static bool IsForcedTargetTask(M2CombatCharacterBase owner)
    {
        if (IsTargetTask(owner))
        {
            return ((owner.TaskSystem.GetCurrentTask() as ITaskTarget).ForcedTask);
        }

        return false;
    }

    /// <summary>
    /// 지정된 대상이 TargetTask 인지 체크.
    /// </summary>
    public static bool IsTargetTask(ICombatable owner)
    {
        // Returns false for null and for combatables that are not characters, because only a
        // character has a TaskSystem to inspect.
        if (owner == null)
        {
            return (false);
        }

        var combatableCharcter = owner as M2CombatCharacterBase;
        if (combatableCharcter == null)
        {
            return (false);
        }

        return (IsTargetTask(combatableCharcter));
    }

    public static bool IsTargetTask(M2CombatCharacterBase owner)
    {
        return (IsTargetTask(owner.TaskSystem.GetCurrentTaskType()));
    }

    public static bool IsTargetTask(this TaskType taskType)
    {
        return (taskType == TaskType.HEAL_TARGET || IsAttackTargetTask(taskType));
    }

    public static bool IsDashTask(M2CombatCharacterBase owner)
    {
        var tastType = owner.TaskSystem.GetCurrentTaskType();
        return IsDashTask(tastType);
    }

    public static bool IsDashTask(this TaskType taskType)
    {
        return (taskType == TaskType.DASH_TARGET || taskType == TaskType.ATTACK_ONCE || taskType == TaskType.SKILL_ONCE);
    }

    public static bool IsHarvestTask(M2CombatCharacterBase owner)
    {
        var taskType = owner.TaskSystem.GetCurrentTaskType();
        return (taskType == TaskType.HARVEST);
    }

    /// <summary>
    /// 수동 타겟 공격.
    /// </summary>
    public static void AddAttackTask(M2CombatCharacterBase owner, ICombatable target)
    {
        owner.TaskSystem.AddTask(new TaskAttackTarget(target), true);
        owner.BehaviorSystem.ForceUpdateBehavior();
    }

    /// <summary>
    /// 수동 타겟 대쉬 & 공격.
    /// </summary>
    public static void AddDashAttackTask(M2CombatCharacterBase owner, ICombatable target)
    {
        // Queues a dash to the target, then a single attack. In auto mode a lasting attack-target
        // task follows, while in manual mode the chain ends after the one attack.
        owner.TaskSystem.AddTask(new TaskDashTarget(target, true), true);
        owner.TaskSystem.AddTask(new TaskAttackOnce(target), false);
        if (owner.AISystem.IsManualMode() == false)
        {
            // 오토모드에서만 처리.
            owner.TaskSystem.AddTask(new TaskAttackTarget(target), false);
        }
        owner.BehaviorSystem.ForceUpdateBehavior();
    }

    /// <summary>
    /// 수동 타겟 대쉬 & 스킬 지정.
    /// </summary>
    public static void AddDashSkillTask(M2CombatCharacterBase owner, ICombatable target, int slotIndex)
    {
        // This is the same chain as AddDashAttackTask, except the one-shot step fires the skill in
        // slotIndex and the dash task is built with false instead of true.
        owner.TaskSystem.AddTask(new TaskDashTarget(target, false), true);
        owner.TaskSystem.AddTask(new TaskSkillOnce(target, slotIndex), false);
        if (owner.AISystem.IsManualMode() == false)
        {
            // 오토모드에서만 처리.
            owner.TaskSystem.AddTask(new TaskAttackTarget(target), false);
        }
        owner.BehaviorSystem.ForceUpdateBehavior();
    }

    /// <summary>
    /// 수동 타겟 획득
    /// </summary>
    public static void AddHarvestTask(M2CombatCharacterBase owner, M2Gathering target)
    {
        owner.TaskSystem.AddTask(new TaskHarvest(owner, target), true);
        owner.BehaviorSystem.ForceUpdateBehavior();
    }

    /// <summary>
    /// 회복 TASK.
    /// </summary>
    public static void AddHealTask(M2CombatCharacterBase owner, ICombatable target, SkillSlotInfo slotInfo)
    {
        owner.TaskSystem.AddTask(new TaskHealTarget(target, slotInfo), true);
        owner.BehaviorSystem.ForceUpdateBehavior();
    }

    /// <summary>
    /// 스킬 사용가능 TASK를 부여.
    /// </summary>
    public static bool AddAutoTargetSkillTask(M2CombatCharacterBase owner, SkillSlotInfo skillInfo)
    {
        // The AI counts as idle when LastNoUpdateFrameCount is the current or previous frame. For
        // example, at frame 100 a stored 99 returns false, while 98 lets the method continue.
        if (owner.AISystem.LastNoUpdateFrameCount + 1 >= Time.frameCount)
        {
            // AI가 동작하지않은 상태.
            return false;
        }

        // A skill with no target search type never gets a task.
        if (skillInfo.TargetSearchType == SkillTargetType.NONE)
        {
            return (false);
        }

        switch (skillInfo.AIType)
        {
            case SkillAIType.ATK:
            {
                // If no target is found here, the case breaks and the method returns false.
                var target = GCombatHelper.FindNearestTarget(owner, 15.0f, AITargetChangeType.CLOSEST_TARGET, false);
                if (target != null)
                {
                    var skillRange = skillInfo.SkillDesc.GetRange(owner);
                    var distSq = ((target.Tm.position - owner.Tm.position).sqrMagnitude);

                    // Squared distances are compared to avoid a square root. For example, range 3
                    // with a target 4 units away gives 16 > 9, so an attack task carrying the
                    // skill is added; a target already in range gets no task and false.
                    if (distSq <= (skillRange * skillRange))
                    {
                        // 이미 사거리에 있는 경우
                        return false;
                    }

                    // 공격 Task 후 거리가 도달하면 스킬 수행.
                    owner.TaskSystem.AddTask(new TaskAttackTarget(target, skillInfo), true);

                    return (true);
                }
            }
            break;

            case SkillAIType.BUFF:
            case SkillAIType.HEAL:
            case SkillAIType.RESURRECT:
            {
                // 15랑은 별개로 아군 회복 가능 반경은 15.0f으로 고정됨. 
                var target = GCombatHelper.FindHealTarget(owner, skillInfo);
                // The owner itself never gets a heal chase task.
                if (target != null && target != owner)
                {
                    // For example, a target 16 units away gives 256 > 225 and is skipped even
                    // though FindHealTarget returned it.
                    var distSq = Vector3.SqrMagnitude(target.Tm.position - owner.Tm.position);
                    if (distSq > 225.0f) // 15.0f * 15.0f
                    {
                        return false;
                    }

                    var skillRange = skillInfo.SkillDesc.GetRange(owner);
                    if (distSq <= (skillRange * skillRange))
                    {
                        // 이미 사거리에 있는 경우
                        return false;
                    }

                    // 회복 task 후 거리가 도달하면 스킬 수행.
                    owner.TaskSystem.AddTask(new TaskHealTarget(target, skillInfo, true), true);

                    return (true);
                }
            }
            break;
        }

        // Reached when no target was found or the AI type matches no case.
        return false;
    }

}

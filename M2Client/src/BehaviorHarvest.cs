/*
 * Makes a character harvest while its task is a harvest task and it stands within gathering range.
 * After an approach move, entering may place the character back toward the edge of range. It then
 * starts the harvest and turns avoidance off. Exit cancels the harvest action and restores
 * avoidance.
 */
using UnityEngine;

public class BehaviorHarvest : IBehavior {
  public BehaviorHarvest() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.HARVEST;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.TaskSystem.GetCurrentTaskType() == TaskType.HARVEST) {
      if (!GCharacterHelper.CanHarvet(owner)) {
        return 0;
      }

      var task = owner.TaskSystem.GetCurrentTask<TaskHarvest>();
      float gatheringRangeSq = task.TargetObject.GatheringRangeSq;
      float dstSq = (task.TargetObject.Tm.position - owner.Tm.position).sqrMagnitude;

      if (dstSq <= gatheringRangeSq) {
        return 60;
      }

      // An ongoing harvest allows 0.2 extra on the squared range. For example, range 2 needs a
      // squared distance of 4 to start but allows 4.2, about 2.05 in distance, to continue.
      if (owner.ActionSystem.State == ActionState.Harvest) {
        if (dstSq <= gatheringRangeSq + 0.2f) {
          return 60;
        }
      }
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    var task = owner.TaskSystem.GetCurrentTask<TaskHarvest>();

    // prevBehavior is dereferenced here, so entering requires a previous behavior.
    if (prevBehavior.Type == BehaviorType.MOVE_HARVEST) {

      float dstXZ = VectorUtil.DistanceXZ(task.TargetObject.Tm.position, owner.Tm.position);
      // This applies only when the last move position was outside 80 percent of the range and the
      // owner is now inside it. The owner is then placed along its approach direction at
      // GatheringRange times min(lastDistanceXZ, 0.9). For example, range 2 and a last distance of
      // 1.7 put it 1.8 from the target.
      if (dstXZ < task.TargetObject.GatheringRange * 0.8f) {

        BehaviorMoveHarvest behaviorMoveHarvest = prevBehavior as BehaviorMoveHarvest;
        float lastDistanceXZ = VectorUtil.DistanceXZ(task.TargetObject.Tm.position, behaviorMoveHarvest.LastPosition);
        if (lastDistanceXZ >= task.TargetObject.GatheringRange * 0.8f) {
          Vector3 dirVector;
          // Within 0.1 of the target, the owner-to-target vector is too short to give a direction,
          // so the last move position gives it instead.
          if (dstXZ > 0.1f) {
            dirVector = owner.Tm.position -
                        task.TargetObject.Tm.position;
          } else {
            dirVector = behaviorMoveHarvest.LastPosition -
                        task.TargetObject.Tm.position;
          }
          if (VectorUtil.IsZero(dirVector) == false) {
            owner.Tm.position = task.TargetObject.Tm.position +
                                VectorUtil.ToVec3XZ(dirVector).normalized *
                                task.TargetObject.GatheringRange * Mathf.Min(lastDistanceXZ, 0.9f);
          }
        }
      }
    }
    owner.TryHarvest(task.TargetObject);

    UIBalloonDialog.ShowBalloonDialog(owner.BalloonDialog, UIBalloonDialog.EventType.Gathering);
    owner.MoveSystem.SetEnableAvoidance(false);
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
    owner.ActionSystem.CancelAction(ActionState.Harvest);
    owner.MoveSystem.SetEnableAvoidance(true);
  }
}

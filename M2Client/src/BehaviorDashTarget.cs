/*
 * Dashes a character at its target while the current task is a dash task. Entering aims, turns
 * avoidance off and starts the dash animation and effect. Each update then moves the character
 * forward, and exit turns avoidance back on.
 */
using UnityEngine;

public class BehaviorDashTarget : IBehavior {
  public Vector3 TargetingPosition = Vector3.zero;

  public BehaviorDashTarget() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.DASH_TARGET;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.TaskSystem.GetCurrentTaskType() == TaskType.DASH_TARGET) {
      return 70;
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    var task = owner.TaskSystem.GetCurrentTask<TaskDashTarget>();

    // The in-range result is ignored. The call only fills TargetingPosition, where zero means aim
    // at the target transform.
    task.TargetObject.IsInRange(owner, 8f, out TargetingPosition);

    if (TargetingPosition == Vector3.zero) {
      owner.LookAt(task.TargetObject.Tm);
    } else {
      owner.LookAt(TargetingPosition);
    }

    owner.MoveSystem.SetEnableAvoidance(false);
    owner.AnimSystem.SetDash();

    Fx fx = Fx.CreateAndPlay("ETC_FX@COM_DASH_G1", owner.Tm, FxUsage.StageEtc);

    fx.PositionOffset = new Vector3(0, 0, 0);
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
    var task = owner.TaskSystem.GetCurrentTask<TaskDashTarget>();
    if (TargetingPosition == Vector3.zero) {
      owner.LookAt(task.TargetObject.Tm);
    } else {
      owner.LookAt(TargetingPosition);
    }
    // Facing is set first so that forward points at the target. The step is 15 units per second,
    // scaled by frame time.
    owner.MoveSystem.Agent.Move(owner.Tm.forward * 15.0f * UnityEngine.Time.deltaTime);
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
    owner.MoveSystem.SetEnableAvoidance(true);
  }
}

/*
 * Moves a movable character along its AI path task. It refreshes the destination from the path
 * every 0.1 seconds and shows a move balloon every 3 seconds.
 */
using UnityEngine;


public class BehaviorMoveAIPath : IBehavior {
  private float mNextRepathTime = 0.0f;
  /// <summary>
  /// Not reset on entry, so the balloon interval carries over from one path move to the next.
  /// </summary>
  float mBalloonTimer = 0;
  float mBalloonDelay = 3f;
  public BehaviorMoveAIPath() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.MOVE_AI_PATH;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.IsStaticCharacter) {
      return 0;
    }
    if (owner.TaskSystem.GetCurrentTaskType() == TaskType.MOVE_AI_PATH) {
      return 50;
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    // Resetting to 0 makes the first update set a destination at once.
    mNextRepathTime = 0.0f;
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
    if (mBalloonTimer >= mBalloonDelay) {
      UIBalloonDialog.ShowBalloonDialog(owner.BalloonDialog, UIBalloonDialog.EventType.Move);
      mBalloonTimer = 0;
    } else {
      mBalloonTimer += Time.deltaTime;
    }

    if (mNextRepathTime < Time.timeSinceLevelLoad) {
      TaskMoveAIPath task = owner.TaskSystem.GetCurrentTask<TaskMoveAIPath>();
      owner.SetDestination(task.PathInfo.GetPosition());
      mNextRepathTime = Time.timeSinceLevelLoad + 0.1f;
    }
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
    // Stops movement only when the next behavior is a different instance.
    if (nextBehavior != this) {
      owner.StopMove(false);
    }
  }
}

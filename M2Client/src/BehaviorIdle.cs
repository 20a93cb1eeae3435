/// <summary>
/// Fallback behavior: it always scores 5, below every nonzero score the other behaviors here
/// return, and does nothing on enter, update or exit.
/// </summary>
public class BehaviorIdle : IBehavior {
  public BehaviorIdle() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.IDLE;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    return 5;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
  }
}

/// <summary>
/// Scores 100 whenever the owner is dead, above the 90, 70, 60, 50 and 5 that the other behaviors
/// here return. Entering shows the death balloon dialog; update and exit do nothing.
/// </summary>
public class BehaviorDeath : IBehavior {
  public BehaviorDeath() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.DEATH;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.IsDead) {
      return 100;
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
    UIBalloonDialog.ShowBalloonDialog(owner.BalloonDialog, UIBalloonDialog.EventType.Me_Die);
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
  }
}

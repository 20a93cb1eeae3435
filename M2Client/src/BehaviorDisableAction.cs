/*
 * Scores 90 while the owner is under a disabling crowd control or its knockdown stand-up animation
 * is playing. Every handler is empty, so the character takes no action while this behavior runs.
 */
using UnityEngine;

public class BehaviorDisableAction : IBehavior {
  public BehaviorDisableAction() { }
  public override BehaviorType Type {
    get {
      return BehaviorType.DISABLE_ACITON;
    }
  }
  public override int GetBehaviorPoint(M2CombatCharacterBase owner) {
    if (owner.IsDisableCced()) {
      return 90;
    }
    if (owner.AnimSystem.IsPlayingKnockdownStandAnimation()) {
      return 90;
    }
    return 0;
  }
  public override void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior) {
  }
  public override void OnUpdateBehavior(M2CombatCharacterBase owner) {
  }
  public override void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior) {
  }
}

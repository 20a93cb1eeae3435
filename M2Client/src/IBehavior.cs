/*
 * Contract for one selectable behavior: it scores itself for an owner and receives enter,
 * per-frame update and exit calls.
 */
using UnityEngine;

public abstract class IBehavior
{
	public abstract BehaviorType Type { get; }

	public abstract int GetBehaviorPoint(M2CombatCharacterBase owner);
	public abstract void OnEnterBehavior(M2CombatCharacterBase owner, IBehavior prevBehavior);
	public abstract void OnUpdateBehavior(M2CombatCharacterBase owner);
	public abstract void OnExitBehavior(M2CombatCharacterBase owner, IBehavior nextBehavior);
}

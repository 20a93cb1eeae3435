/*
 * Despawn state (ID 6): on entry plays a warp-end effect at the owner's mid-height and clears its
 * tasks, and each late update despawns the character; while it is harvesting, both the task
 * clearing and the despawn wait.
 */
using UnityEngine;

public class CharacterAI_Despawn : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 6;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		// Half the character's height above its transform puts the effect around the body's
		// middle.
		Vector3 position = owner.Tm.position + Vector3.up * owner.Height * 0.5f;
		Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_end", position, FxUsage.StageEtc);
		if (owner.ActionSystem.State != ActionState.Harvest)
		{
			owner.TaskSystem.ClearAllTask();
		}
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		M2CombatCharacterBase owner = fsm.GetOwner();
		if (owner.ActionSystem.State != ActionState.Harvest)
		{
			owner.DespawnCharacter();
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}
}

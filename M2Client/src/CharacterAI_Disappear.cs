/*
 * Disappear state: fades the owner out over half a second, then reports it dead to the level
 * controller, restores its alpha and deactivates its game object.
 */
using UnityEngine;

public class CharacterAI_Disappear : FSMState<CharacterAISystem>
{
	public override int GetStateID()
	{
		return 6;
	}

	public override void OnEnter(CharacterAISystem fsm, FSMState<CharacterAISystem> prevState)
	{
		this.mTime = 0.5f;
		fsm.GetOwner().TaskSystem.ClearAllTask();
	}

	public override void OnUpdate(CharacterAISystem fsm)
	{
		this.mTime -= Time.deltaTime;
		// Alpha follows the remaining time, so after 0.25 s mTime is 0.25 and alpha is 0.5.
		fsm.GetOwner().PartsSystem.SetAlpha(this.mTime / 0.5f);
	}

	public override void OnLateUpdate(CharacterAISystem fsm)
	{
		if (this.mTime < 0f)
		{
			M2CombatCharacterBase owner = fsm.GetOwner();
			LevelController.Instance.OnDeadCharacter(owner);
			// Alpha is reset before deactivation so the object is fully opaque when next shown.
			owner.PartsSystem.ResetAlpha();
			owner.gameObject.SetActive(false);
		}
	}

	public override void OnExit(CharacterAISystem fsm, FSMState<CharacterAISystem> nextState)
	{
	}

	private const float DESPAWN_TIME = 0.5f;

	private float mTime;
}

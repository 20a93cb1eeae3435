/*
 * Plays a performance skill effect, named by STRINGVALUE2, on the monster found by table name.
 * While it plays, input is restricted, friendly players and NPCs drop their tasks and skills, AI
 * is turned off and the battle page is hidden. OnFinishTrigger shows the page again, resets the
 * camera flag and lifts the input restriction.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TriggerPlayMonsterSkillFx : ITriggerTargetMonster
{
	private string mTargetSkillFxName;
	private float mCompleteTime;

	public TriggerPlayMonsterSkillFx(Trigger_Data data) 
		: base(data)
	{
		mTargetSkillFxName = data.STRINGVALUE2;
	}

	public override void Execute()
	{
		// Input is restricted before the search, so it stays restricted even when no monster is
		// found, until OnFinishTrigger.
		M2.UI.OnRestrictInput();

		FindMonster();
		if (mTargetMonster != null)
		{
			SkillFxCamera.ForceEnableSkillFxCamera = true;

			SkillFx skillFx = mTargetMonster.FirePerformanceSkillFx(mTargetSkillFxName, true);
			if(skillFx != null)
			{
				// The trigger ends when the effect becomes cancellable; a missing monster or
				// effect leaves mCompleteTime at 0, so IsComplete is true at once.
				mCompleteTime = Time.time + skillFx.ActionCancellableTime;

				List<M2CombatCharacterBase> aliveFriendList = LevelController.Instance.GetActiveFriendList();
				for (int characterIndex = 0; characterIndex < aliveFriendList.Count; ++characterIndex)
				{
					M2CombatCharacterBase characterBase = aliveFriendList[characterIndex];
					if ((characterBase.Type == M2ObjectType.Player) || (characterBase.Type == M2ObjectType.Npc))
					{
						characterBase.TaskSystem.ClearAllTask();
						characterBase.StopCurSkillFx(true);
					}
				}

				LevelController.Instance.SetEnableAI(false);
				M2.UI.SetPageAlpha(UIPageKind.Page_BattleZone_Battle, false);
			}
		}
	}

	public override void OnFinishTrigger()
	{
		M2.UI.SetPageAlpha(UIPageKind.Page_BattleZone_Battle, true);
		SkillFxCamera.ForceEnableSkillFxCamera = false;
		M2.UI.OffRestrictInput();
	}

	// See ITrigger.IsComplete
	public override bool IsComplete()
	{
		// Uses the scaled Time.time, matching the deadline set in Execute.
		return mCompleteTime < Time.time;
	}
}

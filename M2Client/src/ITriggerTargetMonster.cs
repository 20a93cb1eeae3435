/*
 * Base for triggers that act on one monster, chosen by the table name read from STRINGVALUE.
 * Subclasses call FindMonster before using mTargetMonster, which stays null if no monster matches.
 * The lifecycle methods do nothing by default, and IsValid ties the trigger to a living target and
 * to the battle page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class ITriggerTargetMonster : ITrigger
{
	protected string mMonsterTableName;
	protected M2Monster mTargetMonster;

	public abstract bool IsComplete();

	public ITriggerTargetMonster(Trigger_Data data)
	{
		mMonsterTableName = data.STRINGVALUE;
		mTargetMonster = null;
	}

	protected void FindMonster()
	{
		// The first match is cached, so later calls keep that monster even if another one with the
		// same name appears.
		if(mTargetMonster != null) return;
		List<M2CombatCharacterBase> tempCharacterList = null;
		LevelController.Instance.ActiveCharacterList.TryGetValue(16, out tempCharacterList);
		if(tempCharacterList == null) return;
		for(int i = 0; i < tempCharacterList.Count; ++i)
		{
			if(tempCharacterList[i].Type == M2ObjectType.Monster)
			{
				M2Monster monster = tempCharacterList[i] as M2Monster;
				if(monster.TableName == mMonsterTableName)
				{
					mTargetMonster = monster;
					break;
				}
			}
		}
	}

	public virtual void Execute()
	{
	}

	public virtual void OnFinishTrigger()
	{
	}

	public virtual bool IsTimePause()
	{
		return false;
	}

	public bool IsSkipable()
	{
		return false;
	}

	public bool IsValid()
	{
		// The trigger becomes invalid once the found target dies; until a target is found, only
		// the battle page check applies.
		if (mTargetMonster != null && mTargetMonster.IsDead) return false;
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle) return false;
		return true;
	}

	public bool MergeTrigger(ITrigger trigger)
	{
		return false;
	}
}

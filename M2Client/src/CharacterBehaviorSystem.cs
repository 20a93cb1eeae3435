/*
 * Chooses and runs one behavior per character by scoring a fixed list of behavior objects and
 * letting the highest score win. InitComponent builds the list, and monsters get one entry fewer.
 * Update calls UpdateBehavior at most once a frame. That call re-scores the list in
 * CalculateBehavior, switches behaviors with exit-then-enter calls when the winner changes, then
 * runs the current behavior's per-frame update.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterBehaviorSystem : CharacterSystemBase
{
	private List<IBehavior> mBehaviorList = new List<IBehavior>();
	private M2CombatCharacterBase mOwner = null;
	private IBehavior mCurrentBehavior = null;

	private bool mForcedUpdateBehavior = false;
	private int mPrevFrameCount = 0;

	public override void InitComponent()
	{
		base.InitComponent();
		mOwner = gameObject.SafeGetComponent<M2CombatCharacterBase>();

		mBehaviorList.Clear();
		mBehaviorList.Add(new BehaviorIdle());
		mBehaviorList.Add(new BehaviorMovePosition());
		mBehaviorList.Add(new BehaviorMoveTarget());
		mBehaviorList.Add(new BehaviorMoveHarvest());
		mBehaviorList.Add(new BehaviorMoveAIPath());
		mBehaviorList.Add(new BehaviorAttackTarget());
		mBehaviorList.Add(new BehaviorHealTarget());
		mBehaviorList.Add(new BehaviorDashTarget());
		mBehaviorList.Add(new BehaviorHarvest());
		mBehaviorList.Add(new BehaviorDisableAction());
		mBehaviorList.Add(new BehaviorDeath());

		if (mOwner.Type != M2ObjectType.Monster)
		{
			mBehaviorList.Add(new BehaviorMoveTargetFar());
		}
	}

	void Update()
	{
		if (WorldMgr.Instance.IsBattleZone && !LevelController.Instance.EnableAI)
			return;

		UpdateBehavior();
	}


	private void UpdateBehavior()
	{
		// Frame guard: a second call in the same frame does nothing, including one from
		// ImmedeatelyUpdateBehavior after Update already ran.
		if (mPrevFrameCount == Time.frameCount)
			return;
		mPrevFrameCount = Time.frameCount;

		CalculateBehavior();
		if (mCurrentBehavior != null)
		{
			mCurrentBehavior.OnUpdateBehavior(mOwner);
		}
	}

	public void ForceUpdateBehavior()
	{
		mForcedUpdateBehavior = true;
	}

	public void ImmedeatelyUpdateBehavior()
	{
		UpdateBehavior();
	}

	private void CalculateBehavior()
	{
		int maxPoint = 0;
		IBehavior nextBehavior = null;

		int count = mBehaviorList.Count;
		for (int i = 0; i < count; ++i)
		{
			int p = mBehaviorList[i].GetBehaviorPoint(mOwner);
			// The strict comparison means only positive scores can win, and a tie keeps the
			// earlier list entry; if every score is zero or less, nextBehavior stays null and the
			// current behavior is exited with nothing entered.
			if (maxPoint < p)
			{
				maxPoint = p;
				nextBehavior = mBehaviorList[i];
			}
		}

		// A pending ForceUpdateBehavior makes even an unchanged behavior exit and re-enter once;
		// exit always comes before enter, and each call receives the behavior on the other side of
		// the switch.
		if (nextBehavior != mCurrentBehavior || mForcedUpdateBehavior)
		{
			mForcedUpdateBehavior = false;

			if (mCurrentBehavior != null)
			{
				mCurrentBehavior.OnExitBehavior(mOwner, nextBehavior);
			}
			var prevBehavior = mCurrentBehavior;
			mCurrentBehavior = nextBehavior;
			if (mCurrentBehavior != null)
			{
				mCurrentBehavior.OnEnterBehavior(mOwner, prevBehavior);
			}
		}
	}

	public BehaviorType GetCurrentBehaviorType()
	{
		if (mCurrentBehavior == null)
			return BehaviorType.NONE;

		return mCurrentBehavior.Type;
	}
}

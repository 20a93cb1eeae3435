/*
 * Animates feed slots converging on a target. Each slot is placed evenly on a circle around the
 * target with a trail effect, tweened into the target, and then a compose effect with its sounds
 * plays on the target before everything is hidden. Init must run first, since it sets every
 * timing, distance and scale value that ResetTarget and Co_ShowCutScene read. The trail effect
 * list is shared state: Co_ShowCutScene appends one effect per slot, and ResetFeed stops and
 * clears them between runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutSceneFeeding {
	float mFeedingStartAngle				= 0;
	float mFeedingStartAngle2				= 0;
	float mFeedingStartDistance				= 0;
	float mFeedingStartDelay				= 0;
	float mFeedingDuration					= 0;
	float mFeedingDelayTime					= 0;
	bool mFeedingMoveReverse				= false;

	float mEatingDuration					= 0;
	float mEatingScale						= 0;

	float mResultFxInterval					= 0;

	float mTargetFxDelay					= 0;

	Fx mResultFx							= null;
	List<Fx> mTrailFxList					= new List<Fx>();

	public void Init()
	{
		mFeedingStartAngle				= -270;
		mFeedingStartAngle2				= -180;
		mFeedingStartDistance			= 0.7f;
		mFeedingStartDelay				= 0.1f;
		mFeedingDuration				= 0.5f;
		mFeedingDelayTime				= 0.5f;
		mFeedingMoveReverse				= false;

		mEatingDuration					= 0.4f;
		mEatingScale					= 1.5f;

		mResultFxInterval				= 0.25f;

		mTargetFxDelay					= 0.1f;
	}

	public void ResetCutScene(GameObject targetRoot, params UISlot[] feeds)
	{
		ResetTarget(targetRoot);
		ResetFeed(feeds);
	}

	public void ResetTarget(GameObject targetRoot)
	{
		if(targetRoot == null)
			return;

		TweenScale bigEffect = targetRoot.SafeGetComponent<TweenScale>();
		bigEffect.from = Vector3.one;
		bigEffect.to = new Vector3(mEatingScale, mEatingScale, 1);
		// With Init's values, the first tween grows the target from 1 to 1.5 over 0.2 s, and the
		// second shrinks it back over 0.2 s after a 0.2 s delay.
		bigEffect.duration = mEatingDuration * 0.5f;
		bigEffect.enabled = false;
		TweenScale smallEffect = targetRoot.SafeGetComponent<TweenScale>();
		smallEffect.from = new Vector3(mEatingScale, mEatingScale, 1);
		smallEffect.to = Vector3.one;
		smallEffect.duration = mEatingDuration * 0.5f;
		smallEffect.delay = mEatingDuration * 0.5f;
		smallEffect.enabled = false;

		targetRoot.gameObject.SetActive(false);
	}

	public void ResetFeed(params UISlot[] feeds)
	{
		for(int i = 0; i < feeds.Length; ++i)
		{
			feeds[i].gameObject.SetActive(false);
		}

		Fx.StopImmediately(ref mResultFx);
		for(int i = 0; i < mTrailFxList.Count; ++i)
		{
			var fx = mTrailFxList[i];
			Fx.StopImmediately(ref fx);
		}
		// Clearing the list makes the next run's effects start at index 0, which keeps
		// mTrailFxList[i] matched to slot i in Co_ShowCutScene.
		mTrailFxList.Clear();
	}

	// targetItem에 먹이들이 달라붙는 연출
	public IEnumerator Co_ShowCutScene(bool offRestrict, int feedCount, GameObject targetRoot, params UISlot[] slots)
	{
		if (offRestrict)
		{
			M2.UI.OffRestrictInput();
			M2.UI.OffRestrictESC();
		}

		// All waits below use real time, so the animation runs regardless of Time.timeScale.
		targetRoot.SetActive(true);

		Fx trailFx;
		for(int i = 0; i < feedCount; ++i)
		{
			// Three or more feeds start the circle at -180 degrees; fewer feeds start it at -270.
			float startAngle = (feedCount >= 3? mFeedingStartAngle2 : mFeedingStartAngle); 
			slots[i].gameObject.SetActive(true);
			// Slot i is placed at startAngle + i*360/feedCount degrees around the z axis, by
			// rotating Vector3.down, 0.7 units from the target. For example, four feeds sit at
			// -180, -90, 0 and 90 degrees. mFeedingMoveReverse flips the rotation axis.
			slots[i].transform.position = (Quaternion.AngleAxis(startAngle + (i * 360f / feedCount)
				, (mFeedingMoveReverse == false? new Vector3 (0f, 0f, 1f) : new Vector3 (0f, 0f, -1f)))
				* Vector3.down * mFeedingStartDistance) + targetRoot.transform.position;

			trailFx = Fx.CreateAndPlay("UI_EFFECT@ITEM_FEED_TRAIL", slots[i].transform, FxUsage.CutScene);
			UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(slots[i].Background, trailFx.gameObject, true);
			mTrailFxList.Add(trailFx);
		}

		yield return new WaitForSecondsRealtime(mFeedingStartDelay);

		for(int i = 0; i < feedCount; ++i)
		{
			// Each slot tweens from its placed local position to the target's local position,
			// waiting 0.5 s and then moving for 0.5 s. The following wait of mFeedingDelayTime * 2
			// (1 s) covers that delay plus the move.
			TweenPosition tweenPos = slots[i].SafeGetComponent<TweenPosition>();
			tweenPos.from = slots[i].transform.localPosition;
			tweenPos.to = targetRoot.transform.localPosition;
			tweenPos.delay = mFeedingDelayTime;
			tweenPos.duration = mFeedingDelayTime;
			tweenPos.animationCurve	= AnimationCurveUtil.MakeCurveDegree(4f, 86f);
		}

		yield return new WaitForSecondsRealtime(mFeedingDelayTime * 2f);

		Fx composeFx = null;
		SoundEffect[] sfxs = null;
		if (composeFx == null) {
			composeFx = Fx.CreateAndPlay("UI_EFFECT@ITEM_GRADE_UP_02", targetRoot.transform, 0f, FxUsage.UI);
		} else {
			composeFx.Play();
		}

		if (sfxs == null) {
			sfxs = composeFx.GetComponentsInChildren<SoundEffect>(true);
		}
		for (int i = 0; i < sfxs.Length; i++) {
			sfxs[i].Play();
		}

		UITweenReset.Reset(targetRoot.gameObject);


		for(int i = 0; i < feedCount; ++i)
		{
			slots[i].gameObject.SetActive(false);
			// Indexing the trail list by slot assumes that ResetFeed emptied it before this run.
			mTrailFxList[i].Stop(false);
		}
		targetRoot.gameObject.SetActive(false);

		yield return new WaitForSecondsRealtime(mTargetFxDelay);
	}
}

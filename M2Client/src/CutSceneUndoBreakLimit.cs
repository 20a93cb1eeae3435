/*
 * Plays an animation in which an NPC slot on the left and an item slot on the right slide together
 * and merge. It then queues the reward list and a follow-up step as notifications. Initialize runs
 * on enable: it parents the two pooled slots to LeftObj and RightObj, fills them, and builds four
 * disabled TweenPosition components for two movement phases. Co_ShowCutScene enables all four
 * tweens at once and times its effects to the same schedule. It ends in SkipCutScene, which the
 * skip button and ESC also reach. The data's callback runs when EndCutScene is called.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public class CutSceneUndoBreakLimit : CutScenePageView<CutSceneUndoBreakLimit>, IUseUIPool
{
	public class CutSceneData : CutScenePageData
	{
		public Action OnDisableDelegate;
		public M2Client.NpcClassData LeftNpc;
		public Item_Data RightItem;
		public List<IRewardData> ResultNpcList;

		public CutSceneData(Action onDisableDelegate, M2Client.NpcClassData left, Item_Data right, List<IRewardData> result)
			: base(UIPageKind.CutScene_UndoBreakLimit)
		{
			OnDisableDelegate = onDisableDelegate;
			LeftNpc = left;
			RightItem = right;
			ResultNpcList = result;
		}

		/// <summary>
		/// Reports ESC as handled only when skipping is allowed.
		/// </summary>
		protected override bool HandleESC()
		{
			var page = GetPage();
			if (page.CanSkip)
				page.SkipCutScene(null);

			return page.CanSkip;
		}

		/// <summary>
		/// The optional callback runs after the base end handling.
		/// </summary>
		public override void EndCutScene(bool isSkip)
		{
			base.EndCutScene(isSkip);
			if (OnDisableDelegate != null)
				OnDisableDelegate();
		}
	}

	/// <summary>
	/// Indices into the two-slot pool.
	/// </summary>
	const int LEFT_SLOT_NUM = 0;
	const int RIGHT_SLOT_NUM = 1;
	UISlot[] mFeeds;
	public UISlot[] Feeds { get { if (mFeeds.IsEmpty()) SetPool(); return mFeeds; } }

	CutSceneUndoBreakLimit.CutSceneData mData;

	public UIEventListener SkipListener;
	public GameObject mFxObj;
	public GameObject LeftObj;
    public GameObject RightObj;

	private TweenPosition mLeftTweenerPos1;
	private TweenPosition mRightTweenerPos1;

	private TweenPosition mLeftTweenerPos2;
	private TweenPosition mRightTweenerPos2;

	/// <summary>
	/// Timings in seconds and the slot offset in UI units, all set in Initialize.
	/// </summary>
	float mDelayTime;
	float mTwoDelayTime;
	float mPhaseOneDurationTime;
	float mPhaseTwoDurationTime;
	float mSlotDistance;
	float mTargetFxDelay;


	public override UIPageKind GetPageKind() { return UIPageKind.CutScene_UndoBreakLimit; }

	public override void OnPostEnable()
	{
		// Initialize reads mFeeds directly, so the pool has to exist before it runs.
		SetPool();
		Initialize();
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		FreePool();
	}

	public void SetPool()
	{
		UIMgr.Instance.SetPools(ref mFeeds, this, this.gameObject, 2);
	}

	public void FreePool()
	{
		UIMgr.FreePools(ref mFeeds);
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData = data as CutSceneData;
	}

	public void Initialize()
	{
		SkipListener.onClick = SkipCutScene;
		
		// Removes the tweens from a previous showing so that re-enabling does not stack extra
		// TweenPosition components on the same objects.
		UnityEngine.Object.Destroy(mLeftTweenerPos1);
		UnityEngine.Object.Destroy(mRightTweenerPos1);

		UnityEngine.Object.Destroy(mLeftTweenerPos2);
		UnityEngine.Object.Destroy(mRightTweenerPos2);

		mDelayTime = 0.5f;
		mTwoDelayTime = 0.5f;

		mPhaseOneDurationTime = 0.5f;
		mPhaseTwoDurationTime = 0.6f;

		mSlotDistance = 200;
		mTargetFxDelay = 0.1f;

		// With width 160 each slot reaches 80 units to each side of its center.
		const int slotSize = 160;

		mFeeds[LEFT_SLOT_NUM].transform.parent = LeftObj.transform;
		mFeeds[RIGHT_SLOT_NUM].transform.parent = RightObj.transform;
		mFeeds[LEFT_SLOT_NUM].GetComponent<UIWidget>().width = slotSize;
		mFeeds[RIGHT_SLOT_NUM].GetComponent<UIWidget>().width = slotSize;

		mFeeds[LEFT_SLOT_NUM].SetClassByClassData(mData.LeftNpc);
		mFeeds[RIGHT_SLOT_NUM].SetItemByItemTableData(mData.RightItem);
		
		// The slots start at -200 and +200, so the midpoint targetPosition is 0 and the effect
		// anchor is placed there.
		LeftObj.transform.localPosition = new Vector3(-mSlotDistance, 0, 0);
		RightObj.transform.localPosition = new Vector3(mSlotDistance, 0.0f, 0.0f);
		Vector3 targetPosition = Vector3.Lerp(LeftObj.transform.localPosition, RightObj.transform.localPosition, 0.5f);

        mFxObj.transform.localPosition = targetPosition;

		// Phase one moves the left slot from -200 to 0 - 160/2 = -80, and the right slot to +80,
		// so their edges meet at 0. It starts after 0.5 s and lasts 0.5 s. The tween is disabled
		// so it cannot start before Co_ShowCutScene.
		mLeftTweenerPos1 = LeftObj.gameObject.AddComponent<TweenPosition>();
		mLeftTweenerPos1.from = LeftObj.transform.localPosition;
		mLeftTweenerPos1.to = new Vector3(targetPosition.x - mFeeds[LEFT_SLOT_NUM].SafeGetComponent<UIWidget>().width / 2, targetPosition.y, targetPosition.z);
		mLeftTweenerPos1.delay = mDelayTime;
		mLeftTweenerPos1.duration = mPhaseOneDurationTime;
		mLeftTweenerPos1.enabled = false;
		mLeftTweenerPos1.animationCurve = AnimationCurveUtil.MakeCurveDegree(1.0f, 88.0f);

		mRightTweenerPos1 = RightObj.gameObject.AddComponent<TweenPosition>();
		mRightTweenerPos1.from = RightObj.transform.localPosition;
		mRightTweenerPos1.to = new Vector3(targetPosition.x + mFeeds[RIGHT_SLOT_NUM].SafeGetComponent<UIWidget>().width / 2, targetPosition.y, targetPosition.z);
		mRightTweenerPos1.delay = mDelayTime;
		mRightTweenerPos1.duration = mPhaseOneDurationTime;
		mRightTweenerPos1.enabled = false;
		mRightTweenerPos1.animationCurve = AnimationCurveUtil.MakeCurveDegree(1.0f, 88.0f);
		
		// Phase two moves both slots from ±80 onto 0 so they overlap. Its delay is 0.5 + 0.5 + 0.5
		// = 1.5 s, so it begins half a second after phase one ends at 1.0 s, and it lasts 0.6 s.
		mLeftTweenerPos2 = LeftObj.gameObject.AddComponent<TweenPosition>();
		mLeftTweenerPos2.from = new Vector3(targetPosition.x - mFeeds[LEFT_SLOT_NUM].SafeGetComponent<UIWidget>().width / 2, targetPosition.y, targetPosition.z);
		mLeftTweenerPos2.to = targetPosition;
		mLeftTweenerPos2.delay = mDelayTime + mTwoDelayTime + mPhaseOneDurationTime;
		mLeftTweenerPos2.duration = mPhaseTwoDurationTime;
		mLeftTweenerPos2.animationCurve = AnimationCurveUtil.MakeCurveDegree(13.0f, 70.0f);
		mLeftTweenerPos2.enabled = false;

		mRightTweenerPos2 = RightObj.gameObject.AddComponent<TweenPosition>();
		mRightTweenerPos2.from = new Vector3(targetPosition.x + mFeeds[RIGHT_SLOT_NUM].SafeGetComponent<UIWidget>().width / 2, targetPosition.y, targetPosition.z);
		mRightTweenerPos2.to = targetPosition;
		mRightTweenerPos2.delay = mDelayTime + mTwoDelayTime + mPhaseOneDurationTime;
		mRightTweenerPos2.duration = mPhaseTwoDurationTime;
		mRightTweenerPos2.animationCurve = AnimationCurveUtil.MakeCurveDegree(13.0f, 70.0f);
		mRightTweenerPos2.enabled = false;

		// Both objects stay hidden until Co_ShowCutScene shows them.
		LeftObj.gameObject.SetActive(false);
		RightObj.gameObject.SetActive(false);
	}
	
	protected override IEnumerator Co_ShowCutScene()
	{
		// Skipping is allowed from the first frame, and input is released at once.
		CanSkip = true;
		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();

		// Positions are reset to the phase-one start before the tweens are enabled.
		LeftObj.transform.localPosition = new Vector3(-mSlotDistance, 0, 0);
		RightObj.transform.localPosition = new Vector3(mSlotDistance, 0.0f, 0.0f);
		LeftObj.gameObject.SetActive(true);
		RightObj.gameObject.SetActive(true);
        mLeftTweenerPos1.enabled = true;
		mRightTweenerPos1.enabled = true;

		mLeftTweenerPos2.enabled = true;
		mRightTweenerPos2.enabled = true;
		
		// Waits until phase one ends (0.5 + 0.5 = 1.0 s); WaitForSecondsRealtime ignores the time
		// scale.
		yield return new WaitForSecondsRealtime(mDelayTime + mPhaseOneDurationTime);

		// The smoke effect starts as the slots touch. Passing true also plays sound effects on
		// inactive children.
		var composeSmokeFx = Fx.CreateAndPlay("UI_EFFECT@ITEM_GRADE_UP_03", mFxObj.transform, 0.0f, FxUsage.UI);
		foreach (var se in composeSmokeFx.GetComponentsInChildren<SoundEffect>(true))
		{
			se.Play();
		}		

		// Waits 0.5 + 0.6 = 1.1 s, up to the end of phase two at 2.1 s, before the final effect
		// and sound.
		yield return new WaitForSecondsRealtime(mTwoDelayTime + mPhaseTwoDurationTime);

		Fx.CreateAndPlay("UI_EFFECT@ITEM_GRADE_UP_02", mFxObj.transform, 0.0f, FxUsage.UI);
		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_32_ITEM_GRADE_UP, 1, 0);

		yield return new WaitForSecondsRealtime(mTargetFxDelay);

		// About 0.1 s later, at 2.2 s, the scene finishes through the same path as a manual skip.
		SkipCutScene(null);
		
		yield return null;
	}

	protected void SkipCutScene(GameObject obj)
	{
		// The reward list is queued and flushed first. The follow-up step is then queued with the
		// last cut-scene priority and flushed, and only after that is the page closed.
		var rewardListData = new PageRewardList.ClassUndoBreakLimitCutSceneData(mData.ResultNpcList, true);
		NotifyMgr.Instance.AddNotifyData(rewardListData);
		NotifyMgr.Instance.UpdateImmedeately();

		var postCutSceneData = new CutSceneBaseData(PostCutScene(), PriorityType.CUTSCENE_LAST_PRIORITY);
		NotifyMgr.Instance.AddNotifyData(postCutSceneData);
		NotifyMgr.Instance.UpdateImmedeately();
		OnClickClose(null);
	}

	/// <summary>
	/// Wrapped as cut-scene notify data, so this runs after the reward list. It performs one call
	/// and yields once.
	/// </summary>
	IEnumerator PostCutScene()
	{
		Player.Instance.OpenShopCondAccumulate();
		yield return null;
	}
}

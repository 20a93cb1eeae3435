/*
 * Plays the compose cut scene, in which two item slots slide together and merge, and then hands
 * off to the develop-result cut scene. SetCutScenePageData stores the data before the page is
 * enabled. OnPostEnable then pools two slots, builds four position tweens in Initialize, and lets
 * the base class start Co_ShowCutScene. The coroutine's wait times match the tween delays, so the
 * effects fire as the slots arrive. The natural end, the skip button and ESC all go through
 * SkipCutScene, which queues the result notification and closes the page.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EquipItem = M2Client.EquipItem;

public class CutSceneItemCompose : CutScenePageView<CutSceneItemCompose>, IUseUIPool
{
	public class CutSceneData : CutScenePageData
	{
		/// <summary>
		/// Run by EndCutScene after the base handling, whether the scene was skipped or played out.
		/// </summary>
		public Action PostAction;

		public EquipItem LeftItem;

		public EquipItem RightItem;

		public EquipItem ResultItem;

		public CutSceneData(Action postAction, EquipItem left, EquipItem right, EquipItem resultItem)
			: base(UIPageKind.CutScene_ItemCompose, restrictInput: true)
		{
			PostAction = postAction;
			LeftItem = left;
			RightItem = right;
			ResultItem = resultItem;
		}

		/// <summary>
		/// Skips only while the page allows it; the result is CanSkip as read after that call.
		/// </summary>
		protected override bool HandleESC()
		{
			CutSceneItemCompose cutSceneItemCompose = GetPage();
			if (cutSceneItemCompose.CanSkip)
			{
				cutSceneItemCompose.SkipCutScene(null);
			}
			return cutSceneItemCompose.CanSkip;
		}

		public override void EndCutScene(bool isSkip)
		{
			base.EndCutScene(isSkip);
			if (PostAction != null)
			{
				PostAction();
			}
		}
	}

	private const int LEFT_SLOT_NUM = 0;

	private const int RIGHT_SLOT_NUM = 1;

	/// <summary>
	/// Two pooled slots: index 0 sits under LeftObj and index 1 under RightObj.
	/// </summary>
	private UISlot[] mFeeds;

	private CutSceneData mData;

	public UIEventListener SkipListener;

	public GameObject mFxObj;

	public GameObject LeftObj;

	public GameObject RightObj;

	private TweenPosition mLeftTweenerPos1;

	private TweenPosition mRightTweenerPos1;

	private TweenPosition mLeftTweenerPos2;

	private TweenPosition mRightTweenerPos2;

	private float mDelayTime;

	private float mTwoDelayTime;

	private float mPhaseOneDurationTime;

	private float mPhaseTwoDurationTime;

	private float mSlotDistance;

	private float mTargetFxDelay;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_ItemCompose;
	}

	public override void OnPostEnable()
	{
		// Pooling and Initialize must run before base.OnPostEnable, because the base starts the
		// coroutine that enables the tweens built here.
		SetPool();
		Initialize();
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		FreePool();
	}

	public UISlot[] Feeds
	{
		get
		{
			// Re-pools lazily if the slots were freed by OnPostDisable.
			if (mFeeds.IsEmpty())
			{
				SetPool();
			}
			return mFeeds;
		}
	}

	public void SetPool()
	{
		UIMgr.Instance.SetPools<UISlot, CutSceneItemCompose>(ref mFeeds, this, base.gameObject, 2);
	}

	public void FreePool()
	{
		UIMgr.FreePools(ref mFeeds);
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData = (data as CutSceneData);
	}

	public void Initialize()
	{
		SkipListener.onClick = SkipCutScene;
		// Tweens from an earlier enable are removed so that each play adds exactly one set of four
		// to each object.
		UnityEngine.Object.Destroy(mLeftTweenerPos1);
		UnityEngine.Object.Destroy(mRightTweenerPos1);
		UnityEngine.Object.Destroy(mLeftTweenerPos2);
		UnityEngine.Object.Destroy(mRightTweenerPos2);
		mDelayTime = 0.5f;
		mTwoDelayTime = 0.5f;
		mPhaseOneDurationTime = 0.5f;
		mPhaseTwoDurationTime = 0.6f;
		mSlotDistance = 200f;
		mTargetFxDelay = 0.1f;
		// Slot width in UI units; half of it (integer 80) is how far each slot stops from the
		// centre after phase one.
		int num = 160;
		mFeeds[0].transform.parent = LeftObj.transform;
		mFeeds[1].transform.parent = RightObj.transform;
		mFeeds[0].GetComponent<UIWidget>().width = num;
		mFeeds[1].GetComponent<UIWidget>().width = num;
		// Reads mData, so SetCutScenePageData must already have run.
		mFeeds[0].SetItemByEquipDbData(mData.LeftItem);
		mFeeds[1].SetItemByEquipDbData(mData.RightItem);
		LeftObj.transform.localPosition = new Vector3(0f - mSlotDistance, 0f, 0f);
		RightObj.transform.localPosition = new Vector3(mSlotDistance, 0f, 0f);
		// Midpoint of (-200,0,0) and (200,0,0), which is (0,0,0). The effect anchor and both
		// slots' final position use it.
		Vector3 vector = Vector3.Lerp(LeftObj.transform.localPosition, RightObj.transform.localPosition, 0.5f);
		mFxObj.transform.localPosition = vector;
		mLeftTweenerPos1 = LeftObj.gameObject.AddComponent<TweenPosition>();
		mLeftTweenerPos1.from = LeftObj.transform.localPosition;
		// Phase one moves the left slot from x=-200 to 0-160/2 = -80, starting after 0.5s and
		// taking 0.5s.
		mLeftTweenerPos1.to = new Vector3(vector.x - mFeeds[0].SafeGetComponent<UIWidget>().width / 2, vector.y, vector.z);
		mLeftTweenerPos1.delay = mDelayTime;
		mLeftTweenerPos1.duration = mPhaseOneDurationTime;
		// Left disabled so that nothing moves until Co_ShowCutScene enables all four tweens at
		// once.
		mLeftTweenerPos1.enabled = false;
		mLeftTweenerPos1.animationCurve = AnimationCurveUtil.MakeCurveDegree(1f, 88f);
		mRightTweenerPos1 = RightObj.gameObject.AddComponent<TweenPosition>();
		mRightTweenerPos1.from = RightObj.transform.localPosition;
		mRightTweenerPos1.to = new Vector3(vector.x + mFeeds[1].SafeGetComponent<UIWidget>().width / 2, vector.y, vector.z);
		mRightTweenerPos1.delay = mDelayTime;
		mRightTweenerPos1.duration = mPhaseOneDurationTime;
		mRightTweenerPos1.enabled = false;
		mRightTweenerPos1.animationCurve = AnimationCurveUtil.MakeCurveDegree(1f, 88f);
		mLeftTweenerPos2 = LeftObj.gameObject.AddComponent<TweenPosition>();
		mLeftTweenerPos2.from = new Vector3(vector.x - mFeeds[0].SafeGetComponent<UIWidget>().width / 2, vector.y, vector.z);
		mLeftTweenerPos2.to = vector;
		// Phase two starts at 0.5+0.5+0.5 = 1.5s, which leaves a 0.5s pause at ±80. It then runs
		// 0.6s to the centre, finishing at 2.1s.
		mLeftTweenerPos2.delay = mDelayTime + mTwoDelayTime + mPhaseOneDurationTime;
		mLeftTweenerPos2.duration = mPhaseTwoDurationTime;
		mLeftTweenerPos2.enabled = false;
		mLeftTweenerPos2.animationCurve = AnimationCurveUtil.MakeCurveDegree(13f, 70f);
		mRightTweenerPos2 = RightObj.gameObject.AddComponent<TweenPosition>();
		mRightTweenerPos2.from = new Vector3(vector.x + mFeeds[1].SafeGetComponent<UIWidget>().width / 2, vector.y, vector.z);
		mRightTweenerPos2.to = vector;
		mRightTweenerPos2.delay = mDelayTime + mTwoDelayTime + mPhaseOneDurationTime;
		mRightTweenerPos2.duration = mPhaseTwoDurationTime;
		mRightTweenerPos2.enabled = false;
		mRightTweenerPos2.animationCurve = AnimationCurveUtil.MakeCurveDegree(13f, 70f);
		// Hidden until the coroutine starts so the slots don't show before the animation.
		LeftObj.gameObject.SetActive(false);
		RightObj.gameObject.SetActive(false);
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		CanSkip = true;
		global::M2.UI.OffRestrictInput();
		global::M2.UI.OffRestrictESC();
		// Positions are reset here so every play starts at ±mSlotDistance.
		LeftObj.transform.localPosition = new Vector3(0f - mSlotDistance, 0f, 0f);
		RightObj.transform.localPosition = new Vector3(mSlotDistance, 0f, 0f);
		LeftObj.gameObject.SetActive(true);
		RightObj.gameObject.SetActive(true);
		mLeftTweenerPos1.enabled = true;
		mRightTweenerPos1.enabled = true;
		mLeftTweenerPos2.enabled = true;
		mRightTweenerPos2.enabled = true;
		// Waits 0.5+0.5 = 1.0s, the moment phase one ends with both slots at ±80, to start the
		// smoke effect.
		yield return new WaitForSecondsRealtime(mDelayTime + mPhaseOneDurationTime);
		Fx composeSmokeFx = Fx.CreateAndPlay("UI_EFFECT@ITEM_GRADE_UP_03", mFxObj.transform);
		SoundEffect[] componentsInChildren = composeSmokeFx.GetComponentsInChildren<SoundEffect>(true);
		// Sound effects inside the smoke prefab are started explicitly, including inactive
		// children.
		foreach (SoundEffect soundEffect in componentsInChildren)
		{
			soundEffect.Play();
		}
		// Waits 0.5+0.6 = 1.1s more, reaching 2.1s, when phase two ends and the slots meet at the
		// centre.
		yield return new WaitForSecondsRealtime(mTwoDelayTime + mPhaseTwoDurationTime);
		Fx.CreateAndPlay("UI_EFFECT@ITEM_GRADE_UP_02", mFxObj.transform);
		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_32_ITEM_GRADE_UP);
		// After a further 0.1s (about 2.2s in total) the scene ends through the same path as a
		// skip.
		yield return new WaitForSecondsRealtime(mTargetFxDelay);
		SkipCutScene(null);
		yield return null;
	}

	protected void SkipCutScene(GameObject obj)
	{
		// The result view compares LeftItem as the "before" item against ResultItem.
		CutSceneItemDevelopResult.CutSceneData cutSceneData = new CutSceneItemDevelopResult.CutSceneData(mData.LeftItem, mData.ResultItem);
		cutSceneData.SetPriority(PriorityType.CUTSCENE_ITEM_DEVELOP_RESULT);
		NotifyMgr.Instance.AddNotifyData(cutSceneData);
		OnClickClose(null);
	}
}

/*
 * Plays a class-up cut scene. Feed items or NPC classes fly into the class slot, and then a ribbon
 * titled by the kind of class-up, level-up line effects and a before/after stat bundle appear. The
 * page data supplies the level-up result, the class state before it, the feed kind and the
 * class-up kind. Co_ShowCutScene shows the before values on the target slot, runs the shared
 * CutSceneFeeding animation and then calls Co_EndCutScene. A skip during the animation stops it
 * and jumps to the end step; a skip afterwards, or the confirm button, closes the page. The
 * effects created at the end are stopped when the page is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutSceneClassUp : CutScenePageWindow<CutSceneClassUp> {
	public enum FeedType
	{
		NPC,
		ITEM
	}

	/// <summary>
	/// Selects the ribbon title in Co_ShowCutScene, where each value maps to exactly one label
	/// string.
	/// </summary>
	public enum CLASS_UP_TYPE
	{
		LEVEL,
		GRADE,
		BREAK_LIMIT,
		REBIRTH,
	}

	public abstract class CutSceneData : CutScenePageData {
		public M2Client.ClassLevelUpData Data;
		public M2Client.BaseClassData	 BeforeBaseClassData;
		public FeedType FeedType;
		public CLASS_UP_TYPE ClassUpType;
		/// <summary>
		/// Copied into mISlidersEffectEnable when the page data is set.
		/// </summary>
		public bool SliderEffectEnable;

		protected CutSceneData(M2Client.ClassLevelUpData data, M2Client.BaseClassData beforeData, FeedType feedType, CLASS_UP_TYPE classUpType, bool sliderEffectEnable)
			: base(UIPageKind.CutScene_ClassUp, true) {
				Data			= data;
				BeforeBaseClassData = beforeData;
				FeedType		= feedType;
				ClassUpType		= classUpType;
				SliderEffectEnable = sliderEffectEnable;
			}

		/// <summary>
		/// ESC runs the same skip as the skip button, but only while CanSkip is set, and returns
		/// that flag.
		/// </summary>
		protected override bool HandleESC()
		{
			CutSceneClassUp page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}
	public class CutSceneNpcData : CutSceneData {
		public List<M2Client.NpcClassBaseData> FeedList;
		/// <summary>
		/// The feed list and the slider flag are optional; a null list becomes an empty one, giving
		/// zero feeds to animate.
		/// </summary>
		public CutSceneNpcData(M2Client.ClassLevelUpData data, M2Client.BaseClassData beforeData, CLASS_UP_TYPE classUpType,
			List<M2Client.NpcClassBaseData> feedList = null, bool sliderEffectEnable = true) 
			: base(data, beforeData,FeedType.NPC, classUpType, sliderEffectEnable) {
				if(feedList == null)
				{
					FeedList = new List<M2Client.NpcClassBaseData>();
				}
				else
				{
					FeedList = feedList;
				}
			}
		protected override bool HandleESC()
		{
			CutSceneClassUp page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}
	public class CutSceneItemData : CutSceneData {
		public List<Item_Data> FeedList;
		public CutSceneItemData(M2Client.ClassLevelUpData data, M2Client.BaseClassData beforeData, CLASS_UP_TYPE classUpType,
			List<Item_Data> feedList = null, bool sliderEffectEnable = true) 
			: base(data, beforeData,FeedType.ITEM, classUpType, sliderEffectEnable) {
				if(feedList == null)
				{
					FeedList = new List<Item_Data>();
				}
				else
				{
					FeedList = feedList;
				}
			}
		protected override bool HandleESC()
		{
			CutSceneClassUp page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}

	UISlot mTarget;
	public UISlot Target {
		get {
			if (mTarget == null) {
				SetPool();
			}
			return mTarget;
		}
	}
	UISlot [] mFeeds;
	public UISlot [] Feeds {
		get {
			if (mFeeds.IsEmpty() == true) {
				SetPool();
			}
			return mFeeds;
		}
	}

	public UIPanel Panel;
	public GameObject Ribbon;
	public UILabel RibbonTitle;
	public UIClassStateUpBundleData BundleData;
	public UIEventListener ConfiremListener;
	public UIEventListener SkipListener;

	CutSceneData mData		 				= null;

	/// <summary>
	/// Created in Co_ShowCutScene's end step and stopped immediately in OnPostDisable, so they do
	/// not outlive the page.
	/// </summary>
	Fx mFrontFx				 				= null;
	Fx mLeftFx				 				= null;
	Fx mRightFx				 				= null;

	bool mISlidersEffectEnable = false;

	CutSceneFeeding mCutSceneFeeding = new CutSceneFeeding();
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_ClassUp;
	}

	public override void OnPreEnable()
	{
		base.OnPreEnable();
	}

	public override void OnPostEnable()
	{
		SetPool();
		// Hides the target, hides the feed slots and clears the trail effects of any previous run
		// before the page shows.
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		FreePool();

		Player.Instance.OpenShopCondAccumulate();

		// The effects are stopped by reference, so each field is handled whether or not the end
		// step created it.
		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mLeftFx);
		Fx.StopImmediately(ref mRightFx);
	}

	public override void SetPool()
	{
		base.SetPool();
		UIMgr.Instance.SetPool(ref mTarget			, this, gameObject);
		UIMgr.Instance.SetPools(ref mFeeds, this, gameObject, 20);
	}

	public override void FreePool()
	{
		base.FreePool();
		UIMgr.FreePool(ref mTarget);
		UIMgr.FreePools(ref mFeeds);
	}

	void Awake()
	{
		SkipListener.onClick = SkipCutScene;
		// The confirm button closes the page directly, while the skip button first ends the
		// animation.
		ConfiremListener.onClick = OnClickClose;
		mCutSceneFeeding.Init();
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData				= data as CutSceneData;

		mISlidersEffectEnable = mData.SliderEffectEnable;
	}

	bool mEndCutScene 		= false;
	protected override IEnumerator Co_ShowCutScene()
	{
		mEndCutScene				= false;
		// The window stays hidden while the feeding animation plays; Co_EndCutScene shows it
		// again.
		SetWindowVisible(false);

		Ribbon.SetActive(false);
		// The bundle stays hidden until the end step. It is filled from the before state plus the
		// after level and break count.
		BundleData.gameObject.SetActive(false);
		// The before state is cast to the class type named by ClassEnum. If the cast yields null,
		// the bundle is not filled.
		if(mData.Data.ClassEnum == BaseClassEnum.PCCLASS)
		{
			M2Client.PcClassData beforeData = mData.BeforeBaseClassData as M2Client.PcClassData;
			if(beforeData != null)
			{
				BundleData.SetDataByPc(beforeData, mData.Data.AfterLevel, mData.Data.AfterBreakCount);
			}
		}
		else if(mData.Data.ClassEnum == BaseClassEnum.NPC)
		{
			M2Client.NpcClassBaseData beforeData = mData.BeforeBaseClassData as M2Client.NpcClassBaseData;
			if(beforeData != null)
			{
				BundleData.SetDataByNpc(beforeData, mData.Data.AfterLevel, mData.Data.AfterBreakCount);
			}
		}

		Target.SetClassByClassData(mData.Data.ClassData);
		// The target shows only the before level, experience, break count and grade; after values
		// reach the screen only through the bundle. The last argument is true for every class
		// other than PC.
		Target.SetLabelLevelByClass(mData.Data.BeforeLevel, mData.Data.BeforeExp, mData.Data.BeforeGrade, mData.Data.BaseGrade, !(mData.Data.ClassEnum == BaseClassEnum.PCCLASS));
		Target.SetBreakLimitCount(mData.Data.BeforeBreakCount);

		Target.SetGrade(mData.Data.BeforeGrade);

		int feedCount = 0;
		if (mData.FeedType == FeedType.ITEM) {
			CutSceneItemData itemData = mData as CutSceneItemData;
			feedCount = itemData.FeedList.Count;
			for (int i = 0; i < feedCount; i++) {
				Feeds[i].SetItemByItemTableData(itemData.FeedList[i], 0);
			}
		} else if (mData.FeedType == FeedType.NPC) {
			CutSceneNpcData npcData = mData as CutSceneNpcData;
			feedCount = npcData.FeedList.Count;
			for (int i = 0; i < feedCount; i++) {
				Feeds[i].SetClassByClassData(npcData.FeedList[i]);
			}
		}

		// One branch matches each enum value; for example, GRADE sets the grade-up label.
		if (mData.ClassUpType == CLASS_UP_TYPE.BREAK_LIMIT)
			RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_BREAKLIMIT_LABEL, StringType.UI, true);
		else if(mData.ClassUpType == CLASS_UP_TYPE.GRADE)
			RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_GRADEUP_LABEL, StringType.UI, true);
		else if(mData.ClassUpType == CLASS_UP_TYPE.REBIRTH)
			RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_REBIRTH_LABEL, StringType.UI, true);
		else if(mData.ClassUpType == CLASS_UP_TYPE.LEVEL)
			RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_LEVELUP_LABEL, StringType.UI, true);

		CanSkip = true;

		// CanSkip is true here, so CutSceneFeeding lifts the input and ESC restrictions as the
		// feeding starts.
		CutSceneEnumerator = mCutSceneFeeding.Co_ShowCutScene(CanSkip, feedCount, Target.gameObject, Feeds);
		yield return StartCoroutine(CutSceneEnumerator);

		if (!mEndCutScene)
			yield return StartCoroutine(Co_EndCutScene());
	}

	IEnumerator CutSceneEnumerator;
	protected IEnumerator Co_EndCutScene()
	{
		mEndCutScene = true;
		Ribbon.SetActive(true);
		// The front effect sits at (-1000, -1000) and the two line effects sit 1.2 units to either
		// side. They get mirrored x speeds (+1 and -1) with the same y speed of 0.5.
		mFrontFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Front", new Vector3(-1000f, -1000f), FxUsage.CutScene);
		mLeftFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-1001.2f, -1000f), FxUsage.CutScene);
		mRightFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-998.8f, -1000f), FxUsage.CutScene);
		mLeftFx.SetSpeed(new Vector3(1f, 0.5f, 0f));
		mRightFx.SetSpeed(new Vector3(-1f, 0.5f, 0f));
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mLeftFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mRightFx.gameObject, false);

		SetWindowVisible(true);
		BundleData.gameObject.SetActive(true);

		CanSkip					= true;

		// The restrictions are lifted on this path as well, whether the end step is reached by
		// finishing or by skipping.
		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();

		yield return null;
	}

	protected void SkipCutScene(GameObject obj)
	{
		if(mEndCutScene == true)
		{
			OnClickClose(null);
			return;
		}
		// Hides the target and every pooled feed slot, because the stopped feeding animation
		// leaves them where they were.
		mTarget.gameObject.SetActive(false);
		for(int i = 0; i < mFeeds.Length; ++i)
		{
			Feeds[i].gameObject.SetActive(false);
		}
		StopCoroutine(CutSceneEnumerator);
		StartCoroutine(Co_EndCutScene());
	}
}

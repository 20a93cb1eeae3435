/*
 * Plays a skill level-up cut scene as an additive page and then shows the levelled skill's
 * details. Co_ShowCutScene fills pooled slots with the feed items and runs the feeding animation.
 * It then falls into SkipCutScene, which shows the ribbon, the effects and the skill info.
 * SkipCutScene works in two stages on mEndCutScene: the first call reveals the result and a second
 * call closes the page. The skip button and ESC both reach it. Slots are pooled on enable; on
 * disable they are freed and the effects are stopped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public class CutSceneSkillLevelUp : CutScenePageWindow<CutSceneSkillLevelUp>, IUseUIPool
{
	UISlot[] mFeeds;
	CutSceneData mData;
	IEnumerator CutSceneEnumerator;
	CutSceneFeeding mCutSceneFeeding = new CutSceneFeeding();

	public class CutSceneData : CutScenePageData
	{
		public M2Client.SkillData TargetSkillData;
		public M2Client.BaseClassData Target;
		public List<int> FeedList;
		public bool NoCutScene;

		public CutSceneData(M2Client.SkillData targetSkillData, bool noCutScene, M2Client.BaseClassData target = null, List<int> feedList = null)
			: base(UIPageKind.CutScene_SkillLevelUp)
		{
			TargetSkillData = targetSkillData;
			Target = target;
			FeedList = feedList;
			NoCutScene = noCutScene;
		}

		/// <summary>
		/// Returns CanSkip, so ESC counts as handled only when skipping is allowed. With
		/// mEndCutScene set, a second press closes the page.
		/// </summary>
		protected override bool HandleESC()
		{
			var page = GetPage();
			if (page.CanSkip)
				page.SkipCutScene(null);

			return page.CanSkip;
		}
	}

	public override UIPageKind GetPageKind() { return UIPageKind.CutScene_SkillLevelUp; }
	public override void OnPostEnable()
	{
		// The pool is created first, so Feeds hands real slots to the feeding helper instead of an
		// empty array.
		SetPool();
		mCutSceneFeeding.ResetCutScene(SkillLevelUpTarget.gameObject, Feeds);
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();
		// Resets the feeding visuals, returns the slots to the pool, hides the ribbon and stops
		// every effect this page created.
		mCutSceneFeeding.ResetCutScene(SkillLevelUpTarget.gameObject, Feeds);
		FreePool();
		Ribbon.SetActive(false);
		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mLeftFx);
		Fx.StopImmediately(ref mRightFx);
		Fx.StopImmediately(ref mFx);
	}

	public override UIEventListener.VoidDelegate CloseCallback { get { return delegate (GameObject obj)
	{
		M2.UI.PopAdditivePage(GetPageKind());
	}; } }

	public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.SKILL_LEVEL_UP_TITLE, StringType.UI, true); } }


	public UISlot[] Feeds
	{
		get
		{
			// Builds the pool lazily if the slots are read while it is empty, for example before
			// OnPostEnable.
			if (mFeeds.IsEmpty())
				SetPool();
			return mFeeds;
		}
	}

	public override void SetPool()
	{
		base.SetPool();
		// Requests 20 slots parented to this page; Co_ShowCutScene indexes them by feed position.
		UIMgr.Instance.SetPools(ref mFeeds, this, this.gameObject, 20);
	}

	public override void FreePool()
	{
		base.FreePool();
		UIMgr.FreePools(ref mFeeds);
	}

	void Awake()
	{
		// The skip button and ESC (through HandleESC) share one handler.
		SkipListener.onClick = SkipCutScene;
		mCutSceneFeeding.Init();

		InfoListener.onClick = OnClickSkillDetailInfo;
		ConfirmListener.onClick = delegate (GameObject obj)
		{
			M2.UI.PopAdditivePage(GetPageKind());
		};
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData = data as CutSceneData;
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		// Cleared so that reopening the page starts at the reveal stage instead of closing on the
		// first skip.
		mEndCutScene = false;
		// The window and info stay hidden until SkipCutScene reveals them.
		SetWindowVisible(false);
		InfoRoot.SafeSetActive(false);
		SkillLevelUpIcon.SetLevelUpData(mData.TargetSkillData);


		// FeedList is read only in the animated branch, so it may be null when NoCutScene is set.
		if (mData.NoCutScene)
		{
			SkipCutScene(null);
		}
		else
		{
			// Each feed item ID is looked up in the item table and put into the slot with the same
			// index.
			int feedCount = mData.FeedList.Count;
			for (int i = 0; i < feedCount; ++i)
			{
				var feedData = M2TableDB.Item.GetDataByID(mData.FeedList[i]);
				Feeds[i].SetItemByItemTableData(feedData);
			}
			CanSkip = true;
			// The enumerator is kept so that SkipCutScene can stop the animation when the user
			// skips.
			CutSceneEnumerator = mCutSceneFeeding.Co_ShowCutScene(CanSkip, feedCount, SkillLevelUpTarget.gameObject, Feeds);
			yield return StartCoroutine(CutSceneEnumerator);

			// If the animation ran to its end unskipped, the result is shown now. If the user
			// already skipped, mEndCutScene is true and this call is avoided, because it would
			// close the page.
			if (!mEndCutScene)
				SkipCutScene(null);
		}
	}

	void OnClickSkillDetailInfo(GameObject obj)
	{
		// The detail page is pushed before this page is popped, so the skill data is handed on
		// first.
		M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, new PageSkillDetailInfo.PageData(mData.Target, mData.TargetSkillData, PageSkillDetailInfo.InfoType.CLASS_SKILL));
		M2.UI.PopAdditivePage(GetPageKind());
	}


	/// <summary>
	/// Effect handles created in SkipCutScene and stopped in OnPostDisable.
	/// </summary>
	Fx mFrontFx;
	Fx mLeftFx;
	Fx mRightFx;
	Fx mFx;

	public UIPanel Panel;
	public UIGrid Grid;

	public GameObject Ribbon;
	public UILabel RibbonTitle;

	public GameObject SkillLevelUpTarget;
	public UISkillIcon SkillLevelUpIcon;
	public GameObject InfoRoot;
	public UIEventListener InfoListener;
	public UIEventListener ConfirmListener;

	public UILabel Name;
	public UILabel Level;
	public UILabel CoolTime;
	public UILabel Desc;
	public UISkillIcon SkillIcon;
	public UIEventListener SkipListener;
	/// <summary>
	/// False while the animation stage runs; true once the result is shown, after which a skip
	/// closes the page.
	/// </summary>
	bool mEndCutScene = false;

	protected void SkipCutScene(GameObject obj)
	{
		if (mEndCutScene)
		{
			OnClickClose(null);
			return;
		}

		mEndCutScene = true;
		if (CutSceneEnumerator != null)
			StopCoroutine(CutSceneEnumerator);

		SkillLevelUpTarget.gameObject.SetActive(false);
		// Hides every pooled slot, not only the ones filled with feeds.
		for (int i = 0; i < mFeeds.Length; ++i)
			Feeds[i].gameObject.SetActive(false);

		Ribbon.SetActive(true);
		RibbonTitle.text = M2Util.OutputString(M2StrID.IMG_LEVELUP_LABEL, StringType.UI, true);
		// The fanfare is created only while mFx is null. It is ordered behind the skill detail
		// page's panel.
		if (mFx == null)
		{
			var uiPage = M2.UI.GetPage(UIPageKind.Page_Skill_DetailInfo);
			var panel = uiPage.GetGameObject().GetComponent<UIPanel>();

			mFx = Fx.CreateAndPlay("UI_EFFECT@FANFARE", transform.position, FxUsage.CutScene);
			UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(panel, mFx.gameObject, false);
		}

		// The two line effects sit 1.2 units to each side of the front effect. Their speeds mirror
		// each other in x (+1 and -1) with the same 0.5 rise.
		mFrontFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Front", new Vector3(-1000, -1000), FxUsage.CutScene);
		mLeftFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-1001.2f, -1000), FxUsage.CutScene);
		mRightFx = Fx.CreateAndPlay("UI_EFFECT@LevelUp_Line", new Vector3(-998.8f, -1000), FxUsage.CutScene);

		mLeftFx.SetSpeed(new Vector3(+1.0f, 0.5f, 0.0f));
		mRightFx.SetSpeed(new Vector3(-1.0f, 0.5f, 0.0f));

		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mLeftFx.gameObject, false);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(Panel, mRightFx.gameObject, false);

		// The info button appears only when no cut scene was played.
		if(mData.NoCutScene)
			InfoListener.SafeSetActive(true);
		else
			InfoListener.SafeSetActive(false);

		// Re-lays out the grid after the slots were hidden.
		Grid.Reposition();

		SetWindowVisible(true);
		InfoRoot.SafeSetActive(true);
		SkillIcon.SetData(mData.TargetSkillData);
		// The icon's own level label is hidden because the Level label shows the level.
		SkillIcon.SkillLevel.gameObject.SetActive(false);
		Name.text = mData.TargetSkillData.GetSkillName();
		Desc.text = GSkillHelper.GetSkillDesc(mData.TargetSkillData);
		Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, mData.TargetSkillData.SkillLevel);
		CoolTime.text = GSkillHelper.GetCoolTime(mData.TargetSkillData);
		CanSkip = true;

		// Input and ESC are released only after the result is on screen.
		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();
	}
}

/*
 * Plays a compose cut scene: pooled feed slots (items or NPC classes) fly into a target item slot,
 * and then the class info page for the resulting NPC storage entry opens. The page data set
 * through SetCutScenePageData picks the feed kind. Co_ShowCutScene fills the slots, hands them to
 * a CutSceneFeeding animator, and runs Co_EndCutScene when the animation finishes. A skip from the
 * button or ESC stops that animation and jumps to the same end step, and a skip after the end step
 * closes the page. The mEndCutScene flag keeps the end step from running twice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutSceneClassCompose : CutScenePageWindow<CutSceneClassCompose> {
	public enum FeedType
	{
		NPC,
		ITEM
	}

	public abstract class CutSceneData : CutScenePageData {
		public Item_Data ItemData;
		public FeedType FeedType;
		public long ResultId;

		protected CutSceneData(Item_Data data, FeedType feedType, long resultId)
			: base(UIPageKind.CutScene_ClassCompose, true) {
				ItemData		= data;
				FeedType		= feedType;
				ResultId		= resultId;
			}

		/// <summary>
		/// ESC runs the same skip as the skip button, but only while the page's CanSkip is set, and
		/// returns that flag.
		/// </summary>
		protected override bool HandleESC()
		{
			CutSceneClassCompose page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}
	public class CutSceneItemData : CutSceneData {
		public List<Item_Data> FeedList;
		public CutSceneItemData(Item_Data data,
			List<Item_Data> feedList,long resultId)
			: base(data, FeedType.ITEM,resultId) {
				// A null feed list becomes an empty one, so the show coroutine can read Count
				// directly; zero feeds means no slot is filled or animated.
				if(feedList == null)
				{
					FeedList	= new List<Item_Data>();
				}
				else
				{
					FeedList	= feedList;
				}
			}
		protected override bool HandleESC()
		{
			CutSceneClassCompose page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}
	public class CutSceneNpcData : CutSceneData {
		public List<M2Client.NpcClassBaseData> FeedList;
		public CutSceneNpcData(Item_Data data,
			List<M2Client.NpcClassBaseData> feedList, long resultId)
			: base(data, FeedType.NPC,resultId) {
				if(feedList == null)
				{
					FeedList	= new List<M2Client.NpcClassBaseData>();
				}
				else
				{
					FeedList	= feedList;
				}
			}
		protected override bool HandleESC()
		{
			CutSceneClassCompose page = GetPage();
			if (page.CanSkip == true)
			{
				page.SkipCutScene(null);
			}
			return page.CanSkip;
		}
	}

	UISlot mTarget;
	/// <summary>
	/// Fills the pool on first access, so Target works even before OnPostEnable has called SetPool.
	/// </summary>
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
			// The same lazy pooling applies to the feed slots; an empty array triggers SetPool.
			if (mFeeds.IsEmpty() == true) {
				SetPool();
			}
			return mFeeds;
		}
	}

	public UIEventListener SkipListener;

	CutSceneData mData		 				= null;

	CutSceneFeeding mCutSceneFeeding = new CutSceneFeeding();
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_ClassCompose;
	}

	public override void OnPostEnable()
	{
		// The pools are set before the reset, so ResetCutScene can hide the target and every feed
		// slot left over from a previous run before the page shows.
		SetPool();
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();
		// The reset comes before FreePool, so the slots are hidden and the trail effects stopped
		// while the slots are still held here.
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		FreePool();

		Player.Instance.OpenShopCondAccumulate();
	}

	public override void SetPool()
	{
		base.SetPool();
		UIMgr.Instance.SetPool(ref mTarget			, this, gameObject);
		// Twenty feed slots are pooled, and Co_ShowCutScene indexes Feeds from 0 up to the feed
		// count.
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
		mCutSceneFeeding.Init();
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData				= data as CutSceneData;
	}

	bool mEndCutScene 		= false;
	protected override IEnumerator Co_ShowCutScene()
	{
		// Cleared here so that a skip during this run goes to Co_EndCutScene instead of closing
		// the page.
		mEndCutScene		= false;
		SetWindowVisible(false);
		Target.SetIconByItemTableData(mData.ItemData);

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

		// CanSkip is passed to CutSceneFeeding as its offRestrict flag, so input and ESC
		// restrictions are lifted as the animation starts and a skip is possible at once.
		CanSkip = true;

		CutSceneEnumerator = mCutSceneFeeding.Co_ShowCutScene(CanSkip, feedCount, Target.gameObject, Feeds);
		yield return StartCoroutine(CutSceneEnumerator);

		// After a skip, Co_EndCutScene has already run and set the flag, so it is not repeated
		// here.
		if (!mEndCutScene)
			yield return StartCoroutine(Co_EndCutScene());
	}

	IEnumerator CutSceneEnumerator;
	protected IEnumerator Co_EndCutScene()
	{
		mEndCutScene = true;
		// Pops additive pages and then pushes the class info page for the NPC storage entry at
		// ResultId. The page's callback resumes the shop condition accumulation that OnPostDisable
		// also triggers.
		M2.UI.PopAdditivePage(UIPageKind.None);

		PageClassInfo.NpcStoragePageData pageData = new PageClassInfo.NpcStoragePageData(
			Player.Instance.GetNpcStorageData(mData.ResultId),
			() => {
					Player.Instance.OpenShopCondAccumulate();
			});

		M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, pageData);

		CanSkip					= true;

		M2.UI.OffRestrictInput();
		M2.UI.OffRestrictESC();

		yield return null;
	}

	protected void SkipCutScene(GameObject obj)
	{
		// Once the end step has run, a skip from the button or ESC closes the page instead.
		if(mEndCutScene == true)
		{
			OnClickClose(null);
			return;
		}

		// Stopping the feeding coroutine midway leaves the target and slots wherever the animation
		// had them, so all of them are hidden first.
		mTarget.gameObject.SetActive(false);
		for(int i = 0; i < mFeeds.Length; ++i)
		{
			Feeds[i].gameObject.SetActive(false);
		}
		StopCoroutine(CutSceneEnumerator);
		StartCoroutine(Co_EndCutScene());
	}
}

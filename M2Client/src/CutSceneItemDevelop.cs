/*
 * Shows the item-development feeding cut scene: the target slot holds the item before development
 * and up to 20 pooled feed slots hold the materials. Co_ShowCutScene fills the slots, placing
 * equipment feeds before table-item feeds, caps the count at the number of slots, and hands the
 * animation to a CutSceneFeeding helper. When the scene ends or is skipped, certain development
 * types queue a result cut scene built from Before and After. Then CutSceneMgr is skipped and the
 * page closes.
 */
using M2;
using SytaVia;
using M2Client;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EquipItem = M2Client.EquipItem;

public class CutSceneItemDevelop : CutScenePageView<CutSceneItemDevelop>, IUseUIPool
{
	public enum ITEM_DEVELOP_TYPE
	{
		LEVELUP,
		GRADEUP,
		BREAKLIMIT,
		CHANGERARITY,
		POWERUP,
		CHANGESET_EFFECT,
		COMPOSE,
		ITEM_DETERMINE
	}

	public class CutSceneData : CutScenePageData
	{
		public ITEM_DEVELOP_TYPE Type;

		public Action EndCutSceneAction;

		public EquipItem Before;

		public EquipItem After;

		/// <summary>
		/// The first two constructors overwrite only one list, so the other keeps this empty
		/// initializer. The third constructor sets both lists from its arguments.
		/// </summary>
		public List<EquipItem> FeedEquipItemList = new List<EquipItem>();

		public List<Item_Data> FeedItemList = new List<Item_Data>();

		public CutSceneData(ITEM_DEVELOP_TYPE type, Action endCutSceneAction, EquipItem before, EquipItem after, List<EquipItem> feedList)
			: base(UIPageKind.CutScene_ItemDevelop, restrictInput: true)
		{
			Type = type;
			EndCutSceneAction = endCutSceneAction;
			Before = before;
			After = after;
			FeedEquipItemList = feedList;
		}

		public CutSceneData(ITEM_DEVELOP_TYPE type, Action endCutSceneAction, EquipItem before, EquipItem after, List<Item_Data> feedList)
			: base(UIPageKind.CutScene_ItemDevelop, restrictInput: true)
		{
			Type = type;
			EndCutSceneAction = endCutSceneAction;
			Before = before;
			After = after;
			FeedItemList = feedList;
		}

		public CutSceneData(ITEM_DEVELOP_TYPE type, Action endCutSceneAction, EquipItem before, EquipItem after, List<EquipItem> feedEquipItemList, List<Item_Data> feedItemList)
			: base(UIPageKind.CutScene_ItemDevelop, restrictInput: true)
		{
			Type = type;
			EndCutSceneAction = endCutSceneAction;
			Before = before;
			After = after;
			FeedEquipItemList = feedEquipItemList;
			FeedItemList = feedItemList;
		}

		/// <summary>
		/// Only runs EndCutSceneAction when it is set; isSkip is not examined.
		/// </summary>
		public override void EndCutScene(bool isSkip)
		{
			if (EndCutSceneAction != null)
			{
				EndCutSceneAction();
			}
		}

		protected override bool HandleESC()
		{
			CutSceneItemDevelop cutSceneItemDevelop = GetPage();
			if (cutSceneItemDevelop.CanSkip)
			{
				cutSceneItemDevelop.SkipCutScene(null);
			}
			return cutSceneItemDevelop.CanSkip;
		}
	}

	private UISlot mTarget;

	private UISlot[] mFeeds;

	public UIEventListener SkipListener;

	private CutSceneData mData;

	/// <summary>
	/// Keeps the feeding animation state; ResetCutScene is called on both enable and disable with
	/// the same target and slots.
	/// </summary>
	private CutSceneFeeding mCutSceneFeeding = new CutSceneFeeding();

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_ItemDevelop;
	}

	public override void OnPostEnable()
	{
		SetPool();
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();
		// Resets the feeding state while the slots are still pooled, before FreePool releases
		// them.
		mCutSceneFeeding.ResetCutScene(Target.gameObject, Feeds);
		FreePool();
	}

	public UISlot Target
	{
		get
		{
			if (mTarget == null)
			{
				SetPool();
			}
			return mTarget;
		}
	}

	public UISlot[] Feeds
	{
		get
		{
			if (mFeeds.IsEmpty())
			{
				SetPool();
			}
			return mFeeds;
		}
	}

	public void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, CutSceneItemDevelop>(ref mTarget, this, base.gameObject);
		// Twenty feed slots set the upper limit on how many materials can be shown.
		UIMgr.Instance.SetPools<UISlot, CutSceneItemDevelop>(ref mFeeds, this, base.gameObject, 20);
	}

	public void FreePool()
	{
		UIMgr.FreePool(ref mTarget);
		UIMgr.FreePools(ref mFeeds);
	}

	/// <summary>
	/// Wires the skip button and initialises the feeding helper once, before any enable.
	/// </summary>
	private void Awake()
	{
		SkipListener.onClick = SkipCutScene;
		mCutSceneFeeding.Init();
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData = (data as CutSceneData);
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		global::M2.UI.OffRestrictInput();
		global::M2.UI.OffRestrictESC();
		Target.SetItemByEquipDbData(mData.Before);
		int feedCount = 0;
		// With both lists set, num is a shared running slot index. Example: 15 equips and 10 items
		// fill slots 0–14 with equipment and 15–19 with the first 5 items; feedCount becomes 25.
		if (mData.FeedEquipItemList != null && mData.FeedItemList != null)
		{
			int num = 0;
			feedCount = mData.FeedEquipItemList.Count;
			for (int i = 0; i < mData.FeedEquipItemList.Count; i++)
			{
				// Once the slots are full, the remaining equipment is skipped but still counted in
				// feedCount.
				if (num >= Feeds.Length)
				{
					continue;
				}
				Feeds[num].SetItemByEquipDbData(mData.FeedEquipItemList[i]);
				num++;
			}
			feedCount += mData.FeedItemList.Count;
			for (int j = 0; j < mData.FeedItemList.Count; j++)
			{
				if (num < Feeds.Length)
				{
					Feeds[num].SetItemByItemTableData(mData.FeedItemList[j]);
					num++;
				}
			}
		}
		else if (mData.FeedEquipItemList != null)
		{
			feedCount = mData.FeedEquipItemList.Count;
			for (int k = 0; k < feedCount; k++)
			{
				if (k < Feeds.Length)
				{
					Feeds[k].SetItemByEquipDbData(mData.FeedEquipItemList[k]);
				}
			}
		}
		else if (mData.FeedItemList != null)
		{
			feedCount = mData.FeedItemList.Count;
			for (int l = 0; l < feedCount; l++)
			{
				if (l < Feeds.Length)
				{
					Feeds[l].SetItemByItemTableData(mData.FeedItemList[l]);
				}
			}
		}
		// Caps the count passed to the animation at the slot count, so 25 becomes 20.
		if (Feeds.Length <= feedCount)
		{
			feedCount = Feeds.Length;
		}
		CanSkip = true;
		// CanSkip is passed by value, so the helper receives true as it is at this moment.
		yield return StartCoroutine(mCutSceneFeeding.Co_ShowCutScene(CanSkip, feedCount, Target.gameObject, Feeds));
		SkipCutScene(null);
	}

	protected void SkipCutScene(GameObject obj)
	{
		// Only these types queue a result view; other types just close.
		if (mData.Type == ITEM_DEVELOP_TYPE.LEVELUP || mData.Type == ITEM_DEVELOP_TYPE.GRADEUP || mData.Type == ITEM_DEVELOP_TYPE.BREAKLIMIT || mData.Type == ITEM_DEVELOP_TYPE.ITEM_DETERMINE || mData.Type == ITEM_DEVELOP_TYPE.COMPOSE)
		{
			CutSceneItemDevelopResult.CutSceneData cutSceneData = new CutSceneItemDevelopResult.CutSceneData(mData.Before, mData.After);
			cutSceneData.SetPriority(PriorityType.CUTSCENE_ITEM_DEVELOP_RESULT);
			NotifyMgr.Instance.AddNotifyData(cutSceneData);
		}
		CutSceneMgr.Instance.Skip();
		OnClickClose(null);
	}
}

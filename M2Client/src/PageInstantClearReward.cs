/*
 * Shows the rewards of an instant stage clear. A PageData built from the server answer carries
 * four asset amounts and a per-type dictionary of reward items. SetPageData stores it, and
 * OnPostEnable calls Initialze to fill the labels, flatten the dictionary into RewardList and fill
 * the four asset slots. OnPostDisable triggers the player's shop-condition accumulation and
 * removes the focus effect. The confirm button, ESC and the window close box all route to
 * OnClickClose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using M2;
using SytaVia;
using M2Client;

public class PageInstantClearReward : CutScenePageWindow<PageRewardList>
{
  // UI Components
  public GameObject RibbonRoot;
  public UILabel RibbonInfoLabel;
  public UILabel MidDescLabel;
  public UIInstantRewardAssetSlot[] AssetReward;
  public UIRecyclingContent ItemRecyclingContent;
  public UIEventListener ConfirmListener;
  
  private PageData mPageData;
  [NonSerialized]
  public List<StageRewardItem> RewardList = new List<StageRewardItem>();
  
  /// <summary>
  /// Snapshot of the instant-clear answer packet; the four amounts are copied as received.
  /// </summary>
  public class PageData : PageBaseData
  {
    public int GainExp;
		public int GainRubit;
		public int GatheringFood;
		public int GatheringResources;
		public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardObjectDic;

    public PageData(M2Share.Packet.CGPacket.GCInstantClearAnsPacket packet) : base(UIPageKind.Page_InstantClearReward)
    {
      this.GainExp = packet.GainExp;
			this.GainRubit = packet.GainRubit;
			this.GatheringFood = packet.GatheringFood;
			this.GatheringResources = packet.GatheringResources;
			// A missing dictionary is replaced with an empty one using
			// StageFinishRewardTypeComparer, so Initialze can enumerate it without a null check
			// and simply adds no items.
			if (packet.RewardObjectDic != null) {
				this.RewardObjectDic = packet.RewardObjectDic;
			} else {
				this.RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>> (new StageFinishRewardTypeComparer());
			}
    }
  }
    
  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_InstantClearReward;
  }

  public override void SetPageData(PageBaseData pageData)
  {
    // Any data that is not this page's PageData leaves mPageData null and closes the page at once.
    mPageData = pageData as PageData;
    if (mPageData == null)
    {
      M2.UI.PopAdditivePage(GetPageKind());
    }
  }
	
  public override void OnPostEnable()
  {
		Initialze ();

		M2.UI.OnFocusFx (gameObject, "UI_EFFECT@FOCUS", true);
  }

  public override void OnPostDisable()
  {
		Player.Instance.OpenShopCondAccumulate ();

		M2.UI.OffFocusFx ();
	}

  // Permit ESC & window button box to close the cutscene
  public override UIEventListener.VoidDelegate CloseCallback
  {
    get { return OnClickClose; }
  }
  
  private void Awake()
  {
    ItemRecyclingContent.SetCalculateBoundByGrid ();
    
    ConfirmListener.onClick = OnClickClose;
    UIFocusInfo.SetFocusInfo(ConfirmListener, UIFocusKind.REWARD_LIST_CONFIRM);
    UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.REWARDLIST_CONFIRM);
  }

	private void Initialze()
	{
		RibbonRoot.SetActive (true);
  	RibbonInfoLabel.text = M2Util.OutputString(M2StrID.INSTANT_CLEAR_REWARD_TITLE, StringType.UI);
	  MidDescLabel.text = M2Util.OutputString(M2StrID.INSTANT_CLEAR_REWARD_DESC, StringType.UI);
		// Cleared first so that enabling the page again does not append the same items a second
		// time.
		RewardList.Clear ();
		// Flattens every list of the dictionary into RewardList, keeping dictionary enumeration
		// order and the list order within each type; empty lists add nothing.
		var rewardIterator = mPageData.RewardObjectDic.GetEnumerator ();
		while(rewardIterator.MoveNext())
		{
			var rewardDictIterator = rewardIterator.Current;
			for (int i=0; i<rewardDictIterator.Value.Count; ++i) 
			{
				RewardList.Add (rewardDictIterator.Value [i]);
			}
		}
		ItemRecyclingContent.SortAlphabetically ();

		// Expects at least four slots, filled in the fixed order rubit, experience, food,
		// resources.
		AssetReward[0].Initialze (ItemCategory.STASH_RUBIT, mPageData.GainRubit);
		AssetReward[1].Initialze (ItemCategory.PLAYER_EXP, mPageData.GainExp);
		AssetReward[2].Initialze (ItemCategory.GATHERING_FOOD, mPageData.GatheringFood);
		AssetReward[3].Initialze (ItemCategory.GATHERING_RESOURCES, mPageData.GatheringResources);

	}
}

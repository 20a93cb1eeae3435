/// <summary>
/// Recycled tab button of the rank page. For each index it takes the tab type from the page's list
/// and sets the label text. It selects itself when its type matches the page's current tab and, on
/// click, asks the page to switch to it.
/// </summary>
public class UIRankTabBundle : UIRecyclingUpdater<PageRank>
{
	public UITab BundleData;

	[System.NonSerialized]
	public RankTabType RankTabType;

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.RankTabTypeList.Count)
			return false;
		else
			return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			this.RankTabType = mPageView.RankTabTypeList[index];
			
			SetTabString();

			// The handler reads this.RankTabType at click time, so after the row is recycled it
			// switches to the tab now shown, not the one first bound.
			BundleData.EventListener.onClick = (UnityEngine.GameObject obj) =>
			{
				mPageView.OnChangeTab(this.RankTabType, false);
			};

			BundleData.Value = mPageView.RankTabType == this.RankTabType;
		}
		else
			gameObject.SetActive(false);
	}

	public void SetTabString()
	{
		// Tab types without a case below get empty text.
		string tabText = string.Empty;
		switch (this.RankTabType)
		{
			case RankTabType.RANK_ROB: tabText = M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_RANK_ROB, StringType.UI); break;
			case RankTabType.COMPETITION: tabText = M2Util.OutputString(M2StrID.RANK_TAB_COMPETITION, StringType.UI); break;
			case RankTabType.TOWN_BATTLE: tabText = M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_TOWNBATTLE, StringType.UI); break;
			case RankTabType.ABYSSALTOWER: tabText = M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_ABYSSALTOWER, StringType.UI); break;
			case RankTabType.WORLD_BOSS: tabText = M2Util.OutputString(M2StrID.RANK_TAB_WORLD_BOSS, StringType.UI); break;
			case RankTabType.BATTLE_FIELD: tabText = M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_BATTLEFIELD, StringType.UI); break;
			case RankTabType.GUILD: tabText = M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMBAT_POWER_GUILD, StringType.UI); break;
			case RankTabType.COMBAT_POWER: tabText = M2Util.OutputString(M2StrID.RANK_TAB_COMBAT_POWER, StringType.UI); break;
			case RankTabType.GUILD_WAR: tabText = M2Util.OutputString(M2StrID.RANK_TAB_GUILD_WAR, StringType.UI); break;
		}
		// All three label states show the same text.
		BundleData.SelectLabel.text = tabText;
		BundleData.DeselectLabel.text = tabText;
		BundleData.DisableLabel.text = tabText;
	}
}

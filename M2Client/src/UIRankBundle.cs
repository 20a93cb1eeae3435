/*
 * Recycled list row of the rank page. It binds the shared row's button actions to the page once,
 * then fills or hides itself for each index.
 */
using M2Client;
using UnityEngine;

public class UIRankBundle : UIRecyclingUpdater<PageRank>
{
	public UIRankBundleData BundleData;

	public override void Init()
	{
		BundleData.VisitAction = mPageView.OnClickVisit;
		BundleData.GuildInfoAction = mPageView.OnClickGuildInfo;
		BundleData.RankRobEnterAction = mPageView.OnClickRankRobEnter;
	}

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.GetRankCount())
		{
			// Indexes 10 to 49 beyond the loaded rank count set the page's IsRequesetRank flag;
			// other missing indexes only hide the row.
			if (index >= 10 && index < 50)
				mPageView.IsRequesetRank = true;
			return false;
		}
		else
			return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index) == true)
		{
			gameObject.SetActive(true);

			BundleData.MyRankCount = mPageView.MyRankCount;
			BundleData.SetData(mPageView.RankList[index], mPageView.RankTabType, mPageView.RankSubTabType, mPageView.NowSeason);
		}
		else
			gameObject.SetActive(false);
	}
}

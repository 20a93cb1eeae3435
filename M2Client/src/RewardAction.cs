/*
 * Keeps a first-in, first-out list of reward page data and pushes one entry per run, but only when
 * no additive page is open and the list is not empty. IsReaeat is true here, unlike the base
 * default.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardAction : BaseAction
{
    public override bool IsReaeat
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// AddRewardPageData appends at the end and Action removes from the front, so pages appear in
    /// the order they were added.
    /// </summary>
    private readonly List<PageRewardList.PageData> mPageDatas = new List<PageRewardList.PageData>();

    public void AddRewardPageData(PageRewardList.PageData pageData)
    {
        mPageDatas.Add(pageData);
    }

    public override bool CanPlayAction()
    {
        if (M2.UI.GetAdditivePageCount() != 0 || mPageDatas.Count == 0)
        {
            return false;
        }
        return true;
    }

    public override void Action()
    {
        var pageData = mPageDatas[0];
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);

        mPageDatas.RemoveAt(0);
    }

    public override bool IsComplete()
    {
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_RewardList);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_RewardList).GetGameObject();
    }
}

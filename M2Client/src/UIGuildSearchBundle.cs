/*
 * One recycled row of the guild search list. It wires its buttons to the shared UIGuildSearch
 * handlers and decides from that page's lists and flags whether an index has content. It then
 * fills itself from SearchList, from RecommendList, or shows itself as the loading row that
 * requests the next search page.
 */
using UnityEngine;

/// <summary>
/// 길드 탐색 Bundle 스크립트
/// </summary>
public class UIGuildSearchBundle : UIRecyclingUpdater
{
    public UIGuildSearch GuildSearch;
    public UIGuildSearchBundleData BundleData;

    public override void Init()
    {
        // The shared handlers find this row again through GetComponentInParent on the clicked
        // button.
        BundleData.InfoListener.onClick = GuildSearch.OnClickInfo;
        BundleData.JoinListener.onClick = GuildSearch.OnClickJoin;
        BundleData.JoinCancelListener.onClick = GuildSearch.OnClickJoinCancel;
    }

    /// <summary>
    /// Counts SearchList, or RecommendList when no search has run. The index equal to that count is
    /// the extra loading row, kept only for non-empty search results with pages left. Example: 5
    /// results and LastSearchEnd false gives rows 0–4, a loading row at 5, and index 6 is hidden.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        int totalCount = GuildSearch.SearchList.Count;
        if (totalCount == 0 && !GuildSearch.SearchResult)
            totalCount = GuildSearch.RecommendList.Count;

        //해당인덱스 컨텐츠가 없는 경우 비활성
        if (index < 0 || index > totalCount)
            return false;

        if (index == totalCount)
        {
            // 리스트가 없으면서 추가 로딩 인덱스 처리 붙지 않는 현상 잡음
            if (GuildSearch.SearchList.Count == 0)
                return false;

            return !GuildSearch.LastSearchEnd;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // Focus entries are removed first, so hidden and loading rows keep none.
        UIFocusInfo.RemoveAllFocusInfo(BundleData.InfoListener);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.JoinListener);

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetActiveLoading(false);

            BundleData.Index = index;

            // A non-empty SearchList always wins over RecommendList, matching the count in
            // IsExistenceContent.
            if (GuildSearch.SearchList.Count > 0)
            {
                if (index == GuildSearch.SearchList.Count)
                {
                    BundleData.SetActiveLoading(true);
                    // Reaching the loading row is what triggers the next-page request.
                    GuildSearch.OnEndSearchList();
                }
                else
                {
                    BundleData.RecommendGuild = false;
                    BundleData.SetSearchData(GuildSearch.SearchList[index]);
                    // Focus order is index + 1, so the first row gets 1.
                    UIFocusInfo.SetFocusInfo(BundleData.InfoListener, UIFocusKind.GUILD_INFO_BUTTON, index + 1);
                    UIFocusInfo.SetFocusInfo(BundleData.JoinListener, UIFocusKind.GUILD_JOIN_REQUEST_BUTTON, index + 1);
                }
            }
            else if (GuildSearch.RecommendList.Count > 0)
            {
                BundleData.RecommendGuild = true;
                BundleData.SetSearchData(GuildSearch.RecommendList[index]);
                UIFocusInfo.SetFocusInfo(BundleData.InfoListener, UIFocusKind.GUILD_INFO_BUTTON, index + 1);
                UIFocusInfo.SetFocusInfo(BundleData.JoinListener, UIFocusKind.GUILD_JOIN_REQUEST_BUTTON, index + 1);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

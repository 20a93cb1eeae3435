/*
 * Sort button that puts GSortHelper's name for its sort type on the tab and keeps the content and
 * sort types it was given, unserialized.
 */
using UnityEngine;

public class UIContentSortButton : MonoBehaviour
{
    public UITab SortTab;

    [System.NonSerialized]
    public CONTENT_SORT_TYPE ContentSortType;
    [System.NonSerialized]
    public SORT_TYPE SortType;

    public void SetData(CONTENT_SORT_TYPE contentSortType, SORT_TYPE sortType)
    {
        SortTab.Label = GSortHelper.GetSortName(sortType);
        ContentSortType = contentSortType;
        SortType = sortType;
    }
}

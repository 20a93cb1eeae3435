/// <summary>
/// Recycled row of the expire list showing a town icon. Indices inside ExpireList pass that entry
/// and TownIcon to the page's UpdateTownIcon, and any other index hides the row.
/// </summary>
public class UIExpireTownListBundle : UIRecyclingUpdater<PageExpireItemList>
{
    public UITownIcon TownIcon;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ExpireList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            gameObject.SafeGetComponent<UIDragScrollView>();

            // 값 세팅.
            var tableData = mPageView.ExpireList[index];
            mPageView.UpdateTownIcon(TownIcon, tableData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

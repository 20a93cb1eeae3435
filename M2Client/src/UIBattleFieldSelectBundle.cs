/// <summary>
/// One row of a recycled list that shows BundleDatas.Length consecutive battlefield spots, starting
/// at the index it is given. The row hides itself when that index is outside the spot list, and it
/// hides each slot that runs past the end. Example: with 3 slots, start index 6 and 7 spots, only
/// the first slot shows, holding spot 6.
/// </summary>
public class UIBattleFieldSelectBundle : UIRecyclingUpdater<PageBattleFieldSelect>
{
    public UIBattleFieldSelectBundleData[] BundleDatas;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.BattleFieldSpotDataList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            for (int i = 0; i < BundleDatas.Length; ++i)
            {
                int data_idx = index + i;

                if (IsExistenceContent(data_idx))
                {
                    var data = mPageView.BattleFieldSpotDataList[data_idx];
                    bool select = mPageView.SelectSpotIndex == (int)data.SPOT_INDEX;

                    BundleDatas[i].gameObject.SetActive(true);
                    BundleDatas[i].SetData(data, select);
                    // data is declared inside the loop, so each slot's click passes its own spot
                    // to OnClickSpot.
                    BundleDatas[i].SetListener(() =>
                    {
                        mPageView.OnClickSpot(data);
                    });
                }
                else
                {
                    BundleDatas[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

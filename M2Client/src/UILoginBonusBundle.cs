/*
 * Fills one row of a recycled login-bonus list. The row at index shows rewards index to index +
 * BundleDatas.Length - 1 of the page's Login_Bonus entry. Cells past the reward count are hidden,
 * and the whole row is hidden when its first index is out of range.
 */
using UnityEngine;

public class UILoginBonusBundle : UIRecyclingUpdater<PageLoginBonus>
{
    public UILoginBonusBundleData[] BundleDatas;

    public override bool IsExistenceContent(int index)
    {
        // The bounds come from the length of the REWARD_ array, with the table looked up again on
        // every call.
        var data = M2TableDB.Login_Bonus.GetDataByID(mPageView.TableId);

        if (index < 0 || index >= data.REWARD_.Length)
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
                int total = index + i;

                if (IsExistenceContent(total))
                {
                    BundleDatas[i].gameObject.SetActive(true);
                    int tableId = mPageView.TableId;
                    // With LastRewardIndex 4, rewards 0 to 4 are shown as received, and only
                    // reward 4 animates when ShowStampEffect is set.
                    bool received = total <= mPageView.LastRewardIndex;
                    bool showEffect = mPageView.ShowStampEffect && total == mPageView.LastRewardIndex;
                    BundleDatas[i].SetRewardData(tableId, total, received, showEffect);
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

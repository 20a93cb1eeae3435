/*
 * Recycled row covering eight entries of the seven-day charge event: indices 0 to 6 are the daily
 * goals and 7 is the streak reward. Cell i of a row shows entry index + i. For example, a row
 * starting at 6 with two cells shows day 7 and the streak.
 */
using UnityEngine;

public class UIEvent7DayCashChargeBundle : UIRecyclingUpdater<PageEvent7DayCashCharge>
{
    public UIEvent7DayCashChargeBundleData[] BundleDatas;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= 8)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            for (int i = 0; i < BundleDatas.Length; i++)
            {
                int iBundleIndex = index + i;

                if (IsExistenceContent(iBundleIndex))
                {
                    BundleDatas[i].gameObject.SetActive(true);

                    if (iBundleIndex < 7)
                    {
                        // A new local on each iteration, so each click closure keeps its own day.
                        int iDayId = iBundleIndex;

                        BundleDatas[i].SetObjectiveEventData(iDayId);
                        BundleDatas[i].ReceiveListener.onClick = delegate(GameObject obj)
                        {
                            mPageView.OnClickReceive(iDayId);
                        };
                    }
                    else
                    {
                        BundleDatas[i].SetStraightEventData();
                        BundleDatas[i].ReceiveListener.onClick = delegate(GameObject obj)
                        {
                            mPageView.OnClickReceive(7);
                        };
                    }
                }
                else
                {
                    // Cells past entry 7 are hidden.
                    BundleDatas[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}

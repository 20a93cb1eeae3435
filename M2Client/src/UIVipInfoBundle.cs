/*
 * Fills one recycled row of the VIP shop power list, where each row shows several consecutive
 * power entries through its BundleDatas slots. Valid indices run from zero to the power count of
 * the page's TitleVipLevel. A star marks a power the player lacks or holds at a lower value.
 */
using UnityEngine;
using System;
using M2Client;


public class UIVipInfoBundle : UIRecyclingUpdater<PageVipShop>
{

    public UIVipInfoBundleData[] BundleDatas;

    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= VipSystem.Instance.GetVipPowerCount((int)mPageView.TitleVipLevel) )
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // Slot i shows entry index + i. For example, with index 4, three slots and six powers,
            // slots 0 and 1 show entries 4 and 5, and slot 2 is hidden.
            for (int i = 0; i < BundleDatas.Length; ++i)
            {
                int addIndex = index + i;


                if(IsExistenceContent(addIndex))
                {
                    var data = VipSystem.Instance.GetVipPowerInfoByIndex((int)mPageView.TitleVipLevel, addIndex);
                    bool hasPower = VipSystem.Instance.HasVipPower(data.Type);

                    if(hasPower)
                    {
                        var info = VipSystem.Instance.GetVipPowerInfo(data.Type);

                        // A weaker current value still counts as missing. For example, holding 10
                        // against an entry of 20 shows the star.
                        if(info.Value < data.Value)
                        {
                            hasPower = false;
                        }
                    }


                    BundleDatas[i].gameObject.SetActive(true);
                    BundleDatas[i].SetData(data);
                    BundleDatas[i].SetStar(!hasPower);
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

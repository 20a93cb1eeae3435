/*
 * Shows several goods per recycled row: slot i shows the goods entry at index + i, and slots past
 * the end of the list are hidden. For example, with three slots at index 6 in a list of seven
 * goods, only slot 0 is shown.
 */
using System;
using UnityEngine;

public class UIRandomShopBundle : UIRecyclingUpdater<PageRandomShop>
{
  public UIRandomShopBundleData[] BundleDatas;

  #region UIRecyclingContent
  public override bool IsExistenceContent(int index)
  {
    var goodsList = mPageView.NormalGoodsList;
    if (index < 0
        || index >= goodsList.Count)
    {
      return false;
    }
    return true;
  }

  public override void UpdateWrapContent(int index)
  {
    if (IsExistenceContent(index) == true)
    {
      gameObject.SetActive(true);
      var goodsList = mPageView.NormalGoodsList;
      for (int i = 0; i < BundleDatas.Length; i++)
      {
        int pos = index + i;
        if (IsExistenceContent(pos) == true)
        {
          SytaVia.RandomGoods data = goodsList[pos];
          BundleDatas[i].gameObject.SetActive(true);
          BundleDatas[i].SetData(data);
          // data is declared inside the loop, so each buy button captures its own goods entry.
          BundleDatas[i].BuyListener.onClick = (obj) =>
          {
            mPageView.OnClickRandomGoodsBuy(data);
          };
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
  #endregion UIRecyclingContent
}

/*
 * Recycled row that lays several profile picture cells side by side. Each cell shows one entry of
 * the page's ProfileImageList and reports clicks to the page with that entry's table id.
 */
using System;
using SytaVia;
using UnityEngine;

public class UIProfileImageBundle : UIRecyclingUpdater<PageVipProfile>
{
    public UIProfileImageBundleData[] BundleDatas;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ProfileImageList.Count)
            return false;
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            for (int i = 0; i < BundleDatas.Length; ++i)
            {
                // Cells take consecutive list entries starting at the row's index. With 4 cells,
                // start index 8 and 10 images, cells 0 and 1 show images 8 and 9, and cells 2 and
                // 3 are hidden.
                int dataIndex = index + i;
                if (IsExistenceContent(dataIndex))
                {
                    BundleDatas[i].gameObject.SetActive(true);

                    VIP_Profile_Data data = mPageView.ProfileImageList[dataIndex];

                    int tableId = (int)data.ID;
                    BundleDatas[i].SetData(data, tableId == (int)mPageView.CurrentProfileImageTableId);
                    BundleDatas[i].Listener.onClick = (go) => mPageView.OnClickProfileImage(tableId);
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

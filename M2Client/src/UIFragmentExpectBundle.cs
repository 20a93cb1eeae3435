/*
 * Recycled row over ItemInfo.FragmentEquipTableIdList. A valid index looks the ID up in the item
 * table and passes the data to BundleData, and any index outside the list hides the row.
 */
using UnityEngine;

public class UIFragmentExpectBundle : UIRecyclingUpdater
{
    public UIItemInfo ItemInfo;
    public UIFragmentExpectBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= ItemInfo.FragmentEquipTableIdList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            var fragmentTableId = ItemInfo.FragmentEquipTableIdList[index];
            var fragmentTableData = M2TableDB.Item.GetDataByID(fragmentTableId);
            BundleData.SetData(fragmentTableData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Draws one row of the item panel's class list: indexes inside ItemInfo.ClassList are shown, and
 * the entry's limit type and name are passed to BundleData; other indexes hide the row.
 */
using SytaVia;

public class UIIllustratedItemClassBundle : UIRecyclingUpdater
{
    public UIIllustratedItemInfo ItemInfo;
    public UIItemUsableClassBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || ItemInfo.ClassList.Count <= index)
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
            BundleData.SetData(ItemInfo.ClassList[index].Key, ItemInfo.ClassList[index].Value);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Recycled row for one usable class of the item shown in ItemInfo: an index outside
 * UseableClassNameList hides the row; otherwise the entry's key and value go to
 * BundleData.SetData.
 */
using UnityEngine;
using SytaVia;

public class UIItemUsableClassBundle : UIRecyclingUpdater
{
	public UIItemInfo ItemInfo;
	public UIItemUsableClassBundleData BundleData;

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= ItemInfo.UseableClassNameList.Count)
		{
			return  false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);


			string className;
			{	
				var k = ItemInfo.UseableClassNameList[index];
				className = k.Value;
			}
			BundleData.SetData(ItemInfo.UseableClassNameList[index].Key, className);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

}

/*
 * Keeps a list of building level rows and reorders it in place by the BuildingSortType value
 * converted from each row's BUILDING string. A subclass fills the list first and then calls
 * SortBuilding. GetBuildingLevelTableList returns this same list instance, not a copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000637 RID: 1591
public class MiniBuildingInfoData : MonoBehaviour
{
	// Token: 0x04002520 RID: 9504
	protected List<Building_Level_Data> mNewbuildingTableList = new List<Building_Level_Data>();

	// Token: 0x06002D79 RID: 11641 RVA: 0x0013C045 File Offset: 0x0013A445
	public List<Building_Level_Data> GetBuildingLevelTableList()
	{
		return this.mNewbuildingTableList;
	}

	// Token: 0x06002D7A RID: 11642 RVA: 0x0013C080 File Offset: 0x0013A480
	public void SortBuilding()
	{
		List<KeyValuePair<BuildingSortType, Building_Level_Data>> list = new List<KeyValuePair<BuildingSortType, Building_Level_Data>>();
		for (int i = 0; i < this.mNewbuildingTableList.Count; i++)
		{
			BuildingSortType key = this.mNewbuildingTableList[i].BUILDING.ToEnumFast(BuildingSortType.TOWN_HALL);
			list.Add(new KeyValuePair<BuildingSortType, Building_Level_Data>(key, this.mNewbuildingTableList[i]));
		}
		Comparison<KeyValuePair<BuildingSortType, Building_Level_Data>> comparison = (KeyValuePair<BuildingSortType, Building_Level_Data> xData, KeyValuePair<BuildingSortType, Building_Level_Data> yData) => xData.Key.CompareTo(yData.Key);
		// List.Sort is not stable, so two rows with the same sort key may swap their order.
		list.Sort(comparison);
		// The same list is cleared and refilled rather than replaced, so a list already returned
		// by GetBuildingLevelTableList also shows the sorted order.
		this.mNewbuildingTableList.Clear();
		for (int j = 0; j < list.Count; j++)
		{
			this.mNewbuildingTableList.Add(list[j].Value);
		}
	}

	public virtual bool IsLevelUpPopup()
	{
		return true;
	}
}

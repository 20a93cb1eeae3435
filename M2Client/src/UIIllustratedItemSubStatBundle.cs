/*
 * Draws one sub stat row from ItemInfo.SubStatList: the name, the value text and the rarity passed
 * to GradeMark. Out-of-range indexes clear both labels before the row is hidden.
 */
using System;
using UnityEngine;

public class UIIllustratedItemSubStatBundle : UIRecyclingUpdater
{
    public UIIllustratedItemInfo ItemInfo;

    public UILabel SubStatName;
    public UILabel SubStatValue;
    public UISubStatGradeMark GradeMark;

    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || ItemInfo.SubStatList.Count <= index)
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
            SubStatName.text = ItemInfo.SubStatList[index].Key;
            SubStatValue.text = ItemInfo.SubStatList[index].Value.Key;
            // The int stored with each entry is the stat's table rarity, used here as the sub stat
            // grade.
            GradeMark.SetSubStatGrade(ItemInfo.SubStatList[index].Value.Value);
        }
        else
        {
            SubStatName.text = string.Empty;
            SubStatValue.text = string.Empty;
            gameObject.SetActive(false);
        }
    }
}

/*
 * Fills one row of a recycling list of equipment set effects. Each call reads from SetInfo either
 * the list of all sets or the sets currently in effect, picked by whether AllSetDescRoot is
 * active.
 */
using UnityEngine;
using SytaVia;

//---------------------------------------------
/// UISetDescBundle.cs
/// 설   명 :
/// 1.캐릭터 장비 세트 능력치 번들
//---------------------------------------------
public class UISetDescBundle : UIRecyclingUpdater
{
    public UICharacterSetInfo SetInfo;
    public UISetDescBundleData BundleData;

    /// <summary>
    /// The row count follows whichever list is shown, so the same index can be valid in one view
    /// and out of range in the other.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        int childCount = 0;
        if (SetInfo.AllSetDescRoot.activeSelf)
        {
            childCount = SetInfo.AllSetEffectList.Count;
        }
        else
        {
            childCount = SetInfo.CurrentSetEffectList.Count;
        }

        if (index < 0 || index >= childCount)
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
            if (SetInfo.AllSetDescRoot.activeSelf)
            {
                int setTableId = SetInfo.AllSetEffectList[index];
                // The all-sets view shows the default description, with no level applied.
                BundleData.SetData(setTableId, false);
            }
            else
            {
                int setTableId = SetInfo.CurrentSetEffectList[index];
                // Level 1 is used when a current set has no entry in the level dictionary; with an
                // entry of 3, level 3 is passed.
                int equipLevel = 1;
                if (SetInfo.CurrentSetEffectLevelDic.ContainsKey(setTableId))
                {
                    equipLevel = SetInfo.CurrentSetEffectLevelDic[setTableId];
                }

                BundleData.SetData(setTableId, true, equipLevel);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Shows one icon in a recycling list of the sets currently in effect. An index queued in
 * ShowEffectIndexList first plays a glow effect and shows its icon after a one-second realtime
 * delay. Clicks go to SetInfo.OnClickSetIcon.
 */
using SytaVia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------
/// UISetIconBundle.cs
/// 설   명 :
/// 1.캐릭터 장비 세트 효과 아이콘 번들
//---------------------------------------------
public class UISetIconBundle : UIRecyclingUpdater
{
    public UICharacterSetInfo SetInfo;
    public UISetIconBundleData BundleData;
    /// <summary>
    /// Index most recently assigned to this recycled item; the delayed coroutine compares against
    /// it to see whether the item has moved to another row.
    /// </summary>
    private int shownIndex = -1;

    public override void Init()
    {
        BundleData.Listener.onClick = SetInfo.OnClickSetIcon;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= SetInfo.CurrentSetEffectList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // Recorded before the range check, so a move to an invalid index also stops a pending
        // effect from filling the icon.
        shownIndex = index;
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // Removing the queued entry makes the glow play once per entry, not on every later
            // refresh of the same row.
            int showIndex = SetInfo.ShowEffectIndexList.FindIndex(x => x == index);
            if (showIndex > -1)
            {
                SetInfo.ShowEffectIndexList.RemoveAt(showIndex);
                StartCoroutine(Co_ShowEffect(index));
            }
            else
            {
                int setTableId = SetInfo.CurrentSetEffectList[index];
                var setTable = M2TableDB.Item_Set.GetDataByID(setTableId);
                BundleData.gameObject.SetActive(true);
                BundleData.SetData(setTable);
            }
            // Focus info takes a 1-based position: index 0 gives 1.
            UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CHARACTER_EQUIP_ITEM_SET_EFFECT, index +1);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The icon stays hidden during the glow. WaitForSecondsRealtime ignores the time scale, so the
    /// delay runs even while the game is paused.
    /// </summary>
    IEnumerator Co_ShowEffect(int index)
    {
        BundleData.gameObject.SetActive(false);
        Fx.CreateAndPlay("UI_EFFECT@BUTTON_GLOW_04_SMALL", transform, FxUsage.UI);
        yield return new WaitForSecondsRealtime(1.0f);

        // The list is read again after the wait; stop if this item now shows another index or the
        // index is out of range.
        if (shownIndex != index || !IsExistenceContent(index))
        {
            yield break;
        }
        int setTableId = SetInfo.CurrentSetEffectList[index];
        var setTable = M2TableDB.Item_Set.GetDataByID(setTableId);
        BundleData.gameObject.SetActive(true);
        BundleData.SetData(setTable);
    }
}

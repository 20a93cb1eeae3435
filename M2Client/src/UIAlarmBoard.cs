/*
 * A kill and spawn alarm board that draws entries from a fixed pool of BundleDatas and lays them
 * out in Slots. Reserve calls fill a free bundle and append it to the in-use list. ShowAlarm then
 * places the list so that the newest entry goes to Slots[0]. Bundles leave the list when they
 * disable themselves, through the callback passed to Show, or when they are reclaimed for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlarmBoard : MonoBehaviour
{
    public UIAlarmBoardBundleData[] BundleDatas;
    public Transform[] Slots;

    /// <summary>
    /// Set by each reserve and cleared by ShowAlarm, so the layout runs only after new entries
    /// arrive.
    /// </summary>
    private bool mHasReserve;

    private List<UIAlarmBoardBundleData> mUsingBundleDataList = new List<UIAlarmBoardBundleData>();

    public void ResetAlarm()
    {
        mUsingBundleDataList.Clear();

        for (int i = 0; i < BundleDatas.Length; ++i)
        {
            BundleDatas[i].gameObject.SetActive(false);
        }
    }

    public void ReserveDeadAlarm(M2CombatCharacterBase attacker, M2CombatCharacterBase target)
    {
        // A death without an attacker or target has nothing to show, so no entry is queued.
        if (attacker == null || target == null)
            return;

        UIAlarmBoardBundleData bundleData = GetBundleData();
        bundleData.ReserveDeadAlarm(attacker, target);
        mUsingBundleDataList.Add(bundleData);

        mHasReserve = true;
    }

    public void ReserveSpawnAlarm(M2CombatCharacterBase spawn)
    {
        if (spawn == null)
            return;

        UIAlarmBoardBundleData bundleData = GetBundleData();
        bundleData.ReserveSpawnAlarm(spawn);
        mUsingBundleDataList.Add(bundleData);

        mHasReserve = true;
    }

    /// <summary>
    /// Takes the first pooled bundle that is not in use. When all are in use, the oldest entry at
    /// index 0 is removed from the list and reused, and the caller appends it again at the end.
    /// </summary>
    private UIAlarmBoardBundleData GetBundleData()
    {
        UIAlarmBoardBundleData bundleData = null;

        for (int i = 0; i < BundleDatas.Length; ++i)
        {
            if (!mUsingBundleDataList.Contains(BundleDatas[i]))
            {
                bundleData = BundleDatas[i];
                break;
            }
        }

        if (bundleData == null)
        {
            bundleData = mUsingBundleDataList[0];
            ReleaseBundleData(bundleData);
        }

        return bundleData;
    }

    public void ShowAlarm()
    {
        if (!mHasReserve)
            return;

        int listCount = mUsingBundleDataList.Count;

        if (listCount == 0)
            return;

        // Reverses the list into the slots. With 3 entries, list[0] (oldest) goes to Slots[2] and
        // list[2] (newest) to Slots[0]. Entries that are already visible are moved; new ones are
        // shown with the release callback. Slots needs at least as many elements as the list.
        for (int i = 0; i < listCount; ++i)
        {
            if (mUsingBundleDataList[i].gameObject.activeSelf)
            {
                mUsingBundleDataList[i].MoveSlot(Slots[listCount - 1 - i]);
            }
            else
            {
                mUsingBundleDataList[i].Show(Slots[listCount - 1 - i], ReleaseBundleData);
            }
        }

        mHasReserve = false;
    }

    private void ReleaseBundleData(UIAlarmBoardBundleData bundleData)
    {
        mUsingBundleDataList.Remove(bundleData);
    }
}

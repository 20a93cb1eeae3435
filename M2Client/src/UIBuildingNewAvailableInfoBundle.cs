/*
 * Titled panel that lays item entries out in a UIGrid, using an entry pool that only grows. As
 * with UIBuildingInfoBundle, callers ResetUI, fill entries by index in order with SetData, then
 * call UpdateWidget. UpdateWidget hides the panel when nothing is active, or else sizes it from
 * the number of grid rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuildingNewAvailableInfoBundle : MonoBehaviour {
    public UILabel Title;
    public UIWidget Widget;
    public UIGrid Grid;

    public int DefaultHeight;
    private List<UIBuildingNewAvailableInfoBundleData> mBundleDataList = new List<UIBuildingNewAvailableInfoBundleData>();

    private UIBuildingNewAvailableInfoBundleData GetBundleData(int index) {
        UIBuildingNewAvailableInfoBundleData slot = null;
        // An index past the pool appends one entry, so indices must be requested in order from 0.
        if (index >= mBundleDataList.Count) {
            GameObject res = ResourceMgr.LoadUIPrefab2D("NEWAVAILABLE_BUNDLE_DATA", false, false);
            GameObject go = UnityEngine.Object.Instantiate(res) as GameObject;
            slot = go.GetComponent<UIBuildingNewAvailableInfoBundleData>();
            slot.transform.parent = Grid.transform;
            slot.transform.ResetLocal();

            mBundleDataList.Add(slot);
        }
        else {
            slot = mBundleDataList[index];
        }

        slot.gameObject.SetActive(true);
        return slot;
    }

    public void ResetUI() {
        for (int i = 0; i < mBundleDataList.Count; ++i) {
            mBundleDataList[i].gameObject.SetActive(false);
        }
    }

    public void SetTitle(string title) {
        Title.text = title;
    }

    public void SetData(int index, int itemTableId) {
        UIBuildingNewAvailableInfoBundleData slot = GetBundleData(index);
        slot.SetData(itemTableId);
    }

    public void UpdateWidget(int topHeight) {
        int activeCount = 0;
        for (int i = 0; i < mBundleDataList.Count; ++i) {
            if (mBundleDataList[i].gameObject.activeSelf) {
                ++activeCount;
            }
        }

        if (activeCount == 0) {
            gameObject.SetActive(false);
        }
        else {
            gameObject.SetActive(true);
            gameObject.transform.localPosition = Vector3.down * topHeight;

            // Grid rows are rounded up; for example, 7 active entries at 3 per line give 3 rows,
            // and a cell height of 100 adds 300 to the panel.
            int line = Mathf.CeilToInt((float)activeCount / (float)Grid.maxPerLine);
            int height = line * (int) Grid.cellHeight;

            Widget.height = DefaultHeight + height;
            // Repositions now so the entries are laid out at the size just computed.
            Grid.RepositionImmediately();
        }
    }

    public int GetHeight() {
        // A hidden panel reports 0 so a parent stacking panels leaves no gap for it.
        if (gameObject.activeSelf == false) {
            return 0;
        }

        return Widget.height;
    }
}

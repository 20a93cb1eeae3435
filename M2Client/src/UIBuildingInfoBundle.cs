/*
 * Titled panel of building info rows backed by a pool of UIBuildingInfoSlot instances that only
 * grows. Callers hide every row with ResetUI, then fill rows by index through the setters, each of
 * which fetches or creates the slot and activates it. UpdateWidget then stacks the active rows and
 * resizes the panel. GetHeight lets a parent stack several bundles by passing the running total as
 * topHeight.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuildingInfoBundle : MonoBehaviour {
    public UILabel Title;
    public UIWidget Widget;
    public Transform BundleRoot;

    public int DefaultHeight;
    private List<UIBuildingInfoSlot> mBuildingInfoSlotList = new List<UIBuildingInfoSlot>();

    private UIBuildingInfoSlot GetSlot(int index) {
        UIBuildingInfoSlot slot = null;
        // An index past the pool appends exactly one new slot. Indices must therefore be requested
        // in order: asking for 5 with two pooled creates and returns the slot at position 2.
        if (index >= mBuildingInfoSlotList.Count) {
            GameObject res = ResourceMgr.LoadUIPrefab2D("BUILDINGINFO_SLOT", false, false);
            GameObject go = UnityEngine.Object.Instantiate(res) as GameObject;
            slot = go.GetComponent<UIBuildingInfoSlot>();
            // New slots go under BundleRoot with a reset local transform, so UpdateWidget's
            // positions are relative to it.
            slot.transform.parent = BundleRoot.transform;
            slot.transform.ResetLocal();

            mBuildingInfoSlotList.Add(slot);
        }
        else {
            slot = mBuildingInfoSlotList[index];
        }

        slot.gameObject.SetActive(true);
        return slot;
    }

    public void ResetUI() {
        for (int i = 0; i < mBuildingInfoSlotList.Count; ++i) {
            mBuildingInfoSlotList[i].gameObject.SetActive(false);
        }
    }

    public void SetTitle(string title) {
        Title.text = title;
    }

    public void SetBackground(int index, UIBuildingInfoSlot.SlotType type) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetBackground(type);
    }

    public void SetType(int index, string type, UIBuildingInfoSlot.ViewType viewType) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetType(type, viewType);
    }

    public void SetIcon(int index, string iconPath) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetIcon(iconPath);
    }

    public void SetIconFollower(int index) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetIconFollower();
    }

    public void SetValue(int index, int value, bool percentage = false) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetValue(value, percentage);
    }

    public void SetLevelUpValue(int index, int current, int next, bool percentage = false) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetLevelUpValue(current, next, percentage);
    }

    public void SetValue(int index, string value) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetValue(value);
    }

    public void SetLevelUpValue(int index, string current, string next) {
        UIBuildingInfoSlot slot = GetSlot(index);
        slot.SetLevelUpValue(current, next);
    }

    /// <summary>
    /// ADD_N, ADD_P_RATIO and ADD_P_VALUE formulas show plain numbers; every other formula type
    /// gets a percent sign.
    /// </summary>
    public void SetSkillLevelUpValue(int index, float current, float next, SytaVia.EffectFormulaType type) {
        bool percentage;
        UIBuildingInfoSlot slot = GetSlot(index);
        switch (type) {
            case SytaVia.EffectFormulaType.ADD_N:
            case SytaVia.EffectFormulaType.ADD_P_RATIO:
            case SytaVia.EffectFormulaType.ADD_P_VALUE:
                percentage = false;
                break;
            default:
                percentage = true;
                break;
        }

        slot.SetLevelUpValue(current, next, percentage);
    }

    /// <summary>
    /// Same formula-type rule as SetSkillLevelUpValue, applied to a single value.
    /// </summary>
    public void SetSkillValue(int index, float value, SytaVia.EffectFormulaType type) {
        bool percentage;
        UIBuildingInfoSlot slot = GetSlot(index);
        switch (type) {
            case SytaVia.EffectFormulaType.ADD_N:
            case SytaVia.EffectFormulaType.ADD_P_RATIO:
            case SytaVia.EffectFormulaType.ADD_P_VALUE:
                percentage = false;
                break;
            default:
                percentage = true;
                break;
        }

        slot.SetValue(value, percentage);
    }

    public void UpdateWidget(int topHeight) {
        int height = 0;
        int activeCount = 0;
        for (int i = 0; i < mBuildingInfoSlotList.Count; ++i) {
            // Each slot is placed below the running total, and inactive slots report height 0, so
            // hidden rows collapse. Active heights of 40, 70 and 40 place rows at 0, -40 and -110,
            // for a total of 150.
            mBuildingInfoSlotList[i].transform.localPosition = Vector3.down * height;
            height += mBuildingInfoSlotList[i].GetHeight();
            if (mBuildingInfoSlotList[i].gameObject.activeSelf) {
                // 슬롯 Anchor가 먼저 업데이트 되면서 틀어져서 강제 업데이트 추가
                AnchorsController.SetAnchors(mBuildingInfoSlotList[i], UIRect.AnchorUpdate.OnEnable);
                ++activeCount;
            }
        }

        if (activeCount == 0) {
            // With no active rows the whole bundle hides, so GetHeight returns 0 and a parent
            // stacking bundles skips it.
            gameObject.SetActive(false);
        }
        else {
            gameObject.SetActive(true);
            gameObject.transform.localPosition = Vector3.down * topHeight;
            // Panel height is the fixed header part plus the stacked rows.
            Widget.height = DefaultHeight + height;
        }
    }

    public int GetHeight() {
        if (gameObject.activeSelf) {
            return Widget.height;
        }

        return 0;
    }
}

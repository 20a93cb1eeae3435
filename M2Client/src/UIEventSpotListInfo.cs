/*
 * Builds a vertical stack of spot-group bundles from WorldMapEventSpotInfo.EventSpotDic.List. Init
 * resets the stacking offset. For each non-empty group it then creates a bundle, fills it with
 * that group's spots, grows it and places it below the previous one. Finally it sizes WidgetRoot
 * to the total height. UpdateUI must come after Init, since it walks the same groups and indexes
 * the bundles created there.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class UIEventSpotListInfo : MonoBehaviour
{
    private List<UIEventSpotListInfoBundle> mInfoBundleList = new List<UIEventSpotListInfoBundle>();

    public PageWorldMapEventSpotInfo WorldMapEventSpotInfo;
    public UIWidget WidgetRoot;

    /// <summary>
    /// Running y offset for the next bundle. It only decreases, so bundles stack downward.
    /// </summary>
    private int mSaveHeight = 0;
    private int mlineHeight = 10;

    public void Init()
    {
        mSaveHeight = 0;
        InitSpotList();
    }

    void InitSpotList()
    {
        var spotList = WorldMapEventSpotInfo.EventSpotDic.List;
        var totalHeight = 0.0f;

        for (int i = 0; i < spotList.Count; ++i)
        {
            var data = spotList[i].Value;
            if (data == null || data.Count <= 0)
                continue;

            GameObject resource = ResourceMgr.LoadUIPrefab2D("EVENT_SPOT_LIST_INFO_BUNDLE");
            var go = GameObject.Instantiate(resource) as GameObject;
            go.transform.parent = transform;
            go.transform.ResetLocal();

            var bundle = go.GetComponent<UIEventSpotListInfoBundle>();
            // The title comes from the first spot of the group.
            bundle.TItle.text = GStageHelper.GetEventIsLandName(data[0]);
            bundle.SetOnClickAction(WorldMapEventSpotInfo.OnClickEventSpot, WorldMapEventSpotInfo.OnClickAddCost);

            for (int j = 0; j < data.Count; ++j)
            {
                var spotData = data[j];
                bundle.AddSpotData(spotData);
            }

            bundle.Grid.RepositionImmediately();
            // The height must be final before RefreshDropItemPosition, which advances the offset
            // by it.
            bundle.UpdateHeight();
            RefreshDropItemPosition(bundle);

            bundle.Widget.depth = -2;
            // Example: bundles 100 and 140 high give 110 + 150 = 260.
            totalHeight += bundle.Widget.height + mlineHeight;

            mInfoBundleList.Add(bundle);
        }

        WidgetRoot.SetDimensions(WidgetRoot.width, (int)totalHeight);
    }

    public void UpdateUI()
    {
        UpdateUISpotList();
    }

    private void UpdateUISpotList()
    {
        var spotList = WorldMapEventSpotInfo.EventSpotDic.List;
        var arrayCount = 0;

        for (int i = 0; i < spotList.Count; ++i)
        {
            // Skips the same groups that Init skipped, so bundle indices stay in step with the
            // bundles that were created.
            var data = spotList[i].Value;
            if (data == null || data.Count <= 0)
                continue;

            mInfoBundleList[arrayCount].UpdateUI(WorldMapEventSpotInfo.SelectedSpotId);
            ++arrayCount;
        }
    }

    public float GetScrollPositionY(int selectSpotIndex)
    {
        float positionY = 0;

        // The entry's Key serves as the bundle index; a missing key or an index past the list
        // gives 0.
        if (WorldMapEventSpotInfo.EventSpotDic.ContainsKey((M2Int)selectSpotIndex))
        {
            int index = WorldMapEventSpotInfo.EventSpotDic[(M2Int)selectSpotIndex].Key;
            if (mInfoBundleList.Count > index)
            {
                positionY = mInfoBundleList[index].transform.localPosition.y;
            }
        }

        return positionY;
    }

    private void RefreshDropItemPosition(UIEventSpotListInfoBundle bundle)
    {
        if (mSaveHeight != 0)
        {
            bundle.transform.localPosition = Vector3.up * mSaveHeight;
        }
        else
        {
            bundle.transform.localPosition = Vector3.zero;
        }

        // Example: heights of 100 then 140 put the first bundle at y 0 and the second at y -110,
        // leaving the offset at -260.
        mSaveHeight -= (bundle.Widget.height + mlineHeight);
    }
}

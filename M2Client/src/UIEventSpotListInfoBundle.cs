/*
 * One group in the spot list: a title, a grid of spot rows, and a cost display for the key item
 * used to enter. AddSpotData creates a hidden row for each spot but records only open spots for
 * display. Each open spot overwrites the cost item, so the last one wins. UpdateUI shows and
 * selects the recorded rows. If the cost item is a dungeon key the player has data for, it also
 * shows its icon, the add-cost button when no keys remain, and a coroutine that keeps the count
 * and regen time current.
 */
using UnityEngine;
using System.Collections.Generic;
using M2Client;
using SytaVia;

public class UIEventSpotListInfoBundle : MonoBehaviour
{
    private Item_Data mCostItemData;

    /// <summary>
    /// Every added spot, open or not; UpdateHeight counts this list.
    /// </summary>
    private List<Spot_Data> mEventSpotList = new List<Spot_Data>();

    /// <summary>
    /// Rows of open spots only, kept in step index by index with mOpenSpotList.
    /// </summary>
    private List<UISpotListBundleData> mInfoBundleList = new List<UISpotListBundleData>();

    private List<Spot_Data> mOpenSpotList = new List<Spot_Data>();

    public UILabel TItle;
    public UIWidget Widget;
    public UIPoint Point;
    public UILabel CostLabel;
    public UILabel RegenTime;
    public UIEventListener OnClickAddCostListener;
    public UIGrid Grid;

    private System.Action<int> mOnClickSpot;
    private System.Action<string> mOnClickAddCost;

    void Awake()
    {
        mInfoBundleList.Clear();
    }

    public void SetOnClickAction(System.Action<int> onClickSpot, System.Action<string> onClickAddCost)
    {
        mOnClickSpot = onClickSpot;
        mOnClickAddCost = onClickAddCost;
    }

    public void AddSpotData(Spot_Data data)
    {
        mEventSpotList.Add(data);

        GameObject resource = ResourceMgr.LoadUIPrefab2D("SPOT_LIST_BUNDLE_DATA");
        var go = GameObject.Instantiate(resource) as GameObject;
        go.transform.parent = Grid.transform;
        go.transform.ResetLocal();
        go.AddComponent<UIDragScrollView>();

        var spotId = (int)data.ID;

        var bundle = go.GetComponent<UISpotListBundleData>();
        bundle.SetSpot(data, false);
        bundle.SpotListener.onClick = (gob) => mOnClickSpot(spotId);
        // Rows start hidden, and rows of spots that are not open are never shown again here.
        bundle.SafeSetActive(false);

        Spot_Data openSpotData;
        // Only open spots are added to mInfoBundleList, so it can be shorter than mEventSpotList;
        // mOpenSpotList keeps the spot data paired with each of its rows.
        if(GStageHelper.TryGetOpenSpotData(spotId, out openSpotData))
        {
            Stage_Data tableData = GStageHelper.GetRepresentStageTableDataBySpot(openSpotData);

            mCostItemData = M2TableDB.Item.GetDataByNAME(tableData.COST_NAME);
            if (mCostItemData != null && mCostItemData.ID > 0)
                OnClickAddCostListener.onClick = obj2 => mOnClickAddCost(mCostItemData.NAME);

            Point.gameObject.AddComponent<UIDragScrollView>();
            OnClickAddCostListener.gameObject.AddComponent<UIDragScrollView>();

            mInfoBundleList.Add(bundle);
            mOpenSpotList.Add(data);
        }
    }

    public void UpdateHeight()
    {
        // Adds one grid cell per spot beyond the first: 3 spots with a 60 cell height add 120.
        if (mEventSpotList.Count > 1)
        {
            for(int i = 1; i < mEventSpotList.Count; ++i)
                Widget.height += (int)Grid.cellHeight;
        }
    }

    public void UpdateUI(int selectspotId)
    {
        for (int i = 0; i < mInfoBundleList.Count; ++i)
        {
            var spotId = (int)mOpenSpotList[i].ID;
            bool isSelected = spotId == selectspotId;

            mInfoBundleList[i].SafeSetActive(true);
            mInfoBundleList[i].SetSpot(mOpenSpotList[i], isSelected);
            mInfoBundleList[i].SpotListener.onClick = (gob) => mOnClickSpot(spotId);
        }

        Grid.RepositionImmediately();

        // Stops the previous key display coroutine so only one updates the labels.
        StopAllCoroutines();

        ItemCategory useItemCategory = (ItemCategory)(-1);
        // A failed category lookup returns before Point or the button are touched.
        if (GItemHelper.TryGetItemTableCategory(mCostItemData, out useItemCategory) == false)
        {
            return;
        }
        else if (useItemCategory != ItemCategory.DUNGEON_KEY)
        {
            Debug.LogErrorFormat("아이템 카테고리가 DUNGEON_KEY가 아닙니다. ItemTableId : {0}", mCostItemData.ID);
            return;
        }

        var useItemName = mCostItemData.NAME;

        var currentEventKeyData = Player.Instance.GetEventKeyData(useItemName);
        if (currentEventKeyData == null)
        {
            Point.SafeSetActive(false);
            return;
        }

        // The add-cost button shows only when the key count is zero or less.
        bool isExtraAccessable = currentEventKeyData.CurrentCount <= 0;
        OnClickAddCostListener.SafeSetActive(isExtraAccessable);

        Point.SetIcon(useItemCategory, useItemName);

        StartCoroutine(GUIHelper.UpdateEventKeyDisplay(CostLabel, RegenTime, 
            currentEventKeyData));
    }
}

/// <summary>
/// Fills one row of a recycled list of building slots on the building construct page, taking its
/// entries from the shared page view. Each row index selects a run of the page's building list as
/// long as the slot array. Rows outside the page's line count are hidden, and slots past the end of
/// the list are hidden. Shown slots get their building data and focus ids.
/// </summary>
public class UIBuildingBundle : UIRecyclingUpdater<PageBuildingConstruct> {
    public UIBuildingSlot[] BuildingSlots;

    public void Awake() {
    }

    public override void Init() {
        for (int index = 0; index < BuildingSlots.Length; ++index) {
            // Every slot hands clicks to the same page handler, which has to tell the slots apart
            // itself.
            BuildingSlots[index].Listener.onClick = mPageView.OnClickBuildingSlot;
        }
    }

    public override bool IsExistenceContent(int index) {
        // Only the row count is checked here, so a last row that is partly filled still counts as
        // existing.
        if (index < 0 || index >= mPageView.LineCount) {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index) {
        if (IsExistenceContent(index)) {
            gameObject.SetActive(true);

            int lastIndex = mPageView.BuildingTableIdList.Count;
            for (int i = 0; i < BuildingSlots.Length; ++i) {
                // Each line takes as many entries as it has slots.
                int dataIndex = BuildingSlots.Length * index + i;

                // Focus ids are one-based.
                UIFocusInfo.SetFocusInfo(BuildingSlots[i].Listener, UIFocusKind.BUILDINGTREE_ITEM_BUTTON, dataIndex + 1);

                // With 4 slots and 10 entries, row 2 maps to entries 8 to 11, so its last two
                // slots are hidden.
                if (lastIndex <= dataIndex) {
                    BuildingSlots[i].gameObject.SetActive(false);
                }
                else {
                    BuildingSlots[i].gameObject.SetActive(true);
                    Building_Data data = mPageView.BuildingTableIdList[dataIndex];
                    SytaVia.BuildingCategory category = data.CATEGORY.ToEnumFast(default(SytaVia.BuildingCategory));
                    BuildingSlots[i].SetDefenceBuildingData(data, mPageView.SpotType, category);
                    if (category == SytaVia.BuildingCategory.TOWN_HALL) {
                        UIFocusInfo.SetFocusInfo(BuildingSlots[i].Listener, UIFocusKind.BUILDINGTREE_TOWNHALL_BUTTON, 0);
                    }
                    else {
                        // Every non-townhall slot gets focus index -1 so it does not keep a
                        // townhall mark from an earlier reuse.
                        UIFocusInfo.SetFocusInfo(BuildingSlots[i].Listener, UIFocusKind.BUILDINGTREE_TOWNHALL_BUTTON, -1);
                    }
                }
            }
        }
        else {
            gameObject.SetActive(false);
        }
    }
}

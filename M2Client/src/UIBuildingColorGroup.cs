/*
 * Fills one recycled row of the building dyeing list from
 * PageBuildingDyeing.BuildingColorGroupList. It shows the cost for the roof or main tab and one
 * cell per colour entry. Init wires each cell's click to mPageView.SelectColor. That handler reads
 * the cell's TableId and Index at click time, so it picks up whatever UpdateWrapContent last wrote
 * into the cell.
 */
using UnityEngine;

public class UIBuildingColorGroup : UIRecyclingUpdater<PageBuildingDyeing> {
    public UIPoint Cost;

    public UIBuildingColorItem[] ColorItems;

    public override void Init() {
        for (int i = 0; i < ColorItems.Length; ++i) {
            UIBuildingColorItem item = ColorItems[i];
            // item is declared inside the loop, so each lambda captures its own cell rather than
            // the last one.
            item.Listener.onClick = (GameObject go) => {
                    mPageView.SelectColor(item.TableId, item.Index);
                };
        }
    }

    public override bool IsExistenceContent(int index) {
        if (index < 0 || index >= mPageView.BuildingColorGroupList.Count) {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index) {
        if (IsExistenceContent(index)) {
            gameObject.SetActive(true);

            Building_Color_Data groupData = mPageView.BuildingColorGroupList[index];

            // If neither tab flag is set, Cost keeps whatever it showed for the row's previous
            // content.
            if (mPageView.RoofTab.Value) {
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(groupData.COST_ITEM1);
                Cost.SetValue(itemData.CATEGORY, (int)groupData.COST_AMOUNT1);
            }
            else if (mPageView.MainTab.Value) {
                Item_Data itemData = M2TableDB.Item.GetDataByNAME(groupData.COST_ITEM2);
                Cost.SetValue(itemData.CATEGORY, (int)groupData.COST_AMOUNT2);
            }

            for (int colorIndex = 0; colorIndex < ColorItems.Length; ++colorIndex) {
                UIBuildingColorItem item = ColorItems[colorIndex];

                // Focus id packs the 1-based row and column as row*10+column; for example, row
                // index 1, column index 2 gives 23. Ids stay distinct as long as a row has at most
                // ten cells.
                int focusIndex = ((index + 1) * 10) + (colorIndex + 1);
                UIFocusInfo.SetFocusInfo(item.Listener, UIFocusKind.BUILDING_DYEING_COLOR_ITEM, focusIndex);

                // Cells past the group's COLOR entries or marked "NONE" are hidden; "0" means the
                // default building colour for the player's town set, faction and current colour
                // part.
                if (colorIndex >= groupData.COLOR.Length) {
                    item.gameObject.SetActive(false);
                }
                else if (groupData.COLOR[colorIndex].Equals("NONE")) {
                    item.gameObject.SetActive(false);
                }
                else if (groupData.COLOR[colorIndex].Equals("0")) {
                    item.gameObject.SetActive(true);
                    Color color = GBuildingHelper.GetDefaultBuildingColor((int)Player.Instance.TownSetId, Player.Instance.Faction, mPageView.CurrentColorPart);
                    // Outlines are cleared per cell on each refresh, so only the selection
                    // re-applied below keeps one.
                    item.Outline.SetActive(false);
                    item.Color.color = color;
                    item.TableId = (int)groupData.ID;
                    item.Index = colorIndex + 1;
                }
                else {
                    item.gameObject.SetActive(true);
                    Color color = StringExt.RgbToColor(groupData.COLOR[colorIndex]);
                    item.Outline.SetActive(false);
                    item.Color.color = color;
                    item.TableId = (int)groupData.ID;
                    item.Index = colorIndex + 1;
                }

                // CurrentGroupIndex is compared with the table ID, not the row index, and Index is
                // 1-based.
                if (mPageView.CurrentGroupIndex == item.TableId && mPageView.CurrentColorIndex == item.Index) {
                    item.Check.SetActive(true);
                }
                else {
                    item.Check.SetActive(false);
                }
            }

            if (index == mPageView.SelectGroupIndex) {
                // SelectColorIndex is 1-based while Select takes a 0-based cell; an out-of-range
                // result is ignored by Select.
                Select(mPageView.SelectColorIndex - 1);
            }
        }
        else {
            gameObject.SetActive(false);
        }
    }

    private void UnselectAll() {
        for (int i = 0; i < ColorItems.Length; ++i) {
            ColorItems[i].Outline.SetActive(false);
        }
    }

    public void Select(int index) {
        if(index < 0 || index >=ColorItems.Length) {
            return;
        }

        ColorItems[index].Outline.SetActive(true);
    }
}

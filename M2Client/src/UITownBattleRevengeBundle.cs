/*
 * Fills one recycled row of the town battle revenge list. It reads from RevengeList or
 * BreakInRevengeList depending on the page's current tab. When the index is outside the list, the
 * row hides itself, and its revenge button calls the page's OnClickRevenge.
 */
using SytaVia;
using M2Client;
using System;
using UnityEngine;


public class UITownBattleRevengeBundle : UIRecyclingUpdater {
    public PageTownBattle TownBattle;
    public UITownBattleRevengeData BundleData;


    void Awake() {
        BundleData.Revenge.onClick = TownBattle.OnClickRevenge;
    }

    /// <summary>
    /// The bounds check runs against the list of the active tab. A null page or a null list counts
    /// as no content.
    /// </summary>
    public override bool IsExistenceContent(int index) {
        if(TownBattle == null)
            return false;

        if(TownBattle.Type == PageTownBattle.TabType.REVENGE_TAB) {
            if(TownBattle.RevengeList == null)
                return false;

            if(index < 0 || index >= TownBattle.RevengeList.Count)
                return false;
        }
        else if(TownBattle.Type == PageTownBattle.TabType.BREAKIN_TAB) {
            if(TownBattle.BreakInRevengeList == null)
                return false;

            if(index < 0 || index >= TownBattle.BreakInRevengeList.Count)
                return false;
        }

        return true;
    }


    public override void UpdateWrapContent(int index) {
        if(IsExistenceContent(index) == true) {
            if(TownBattle.Type == PageTownBattle.TabType.REVENGE_TAB) {
                this.gameObject.SetActive(true);
                // The index is set before SetData so the row knows its position in the list.
                BundleData.Index = index;
                BundleData.SetData(TownBattle.RevengeList[index]);
            }
            else if(TownBattle.Type == PageTownBattle.TabType.BREAKIN_TAB) {
                this.gameObject.SetActive(true);
                BundleData.Index = index;
                BundleData.SetData(TownBattle.BreakInRevengeList[index]);    
            }
            
        }
        else {
            this.gameObject.SetActive(false);
        }
    }

}

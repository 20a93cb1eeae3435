/*
 * Fills one honor title list entry. It keeps the title and item table rows, sets the tab text and
 * selected state, and marks whether the player is using the title's item or only owns it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIHonorTitleBundleData : MonoBehaviour
{
    public UISimpleTab HonorTitleTab;
    public GameObject HonorTitleUse;
    public GameObject HonorTitleHas;
    public UIEventListener HonorTitleTabListener;
    public UIIndicator HonortitleIndicator;

    [NonSerialized]
    public Item_Title_Data HonorTitleTableData;
    [NonSerialized]
    public Item_Data HonorTitleItemTableData;


    void Awake()
    {
        // Places the indicator inside the button bounds once, at Awake.
        HonortitleIndicator.UpdateIndicatorPos(transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetHonorTitleData(KeyValuePair<Item_Title_Data, Item_Data> data, bool select)
    {
        HonorTitleTableData = data.Key;
        HonorTitleItemTableData = data.Value;

        HonorTitleTab.Label.text = M2Util.OutputString(data.Key.STRING);
        HonorTitleTab.Value = select;

        bool isSelect = Player.Instance.IsUseHonorTitleItemTableId((int)HonorTitleItemTableData.ID);
        bool HasTitle = Player.Instance.HasHonorTitle((int)HonorTitleItemTableData.ID);

        HonorTitleUse.SafeSetActive(isSelect);
        // The in-use and owned marks never show together: a title in use shows only HonorTitleUse.
        HonorTitleHas.SafeSetActive(isSelect == false && HasTitle);
    }
}

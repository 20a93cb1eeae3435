/*
 * Lets the player pick one target set from the sets a set-change item allows, and passes the pick
 * to a callback. Initialize resolves the item's table row, then the set-change row with the same
 * NAME. It walks the SET_ names until the first null, empty or zero entry, keeping each set found
 * with an ID above 0. The first kept set becomes the default pick, and clicking a row replaces it
 * and refreshes the list. Confirm and window close pass the current pick to the callback, Cancel
 * passes 0, and all three pop the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class PageItemSelectChangeSetEffect : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public Action<M2Int> ConfrimAction;
        public M2Int ChangeSetItemTableId = (M2Int)0;
        public M2Int TargetItemSetTableId = (M2Int)0;

        public PageData(M2Int changeSetItemTableId, M2Int targetItemSetTableId, Action<M2Int> confrimAction) : base(UIPageKind.Page_Item_Select_Change_Set)
        {
            this.ChangeSetItemTableId = changeSetItemTableId;
            this.TargetItemSetTableId = targetItemSetTableId;
            this.ConfrimAction = confrimAction;
        }
    }

    public UIEventListener Confrim;

    public UIEventListener Cancel;

    public UIRecyclingContent RecyclingContent;

    [NonSerialized]
    public List<Item_Set_Data> SelectSetList = new List<Item_Set_Data>(); 

    private Action<M2Int> mConfrimAction;

    public M2Int SelectItemSetTableId = (M2Int)0;

    private M2Int mChangeSetItemTableId = (M2Int)0;

    private M2Int mTargetItemSetTableId = (M2Int)0;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Select_Change_Set;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        this.mChangeSetItemTableId = data.ChangeSetItemTableId;
        this.mTargetItemSetTableId = data.TargetItemSetTableId;
        this.mConfrimAction = data.ConfrimAction;
    }

    public override void OnPostEnable()
    {
        Initialize();
    }

    public override void OnPostDisable()
    {
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            // Closing the window confirms the current pick instead of cancelling.
            return new UIEventListener.VoidDelegate(this.OnClickConfrim);
        }
    }

    private void Awake()
    {
        this.Confrim.onClick = new UIEventListener.VoidDelegate(this.OnClickConfrim);
        this.Cancel.onClick = new UIEventListener.VoidDelegate(this.OnClickCancel);
    }

    public void Initialize()
    {
        // Cleared first because the page can be enabled again with different data.
        SelectSetList.Clear();
        
        Item_Data itemData = M2TableDB.Item.GetDataByID((int)mChangeSetItemTableId);
        Item_Set_Change_Data itemSetChangeData = M2TableDB.Item_Set_Change.GetDataByNAME(itemData.NAME);
        for( int i = 0; i < itemSetChangeData.SET_.Length; i ++)
        {
            if (StringExt.IsNullOrEmtpyOrZero(itemSetChangeData.SET_[i]))
            {
                break;
            }

            Item_Set_Data itemSetData = M2TableDB.Item_Set.GetDataByNAME(itemSetChangeData.SET_[i]);
            if (itemSetData.ID > 0)
            {
                SelectSetList.Add(itemSetData);
            }
        }

        if(SelectSetList.Count > 0)
        {
            // The first valid set is preselected; with no valid sets, 0 is the selection.
            SelectItemSetTableId = SelectSetList[0].ID;
        }
        else
        {
            SelectItemSetTableId = (M2Int)0;
        }

        RecyclingContent.SortAlphabetically();
    }

    public void OnClickSet( GameObject obj )
    {
        UIItemSelectChangeSetEffectBundleData setBundleData = obj.GetComponent<UIItemSelectChangeSetEffectBundleData>();

        SelectItemSetTableId = setBundleData.SetDataTableId;

        // Resets the list children so each row can redraw against the new SelectItemSetTableId.
        RecyclingContent.ResetChild();
        
    }

    public void OnClickConfrim(GameObject obj)
    {
        mConfrimAction.Invoke(SelectItemSetTableId);
        M2.UI.PopAdditivePage(GetPageKind());
    }

    public void OnClickCancel(GameObject obj)
    {
        // The value 0 is this page's way of telling the callback that nothing was chosen.
        mConfrimAction.Invoke((M2Int)0);
        M2.UI.PopAdditivePage(GetPageKind());
    }
}

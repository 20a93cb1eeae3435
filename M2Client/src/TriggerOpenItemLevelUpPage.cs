/*
 * Opens the item develop page on its level-up tab for the first inventory entry that matches an
 * item table name. IsComplete and IsValid test the same condition with opposite results: once the
 * level-up tab is showing, the trigger is complete and no longer valid.
 */
using SytaVia;
public class TriggerOpenItemLevelUpPage : ITrigger
{
    private int mItemTableId;

    public TriggerOpenItemLevelUpPage(Trigger_Data data)
    {
        var itemTableData = M2TableDB.Item.GetDataByNAME(data.STRINGVALUE);
        mItemTableId = (int)itemTableData.ID;
    }

	// See ITrigger.Execute
	public void Execute()
	{
        // If no entry matches, nothing is pushed and IsComplete stays false.
        foreach (var equipItemPair in Player.Instance.Equips)
        {
            var equipItemData = equipItemPair.Value;
            if (equipItemData.ItemTableId != mItemTableId) continue;
            if (equipItemData.InvenType != ItemInventoryType.INVENTORY) continue;

            // The page is opened by the entry's DB id, with the level-up tab preselected.
            var itemDevelopPageData = new PageItemDevelop.PageData(PageItemDevelop.TabType.LEVELUP_TAB, equipItemData.EquipItemDbId);
            M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, itemDevelopPageData);
            break;
        }
	}

	// See ITrigger.OnFinishTrigger
	public void OnFinishTrigger()
	{
	}

	// See ITrigger.IsComplete
	public bool IsComplete()
	{
		// The develop page must be the current additive page with the level-up tab open; another
		// tab on that page does not count.
		if(M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
		{
			var itemDevelopPage = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
			if(itemDevelopPage.IsOepnTabType(PageItemDevelop.TabType.LEVELUP_TAB)) return true;
		}
		return false;
	}

	// See ITrigger.IsTimePause
	public bool IsTimePause()
	{
		return false;
	}

	// See ITrigger.IsSkipable
	public bool IsSkipable()
	{
		return false;
	}

	// See ITrigger.IsValid
	public bool IsValid()
	{
		if(M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
		{
			var itemDevelopPage = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
			if(itemDevelopPage.IsOepnTabType(PageItemDevelop.TabType.LEVELUP_TAB)) return false;
		}
        return true;
	}

	// See ITrigger.MergeTrigger
	public bool MergeTrigger(ITrigger trigger)
	{
		return false;
	}
}

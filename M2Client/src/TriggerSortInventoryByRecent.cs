/// <summary>
/// Sorts whichever develop or clear inventory is open by acquisition time, as an instant step. Item
/// lists use ITEM_GET_TIME and class lists CHAR_GET_TIME; on any other page nothing happens.
/// </summary>
public class TriggerSortInventoryByRecent : ITrigger
{
	public TriggerSortInventoryByRecent(Trigger_Data data)
    {
	}

	public void Execute()
    {
        UIPageKind kind = M2.UI.GetCurrentAdditivePageKind();

        if (kind == UIPageKind.Page_Item_Develop)
        {
            PageItemDevelop page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();

            // Unlike TriggerSortInventory, this path runs the sort without touching the sort label
            // text.
            page.ItemDevelopInventoryScrollView.ContentSort.ExecuteSort(SORT_TYPE.ITEM_GET_TIME);
        }
        else if (kind == UIPageKind.Page_Class_Develop)
        {
            PageClassDevelop page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
            page.ClassDevelopInventoryScrollView.ContentSort.ExecuteSort(SORT_TYPE.CHAR_GET_TIME);
        }
        else if (kind == UIPageKind.Page_Class_Clear)
        {
            PageClassClear page = M2.UI.GetCurrentAdditivePage<PageClassClear>();
            page.ClassInventory.ContentSort.ExecuteSort(SORT_TYPE.CHAR_GET_TIME);
        }
    }

	public void OnFinishTrigger()
    {
		
	}

	public bool IsComplete()
    {
		return true;
	}

	public bool IsTimePause()
    {
		return false;
	}

	public bool IsSkipable()
    {
		return false;
	}

	public bool IsValid()
    {
		return true;
	}

	public bool MergeTrigger(ITrigger trigger)
    {
		return false;
	}
}

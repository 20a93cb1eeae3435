/*
 * Shows the reward page for one owned item whose table name comes from STRINGVALUE, and completes
 * once the reward page is the current additive page.
 */
using SytaVia;
public class TriggerOpenItemInfo : ITrigger
{
    private int mItemTableId;

    public TriggerOpenItemInfo(Trigger_Data data)
    {
        // The name is turned into a table id once, and Execute compares each equipped entry's
        // table id against it.
        var itemTableData = M2TableDB.Item.GetDataByNAME(data.STRINGVALUE);
        mItemTableId = (int)itemTableData.ID;
    }

	// See ITrigger.Execute
	public void Execute()
	{
        foreach (var equipItemPair in Player.Instance.Equips)
        {
            var equipItemData = equipItemPair.Value;
            if (equipItemData.ItemTableId != mItemTableId) continue;
            // Only entries in the inventory are used, and the loop stops at the first match, so at
            // most one page is pushed.
            if (equipItemData.InvenType != ItemInventoryType.INVENTORY) continue;

            var rewardPageData = new PageReward.StageRewardPageData(Player.Instance.GetDeckMainPcClassId(), (long)equipItemData.EquipItemDbId, mItemTableId, 1, "UI_EFFECT@FOCUS");
            M2.UI.PushAdditivePage(UIPageKind.Page_Reward, rewardPageData);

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
		return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Reward;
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
	    // Valid only while the reward page is not already the current additive page.
	    return M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Reward;
	}

	// See ITrigger.MergeTrigger
	public bool MergeTrigger(ITrigger trigger)
	{
		return false;
	}
}

/// <summary>
/// Shows or hides equipped items in the item develop inventory, whatever view type the base class
/// parsed. ENABLE gives the tab value, and ResetEquipItemShow runs after the value is set.
/// </summary>
public class TriggerSortInventoryEquipVisible : TriggerSortInventroyBase
{
	public bool equipVisible;

	public TriggerSortInventoryEquipVisible(Trigger_Data data) : base(data)
    {
        equipVisible = data.ENABLE.ToBool();
	}

	public override void Execute()
    {
        UIPageKind kind = M2.UI.GetCurrentAdditivePageKind();
        if(kind == UIPageKind.Page_Item_Develop)
        {
            PageItemDevelop page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
            page.ItemDevelopInventoryScrollView.EquipItemShowTab.Value = equipVisible;
            page.ItemDevelopInventoryScrollView.ResetEquipItemShow();
        }
	}
}

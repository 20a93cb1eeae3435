/// <summary>
/// Applies a table-given sort to one of three inventory views. The base class picks the view from
/// STRINGVALUE and this class reads the sort from STRINGVALUE2; Execute acts only when the matching
/// page is the current additive page, and the step completes at once.
/// </summary>
public class TriggerSortInventory : TriggerSortInventroyBase
{
    public SORT_TYPE sortType;
    public TriggerSortInventory(Trigger_Data data) : base(data)
    {
        sortType = M2EnumHelper.ToEnumFast<SORT_TYPE>(data.STRINGVALUE2);
    }

    public override void Execute()
    {
        // NONE and any value outside these three cases fall through the switch and leave every
        // page unchanged.
        switch (triggerType)
        {
            case TriggerType.ITEM_DEVELOP:
                if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
                {
                    PageItemDevelop page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
                    // The label is set to the sort's display name before sorting, so the visible
                    // label matches the order this trigger applies; ExecuteSort itself is given
                    // only the type.
                    page.ItemDevelopInventoryScrollView.ContentSort.SortLabel.text = GSortHelper.GetSortName(sortType);
                    page.ItemDevelopInventoryScrollView.ContentSort.ExecuteSort(sortType);
                }
                break;
            case TriggerType.CLASS_DEVELOP:
                if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
                {
                    PageClassDevelop page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
                    page.ClassDevelopInventoryScrollView.ContentSort.SortLabel.text = GSortHelper.GetSortName(sortType);
                    page.ClassDevelopInventoryScrollView.ContentSort.ExecuteSort(sortType);
                }
                break;
            case TriggerType.CHARACTER_SELECT:
                if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharacterSelect)
                {
                    PageCharacterSelect page = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>();
                    page.CharacterSortContent.SortLabel.text = GSortHelper.GetSortName(sortType);
                    page.CharacterSortContent.ExecuteSort(sortType);
                }
                break;
        }
    }
}

/// <summary>
/// Re-sorts the class develop inventory around one NPC class. The constructor turns the class name
/// in STRINGVALUE into its NPC_Class table id, so the lookup runs when the trigger group is built;
/// Execute, only while Page_Class_Develop is the current additive page, refreshes the list with a
/// custom sort on that id plus CHAR_GET_TIME.
/// </summary>
public class TriggerSortInventoryByNpcClassName : ITrigger
{
	private int npcClassId;

	public TriggerSortInventoryByNpcClassName(Trigger_Data data)
    {
		NPC_Class_Data itemData = M2TableDB.NPC_Class.GetDataByCLASS(data.STRINGVALUE);
		npcClassId = (int) itemData.ID;
	}

	public void Execute()
    {
        UIPageKind kind = M2.UI.GetCurrentAdditivePageKind();
        if(kind == UIPageKind.Page_Class_Develop)
        {
            PageClassDevelop page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
            page.ClassDevelopInventoryScrollView.RefreshCustomSortList(CUSTOM_SORT_TYPE.NPC_CLASS_ID, npcClassId, SORT_TYPE.CHAR_GET_TIME);
        }
	}

	public bool IsComplete()
    {
		return true;
	}

	public bool IsSkipable()
    {
		return false;
	}

	public bool IsTimePause()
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

	public void OnFinishTrigger()
    {
		
	}
}

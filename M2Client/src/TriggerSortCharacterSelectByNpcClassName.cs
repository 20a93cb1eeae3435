/// <summary>
/// Re-sorts the character select page around one NPC class. The class name in STRINGVALUE is looked
/// up in the NPC_Class table when the trigger group is built, and Execute refreshes the NPC tab
/// with a custom sort on that class id and CHAR_GET_TIME, doing nothing while another page is
/// current.
/// </summary>
public class TriggerSortCharacterSelectByNpcClassName : ITrigger
{
	private int npcClassId;

	public TriggerSortCharacterSelectByNpcClassName(Trigger_Data data)
    {
		NPC_Class_Data itemData =M2TableDB.NPC_Class.GetDataByCLASS(data.STRINGVALUE);
		npcClassId = (int) itemData.ID;
	}

	public void Execute()
    {
        UIPageKind kind = M2.UI.GetCurrentAdditivePageKind();
        if(kind == UIPageKind.Page_CharacterSelect)
        {
            PageCharacterSelect page = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>();
            page.RefreshCustomSortList(PageCharacterSelect.TabType.NPC, CUSTOM_SORT_TYPE.NPC_CLASS_ID, npcClassId, SORT_TYPE.CHAR_GET_TIME);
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

/// <summary>
/// Shows a tutorial tooltip whose title and text come from STRINGVALUE and STRINGVALUE2, resolved
/// through M2Util.OutputString when the group is built. The step pauses time and completes once the
/// tooltip page is no longer the current additive page; OnFinishTrigger then pops it.
/// </summary>
public class TriggerTutorialTooltip : ITrigger
{
    private string mTitleText;
    private string mDescText;

	public TriggerTutorialTooltip(Trigger_Data data)
    {
        mTitleText = M2Util.OutputString(data.STRINGVALUE, StringType.NORMAL, true) ;
        mDescText = M2Util.OutputString(data.STRINGVALUE2, StringType.NORMAL, true) ;
    }

	public void Execute()
    {
        PageTutorialToolTip.PageData pageData = new PageTutorialToolTip.PageData(mTitleText ,mDescText) ;
        M2.UI.PushAdditivePage(UIPageKind.Page_Tutorial_ToolTip, pageData);
    }

	public void OnFinishTrigger()
    {
		M2.UI.PopAdditivePage(UIPageKind.Page_Tutorial_ToolTip);
	}

	public bool IsComplete()
    {
		return M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Tutorial_ToolTip;
	}

	public bool IsTimePause()
    {
		return true;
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

/// <summary>
/// An instant trigger step: the constructor keeps STRINGVALUE in a field, Execute and
/// OnFinishTrigger have empty bodies, and IsComplete returns true, so the queue passes it on the
/// same tick.
/// </summary>
public class TriggerSaveTutorialStep : ITrigger
{
    private string message;
    public TriggerSaveTutorialStep(Trigger_Data data)
    {
        message = data.STRINGVALUE;
    }

    public void Execute()
    {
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

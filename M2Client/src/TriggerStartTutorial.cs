/// <summary>
/// Starts the tutorial named in STRINGVALUE unless it is already cleared. A value the
/// IsNullOrEmtpyOrZero check rejects makes Execute do nothing; otherwise the name is resolved to a
/// Tutorial table row and its id passed to TutorialSystem. The step completes on the same tick,
/// without waiting for the tutorial.
/// </summary>
public class TriggerStartTutorial : ITrigger
{
    private string tutorialTableName;

    public TriggerStartTutorial(Trigger_Data data)
    {
        tutorialTableName = data.STRINGVALUE;
    }

    public void Execute()
    {
        if(tutorialTableName.IsNullOrEmtpyOrZero() == false)
        {
            Tutorial_Data tutorialData = M2TableDB.Tutorial.GetDataByNAME(tutorialTableName);

            TutorialSystem tutorialSystem = GameManager.Instance.TutorialSystem;
            if (tutorialSystem.IsClearTutorial((int)tutorialData.ID) == false)
            {
                tutorialSystem.StartTutorial((int)tutorialData.ID);
            }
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

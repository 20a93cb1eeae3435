/*
 * Plays the summon cutscene for a tutorial reward as one step of a trigger group. Execute queues a
 * cutscene for the first saved tutorial start reward and flushes notifications at once, and the
 * step stays open while the summon cutscene is the current additive page.
 */
using System.Collections.Generic;

public class TriggerPlayTutorialRewardGacha : ITrigger
{
    public TriggerPlayTutorialRewardGacha(Trigger_Data data)
    {
    }

    public void Execute()
    {
        List<IRewardData> savedTutorialStartRewardList = GameManager.Instance.TutorialSystem.GetSavedStartTutorialRewradList();
        // With a null or empty list nothing is queued, so IsComplete is already true on the same
        // tick.
        if (savedTutorialStartRewardList != null && savedTutorialStartRewardList.Count > 0)
        {
            NotifyMgr.Instance.AddNotifyData(new CutSceneArtifactSummon.CutSceneData(savedTutorialStartRewardList[0]));

            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    public void OnFinishTrigger()
    {
    }

    public bool IsComplete()
    {
        if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.CutScene_ArtifactSummon)
        {
            return true;
        }
        return false;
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

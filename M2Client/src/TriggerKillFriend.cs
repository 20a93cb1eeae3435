/*
 * Force-kills every friendly combat character that is active when Execute runs, then completes at
 * once; the constructor ignores its data.
 */
using System.Collections.Generic;

public class TriggerKillFriend : ITrigger
{
    public TriggerKillFriend(Trigger_Data data)
    {
    }

    // See ITrigger.Execute
    public void Execute()
    {
        // The list is read once, so characters that become active later are not affected.
        List<M2CombatCharacterBase> aliveFriendList = LevelController.Instance.GetActiveFriendList();

        for (int characterIndex = 0; characterIndex < aliveFriendList.Count; ++characterIndex)
        {
            aliveFriendList[characterIndex].ForceKill();
        }
    }

    // See ITrigger.OnFinishTrigger
    public void OnFinishTrigger()
    {
    }

    // See ITrigger.IsComplete
    public bool IsComplete()
    {
        return true;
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
        return true;
    }

    // See ITrigger.MergeTrigger
    public bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }
}

/*
 * Resets the signature skill cooldown of every active friendly NPC, then reports itself complete
 * at once, so the trigger queue moves to the next step on the same tick.
 */
using System.Collections.Generic;


public class TriggerResetNpcSignatureSkillCooltime : ITrigger
{
    public TriggerResetNpcSignatureSkillCooltime(Trigger_Data data)
    {
    }

    public void Execute()
    {
        List<M2CombatCharacterBase> friendList = LevelController.Instance.GetActiveFriendList();
        for (int i = 0; i < friendList.Count; ++i)
        {
            M2ObjectType type = friendList[i].Type;
            // Friendly characters of any other object type are passed over.
            if (type != M2ObjectType.Npc)
            {
                continue;
            }

            SkillSlotInfo signatureSkill = friendList[i].SkillSystem.GetSignatureSkill();
            // A null signature skill slot is skipped.
            if (signatureSkill != null)
            {
                signatureSkill.ResetCooltime();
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

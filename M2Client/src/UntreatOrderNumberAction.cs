/*
 * When no tutorial is playing and the SDK reports HAS_UNTREAT_ORDERNUMBER, calls the current SDK
 * binder's ProcessUntreatOrderNumber. It reports complete immediately.
 */
using UnityEngine;
using SytaVia;

public class UntreatOrderNumberAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        return SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER);
    }

    public override void Action()
    {
        SDKBinderManager.Instance.CurrentBinder.ProcessUntreatOrderNumber();
    }

    public override bool IsComplete()
    {
        return true;
    }

    public override GameObject GetActionPageObject()
    {
        // Gives the WorldMgr object only while the action could still run, and null otherwise.
        if (CanPlayAction())
        {
            return WorldMgr.Instance.gameObject;
        }
        else
        {
            return null;
        }
    }
}

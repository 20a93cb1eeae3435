/*
 * Runs a list of BaseAction objects one after another on a coroutine hosted by
 * CommonCoroutineManager, waiting for each one to report completion, and then asks the tutorial
 * system to check. Actions are queued with AddAction and started with PlayAction; ClearAction
 * empties the list and stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;

public class StartPointActionMgr
{
    List<BaseAction> mActions = new List<BaseAction>();

    private IEnumerator mCurrentCoroutine;

    private bool mCanForceUpdate = true;

    public void AddAction(BaseAction action)
    {
        mActions.Add(action);
    }

    public void ClearAction()
    {
        mActions.Clear();

        if (mCurrentCoroutine != null)
        {
            CommonCoroutineManager.Instance.StopCoroutine(mCurrentCoroutine);
            mCurrentCoroutine = null;
        }

        mCanForceUpdate = true;
    }

    public bool CanPlayAction()
    {
        if (User.Instance.IsVisit)
            return false;

        return true;
    }

    public bool IsPlayAction()
    {
        if (!User.Instance.IsPlay)
            return false;

        if (mCurrentCoroutine != null)
            return true;
        else
            return false;
    }

    public void PlayAction()
    {
        if (mCurrentCoroutine != null)
            return;
        mCanForceUpdate = true;

        // Only one run at a time: PlayAction is ignored while a run is active.
        mCurrentCoroutine = Co_ShowActions();               
        CommonCoroutineManager.Instance.StartCoroutine(mCurrentCoroutine);
    }

    public void ForceStartPointActionUpdate()
    {
        if (mCurrentCoroutine == null)
            return;

        if (!mCanForceUpdate)
            return;

        mCanForceUpdate = false;

        // Advances the coroutine by hand on top of its scheduled steps; the flag blocks a nested
        // call made while this step runs.
        mCurrentCoroutine.MoveNext();

        mCanForceUpdate = true;
    }

    IEnumerator Co_ShowActions()
    {
        for (int index = 0; index < mActions.Count;index++ )
        {
            BaseAction action = mActions[index];
            
            // A failing CanPlayAction skips to the next action; while IsReaeat stays true, the
            // action runs again after each completion.
            do
            {
                if (!action.CanPlayAction())
                    break;

                action.Action();

                while (!(action.IsComplete()))
                    yield return null;

            } while (action.IsReaeat);
        }

        // Cleared before the tutorial check, so IsPlayAction already reports false during it.
        mCurrentCoroutine = null;
        GameManager.Instance.TutorialSystem.CheckTutorial();
    }
}

/*
 * Shows the login bonus page when bonus data exists and no tutorial or additive page is active.
 * The world must also be a town or outpost, and the challenge stage content lock must be unlocked.
 * The action finishes when that page leaves the additive stack.
 */
using UnityEngine;
using SytaVia;

public class LoginBonusAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        if (Player.Instance.LoginBonusData == null)
        {
            return false;
        }
        if (M2.UI.GetAdditivePageCount() != 0)
        {
            return false;
        }

        WorldControllerType nowWorldType = WorldMgr.Instance.GetCurrentControllerType();
        // Only TOWN and OUTPOST fall through; every other controller type postpones the bonus.
        switch (nowWorldType)
        {
            case WorldControllerType.TOWN:
            case WorldControllerType.OUTPOST:
                break;
            default:
                return false;
        }

        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.CLOCK_CHALLENGESTAGE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return false;
        }

        return true;
    }

    public override void Action()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_LoginBonus, new PageLoginBonus.PageData());
    }

    public override bool IsComplete()
    {
        // Completion depends only on whether the page is open, so the queue waits for as long as
        // the player keeps the bonus page up.
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_LoginBonus);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_LoginBonus).GetGameObject();
    }
}

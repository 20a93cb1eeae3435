/*
 * Two queued actions share Page_LoginWeekBonus, one for the regular weekly bonus and one for the
 * additional weekly bonus. Each is gated on its own Player data being non-null and on the same
 * checks: no tutorial, no additive page open, a town or outpost world, and the challenge stage
 * unlocked. They differ only in the data they test and the LoginBonusType handed to the page.
 */
using UnityEngine;
using SytaVia;

public class LoginWeekBonusAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if( GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        if (Player.Instance.LoginBonusWeekData == null)
        {
            return false;
        }
        // An empty additive stack is required, so this page never opens on top of another additive
        // page.
        if (M2.UI.GetAdditivePageCount() != 0)
        {
            return false;
        }

        WorldControllerType nowWorldType = WorldMgr.Instance.GetCurrentControllerType();
        // Only TOWN and OUTPOST let the check continue; any other controller type returns false.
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
        // WEEKLY_DEFAULT tells the shared page to show the regular weekly bonus.
        M2.UI.PushAdditivePage(UIPageKind.Page_LoginWeekBonus, new PageLoginWeekBonus.PageData(LoginBonusType.WEEKLY_DEFAULT));
    }

    public override bool IsComplete()
    {
        // Both weekly actions watch the same page kind, so either one reports complete only when
        // no weekly bonus page of any type is open.
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_LoginWeekBonus);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_LoginWeekBonus).GetGameObject();
    }
}


/// <summary>
/// Same gate and flow as LoginWeekBonusAction, but keyed on AdditionalLoginBonusWeekData.
/// </summary>
public class AdditionalLoginWeekBonusAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        if (Player.Instance.AdditionalLoginBonusWeekData == null)
        {
            return false;
        }
        if (M2.UI.GetAdditivePageCount() != 0)
        {
            return false;
        }

        WorldControllerType nowWorldType = WorldMgr.Instance.GetCurrentControllerType();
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
        // WEEKLY_ADDITIONAL tells the shared page to show the additional weekly bonus.
        M2.UI.PushAdditivePage(UIPageKind.Page_LoginWeekBonus, new PageLoginWeekBonus.PageData(LoginBonusType.WEEKLY_ADDITIONAL));
    }

    public override bool IsComplete()
    {
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_LoginWeekBonus);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_LoginWeekBonus).GetGameObject();
    }
}

/*
 * Queued action that runs only when no tutorial is playing, at least one item has expired and no
 * additive page is open. Player.ItemExpireListAction then does the showing, and the action is done
 * once the expire list page is no longer open.
 */
using UnityEngine;

public class ExpireItemAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }
        if (Player.Instance.GetItemExpireCount() <= 0)
        {
            return false;
        }
        if (M2.UI.GetAdditivePageCount() != 0)
        {
            return false;
        }

        return true;
    }

    public override void Action()
    {
        Player.Instance.ItemExpireListAction();
    }

    public override bool IsComplete()
    {
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_ExpireItemList);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_ExpireItemList).GetGameObject();
    }
}

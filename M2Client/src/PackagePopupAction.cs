/*
 * Whenever no tutorial is running, asks Player to check shop conditions on lobby entry. The action
 * counts as done as soon as no package popup is open, which is at once if the check opened none.
 */
using UnityEngine;

public class PackagePopupAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        return true;
    }

    public override void Action()
    {
        Player.Instance.CheckShopCondWhenEnterLobby();
    }

    public override bool IsComplete()
    {
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PackagePopup);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_PackagePopup).GetGameObject();
    }
}

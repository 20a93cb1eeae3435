/*
 * Starts the town flying sequence once the town main page is current. In a town or outpost it also
 * needs a reserved flight, which Action clears before calling TownController.TownFlying. The
 * action finishes when no cut scene is showing.
 */
using UnityEngine;

/// <summary>
/// Lobby로 이동시, UI준비까지 끝나고 PathFlying시작
/// </summary>
public class StartLobbyPathFlyingAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (M2.UI.GetCurrentPageKind()!=UIPageKind.Page_Town_Main)
        {
            return false;
        }

        // 타운인 경우에는 바로 타운비행 진행 필요없음.
        if ( WorldMgr.Instance.CurrentTownType == TownType.Town || WorldMgr.Instance.CurrentTownType == TownType.Outpost )
        {
            // Other town types skip this check and start flying as soon as the main page is
            // current.
            if (!Player.Instance.IsReservedTownFlying())
            {
                return false;
            }
        }

        return true;
    }

    public override void Action()
    {
        Player.Instance.SetReservedTownFlying(false);
        TownController.Instance.TownFlying();
    }

    public override bool IsComplete()
    {
        return !CutSceneMgr.Instance.IsShowCutScene;
    }

    public override GameObject GetActionPageObject()
    {
        if (!Player.Instance.IsReservedTownFlying())
        {
            // Once Action has cleared the reservation, this returns null.
            return null;
        }
        return M2.UI.GetPage(UIPageKind.Page_Town_Main).GetGameObject();
    }
}

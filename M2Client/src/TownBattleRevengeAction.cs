/*
 * Opens the town battle page when there is break-in or town battle history to show. It also
 * requires that the town battle tutorial is cleared, that no tutorial is playing and that no
 * additive page is open. The action completes when that page closes.
 */
using UnityEngine;
using SytaVia;

public class TownBattleRevengeAction : BaseAction
{
    public override bool CanPlayAction()
    {
        if (GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            return false;
        }

        if (M2.UI.GetAdditivePageCount() != 0)
        {
            return false;
        }

        if (!GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial())
        {
            return false;
        }

        return Player.Instance.IsShowBreakInHistory() || Player.Instance.IsShowTownBattleHistory();
    }

    public override void Action()
    {
        // When both histories are present only the town battle tab opens; the break-in tab is used
        // only when there is no town battle history.
        if (Player.Instance.IsShowTownBattleHistory())
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, new PageTownBattle.PageInfo(null, PageTownBattle.TabType.TOWNBATTLE_TAB));
        }
        else if (Player.Instance.IsShowBreakInHistory())
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, new PageTownBattle.PageInfo(null, PageTownBattle.TabType.BREAKIN_TAB));
        }
    }

    public override bool IsComplete()
    {
        return !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_TownBattle);
    }

    public override GameObject GetActionPageObject()
    {
        return M2.UI.GetPage(UIPageKind.Page_TownBattle).GetGameObject();
    }
}

/*
 * Test page whose buttons force a stage result: clear at a given level, defeat or give up. Each
 * sends the result through GBattleZoneHelper and then closes the page.
 */
using UnityEngine;

public class PageBattleZoneInGameTest : PageView
{
    public UIEventListener[] ClearButton;
    public UIEventListener DefeatButton;
    public UIEventListener GiveUpButton;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_InGameTest;
    }

    private void Awake()
    {
        for (int i = 0; i < ClearButton.Length; ++i)
        {
            // A copy is taken per iteration so each lambda keeps its own level, e.g.
            // ClearButton[0] clears at 1 and ClearButton[2] at 3.
            int clearLevel = i + 1;
            ClearButton[i].onClick = (GameObject obj) => ClearStage(clearLevel);
        }

        DefeatButton.onClick = (GameObject obj) => DefeatStage();
        GiveUpButton.onClick = (GameObject obj) => GiveUpStage();
    }

    private void ClearStage(int clearLevel)
    {
        GBattleZoneHelper.SendClearStage(clearLevel);
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_InGameTest);
    }

    private void DefeatStage()
    {
        GBattleZoneHelper.SendDefeatStage();
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_InGameTest);
    }

    private void GiveUpStage()
    {
        GBattleZoneHelper.SendGiveUp();
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_InGameTest);
    }

    private void OnClickErrorDialog(GameObject obj)
    {
        WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null), null);
    }
}

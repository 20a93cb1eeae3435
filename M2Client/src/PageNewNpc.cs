/*
 * Shows the player's newly gained NPCs in three recycling lists (plain, storage and soul stone),
 * each paired with a label that appears when its count is empty. Awake sets grid-based bounds on
 * the lists once. Each enable re-sorts the lists and refreshes the empty labels. Closing the page
 * clears all three new-NPC collections in Player and then re-runs the tutorial check.
 */
using UnityEngine;

public class PageNewNpc : PageViewWithPageWindow
{
    public UIRecyclingContent NewNpcContent;
    public UIRecyclingContent NewNpcStorageContent;
    public UIRecyclingContent NewNpcSoulStoneContent;

    public UILabel NewNpcEmpty;
    public UILabel NewNpcStorageEmpty;
    public UILabel NewNpcSoulStoneEmpty;

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return this.OnClickCloseListener; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.NEWNPC_TITLE, StringType.UI, true); }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_NewNpc;
    }

    public override void OnPostEnable()
    {
        NewNpcContent.SortAlphabetically();
        NewNpcStorageContent.SortAlphabetically();
        NewNpcSoulStoneContent.SortAlphabetically();

        // Each label is shown when its Player count is zero or less and hidden otherwise, using
        // the counts at the moment the page is enabled.
        NewNpcEmpty.SafeSetActive(Player.Instance.GetNewNpcCount() <= 0);
        NewNpcStorageEmpty.SafeSetActive(Player.Instance.GetNewNpcStorageCount() <= 0);
        NewNpcSoulStoneEmpty.SafeSetActive(Player.Instance.GetNewNpcSoulStoneCount() <= 0);
    }

    public override void OnPostDisable()
    {
        // 단 한번 띄워주고 끝 (계정 튜토리얼 완료 체크)
        Player.Instance.ClearNewNpcNNpcStorageNNpcSoulStone();
        // This runs on every close, after the collections are cleared.
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    private void Awake()
    {
        // Runs once before the first enable, so all later sorts use grid-calculated bounds.
        NewNpcContent.SetCalculateBoundByGrid();
        NewNpcStorageContent.SetCalculateBoundByGrid();
        NewNpcSoulStoneContent.SetCalculateBoundByGrid();
    }

    /////////////////////////////////////
    // OnClick
    /////////////////////////////////////
    private void OnClickCloseListener(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_NewNpc);
    }
}

/*
 * Sort dropdown for a content list. A toggle tab opens a panel of sort buttons, and the label
 * shows the chosen sort. The choice can be saved on Player, and it is turned into an array of
 * detail sort types passed to the refresh callback. Initialze must run first: it picks the
 * starting sort, fills the buttons from GSortHelper's data, places the panel above or below and
 * sorts once. Clicks on the tab or the panel background toggle the panel, and a sort button click
 * closes it and re-sorts.
 */
using UnityEngine;
using System;

public class UIContentSort : MonoBehaviour
{
    /// <summary>
    /// Background height for one button; each further button adds one grid cell height.
    /// </summary>
    private const int BASIC_SORT_BG_HEIGHT = 72;

    // 버튼 밑 정렬 창
    public UIPanel SortPanel;
    public UIEventListener SortPanelListener;
    public UITab ToggleTab;
    // 현재 정렬 표시
    public UILabel  SortLabel;
    // 하위 정렬 버튼들
    public Transform SortButtonsGridUp;
    public Transform SortButtonsGridDown;
    public UIGrid SortButtonsGrid;
    public UISprite SortBG;
    public UIContentSortButton[] SortButtons;

    public CONTENT_SORT_TYPE ContentSortType;
    private GSortHelper.SortData mSortData;

    /// <summary>
    /// Callback that re-sorts the owning list; Initialze sets it, and the sort button click calls
    /// it without a null check.
    /// </summary>
    private Action<ContentDetailSortType[]> mSortRefreshAction;

    public bool SortPanelView = false;
    /// <summary>
    /// Local offsets for the sort background, 20 below or above the toggle depending on the open
    /// direction.
    /// </summary>
    private readonly Vector3 UI_DOWN_SORT_BG_POSITION   = new Vector3(0, -20f, 0);
    private readonly Vector3 UI_UP_SORT_BG_POSITION     = new Vector3(0,  20f, 0);

    

    void Awake()
    {
        ToggleTab.EventListener.onClick = OnClickSortView;
        SortPanelListener.onClick = OnClickSortView;
    }

    /// <summary>
    /// 컨텐츠 정렬 할 때는 이걸로 생성.
    /// UI 위로 올라가야됨 인벤탭 UI_TAB_INVENTORY 여기는 위에 정렬.
    /// </summary>
    /// <param name="type">컨텐츠 정렬</param>
    /// <param name="uiDown"> true = 밑으로 / false = 위로</param>
    public void Initialze(CONTENT_SORT_TYPE type, bool uiDown, Action<ContentDetailSortType[]> refreshAction, SORT_TYPE sortType = SORT_TYPE.DEFAULT)
    {
        // The panel always starts closed after initialization.
        SortPanelView = false;
        ContentSortType = type;
        // 정렬 방식 선정.
        if(sortType == SORT_TYPE.DEFAULT)
        {
            // DEFAULT means the caller gave no sort, so content types that keep a saved state use
            // it and the rest use the content's initial sort type.
            if(Player.Instance.SortSaveCheck(ContentSortType))
                sortType = Player.Instance.SortStateList[type];
            else
                sortType = GSortHelper.GetInitSortType(ContentSortType);
        }

        // 해당 컨텐츠의 정렬 데이터를 구함 (정렬 리스트, 정렬 방식)
        mSortData = GSortHelper.GetSortData(ContentSortType);

        mSortRefreshAction = refreshAction;

        SortPanel.SafeSetActive(SortPanelView);
        ToggleTab.Value = SortPanelView;

        SortLabel.text = GSortHelper.GetSortName(sortType);
        List<SORT_TYPE, ContentDetailSortType[]> buttonList = new List<SORT_TYPE, ContentDetailSortType[]>(mSortData.SortTypeList);

        // Opening upward moves the grid to the upper anchor, reverses the button order and leaves
        // the background unrotated. Opening downward flips the background 180 degrees on Y and Z.
        if (!uiDown)
        {
            SortButtonsGrid.gameObject.transform.SetPosition(SortButtonsGridUp);
            buttonList.Reverse();

            SortBG.transform.localPosition = UI_UP_SORT_BG_POSITION;
            SortBG.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            SortButtonsGrid.gameObject.transform.SetPosition(SortButtonsGridDown);
            SortBG.transform.localPosition = UI_DOWN_SORT_BG_POSITION;
            SortBG.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 180));
        }
        
        SortBG.height = BASIC_SORT_BG_HEIGHT;

        // Buttons beyond the number of sort types are hidden. The background grows by one cell per
        // button after the first, so three sort types give 72 + 2 × cellHeight.
        for (int i = 0; i < SortButtons.Length; i++)
        {
            if(buttonList.Count <= i)
            {
                SortButtons[i].SafeSetActive(false);
                continue;
            }

            SortButtons[i].SafeSetActive(true);
            SortButtons[i].SetData(ContentSortType, buttonList[i].Key);
            SortButtons[i].SortTab.EventListener.onClick = OnClickSortActive;
            
            // Only the button matching the starting sort is marked selected.
            SortButtons[i].SortTab.Value = (sortType == SortButtons[i].SortType) ? true : false;

            if (i + 1 != buttonList.Count)
                SortBG.height += (int)SortButtonsGrid.cellHeight;
        }

        // Sorts once right away, so the list matches the label before any click.
        ExecuteSort(sortType);

        // The pivot follows the open direction: Top for a panel opening downward, Bottom for one
        // opening upward.
        SortButtonsGrid.pivot = uiDown ? UIWidget.Pivot.Top : UIWidget.Pivot.Bottom;
        SortButtonsGrid.RepositionImmediately();
    }

    public void SetSortButtonsTabValue(SORT_TYPE sortType)
    {
        for (int i = 0; i < SortButtons.Length; i++)
            SortButtons[i].SortTab.Value = (sortType == SortButtons[i].SortType) ? true : false;
    }

    // 버튼 클릭
    public void OnClickSortView(GameObject obj)
    {
        SortPanelToggle(!SortPanelView);
    }

    // 하위버튼 클릭
    public void OnClickSortActive(GameObject obj)
    {
        // 눌린 버튼 찾기.
        UIContentSortButton sortButton = obj.GetComponent<UIContentSortButton>();

        // The clicked object is the button's tab listener, so the lookup works only when the
        // listener sits on the same object as UIContentSortButton.
        if (sortButton == null)
            return;

        // Only content types that keep a sort state save the choice.
        if (Player.Instance.SortSaveCheck(ContentSortType))
            Player.Instance.SaveSortState(ContentSortType, sortButton.SortType);

        // The panel is open while a sort button can be clicked, so this toggle closes it.
        SortPanelToggle(!SortPanelView);
        SetSortButtonsTabValue(sortButton.SortType);
        // SortType 전달해서 정렬 함수 실행
        mSortRefreshAction(mSortData.GetDetailSortTypeList(sortButton.SortType));
        SortLabel.text = GSortHelper.GetSortName(sortButton.SortType);
    }

    // 등장 셋팅 (애니메이션 없음)
    public void SortPanelToggle(bool forceVisible)
    {
        SortPanelView = forceVisible;
        SortPanel.SafeSetActive(SortPanelView);
        ToggleTab.Value = SortPanelView;
    }

    /// <summary>
    /// Does nothing until a refresh callback has been set.
    /// </summary>
    public void ExecuteSort(SORT_TYPE sortType)
    {
        if(mSortRefreshAction != null)
            mSortRefreshAction(mSortData.GetDetailSortTypeList(sortType)); 
    }
}

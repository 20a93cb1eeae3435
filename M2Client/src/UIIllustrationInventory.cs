/*
 * Holds the sorted list of illustration ids (NPC class ids or equipment table ids) and drives
 * either a checkerboard or a list recycling view over it. Every selection or setting change ends
 * in RefreshSortList. That method re-sorts IllustrationList with comparers from Player.Instance,
 * then refreshes the view named by ViewType. mResetPosition chooses between a full
 * SortAlphabetically rebuild and a ResetChild refresh in place. Clicks update
 * SelectedIllustrationId and then report the id through the ClickInventory callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using SytaVia;
using static M2ToolTip;


using TableID = M2.M2Int;


public class UIIllustrationInventory : MonoBehaviour
{
    public UIRecyclingContent       CheckerBoardRecyclingContent;
    public UIScrollView             CheckerBoardScrollView;
    /// <summary>
    /// Records whether the checkerboard's first scroll positioning has happened. mInitList does the
    /// same for the list view.
    /// </summary>
    private bool                    mInitCheckerBoard = false;

    public UIRecyclingContent       ListRecyclingContent;
    public UIScrollView             ListScrollView;
    private bool                    mInitList = false;

    public UIDragScrollView         DragScrollView;

    public IllustrationType         IllustrationType;
    public List<long>               IllustrationList = new List<long>();
    public PageIllustrations.InventoryViewType   ViewType = PageIllustrations.InventoryViewType.CheckerBoard;
    public long                     SelectedIllustrationId;
    public int                      SelectedClassId;

    public Action<long>             ClickInventory;

    /// <summary>
    /// Set by each caller just before RefreshSortList. True rebuilds the view with
    /// SortAlphabetically, and false only refreshes its children with ResetChild.
    /// </summary>
    private bool                    mResetPosition;
    public System.Action            HideItemInfo; 

    public void InitInventory(IllustrationType illustrationType, PageIllustrations.InventoryViewType viewType, List<long> illustrationList, Action<long> clickInventory)
    {
        IllustrationType = illustrationType;
        ViewType = viewType;
        // When a list is passed in, the caller's list object itself becomes IllustrationList, so
        // later sorts reorder the caller's list too.
        IllustrationList.Clear();
        if (illustrationList != null)
        {
            IllustrationList = illustrationList;
        }

        // Only the first callback is kept, and later InitInventory calls do not replace it.
        if (ClickInventory == null)
        {
            ClickInventory = clickInventory;
        }

        // The shared drag area is pointed at the scroll view of the chosen layout.
        if (ViewType == PageIllustrations.InventoryViewType.CheckerBoard)
        {
            DragScrollView.scrollView = CheckerBoardScrollView; 
        }
        else
        {
            DragScrollView.scrollView = ListScrollView;
        }

        Player.Instance.SetNpcDirectory();
        Player.Instance.SetItemDirectory();
        RefreshSortList();
    }


    public void SetSelectedClassID(int classId)
    {
        // HideItemInfo must be assigned before this is called. The scroll position is kept because
        // only the dimming of entries changes.
        HideItemInfo();
        SelectedClassId = classId;
        mResetPosition = false;
        RefreshSortList();
    }

    public void SetSelectId(long selectId)
    {
        // Choosing an id from outside rebuilds the view, unlike a click, which keeps the position.
        SelectedIllustrationId = selectId;
        mResetPosition = true;
        RefreshSortList();
    }

    public void InitSelectId()
    {
        SelectedIllustrationId = 0;
        mResetPosition = true;
        RefreshSortList();
    }

    public void OnClickCheckerBoard(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        UISlot slot = obj.GetComponent<UISlot>();
        long selectIllustrationId = 0;
        bool isEquip = false;

        // NPC slots carry their class id in NpcIllustrateClassId, and equipment slots carry the
        // table id in Key, set by UIIllustrationCheckerBoardBundle.
        switch (IllustrationType)
        {
            case IllustrationType.NPC:
                selectIllustrationId = slot.NpcIllustrateClassId;
                break;
            case IllustrationType.EQUIP:
                selectIllustrationId = slot.Key;
                isEquip = true;
                break;
        }

        // Clicking the NPC that is already selected does nothing. Equipment clicks always go
        // through, so ClickInventory fires again for the same item.
        if (isEquip == false && SelectedIllustrationId == selectIllustrationId)
        {
            return;
        }
        SelectedIllustrationId = selectIllustrationId;
        mResetPosition = false;
        // The view is refreshed before the callback, so the highlight is already updated when
        // ClickInventory runs.
        RefreshSortList();
        ClickInventory(selectIllustrationId);
    }

    public void OnPressCheckerBoard(GameObject obj, bool state)
    {
        if (obj == null)
        {
            return;
        }

        UISlot slot = obj.GetComponent<UISlot>();
        switch (IllustrationType)
        {
            case IllustrationType.NPC:
                // Hands the press state to the tooltip system, for an NPC or an item table id
                // depending on the illustration type.
                M2.UI.OnPress(new M2ToolTip.NpcTableIdData(obj, Player.Instance, slot.NpcIllustrateClassId, state));
                break;
            case IllustrationType.EQUIP:
                M2.UI.OnPress(new ItemTableIdData(obj, Player.Instance, (int)slot.Key, state, true));
                break;
        }
    }

    public void OnClickList(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // In the list view, the bundle's SelectIndex is used as the illustration id.
        UISlotSimpleInfoBundleData bundle = obj.GetComponent<UISlotSimpleInfoBundleData>();
        if (SelectedIllustrationId == bundle.SelectIndex)
        {
            return;
        }
        SelectedIllustrationId = bundle.SelectIndex;
        mResetPosition = false;
        RefreshSortList();

        ClickInventory(bundle.SelectIndex);
    }

    public void RefreshSortList()
    {
        switch (IllustrationType)
        {
            case IllustrationType.NPC:
                // The possession sort flag adds ownership as the first key. With it, the order is
                // owned, then album index, then table id. Without it, entries are ordered by album
                // index, then table id.
                if (Player.Instance.GetIllustratedInItemSort(IllustrationType.NPC))
                {
                    IllustrationList.Sort(Player.Instance.GetIllustrationNpcComparisonById(ContentDetailSortType.Possession_Npc, ContentDetailSortType.AlbumIndex, ContentDetailSortType.TableId));
                }
                else
                {
                    IllustrationList.Sort(Player.Instance.GetIllustrationNpcComparisonById(ContentDetailSortType.AlbumIndex, ContentDetailSortType.TableId));
                }
                break;
            case IllustrationType.EQUIP:
                if (Player.Instance.GetIllustratedInItemSort(IllustrationType.EQUIP))
                {
                    IllustrationList.Sort(Player.Instance.GetIllustrationEquipComparison(ItemSortType.Possession, ItemSortType.AlbumIndex, ItemSortType.ItemTableId));
                }
                else
                {
                    IllustrationList.Sort(Player.Instance.GetIllustrationEquipComparison(ItemSortType.AlbumIndex, ItemSortType.ItemTableId));
                }
                break;
        }

        if (mResetPosition)
        {
            // Only the view named by ViewType is refreshed. The other recycling content is left
            // untouched.
            switch (ViewType)
            {
                case PageIllustrations.InventoryViewType.CheckerBoard:
                    CheckerBoardRecyclingContent.SortAlphabetically();
                    break;
                case PageIllustrations.InventoryViewType.List:
                    ListRecyclingContent.SortAlphabetically();
                    break;
            }
        }
        else
        {
            switch (ViewType)
            {
                case PageIllustrations.InventoryViewType.CheckerBoard:
                    CheckerBoardRecyclingContent.ResetChild();
                    break;
                case PageIllustrations.InventoryViewType.List:
                    ListRecyclingContent.ResetChild();
                    break;
            }
        }
    }

    /// <summary>
    /// The scroll views are toggled by the argument, but ViewType is not changed here, so
    /// RefreshSortList refreshes the view that ViewType already names.
    /// </summary>
    public void ActiveContentRoot(PageIllustrations.InventoryViewType viewType)
    {
        bool isCheckerBoard = (viewType == PageIllustrations.InventoryViewType.CheckerBoard);
        CheckerBoardScrollView.gameObject.SetActive(isCheckerBoard);
        ListScrollView.gameObject.SetActive(!isCheckerBoard);

        mResetPosition = true;
        RefreshSortList();
    }

    public void UpdateScrollViewPosition(int targetIndex)
    {
        // earlyReturn true means the position is set at once. It is false only on the first call
        // for the current view type, which takes the coroutine path.
        bool earlyReturn = false;

        UIRecyclingContent content = null;

        if (ViewType == PageIllustrations.InventoryViewType.CheckerBoard)
        {
            content = CheckerBoardRecyclingContent;

			//첫번째 에만, 한프레임 대기후 세팅.
			if(mInitCheckerBoard == false)
            {
                mInitCheckerBoard = true;
			}else
            {
                earlyReturn = true;
            }
        }
        else
        {
            content = ListRecyclingContent;

			//첫번째 에만, 한프레임 대기후 세팅.
			if (mInitList == false)
            {
                mInitList = true;
            }
            else
            {
                earlyReturn = true;
            }
        }

        if (earlyReturn == false)
        {
            StartCoroutine(Co_SetScrollViewPosition(content, targetIndex));
        }
        else
        {
            SetScrollViewPosition(content, targetIndex);
        }
    }

    private IEnumerator Co_SetScrollViewPosition(UIRecyclingContent content, int targetIndex)
    {
        // Waits one frame before positioning.
        yield return null;
        SetScrollViewPosition(content, targetIndex);
    }


    private void SetScrollViewPosition(UIRecyclingContent content, int targetIndex)
    {
        // Scrolls so that targetIndex, out of IllustrationList.Count entries, is placed at the
        // first position.
        GUIHelper.SetScrollViewPosition(content, targetIndex, IllustrationList.Count, ScrollViewPosition.First);
    }
}

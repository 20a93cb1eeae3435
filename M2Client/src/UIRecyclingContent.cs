/*
 * Recycles a fixed set of child widgets as a long list inside an NGUI scroll view. Init finds the
 * scroll view on this object or its parent, hooks the panel's clip-move callback, records the
 * panel's starting position and clip offset, and lays the name-sorted children out ItemSize apart.
 * Each clip move runs WrapContent, which jumps children that have drifted off one end of the span
 * to the other end. Before moving and refreshing a child, it asks the child's UIRecyclingUpdater
 * whether data exists at the new index, which is the position divided by ItemSize, times
 * ItemCountPerLine.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(UIWidget))]
public class UIRecyclingContent : MonoBehaviour
{
    [NonSerialized]
    public UIScrollView Scroll;
    /// <summary>
    /// All index math divides local positions by ItemSize, so it must match the child spacing and
    /// be nonzero.
    /// </summary>
    public int ItemSize = 100;
    public int ItemCountPerLine = 1;

    private UIPanel mPanel;
    private List<UIWidget> mChildren = new List<UIWidget>();
    private bool mHorizontal = false;
    private bool mCalculateBoundByGridWidget = false;

    public Vector3 InitLocalPos;
    public Vector2 InitOffsetPos;
    /// <summary>
    /// True when the most recent wrap check found no data at the target index. Each check
    /// overwrites it, so it reflects only the last child tested.
    /// </summary>
    bool mLastItemUpdated = false;

    void Awake()
    {
        Init();
    }

    private void OnDisable()
    {
        ResetScrollPosition(false);
    }

    void Init() 
    {
        if (Scroll != null)
            return;

        Scroll = GetComponent<UIScrollView>();

        if (Scroll == null)
            Scroll = transform.parent.GetComponent<UIScrollView>();

        if (Scroll != null)
        {
            Scroll.SetRecyclingContent(this);
            mPanel = Scroll.GetComponent<UIPanel>();
            mPanel.onClipMove = OnMove;
            InitLocalPos = mPanel.transform.localPosition;
            InitOffsetPos = mPanel.clipOffset;
        }
        else
        {
            Debug.LogErrorFormat("UIRecyclingContent의 스크롤뷰 정의가 잘못 되었습니다. : {0}", this.name);
            return;
        }

        // mHorizontal is still false here, since CacheScrollView sets it only after Init returns,
        // so this first layout is vertical. Sorting by name decides which child starts at index 0.
        CacheChildren();
        mChildren.Sort(SortByName);
        ResetScrollPosition(true);
        ResetChildPosition();
    }

    public void InitPanelValue()
    {
        if (mPanel == null)
            return;

        InitLocalPos = mPanel.transform.localPosition;
        InitOffsetPos = mPanel.clipOffset;
    }

    int SortByName(UIWidget x, UIWidget y)
    {
        return string.Compare(x.name, y.name);
    }

    bool CacheScrollView()
    {
        Init();

        // Only horizontal and vertical movement are handled; any other mode makes WrapContent and
        // SortAlphabetically do nothing.
        if (Scroll.movement == UIScrollView.Movement.Horizontal)
            mHorizontal = true;
        else if (Scroll.movement == UIScrollView.Movement.Vertical)
            mHorizontal = false;
        else
            return false;

        return true;
    }

    void CacheChildren()
    {
        mChildren.Clear();

        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            mChildren.Add(t.GetComponent<UIWidget>());

            UIRecyclingUpdater updater = t.GetComponent<UIRecyclingUpdater>();
            if (updater != null)
                updater.Init();
        }
    }
    
    void OnMove(UIPanel panel)
    {
        WrapContent();
    }

    void WrapContent()
    {
        if (CacheScrollView() == false)
            return;

        // Half the total span covered by all children. With ItemSize 100 and 5 children it is 250,
        // so the children cover 500 units centered on the view.
        float extents = ItemSize * mChildren.Count * 0.5f;
        Vector3[] corners = mPanel.worldCorners;

        for (int i = 0; i < 4; ++i)
        {
            Vector3 v = corners[i];
            v = this.transform.InverseTransformPoint(v);
            corners[i] = v;
        }

        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);

        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i].transform;

            if (mHorizontal)
            {
                Vector3 pos = t.localPosition;
                float distance = pos.x - center.x;
                // A child more than extents behind the center moves forward by the full span (2 ×
                // extents) until it is within range. The move is kept only if the updater has data
                // for the new index, so at the list ends children stay where they are.
                if (distance < -extents)
                {
                    do
                    {
                        pos += new Vector3(extents * 2f, 0, 0);
                        distance = pos.x - center.x;
                    }
                    while (distance < -extents);

                    if (IsExistenceContent(t, pos))
                    {
                        t.localPosition = pos;
                        UpdateItem(t);
                    }
                }
                else if (distance > extents)
                {
                    do
                    {
                        pos += new Vector3(extents * -2f, 0, 0);
                        distance = pos.x - center.x;
                    }
                    while (distance > extents);

                    if (IsExistenceContent(t, pos))
                    {
                        t.localPosition = pos;
                        UpdateItem(t);
                    }
                }
            }
            else
            {
                Vector3 pos = t.localPosition;
                float distance = pos.y - center.y;
                if (distance < -extents)
                {
                    do
                    {
                        pos += new Vector3(0, extents * 2f, 0);
                        distance = pos.y - center.y;
                    }
                    while (distance < -extents);

                    if (IsExistenceContent(t, pos))
                    {
                        t.localPosition = pos;
                        UpdateItem(t);
                    }
                }
                else if (distance > extents)
                {
                    // Example with ItemSize 100 and 5 children: a child at y 0 with the center at
                    // y -300 has distance 300 > 250. It moves to y -500 (distance -200) and gets
                    // index round(500 / 100) = 5.
                    do
                    {
                        pos += new Vector3(0, extents * -2f, 0);
                        distance = pos.y - center.y;
                    }
                    while (distance > extents);

                    if (IsExistenceContent(t, pos))
                    {
                        t.localPosition = pos;
                        UpdateItem(t);
                    }
                }
            }
        }
    }

    bool IsExistenceContent(Transform item, Vector3 pos)
    {
        int arrayIndex = 0;

        if (mHorizontal)
            arrayIndex = Mathf.RoundToInt(pos.x / ItemSize);
        else
            arrayIndex = Mathf.RoundToInt(-pos.y / ItemSize);

        UIRecyclingUpdater updater = item.gameObject.GetComponent<UIRecyclingUpdater>();
        if (updater.IsExistenceContent(arrayIndex * ItemCountPerLine))
        {
            mLastItemUpdated = false;
            return true;
        }

        mLastItemUpdated = true;
        return false;
    }

    /// <summary>
    /// Reads the child's committed position, so it must run after localPosition is set, as
    /// WrapContent and ResetChild do.
    /// </summary>
    void UpdateItem(Transform item)
    {
        int arrayIndex = 0;

        if (mHorizontal)
        {
            Vector3 localPos = item.localPosition;
            arrayIndex = Mathf.RoundToInt(localPos.x / ItemSize);
        }
        else
        {
            Vector3 localPos = item.localPosition;
            arrayIndex = Mathf.RoundToInt(-localPos.y / ItemSize);
        }

        UIRecyclingUpdater updater = item.gameObject.GetComponent<UIRecyclingUpdater>();
        if (updater != null)
            updater.UpdateWrapContent(arrayIndex * ItemCountPerLine);
    }

    public bool IsLastItemUpdated()
    {
        return mLastItemUpdated;
    }

    public void SetCalculateBoundByGrid()
    {
        mCalculateBoundByGridWidget = true;
    }

    public bool GetCalculateBoundByGrid()
    {
        return mCalculateBoundByGridWidget;
    }

    public void WaitServerCallBack()
    {
        if (mPanel == null)
            return;

        mPanel.alpha = 0;
    }

    public void SortAlphabetically()
    {
        if (CacheScrollView() == false)
            return;

        if (mPanel != null)
            mPanel.alpha = 1;

        // Nothing is sorted here. The panel goes back to its recorded start, the children return
        // to slots 0..n-1 and each one is refreshed for its new index.
        ResetScrollPosition(true);
        ResetChildPosition();
        ResetChild();
    }

    public void ResetScrollPosition(bool useOnClickMove)
    {
        Init();

        // The spring is stopped and retargeted, and momentum is cleared, so nothing pulls the
        // panel away from the reset position afterwards.
        SpringPanel spring = Scroll.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
            spring.target = InitLocalPos;
        }

        Scroll.currentMomentum = Vector3.zero;
        mPanel.transform.localPosition = InitLocalPos;
        mPanel.SetClipOffsetWithoutOnClipMove(InitOffsetPos, useOnClickMove);
    }

    public void ResetChildPosition()
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i].transform;
            t.localPosition = mHorizontal ? new Vector3(i * ItemSize, 0, 0) : new Vector3(0, -i * ItemSize, 0);
        }
    }

    public void ResetChild()
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i].transform;
            // After ResetChildPosition, child i asks for data index i × ItemCountPerLine.
            UpdateItem(t);
        }
    }

    public List<UIWidget> GetChildren()
    {
        return mChildren;
    }

    public UIScrollView.Movement GetScrollViewMovement()
    {
        return Scroll.movement;
    }
}

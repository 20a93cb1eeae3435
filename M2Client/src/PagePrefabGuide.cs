/*
 * Shows a prefab, loaded by path, inside a page window as a guide. The window is sized to the
 * prefab and, when a target GameObject is given, placed beside that target within the visible
 * area. SetPageData must come before OnPreEnable, which reads the stored PageData. Each prefab
 * path is instantiated once under PrefabRoot and reused, and OnPostDisable hides that instance and
 * clears the data. Closing pops this page as an additive page.
 */
using System.Collections.Generic;
using UnityEngine;

public class PagePrefabGuide
    : PageViewWithPageWindow
{
    public Transform PrefabRoot;

    private UIRoot mUIRoot;
    private UIPanel mPanel;
    private UIWidget mTopBarWidget;
    private PageData mData;
    /// <summary>
    /// Instances are keyed by prefab path; entries are never removed, so each path is loaded at
    /// most once per page object.
    /// </summary>
    private Dictionary<string, UIWidget> mPrefabDic = new Dictionary<string, UIWidget>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PrefabGuide;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // A PageBaseData of any other type leaves mData null.
        mData = pageData as PageData; 
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();

        UIWidget prefab = null;

        // The first use of a path loads the prefab, instantiates it under PrefabRoot and caches
        // its UIWidget; later uses reuse the cached instance.
        if (!mPrefabDic.TryGetValue(mData.Prefab, out prefab))
        {
            GameObject src = LocalizeMgr.Instance.LoadPrefab<GameObject>(mData.Prefab, true);
            GameObject inst = Instantiate<GameObject>(src, PrefabRoot);
            prefab = inst.GetComponent<UIWidget>();
            prefab.transform.ResetLocal();
            mPrefabDic.Add(mData.Prefab, prefab);
        }

        prefab.gameObject.SetActive(true);

        PageWindow.SetTitlaLabelInfo(mData.Title);
        // 40 = width padding, 90 = height padding(100 - nav height)
        PageWindow.SetBackgroundSize(prefab.width + 40, prefab.height + 90);

        // Without a target, the window keeps its current position.
        if (mData.Target != null)
        {
            SetPositionByTarget(PageWindow.Widget, mData.Target);
        }
    }

    public override void OnPostDisable()
    {
        // Hides the instance for the current prefab and clears mData, so the next OnPreEnable
        // needs fresh page data.
        mPrefabDic[mData.Prefab].gameObject.SetActive(false);
        mData = null;
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return OnClickClose;
        }
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }

    private void SetPositionByTarget(UIWidget widget, GameObject target)
    {
        // These lookups are cached across calls; if no top bar widget can be found, positioning
        // stops and the window stays where it is.
        if (mUIRoot == null)
        {
            mUIRoot = GetComponentInParent<UIRoot>();
        }

        if (mPanel == null)
        {
            mPanel = GetComponent<UIPanel>();
        }

        if (mTopBarWidget == null)
        {
            if (PageSystem.Instance != null)
            {
                mTopBarWidget = PageSystem.Instance.TopBar.Background.GetComponent<UIWidget>();
            }

            if (mTopBarWidget == null)
            {
                return;
            }
        }

        Transform cacheTrans = widget.transform;
        Vector3 widgetPos = Vector3.zero;
        Transform targetTransform = target.transform;
        UIWidget targetWidget = target.GetComponent<UIWidget>();
        Vector3 targetPos = GetUIPosition(targetTransform);

        Vector2 winSize = mPanel.GetWindowSize();
        // The usable height shrinks by twice the top bar height, kept symmetric about the center.
        winSize.y -= (mTopBarWidget.height * 2);
        float halfWindowWidth = winSize.x * 0.5f;
        float halfWindowHeight = winSize.y * 0.5f;
        float halfWidgetWidth = widget.width * 0.5f;
        float halfWidgetHeight = widget.height * 0.5f;
        float halfTargetWidth = targetWidget.width * 0.5f;

        // The window sits just right of the target, its left edge on the target's right edge, with
        // centers level. With a 1280x720 window and a 60-high top bar, the half sizes are 640 and
        // 300. A 400x200 widget beside a 100-wide target at x 500 lands at 750, past the 440
        // limit, so x is clamped to 440.
        widgetPos.x = targetPos.x + halfWidgetWidth + halfTargetWidth;
        widgetPos.y = targetPos.y;

        bool xUnderBoundary = (widgetPos.x < -halfWindowWidth + halfWidgetWidth);
        bool xOverBoundary = (widgetPos.x > halfWindowWidth - halfWidgetWidth);
        bool yOverBoundary = (widgetPos.y > halfWindowHeight - halfWidgetHeight);
        bool yUnderBoundary = (widgetPos.y < -halfWindowHeight + halfWidgetHeight);

        if (xUnderBoundary)
        {
            widgetPos.x = -halfWindowWidth + halfWidgetWidth;
        }
        else if (xOverBoundary)
        {
            widgetPos.x = halfWindowWidth - halfWidgetWidth;
        }

        if (yOverBoundary)
        {
            widgetPos.y = halfWindowHeight - halfWidgetHeight;
        }
        else if (yUnderBoundary)
        {
            widgetPos.y = -halfWindowHeight + halfWidgetHeight;
        }

        cacheTrans.localPosition = widgetPos;
        // PrefabRoot follows the window, 30 units lower.
        PrefabRoot.localPosition = widgetPos - Vector3.up * 30f;
    }

    private Vector3 GetUIPosition(Transform trans)
    {
        // Sums localPosition values up the parent chain, stopping at the child of the UIRoot,
        // which gives a position in UIRoot space; a transform with no parent returns its own
        // localPosition.
        Transform parent = trans.parent;

        if (parent == null)
        {
            return trans.localPosition;
        }

        UIRoot root = parent.GetComponent<UIRoot>();

        if (root == null)
        {
            return trans.localPosition + GetUIPosition(parent);
        }

        return trans.localPosition;
    }

    public class PageData : PageBaseData
    {
        public string Title;
        public string Prefab;
        public GameObject Target;

        /// <summary>
        /// A null target makes OnPreEnable skip positioning.
        /// </summary>
        public PageData(string title, string prefab, GameObject target)
                            : base(UIPageKind.Page_PrefabGuide)
        {
            Title = title;
            Prefab = prefab;
            Target = target;
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 페이지 전환 관리자
/// Keeps the page objects that the UI scenes hand over (AddKeepPage) and two stacks over them:
/// the pages, of which only the top one is shown, and the additive pages, shown over the current
/// page in the order they were pushed. Lives on the SceneLoadManager object, which creates it.
/// </summary>
public class SceneSwitchManager : MonoBehaviour
{
    public class UIPageData
    {
        public UIPageKind PageKind;
        public IPageView PageObj;
        public PageBaseData PageData;

        public UIPageData(IPageView page, PageBaseData pageData)
        {
            PageKind = page.GetPageKind();
            PageObj = page;
            PageData = pageData;
        }
    }

    static SceneSwitchManager mInstance;

    /// <summary>
    /// The first access creates the SceneLoadManager, and this manager with it.
    /// </summary>
    public static SceneSwitchManager Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = SceneLoadManager.Instance.SceneSwitchInstance;
            return mInstance;
        }
    }

    /// <summary>
    /// Last chat visibility decided by a page; a 2D story dialog keeps it.
    /// </summary>
    public bool UseChattingPage { get; set; }

    /// <summary>
    /// Last top bar contents shown; null until a page set them.
    /// </summary>
    public bool[] ContentVisibles { get; private set; }

    Dictionary<UIPageKind, IPageView> mKeepPages = new Dictionary<UIPageKind, IPageView>(new UIPageKindComparer());
    List<UIPageData> mPageList = new List<UIPageData>();
    List<UIPageData> mAdditivePageList = new List<UIPageData>();
    IPageView mTopPage;

    void Awake()
    {
        mInstance = this;
        UseChattingPage = true;
    }

    void OnDestroy()
    {
        if (mInstance == this)
            mInstance = null;
    }

    void Update()
    {
        if (M2.UI.CheckBackButton() && !M2.UI.IsRestrictInput() && (GameManager.Instance == null || !GameManager.Instance.RestrictESC))
        {
            OnPressBackButton();
        }
    }

    //---------------------------------------------------------------------------------
    // Kept pages

    public void AddKeepPage(GameObject go)
    {
        IPageView page = go.GetComponent<IPageView>();
        if (page == null)
            return;

        mKeepPages[page.GetPageKind()] = page;
    }

    public void RemoveKeepPage(GameObject go)
    {
        IPageView page = go.GetComponent<IPageView>();
        if (page == null)
            return;

        IPageView kept;
        if (mKeepPages.TryGetValue(page.GetPageKind(), out kept) && kept == page)
            mKeepPages.Remove(page.GetPageKind());

        // A destroyed page can no longer be shown, so it leaves the stacks as well.
        mPageList.RemoveAll(x => x.PageObj == page);
        mAdditivePageList.RemoveAll(x => x.PageObj == page);
        if (mTopPage == page)
            mTopPage = null;
    }

    public IPageView GetPage(UIPageKind kind)
    {
        IPageView page;
        mKeepPages.TryGetValue(kind, out page);
        return page;
    }

    public T FindPageView<T>() where T : class, IPageView
    {
        for (int i = mAdditivePageList.Count - 1; i >= 0; --i)
        {
            T page = mAdditivePageList[i].PageObj as T;
            if (page != null)
                return page;
        }
        for (int i = mPageList.Count - 1; i >= 0; --i)
        {
            T page = mPageList[i].PageObj as T;
            if (page != null)
                return page;
        }
        foreach (var item in mKeepPages.Values)
        {
            T page = item as T;
            if (page != null)
                return page;
        }
        return null;
    }

    //---------------------------------------------------------------------------------
    // Pages

    public void ClearAllPage()
    {
        ClearAdditivePage(false);

        for (int i = mPageList.Count - 1; i >= 0; --i)
        {
            UIPageData data = mPageList[i];
            mPageList.RemoveAt(i);
            if (IsShown(data))
                DisablePage(data);
        }

        RefreshPages();
    }

    public void ClearAndPushPage(UIPageKind kind, PageBaseData pageData)
    {
        IPageView page = GetPage(kind);
        if (page == null)
        {
            Debug.LogErrorFormat("ClearAndPushPage : page {0} is not loaded.", kind);
            return;
        }

        ClearAllPage();
        PushPage(kind, pageData);
    }

    /// <summary>
    /// The new page goes on top and the additive pages close. The page under it is disabled unless
    /// the new page keeps it (M2UIDefine.UsePageKindsByAlpha).
    /// </summary>
    public void PushPage(UIPageKind kind, PageBaseData pageData)
    {
        IPageView page = GetPage(kind);
        if (page == null)
        {
            Debug.LogErrorFormat("PushPage : page {0} is not loaded.", kind);
            return;
        }
        CheckPageData(kind, pageData);

        ClearAdditivePage(false);

        // One object per kind: an older entry of the same kind leaves the stack first.
        int oldIndex = mPageList.FindIndex(x => x.PageKind == kind);
        if (oldIndex >= 0)
        {
            UIPageData old = mPageList[oldIndex];
            mPageList.RemoveAt(oldIndex);
            if (IsShown(old))
                DisablePage(old);
        }

        UIPageKind[] keepKinds = null;
        UIPageKind[] keepAdditiveKinds = null;
        M2UIDefine.UsePageKindsByAlpha(kind, ref keepKinds, ref keepAdditiveKinds);

        for (int i = 0; i < mPageList.Count; ++i)
        {
            UIPageData prev = mPageList[i];
            if (IsShown(prev) && !Contains(keepKinds, prev.PageKind))
                DisablePage(prev);
        }

        UIPageData data = new UIPageData(page, pageData);
        mPageList.Add(data);
        EnablePage(data);

        RefreshPages();
    }

    /// <summary>
    /// The top page is removed and the one under it is shown again with its own page data.
    /// </summary>
    public void PopPage()
    {
        if (mPageList.Count <= 0)
            return;

        UIPageData top = mPageList[mPageList.Count - 1];
        mPageList.RemoveAt(mPageList.Count - 1);
        if (IsShown(top))
            DisablePage(top);

        if (mPageList.Count > 0)
        {
            UIPageData next = mPageList[mPageList.Count - 1];
            if (!IsShown(next))
                EnablePage(next);
        }

        RefreshPages();
    }

    public int GetPageCount()
    {
        return mPageList.Count;
    }

    public IPageView GetCurrentPage()
    {
        return mPageList.Count > 0 ? mPageList[mPageList.Count - 1].PageObj : null;
    }

    public UIPageKind GetCurrentPageKind()
    {
        return mPageList.Count > 0 ? mPageList[mPageList.Count - 1].PageKind : UIPageKind.None;
    }

    /// <summary>
    /// The page on screen: the last additive page, or the current page when none is open.
    /// </summary>
    public IPageView GetTopPage()
    {
        if (mAdditivePageList.Count > 0)
            return mAdditivePageList[mAdditivePageList.Count - 1].PageObj;
        return GetCurrentPage();
    }

    public bool IsExistsPageKind(UIPageKind kind)
    {
        return mPageList.Exists(x => x.PageKind == kind);
    }

    //---------------------------------------------------------------------------------
    // Additive pages

    public void ClearAdditivePage(bool refresh)
    {
        // A page's disable may pop others (a spot info pops its stage info): the top one left each time.
        while (mAdditivePageList.Count > 0)
        {
            UIPageData data = mAdditivePageList[mAdditivePageList.Count - 1];
            mAdditivePageList.RemoveAt(mAdditivePageList.Count - 1);
            if (IsShown(data))
                DisablePage(data);
        }

        if (refresh)
            RefreshPages();
    }

    public void PushAdditivePage(UIPageKind kind, PageBaseData pageData)
    {
        IPageView page = GetPage(kind);
        if (page == null)
        {
            Debug.LogErrorFormat("PushAdditivePage : page {0} is not loaded.", kind);
            return;
        }
        CheckPageData(kind, pageData);

        // Pushing a kind that is already open moves it to the top with the new data. The top page
        // itself stays as it is (one answer that two handlers push it for, as the world map's and
        // the quick-PvP select's real-time room answer: closing it would leave the room).
        int oldIndex = mAdditivePageList.FindIndex(x => x.PageKind == kind);
        if (oldIndex >= 0 && oldIndex == mAdditivePageList.Count - 1 && IsShown(mAdditivePageList[oldIndex]))
            return;
        if (oldIndex >= 0)
        {
            UIPageData old = mAdditivePageList[oldIndex];
            mAdditivePageList.RemoveAt(oldIndex);
            if (IsShown(old))
                DisablePage(old);
        }

        UIPageData data = new UIPageData(page, pageData);
        mAdditivePageList.Add(data);
        EnablePage(data);

        RefreshPages();
    }

    /// <summary>
    /// None pops the top additive page; a kind removes that page wherever it is in the list.
    /// </summary>
    public void PopAdditivePage(UIPageKind kind)
    {
        int index = mAdditivePageList.Count - 1;
        if (kind != UIPageKind.None)
            index = mAdditivePageList.FindLastIndex(x => x.PageKind == kind);

        if (index < 0)
            return;

        UIPageData data = mAdditivePageList[index];
        mAdditivePageList.RemoveAt(index);
        if (IsShown(data))
            DisablePage(data);

        RefreshPages();
    }

    public bool IsActiveAdditivePage(UIPageKind kind)
    {
        UIPageData data = mAdditivePageList.Find(x => x.PageKind == kind);
        return data != null && IsShown(data);
    }

    public int GetAdditivePageCount()
    {
        return mAdditivePageList.Count;
    }

    public IPageView GetCurrentAdditivePage()
    {
        return mAdditivePageList.Count > 0 ? mAdditivePageList[mAdditivePageList.Count - 1].PageObj : null;
    }

    public IPageView GetAdditivePage(UIPageKind kind)
    {
        UIPageData data = mAdditivePageList.FindLast(x => x.PageKind == kind);
        return data != null ? data.PageObj : null;
    }

    public UIPageKind GetCurrentAdditivePageKind()
    {
        return mAdditivePageList.Count > 0 ? mAdditivePageList[mAdditivePageList.Count - 1].PageKind : UIPageKind.None;
    }

    public bool IsExistsAdditivePageKind(UIPageKind kind)
    {
        return mAdditivePageList.Exists(x => x.PageKind == kind);
    }

    public bool IsExistsAdditivePageKinds(params UIPageKind[] kinds)
    {
        for (int i = 0; i < kinds.Length; ++i)
        {
            if (IsExistsAdditivePageKind(kinds[i]))
                return true;
        }
        return false;
    }

    //---------------------------------------------------------------------------------
    // Visibility

    public void SetPageAlpha(UIPageKind kind, bool isActive)
    {
        UIPageData data = mPageList.FindLast(x => x.PageKind == kind);
        if (data != null)
            SetAlpha(data.PageObj, isActive ? 1f : 0f);
    }

    public void SetAdditivePageAlpha(UIPageKind kind, bool isActive)
    {
        UIPageData data = mAdditivePageList.FindLast(x => x.PageKind == kind);
        if (data != null)
            SetAlpha(data.PageObj, isActive ? 1f : 0f);
    }

    /// <summary>
    /// The shown pages, pages first and additive pages after, as a new list.
    /// </summary>
    public List<UIPageData> GetActivePages()
    {
        List<UIPageData> result = new List<UIPageData>();
        for (int i = 0; i < mPageList.Count; ++i)
        {
            if (IsShown(mPageList[i]))
                result.Add(mPageList[i]);
        }
        for (int i = 0; i < mAdditivePageList.Count; ++i)
        {
            if (IsShown(mAdditivePageList[i]))
                result.Add(mAdditivePageList[i]);
        }
        return result;
    }

    /// <summary>
    /// Highest UIPanel depth under the page, 0 without panels.
    /// </summary>
    public int GetHighestPageDepth(IPageView page)
    {
        int depth = 0;
        if (page == null)
            return depth;

        UIPanel[] panels = page.GetGameObject().GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < panels.Length; ++i)
        {
            if (panels[i].depth > depth)
                depth = panels[i].depth;
        }
        return depth;
    }

    public void UpdateTopBarVisible()
    {
        if (PageSystem.Instance == null)
            return;

        IPageView top = GetTopPage();
        if (top == null)
            return;

        // A null answer keeps what the bar shows now.
        bool[] visibles = top.GetTopBarContentVisible();
        if (visibles != null)
        {
            ContentVisibles = visibles;
            PageSystem.Instance.TopBar.SetContentVisible(visibles);
        }

        var goods = top.GetTopBarGoodsVisible();
        if (goods != null)
            PageSystem.Instance.TopBar.SetGoodsVisible(goods);

        PageSystem.Instance.TopBar.SetShortcut(top.IsTopBarShortcutVisible());
        PageSystem.Instance.TopBar.SetCostVisible(top.GetTopBarCostItemTableData());
    }

    /// <summary>
    /// The mini chat follows the given page, or the top page for null.
    /// </summary>
    public void UpdateMiniChattingVisible(IPageView page = null)
    {
        if (PageSystem.Instance == null)
            return;

        if (page == null)
            page = GetTopPage();

        bool visible = page != null && page.IsUseChattingPage();
        if (page != null && page.GetPageKind() != UIPageKind.Page_StoryDialog)
            UseChattingPage = visible;

        PageSystem.Instance.MiniChat.SafeSetActive(visible);
        if (visible)
            PageSystem.Instance.MiniChat.SetRoot(GetCurrentPageKind() == UIPageKind.Page_Town_Main);
    }

    public void UpdateUI3DPanelVisibleForAdditivePage()
    {
        if (PageSystem.Instance == null)
            return;

        UIPageKind kind = mAdditivePageList.Count > 0 ? GetCurrentAdditivePageKind() : GetCurrentPageKind();
        M2UIDefine.SetUI3dPanelVisible(kind, M2UIDefine.UI3DPanelVisibleType.ALPHA);
    }

    //---------------------------------------------------------------------------------
    // Back button

    /// <summary>
    /// The top page's ESCHandler decides first. Without one, the top additive page closes, then
    /// the current page pops; on the last page the game asks to quit.
    /// </summary>
    public void OnPressBackButton()
    {
        IPageView top = GetTopPage();
        if (top == null)
            return;

        // A part of the page may hold the handler, so the active children are searched too.
        ESCHandler handler = top.GetGameObject().GetComponentInChildren<ESCHandler>();
        if (handler != null && handler.HandleESC())
            return;

        if (mAdditivePageList.Count > 0)
            PopAdditivePage(UIPageKind.None);
        else if (mPageList.Count > 1)
            PopPage();
        else
            ESCHandler.AskQuit();
    }

    //---------------------------------------------------------------------------------

    void CheckPageData(UIPageKind kind, PageBaseData pageData)
    {
        if (pageData != null && !pageData.IsValidData(kind))
            Debug.LogWarningFormat("page data of {0} did not verify.", kind);
    }

    static bool IsShown(UIPageData data)
    {
        return data.PageObj.GetGameObject().activeSelf;
    }

    static bool Contains(UIPageKind[] kinds, UIPageKind kind)
    {
        return kinds != null && System.Array.IndexOf(kinds, kind) >= 0;
    }

    static void SetAlpha(IPageView page, float alpha)
    {
        UIPanel panel = page.GetGameObject().GetComponent<UIPanel>();
        if (panel != null)
            panel.alpha = alpha;
    }

    void EnablePage(UIPageData data)
    {
        IPageView page = data.PageObj;
        page.SetPageData(data.PageData);
        page.OnPreEnable();
        page.GetGameObject().SetActive(true);
        page.OnPostEnable();
    }

    void DisablePage(UIPageData data)
    {
        IPageView page = data.PageObj;
        if (mTopPage == page)
        {
            mTopPage = null;
            page.OnHideUI();
        }
        page.OnPreDisable();
        page.GetGameObject().SetActive(false);
        page.OnPostDisable();
    }

    /// <summary>
    /// After every change: pages under one that needs all previous pages hidden go to alpha 0,
    /// the new top page gets OnShowUI (the old one OnHideUI), then the dim area, top bar, chat,
    /// 3D panels and joystick follow the top page, and every open page hears OnChangePage.
    /// </summary>
    void RefreshPages()
    {
        List<UIPageData> all = new List<UIPageData>(mPageList);
        all.AddRange(mAdditivePageList);

        bool hidden = false;
        for (int i = all.Count - 1; i >= 0; --i)
        {
            SetAlpha(all[i].PageObj, hidden ? 0f : 1f);
            if (M2UIDefine.IsNeedAllPrevPageAlpha(all[i].PageObj))
                hidden = true;
        }

        IPageView top = GetTopPage();
        if (mTopPage != top)
        {
            if (mTopPage != null)
                mTopPage.OnHideUI();
            mTopPage = top;
            if (top != null)
                top.OnShowUI();
        }

        if (PageSystem.Instance != null && top != null)
        {
            UpdateDisableArea(all);
            UpdateTopBarVisible();
            UpdateMiniChattingVisible();
            M2UIDefine.SetUI3dPanelVisible(GetCurrentPageKind(), M2UIDefine.UI3DPanelVisibleType.ACTIVE);
            UpdateUI3DPanelVisibleForAdditivePage();

            if (!M2.UI.IsRestrictInput())
                PageSystem.Instance.JoystickRoot.SetActive(M2UIDefine.IsUsePlayerControllerPage(top));
        }

        UIPageKind topKind = top != null ? top.GetPageKind() : UIPageKind.None;
        for (int i = 0; i < all.Count; ++i)
            all[i].PageObj.OnChangePage(topKind);
    }

    /// <summary>
    /// The top page's dim type; Inherit takes the type of the page under it.
    /// </summary>
    void UpdateDisableArea(List<UIPageData> all)
    {
        DisableAreaType type = DisableAreaType.None;
        for (int i = all.Count - 1; i >= 0; --i)
        {
            type = all[i].PageObj.IsUseDisableAreaPage();
            if (type != DisableAreaType.Inherit)
                break;
            type = DisableAreaType.None;
        }

        switch (type)
        {
            case DisableAreaType.Black:
                M2.UI.OnDisableArea(GetTopPage(), 1.0f);
                break;
            case DisableAreaType.Transparent:
                M2.UI.OnDisableArea(GetTopPage(), 0.0f);
                break;
            default:
                M2.UI.OffDisableArea();
                break;
        }
    }
}

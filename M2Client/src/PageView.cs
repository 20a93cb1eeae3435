using UnityEngine;

/// <summary>
/// 페이지뷰 기본 클래스
/// Base of every page. SceneSwitchManager drives it: SetPageData, then OnPreEnable before the
/// object is activated and OnPostEnable after; OnPreDisable before it is deactivated and
/// OnPostDisable after. A page only overrides the hooks it needs.
/// </summary>
public abstract class PageView : MonoBehaviour, IPageView
{
    public abstract UIPageKind GetPageKind();

    public GameObject GetGameObject()
    {
        return gameObject;
    }

    /// <summary>
    /// The dim area goes to the page's own z, directly behind it by depth.
    /// </summary>
    public virtual float GetDisableAreaPositionZ()
    {
        return transform.localPosition.z;
    }

    /// <summary>
    /// Taps on the dim area do nothing unless a page hands out its own delegate.
    /// </summary>
    public virtual UIEventListener.VoidDelegate GetDisableAreaDelegate()
    {
        return null;
    }

    public virtual void SetPageData(PageBaseData pageData)
    {
    }

    public virtual void OnPreEnable()
    {
    }

    public virtual void OnPostEnable()
    {
    }

    public virtual void OnPreDisable()
    {
    }

    public virtual void OnPostDisable()
    {
    }

    public virtual void OnShowUI()
    {
    }

    public virtual void OnHideUI()
    {
    }

    public virtual void OnChangePage(UIPageKind pageKind)
    {
    }
}

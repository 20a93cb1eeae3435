using UnityEngine;

/// <summary>
/// 페이지뷰 인터페이스
/// </summary>
public interface IPageView
{
    /// <summary>
    /// Each page names its kind and its root GameObject to the page system.
    /// </summary>
    UIPageKind GetPageKind();
    GameObject GetGameObject();
    /// <summary>
    /// The z position places the input-blocking area, and the delegate handles taps on that area.
    /// </summary>
    float GetDisableAreaPositionZ();
    UIEventListener.VoidDelegate GetDisableAreaDelegate();

    /// <summary>
    /// Page data is handed in through this method, apart from the enable callbacks.
    /// </summary>
    void SetPageData(PageBaseData pageData);

    /// <summary>
    /// Enable and disable each have a pre and a post hook, so the work must be split across them
    /// and kept in order.
    /// </summary>
    void OnPreEnable();
    void OnPostEnable();
    void OnPreDisable();
    void OnPostDisable();

    void OnShowUI();
    void OnHideUI();

    /// <summary>
    /// Home의 Update처럼 각 페이지의 상황에 맞게 갱신할 수있도록 준비한 호출점
    /// </summary>
    /// <param name="pageKind"></param>
    void OnChangePage(UIPageKind pageKind);
}

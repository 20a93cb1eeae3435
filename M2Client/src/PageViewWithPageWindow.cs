/*
 * Page view that borrows a pooled UIPageWindow frame and configures it from virtual properties on
 * each pre-enable. The window is fetched lazily on first use of PageWindow and returned to the
 * pool on disable.
 */
using UnityEngine;

public abstract class PageViewWithPageWindow : PageView, IUseUIPool
{
	private UIPageWindow mPageWindow = null;

	public UIPageWindowData PageWindowData;

	protected UIPageWindow PageWindow
	{
		get
		{
			// When no window is held, SetPool requests one from UIMgr before the getter returns.
			if (mPageWindow == null)
				SetPool();
			return mPageWindow;
		}
	}

	public virtual void SetPool()
	{
		UIMgr.Instance.SetPool<UIPageWindow, PageViewWithPageWindow>(ref mPageWindow, this, transform);
	}
	public virtual void FreePool()
	{
		UIMgr.FreePool(ref mPageWindow);
	}

	virtual public UIEventListener.VoidDelegate CloseCallback
	{
		get { return null; }
	}

	virtual public UIWebHelpKind[] WebHelpKind
	{
		get { return null; }
	}

	virtual public UIFocusKind CloseFocusKind
	{
		get { return UIFocusKind.NONE; }
	}

	virtual public string TitleLabelInfo
	{
		get { return string.Empty; }
	}

	virtual public Vector2 WindowsSize
	{
		get { return PageWindowData.BackgroundSize; }
	}

	public override void OnPreEnable()
	{
		base.OnPreEnable();

		SetWindowVisible(true);

        // WindowsSize defaults to the current BackgroundSize, so this assignment changes the data
        // only when a subclass overrides WindowsSize.
        PageWindowData.BackgroundSize = WindowsSize;

		PageWindow.SetWindowInfo(PageWindowData);
		PageWindow.SetOnClickCloseListener(CloseCallback);
		PageWindow.SetOnClickWebHelpListener(WebHelpKind);
		PageWindow.SetCloseFocusKind(CloseFocusKind);

		PageWindow.SetTitlaLabelInfo(TitleLabelInfo);
	}

	public virtual void SetWindowHeight(int height)
	{
		PageWindow.Widget.height = height;
	}

	public void SetWindowVisible(bool visible)
	{
		PageWindow.Widget.alpha = (visible ? 1.0f : 0.0f);
	}

	public void SetWebHelpListenerActive(bool isActive)
	{
		PageWindow.WebHelpListener.SafeSetActive(isActive);
	}

	public void UpdateCloseCallBack(UIEventListener.VoidDelegate callBack)
    {
        PageWindow.SetOnClickCloseListener(callBack);
    }

    public void UpdateTitleLabelInfo(string titleLabel)
    {
        PageWindow.SetTitlaLabelInfo(titleLabel);
    }

	/// <summary>
	/// Removes the web help listener for the current WebHelpKind before the window goes back to the
	/// pool.
	/// </summary>
	public virtual void OnDisable()
	{
		PageWindow.RemoveWebHelpListener(WebHelpKind);
		FreePool();
	}
}

/*
 * Base for the per-child updaters that UIRecyclingContent drives: it passes each data index to
 * IsExistenceContent and UpdateWrapContent, and it calls Init when caching children. The generic
 * variant finds and caches its page view through SceneSwitchManager on first use. While none is
 * found, it logs an error and tries again on later accesses.
 */
using UnityEngine;

public abstract class UIRecyclingUpdater : MonoBehaviour
{
    UIRecyclingContent mContent;
    public UIRecyclingContent Content
    {
        get
        {
            if (mContent == null)
                mContent = transform.FindInParent<UIRecyclingContent>();

            return mContent;
        }
    }

    public abstract bool IsExistenceContent(int index);
    public abstract void UpdateWrapContent(int index);

    public virtual void Init()
    {
    }
}

public abstract class UIRecyclingUpdater<T> : UIRecyclingUpdater where T : class, IPageView
{
    T _mPageView;
    protected T mPageView
    {
        get
        {
            if (_mPageView == null)
            {
                _mPageView = SceneSwitchManager.Instance.FindPageView<T>();
                if (_mPageView == null)
                    Debug.LogErrorFormat("{0}을 찾는데 실패하였습니다.", typeof(T));
            }

            return _mPageView;
        }
    }
}

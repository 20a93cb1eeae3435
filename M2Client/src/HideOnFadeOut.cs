/*
 * Shows or hides an object using two flags: it is visible only when visible by nature and not
 * forced invisible. When the object has an XffectComponent, the flags are forwarded to it;
 * otherwise every child renderer is toggled. Component lookups are cached lazily and cleared on
 * enable and after InitHide. The object stays registered with MapColorMgr while enabled.
 */
using UnityEngine;
using Xft;

public class HideOnFadeOut : MonoBehaviour, IVisibilityControllable {
	public bool IsVisibleCurrently
	{
		get { return mVisibleByNature && !mForcedInvisible; }
	}

	public bool IsVisibleByNature
	{
		get { return mVisibleByNature; }
		set {
			mVisibleByNature = value;
			if (mXffect == null || mRenderers == null)
			{
				if (mXffect == null)
				{
					mXffect = this.GetComponent<XffectComponent>();
				}
				if (mRenderers == null)
				{
					mRenderers = this.gameObject.GetComponentsInChildren<Renderer>();
				}
			}
			SetHideObject(!IsVisibleCurrently, false);
		}
	}

	public bool IsForcedInvisible
	{
		get { return mForcedInvisible; }
		set { 
			mForcedInvisible = value;
			if (mForcedInvisible)
			{
				if (mXffect == null)
				{
					mXffect = this.GetComponent<XffectComponent>();
				}
				if (mRenderers == null)
				{
					mRenderers = this.gameObject.GetComponentsInChildren<Renderer>();
				}
			}
			// The forced flag tells SetHideObject to forward only IsForcedInvisible to the effect.
			SetHideObject(!IsVisibleCurrently, true);
		}
	}

	public void InitVisibility()
	{
		mVisibleByNature = true;
		IsForcedInvisible = false;
		InitHide();
	}

	void OnEnable()
	{
		mRenderers = null;
		mXffect = null;
		MapColorMgr.Instance.Register(this);
	}

	void OnDisable()
	{
		// Clears forced invisibility on disable, so the renderers or effect are shown again before
		// the caches are dropped.
		if (IsForcedInvisible)
			IsForcedInvisible = false;
		MapColorMgr.Instance.Unregister(this);
	}

	private void SetHideObject(bool hide, bool forced)
	{
		if (mXffect != null)
		{
			if (forced)
			{
				mXffect.IsForcedInvisible = mForcedInvisible;
			}
			else
			{
				mXffect.IsVisibleByNature = mVisibleByNature;
			}
		}
		else if (mRenderers != null && mRenderers.Length > 0)
		{
			for (int i = 0; i < mRenderers.Length; ++i)
			{
				mRenderers[i].enabled = !hide;
			}
		}
	}

	private void InitHide()
	{
		if (mXffect == null)
		{
			mXffect = this.GetComponent<XffectComponent>();
		}
		if (mRenderers == null)
		{
			mRenderers = gameObject.GetComponentsInChildren<Renderer>();
		}

		if (mXffect != null)
		{
			mXffect.InitVisibility();
		}

		if (mRenderers != null)
		{
			for (int i = 0; i < mRenderers.Length; ++i)
			{
				mRenderers[i].enabled = true;
			}
		}

		// Caches are dropped after the reset, so the next setter fetches the components again.
		mXffect = null;
		mRenderers = null;
	}

	Renderer[]			mRenderers;
	XffectComponent		mXffect;
	bool mForcedInvisible = false;
	bool mVisibleByNature = true;
}

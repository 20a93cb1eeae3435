/*
 * Plays optional front and back effects on a UI button while a condition holds, and stops them
 * when it fails. By default the condition needs no additive pages, a widget finalAlpha above 0.9,
 * and a current page of either world map main or town main; a condition delegate replaces this
 * test completely. The static setters fetch the component from the object through
 * SafeGetComponent, store the effect names or the condition, and stop the effects. The next Update
 * where the condition holds then builds and plays them with the new settings.
 */
using UnityEngine;

public class UIButtonFx : MonoBehaviour
{
	bool mPlay;

	Fx mFrontFx;
	Fx mBackFx;

	public delegate bool ConditionDelegate();

	ConditionDelegate mCondition;

	string mFrontFxName;
	string mBackFxName;

	void OnDisable()
	{
		StopButtonFx();
	}

	void Update()
	{
		UIPageKind currentPageKind = M2.UI.GetCurrentPageKind();
		int additiveCount = M2.UI.GetAdditivePageCount();

		// True when the widget has faded to 0.9 alpha or less; the default condition requires it
		// to be false.
		bool isTopPanel	= GetComponent<UIWidget>().finalAlpha <= 0.9f;

		bool condition = false;

		if (null == mCondition)
		{
			condition = (0 == additiveCount && false == isTopPanel);
			condition &= (UIPageKind.Page_WorldMap_Main == currentPageKind || UIPageKind.Page_Town_Main == currentPageKind);
		}
		else
		{
			condition = mCondition();
		}

		if (condition)
		{
			// mPlay makes creation and playback happen once each time the condition becomes true,
			// not on every frame.
			if (false == mPlay)
			{
				mPlay = true;

				// A name that is null, empty or zero means no effect on that side.
				if (null == mFrontFx && StringExt.IsNullOrEmtpyOrZero(mFrontFxName) == false)
				{
					mFrontFx = Fx.Create(mFrontFxName, transform, 0.0f, FxUsage.UI);
				}

				if (null == mBackFx && StringExt.IsNullOrEmtpyOrZero(mBackFxName) == false)
				{
					mBackFx = Fx.Create(mBackFxName, transform, 0.0f, FxUsage.UI);
				}

				if (mFrontFx != null)
				{
					mFrontFx.Play();

					// The front effect is placed ahead of the widget in render order, and the back
					// effect behind it.
					UIAutoRenderQueue.SetAutoRenderQueuePanelForward(GetComponent<UIWidget>(), mFrontFx.gameObject, false);
				}

				if (mBackFx != null)
				{
					mBackFx.Play();

					UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(GetComponent<UIWidget>(), mBackFx.gameObject, false);
				}
			}
		}
		else
		{
			StopButtonFx();
		}
	}

	/// <summary>
	/// Clearing mPlay lets the next frame where the condition holds play the effects again.
	/// </summary>
	void StopButtonFx()
	{
		mPlay = false;

		Fx.StopImmediately(ref mFrontFx);
		Fx.StopImmediately(ref mBackFx);
	}

	public static void SetButtonFx(GameObject obj, string frontFxName, string backFxName)
	{
		if (null == obj)
			return;

		UIButtonFx component = obj.SafeGetComponent<UIButtonFx>();
		component.mFrontFxName = frontFxName;
		component.mBackFxName = backFxName;

		// Stopping here makes the new names take effect on the next Update where the condition
		// holds.
		component.StopButtonFx();
	}

	public static void SetButtonFrontFx(GameObject obj, string frontFxName)
	{
		if (null == obj)
			return;

		UIButtonFx component = obj.SafeGetComponent<UIButtonFx>();
		component.mFrontFxName = frontFxName;
		component.mBackFxName = null;

		component.StopButtonFx();
	}

	public static void SetButtonBackFx(GameObject obj, string backFxName)
	{
		if (null == obj)
			return;

		UIButtonFx component = obj.SafeGetComponent<UIButtonFx>();
		component.mFrontFxName = null;
		component.mBackFxName = backFxName;

		component.StopButtonFx();
	}

	public static void SetButtonFxCondition(GameObject obj, ConditionDelegate condition)
	{
		if (null == obj)
			return;

		UIButtonFx component = obj.SafeGetComponent<UIButtonFx>();
		component.mCondition = condition;

		component.StopButtonFx();
	}
}

/*
 * Lets the auto-test system press an NGUI button, either by queueing a simulated mouse click at
 * its screen position or by calling onClick directly.
 */
using UnityEngine;
using System;

public class UIAutoTestButton : MonoBehaviour
{
	private AutoTestSystem.ButtonKind mKind;
	private UIEventListener mListener;
	private bool mShowClickLog;

	public void TryClick( bool showClickLog = false )
	{
		mShowClickLog = showClickLog;

		// If the listener is missing or inactive, no click is queued.
		if ( mListener != null && mListener.gameObject.activeInHierarchy)
		{
			Vector3 screenPos = UICamera.first.cachedCamera.WorldToScreenPoint( transform.position );

			AutoTestSystem.Instance.SetMouseButtonDown(0, true);
			AutoTestSystem.Instance.SetMouseButtonUp(0, true);
			AutoTestSystem.Instance.SetMousePosition(screenPos.x, screenPos.y);
		}
	}

	public void ForceClick()
	{
		Debug.LogErrorFormat( "[ATS] Button doesn't clicked : {0}", mKind );
		// Passes null as the clicked object, so handlers must tolerate a null argument.
		mListener.onClick(null);
	}

	public void SetOnClick( Action<GameObject> action )
	{
		UIEventListener.VoidDelegate onClick = mListener.onClick;
		// The wrapper restores the saved delegate after running, so the action fires on the next
		// click only.
		mListener.onClick += delegate(GameObject obj) {
			ShowLog();

			if ( action != null )
				action.Invoke( obj );

			mListener.onClick = onClick;
		};
	}

	void ShowLog()
	{
		if ( !mShowClickLog )
			return;
	}

	public static void SetAutoTestButton( UIEventListener listener, string kind )
	{
	}

	public static void SetAutoTestButton( UIEventListener listener, AutoTestSystem.ButtonKind kind )
	{
	}
}

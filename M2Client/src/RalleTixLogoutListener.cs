/*
 * Forwards the Java logout result to the stored callback, queued onto Unity's main thread; with a
 * null callback the result is ignored.
 */
using System;
using UnityEngine;

public class RalleTixLogoutListener : AndroidJavaProxy
{
	private Action<bool> mCallback;
	public RalleTixLogoutListener(Action<bool> callback) : base("com.raidmob.RalleTixSDK$OnLogoutListener")
	{
		mCallback = callback;
	}

	public void OnLogoutSuccess(bool success)
	{
		if (mCallback != null)
		{
			GameManager.QueueOnMainThread(() => { mCallback(success); });
		}
	}
}

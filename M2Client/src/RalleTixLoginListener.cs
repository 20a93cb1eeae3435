/*
 * Forwards the Java login result to the stored callback, queued onto Unity's main thread; with a
 * null callback the result is ignored.
 */
using System;
using UnityEngine;

public class RalleTixLoginListener : AndroidJavaProxy
{
	private Action<bool> mCallback;
	public RalleTixLoginListener(Action<bool> callback) : base("com.raidmob.RalleTixSDK$OnLoginListener")
	{
		mCallback = callback;
	}

	public void OnLoginSuccess(bool success)
	{
		if (mCallback != null)
		{
			GameManager.QueueOnMainThread(() => { mCallback(success); });
		}
	}
}

/*
 * Forwards the Java payment result to the stored callback, queued onto Unity's main thread; with a
 * null callback the result is ignored.
 */
using System;
using UnityEngine;

public class RalleTixPayListener : AndroidJavaProxy
{
	private Action<bool> mCallback;
	public RalleTixPayListener(Action<bool> callback) : base("com.raidmob.RalleTixSDK$OnPayListener")
	{
		mCallback = callback;
	}

	public void OnPaySuccess(bool success)
	{
		if (mCallback != null)
		{
			GameManager.QueueOnMainThread(() =>
			{
				mCallback(success);
			});
		}
	}
}

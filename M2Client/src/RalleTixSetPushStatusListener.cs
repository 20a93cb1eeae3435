/*
 * Forwards the push status the Java SDK reports to the stored callback, queued onto Unity's main
 * thread; with a null callback the status is ignored.
 */
using System;
using UnityEngine;

public class RalleTixSetPushStatusListener : AndroidJavaProxy
{
	private Action<bool> mCallback;
	public RalleTixSetPushStatusListener(Action<bool> callback) : base("com.raidmob.RalleTixSDK$SetPushStatusListener")
	{
		mCallback = callback;
	}

	public void OnSetPushStatusSuccess(bool pushStatus)
	{
		if (mCallback != null)
		{
			GameManager.QueueOnMainThread(() =>
			{
				mCallback(pushStatus);
			});
		}
	}
}

/*
 * Receives a clipboard copy result from Android Java code through a Unity proxy and passes the
 * success flag to the stored callback on the main thread.
 */
using UnityEngine;

public class ClipboardCopyListener : AndroidJavaProxy
{
	private System.Action<bool> mCallback;

	public ClipboardCopyListener(System.Action<bool> callback)
		: base("com.dalbeza.DalbezaActivity$ClipboardCopyListener")
	{
		mCallback = callback;
	}

	public void OnClipboardCopySuccess(bool success)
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

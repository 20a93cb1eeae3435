/*
 * Receives the Java SDK's init callbacks and, on Unity's main thread, sets the current binder's
 * InitState to success, failure or NEED_UPDATE; on failure it also returns the game to the title
 * screen.
 */
using UnityEngine;


public class RalleTixInitListener : AndroidJavaProxy
{
	public RalleTixInitListener() : base("com.raidmob.RalleTixSDK$OnInitListener") { }

	public void OnInitSuccess(bool success)
	{
		GameManager.QueueOnMainThread(() =>
		{
			if (success)
			{
				SDKBinderManager.Instance.CurrentBinder.InitState = SDKInitState.SUCCESS;
			}
			else
			{
				SDKBinderManager.Instance.CurrentBinder.InitState = SDKInitState.FAILED;
				GameManager.Instance.ReturnToTitle();
			}
		});
	}

	public void OnNeedUpdate()
	{
		GameManager.QueueOnMainThread(() =>
		{
			SDKBinderManager.Instance.CurrentBinder.InitState = SDKInitState.NEED_UPDATE;
		});
	}
}

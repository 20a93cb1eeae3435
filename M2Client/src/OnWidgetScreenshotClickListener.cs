/*
 * Answers the Java screenshot-click listener interface: on a click it saves a screenshot and
 * passes the saved path, as a file URI, to the Java object given at construction.
 */
using UnityEngine;

public class OnWidgetScreenshotClickListener : AndroidJavaProxy
{
	private AndroidJavaObject mRalletixInstance;

	public OnWidgetScreenshotClickListener(AndroidJavaObject ralletixInstance)
		: base("com.naver.glink.android.sdk.Glink$OnWidgetScreenshotClickListener")
	{
		mRalletixInstance = ralletixInstance;
	}

	void onScreenshotClick()
	{
		GFileUtility.SaveScreenShot(delegate(string filePath)
		{
			mRalletixInstance.Call("StartImageWrite", new object[] { "file://" + filePath });
		});
	}
}

/*
 * On first access, creates a GameObject hosting a TestUIMgr with its damage effect disabled, then
 * reuses that instance.
 */
using UnityEngine;

public class TestUIMgr : UIMgr
{
	private static TestUIMgr mInstance;

	public static TestUIMgr TestInstance
	{
		get
		{
			if (mInstance == null)
			{
				var go = new GameObject("TestUIMgr");
				var uiMgr = go.AddComponent<TestUIMgr>();
				uiMgr.DamageEffectInstance.enabled = false;
				mInstance = uiMgr;
			}

			return mInstance;
		}
	}
}

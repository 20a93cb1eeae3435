/*
 * Restarts every UITweener on a GameObject from its beginning. This happens each time the
 * component is enabled, or on demand for any object through the static Reset.
 */
using UnityEngine;

public class UITweenReset : MonoBehaviour {
	UITweener[] mTweeners;

	void OnEnable () {
		// The tweener array is fetched once and cached, so tweeners added after the first enable
		// are not restarted.
		if (mTweeners == null) mTweeners = GetComponents<UITweener>();
		if (mTweeners == null) return;

		for (int i = 0; i < mTweeners.Length; ++i) {
			mTweeners[i].ResetToBeginning();
			mTweeners[i].PlayForward();
		}
	}

	public static void Reset (GameObject obj) {
		var mTweeners = obj.GetComponents<UITweener>();

		if (mTweeners == null) 
			
		return;

		for (int i = 0; i < mTweeners.Length; ++i) 
		{
		var mTween = mTweeners[i];


		mTween.ResetToBeginning();
		mTween.PlayForward();
		}
	}
}

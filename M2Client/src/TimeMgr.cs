/*
 * Keeps a stack of time-scale requests keyed by an integer owner code, and the newest entry sets
 * Time.timeScale. For example, with A at 0.5 and then B at 0, the scale is 0. Removing B restores
 * 0.5, and removing A restores 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeMgr : MonoBehaviour
{
	private static TimeMgr mInstance = null;

	public static TimeMgr Instance
	{
		get
		{
			if (mInstance == null)
			{
				// An existing TimeMgr in the scene is reused; otherwise one is created that
				// persists across scene loads.
				mInstance = FindObjectOfType(typeof(TimeMgr)) as TimeMgr;
				if (mInstance == null)
				{
					GameObject temp = new GameObject ("_TimeMgr");
					DontDestroyOnLoad (temp);
					mInstance = temp.AddComponent<TimeMgr> ();
				}
			}
			return mInstance;
		}
	}

	private List<Pair<int, float>> mTimeScaleList = new List<Pair<int, float>>();

	public void InitTimeMgr()
	{
		mTimeScaleList.Clear();

		Time.timeScale = 1.0f;
	}

	public void AddTimeScale(int hashCode, float timeScale)
	{
		// Re-adding an existing code moves it to the top of the stack with its new scale.
		int foundIndex = mTimeScaleList.FindIndex(x => x.First == hashCode);
		if (foundIndex >= 0)
		{
			mTimeScaleList.RemoveAt(foundIndex);
		}

		mTimeScaleList.Add(new Pair<int, float>(hashCode, timeScale));

		Time.timeScale = timeScale;
    }

	public void RemoveTimeScale(int hashCode)
	{
		int foundIndex = mTimeScaleList.FindIndex(x => x.First == hashCode);
		if (foundIndex >= 0)
		{
			mTimeScaleList.RemoveAt(foundIndex);
		}

		if (mTimeScaleList.Count > 0)
		{
			// The scale falls back to the most recently added entry that remains.
			Time.timeScale = mTimeScaleList[mTimeScaleList.Count - 1].Second;
		}
		else
		{
			Time.timeScale = 1.0f;
		}
	}
}

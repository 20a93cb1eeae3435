/*
 * Shows timed announcement messages through one coroutine per announcement key, kept in
 * mAnnouncementMsgDic. Server data enters through SetAnnouncementMessage, which resolves the text
 * and turns the time left before the end time into a repeat count. AddAnnouncementMsg replaces any
 * coroutine already running for that key. Co_AnnouncementMsg shows the message that many times and
 * then calls RemoveAnnouncementMessage, which also clears the message from ChattingMgr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TickManager : MonoBehaviour
{
	private static TickManager _Instance;

	public static TickManager Instance
	{
		get
		{
			// The instance is created lazily on a new GameObject that survives scene loads, so the
			// scheduled announcements persist across scenes.
			if(_Instance == null)
			{
				GameObject findObj = new GameObject("TickManager");
				_Instance = findObj.SafeGetComponent<TickManager>();
				DontDestroyOnLoad(findObj);
			}
			return _Instance;
		}
	}

	public void Init()
	{
		// Both are needed: clearing only the map would leave coroutines running, and stopping only
		// the coroutines would leave stale keys behind.
		mAnnouncementMsgDic.Clear();
		StopAllCoroutines();
	}

	/// <summary>
	/// 테스트용으로만 사용해야함
	/// </summary>
	public void TestAnnouncementMessage()
	{
		AnnouncementInfo info = new AnnouncementInfo(1, 1, 10, "testAnnouncement", true);
		AddAnnouncementMsg(info);
	}

	public void SetAnnouncementMessage(SytaVia.AnnouncementMessageData data)
	{
		// Without a parameter map nothing is scheduled, even when a custom message is present.
		if(data.DynamicParamsMap == null)
			return;

		string message = null;
		if (!string.IsNullOrEmpty(data.CustomMessage))
			message = data.CustomMessage;
		else
			message = M2Util.OutputString(data.StringId, StringType.NOTICE);

		message = M2Util.ReplaceAnnouncementString(message, data.DynamicParamsMap);

		// When the helper rejects the resolved text, an error is logged and no announcement is
		// scheduled.
		if (StringExt.IsNullOrEmtpyOrZero(message))
		{
            Debug.LogErrorFormat("AnnouncementMessage Null! {0}", message);
			return;
		}

		System.DateTime endTime = data.EndTime;
		// The first showing is not delayed, so the message appears as soon as it is scheduled.
		AddAnnouncementMsg(data.Key, data.Interval, endTime, message, true);			
	}

	public void AddAnnouncementMsg(AnnouncementInfo announcementInfo)
	{
		// A coroutine already running for the same key is stopped and replaced, so only one
		// coroutine per key runs and RemoveAnnouncementMessage can always stop it.
		if (mAnnouncementMsgDic.ContainsKey(announcementInfo.Key))
		{
			StopCoroutine(mAnnouncementMsgDic[announcementInfo.Key]);
			mAnnouncementMsgDic.Remove(announcementInfo.Key);
		}
		// StartCoroutine runs the body until its first yield, so with IgnoreFirstInterval set, the
		// first ShowMessage happens inside this call.
		Coroutine corStart = StartCoroutine(Co_AnnouncementMsg(announcementInfo));
		// This check keeps Add from throwing if the key is already present.
		if (!mAnnouncementMsgDic.ContainsKey(announcementInfo.Key))
		{
			mAnnouncementMsgDic.Add(announcementInfo.Key, corStart);
		}
	}

	public void AddAnnouncementMsg(long key, float interval, System.DateTime endTime, string message, bool ignoreFristInterval)
	{
		System.TimeSpan timeSpan = endTime - TimeUtil.GetCurrentDateTime();
		// For example, an end time 25 seconds away with a 10 second interval gives ceil(2.5) = 3
		// showings. An end time already past gives a count of zero or less, and the message is
		// never shown.
		int intervalCount = Mathf.CeilToInt(System.Convert.ToSingle(timeSpan.TotalSeconds) / interval);
		AnnouncementInfo info = new AnnouncementInfo(key, interval, intervalCount, message, ignoreFristInterval);
		AddAnnouncementMsg(info);
	}
    
	IEnumerator Co_AnnouncementMsg(AnnouncementInfo info)
	{
		AnnouncementInfo info2 = info;
		for(int i = 0; i < info2.Intervalcount; ++i)
		{
			// Only the first wait can be skipped. With a count of 3, an interval of 10 and the
			// flag set, the message shows at 0, 10 and 20 seconds; with the flag clear, it shows
			// at 10, 20 and 30 seconds.
			if (i > 0 || !info2.IgnoreFirstInterval)
				yield return new WaitForSeconds(info2.Interval);
			info2.ShowMessage();
		}
		RemoveAnnouncementMessage(info2.Key);
	}

	public void RemoveAnnouncementMessage(long key)
	{
		if(mAnnouncementMsgDic.ContainsKey(key))
		{
			StopCoroutine(mAnnouncementMsgDic[key]);
			mAnnouncementMsgDic.Remove(key);
			ChattingMgr.Instance.RemoveAnnouncementMessage(key);
		}
	}

	private Dictionary<long, Coroutine> mAnnouncementMsgDic = new Dictionary<long, Coroutine>();
}

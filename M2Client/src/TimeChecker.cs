/*
 * Limits how often client requests are sent, keyed by TimeCheckType. SafeProcess creates a checker
 * through Factory the first time a type is used and caches it in mCheckDic. It then runs each
 * checker's Process, which sends the packet through GGameServer and records the send time only
 * when ExtendContidion passes. CheckCondition asks the same question without sending anything, and
 * SetSendLastTime lets callers set the last send time directly. Each subclass fixes its own
 * interval, and most let an indicator flag bypass the interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;

public struct TimeCheckTypeComparer : IEqualityComparer<TimeCheckType>
{
    public bool Equals(TimeCheckType x, TimeCheckType y)
    {
        return x == y;
    }
    /// <summary>
    /// The enum's integer value serves as its hash, and Equals compares values directly, so the
    /// dictionary does not go through the default comparer.
    /// </summary>
    public int GetHashCode(TimeCheckType obj)
    {
        return (int)obj;
    }
}

public class TimeChecker : MonoBehaviour
{
    private static TimeChecker mInstance = null;
    private Dictionary<TimeCheckType, List<TimeCheckBaseData>> mCheckDic = new Dictionary<TimeCheckType, List<TimeCheckBaseData>>(new TimeCheckTypeComparer());


    public static TimeChecker Instance 
	{
		get
		{
			if (mInstance == null)
			{
                mInstance = (TimeChecker)FindObjectOfType(typeof(TimeChecker));
			}
			return mInstance;
		}
	}

    public void Clear()
    {
		mCheckDic.Clear();
    }

    public void SetSendLastTime(TimeCheckType type, DateTime time)
    {
        List<TimeCheckBaseData> typeList = new List<TimeCheckBaseData>();
        // TryGetValue sets typeList to null when the type is absent, so the null check below
        // covers types that have not been used yet.
        mCheckDic.TryGetValue(type, out typeList);

        if (typeList == null || typeList.Count == 0)
            return;
        for (int i = 0; i < typeList.Count; ++i)
        {
            typeList[i].SetLastSendTime(time);
        }
    }

    public bool CheckCondition(TimeCheckType type)
    {
        List<TimeCheckBaseData> typeList = new List<TimeCheckBaseData>();
        mCheckDic.TryGetValue(type, out typeList);

        // A type with no registered checker is never blocked.
        if (typeList == null || typeList.Count == 0)
            return true;

        for (int i = 0; i < typeList.Count; ++i)
        {
            if (!typeList[i].ExtendContidion())
                return false;
        }

        return true;
    }

    public bool SafeProcess(TimeCheckType type, PacketBase packetBase = null, Action<RecvedPacketMessage> ansCallback = null, float intervelSecondTime = 0.0f)
    {
        // intervelSecondTime is only used by the default branch of Factory. The named types ignore
        // it and use the intervals built into their classes.
        if (!mCheckDic.ContainsKey(type) || mCheckDic[type] == null || mCheckDic[type].Count == 0)
        {
            TimeCheckBaseData data = Factory(type, intervelSecondTime);
            if (data != null)
            {
                mCheckDic[type] = new List<TimeCheckBaseData>();
                mCheckDic[type].Add(data);
            }
        }

        List<TimeCheckBaseData> typeList = mCheckDic[type];
        for (int i = 0; i < typeList.Count; ++i)
        {
            // Processing stops at the first checker that refuses. The result is true only if every
            // checker in the list passed.
            if (!typeList[i].Process(packetBase, ansCallback))
                return false;
        }

        return true;
    }

    /// <summary>
    /// 만들기
    /// </summary>
    private static TimeCheckBaseData Factory(TimeCheckType type, float intervelSecondTime)
    {
        switch (type)
        {
            case TimeCheckType.REQUEST_SKYISLE_INFO:
                return new RequestSkyIsleChecker(mInstance);
			case TimeCheckType.REQUEST_TOWN_PCDATA_LIST:
                return new RequestTownPcDataListChecker(mInstance);            
			case TimeCheckType.UPDATE_PARTY_FRIEND_LIST:
                return new UpdateStageFriendChecker(mInstance);			
			case TimeCheckType.REQUEST_FRIEND_LIST:
				return new RequestFriendListChecker(mInstance);					
			case TimeCheckType.REQUEST_FRIEND_APPROVAL_WAIT_LIST:
				return new RequestFriendApprovailWaitListChecker(mInstance);
			case TimeCheckType.REQUEST_GUILD_HELP_LIST:
				return new RequestGuildHelpListChecker(mInstance);
			case TimeCheckType.REQUEST_GUILD_WANTJOIN_LIST:
				return new RequestGuildWantJoinListChecker(mInstance);
			case TimeCheckType.REQUEST_LAND_HELP_LIST:
				return new RequestLandEventHelpListChecker(mInstance);

            default:
                // Types not listed above are throttled purely by the interval the caller passed.
                // With 0, any time later than the last send passes.
                return new TimeCheckBaseData(Instance, intervelSecondTime, type);
        }
    }
}

public class TimeCheckBaseData
{
    protected float mIntervelSecondTime = 0;
    /// <summary>
    /// Starting at MinValue means the first time check always passes.
    /// </summary>
    protected DateTime mLastSendTime = DateTime.MinValue;

    public TimeCheckBaseData(MonoBehaviour obj, float intervelSecondTime, TimeCheckType type = TimeCheckType.NONE) 
    {
        mIntervelSecondTime = intervelSecondTime;
        Type = type;
    }

    public TimeCheckType Type { get; private set; }

    public virtual bool Process(PacketBase packetBase, Action<RecvedPacketMessage> ansCallback)
    {
        if (ExtendContidion())
        {
            // With no packet, only the condition is checked: true is returned but the send time is
            // not updated, so later calls keep passing.
            if(packetBase != null)
            {
                GGameServer.Instance.Send(packetBase, ansCallback);
                mLastSendTime = TimeUtil.GetCurrentDateTime();
            }
            return true;
        }
        return false;
    }

    public void SetLastSendTime(DateTime time)
    {
        mLastSendTime = time;
    }

    public virtual bool ExtendContidion()
    {
		return CheckTime();       
    }

    private bool CheckTime()
    {
        // The comparison is strict. With a 180 second interval, exactly 180 seconds elapsed still
        // fails.
        return (TimeUtil.GetCurrentDateTime() - mLastSendTime).TotalSeconds > mIntervelSecondTime;
    }
}



//////
public class RequestFriendListChecker : TimeCheckBaseData
{
    public RequestFriendListChecker(MonoBehaviour obj)
        : base(obj, 180.0f, TimeCheckType.REQUEST_FRIEND_LIST)
    {

    }

    public override bool ExtendContidion()
    {
        // Unchecked friend-list data bypasses the 180 second interval.
        if(IndicatorMgr.Instance.HasNotCheckedFriendList)
        {
            return true;
        }
        return base.ExtendContidion();
    }

    public override bool Process(PacketBase packetBase, Action<RecvedPacketMessage> ansCallback)
    {
		(packetBase as CGSendFriendListReqPacket).Force = IndicatorMgr.Instance.HasNotCheckedFriendList;
        return base.Process(packetBase, ansCallback);
    }
}

//////
public class RequestFriendApprovailWaitListChecker : TimeCheckBaseData
{
    public RequestFriendApprovailWaitListChecker(MonoBehaviour obj)
        : base(obj, 180.0f, TimeCheckType.REQUEST_FRIEND_APPROVAL_WAIT_LIST)
    {

    }

    public override bool ExtendContidion()
    {
        if (IndicatorMgr.Instance.HasNotCheckedApprovalWait)
        {
            return true;
        }
        return base.ExtendContidion();
    }

    public override bool Process(PacketBase packetBase, Action<RecvedPacketMessage> ansCallback)
    {
		(packetBase as CGSendApprovalFriendListReqPacket).Force = IndicatorMgr.Instance.HasNotCheckedApprovalWait;
        return base.Process(packetBase, ansCallback);
    }
}

public class RequestGuildHelpListChecker : TimeCheckBaseData
{
    public RequestGuildHelpListChecker(MonoBehaviour obj)
		: base(obj, 0.0f, TimeCheckType.REQUEST_GUILD_HELP_LIST)
    {

    }

    public override bool ExtendContidion()
    {
        if (IndicatorMgr.Instance.HasNotHelpedMember)
        {
            return true;
        }
        return base.ExtendContidion();
    }
}

public class RequestGuildWantJoinListChecker : TimeCheckBaseData
{
    public RequestGuildWantJoinListChecker(MonoBehaviour obj)
		: base(obj, 0.0f, TimeCheckType.REQUEST_GUILD_WANTJOIN_LIST)
    {

    }

    public override bool ExtendContidion()
    {
        if (IndicatorMgr.Instance.HasWantJoin)
        {
            return true;
        }
        return base.ExtendContidion();
    }
}

public class RequestSkyIsleChecker : TimeCheckBaseData
{
    private int mLastSendHour = 0;

    public RequestSkyIsleChecker(MonoBehaviour obj)
        : base(obj, 60.0f, TimeCheckType.REQUEST_SKYISLE_INFO)
    {

    }

    public override bool ExtendContidion()
    {
        // While visiting, this check never passes, even when the time has elapsed.
        if (User.Instance.IsVisit)
            return false;

        // The check passes after 60 seconds or when the clock hour has changed since the last
        // evaluation. For example, a last evaluation at 10:59:30 and a current time of 11:00:05
        // passes although only 35 seconds have elapsed. The hour is recorded on every evaluation,
        // including CheckCondition calls, not just on sends.
        bool ret = (base.ExtendContidion() || mLastSendHour != TimeUtil.GetCurrentDateTime().Hour);
        mLastSendHour = TimeUtil.GetCurrentDateTime().Hour;
        return ret;
    }
}

public class RequestTownPcDataListChecker : TimeCheckBaseData
{
    public RequestTownPcDataListChecker(MonoBehaviour obj)
        : base(obj, 900.0f, TimeCheckType.REQUEST_TOWN_PCDATA_LIST)
    {
    }

    public override bool ExtendContidion()
    {
        return base.ExtendContidion();
    }
}

public class UpdateStageFriendChecker : TimeCheckBaseData
{
    public UpdateStageFriendChecker(MonoBehaviour obj)
        : base(obj, 900, TimeCheckType.UPDATE_PARTY_FRIEND_LIST)
    {
    }

    /// <summary>
    /// No packet is sent. When the 900 second interval has elapsed, the time is recorded first and
    /// then the friend list for entering a stage is rebuilt and sorted locally.
    /// </summary>
    public override bool Process(PacketBase packetbase, Action<RecvedPacketMessage> ansCallback)
    {
        if (ExtendContidion())
        {
            mLastSendTime = TimeUtil.GetCurrentDateTime();
            Player.Instance.SearchEnterStageFriendList();
			Player.Instance.SortEnterStageList();
            return true;
        }
        return false;
    }
}

public class RequestLandEventHelpListChecker : TimeCheckBaseData
{
	public RequestLandEventHelpListChecker(MonoBehaviour obj)
		: base(obj, 120.0f, TimeCheckType.REQUEST_LAND_HELP_LIST)
	{

	}

	public override bool ExtendContidion()
	{
		// When the player flag requests an immediate update, the 120 second interval is skipped.
		if (Player.Instance.LandEventHelpListImmUpdate)
		{
			return true;
		}
		return base.ExtendContidion();
	}
}

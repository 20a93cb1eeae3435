/*
 * Wraps server list JSON into a group object and per-server entries. A group reads its display
 * name and ServerListInfo array, builds one entry per element and sorts them once at construction.
 * Each entry reads its connection, status and ExpandConfig fields, then derives its address,
 * maintenance state and recommendation from them. CreateDummy builds placeholder groups of 30
 * entries without any JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using SimpleJSON;

using SytaVia;

/// <summary>
/// SDK에서 서버 정보를 가져오기 위해 ServerGroup 형태로 담아 두는 클래스
/// [주의] SDK에서 넘어오는 형태와 다름
/// </summary>
public class ServerCommonInfoEx : ServerCommonInfo
{
    private List<ServerListInfoEx> mServerInfoExList = null;

    /// <summary>
    /// Parameterless construction is left to CreateDummy, which also creates the list.
    /// </summary>
    private ServerCommonInfoEx()
    {
    }

    public ServerCommonInfoEx(JSONNode jNode)
    {
        JSONClass obj = jNode.AsObject;

        DisplayGroupName = obj["DisplayGroupName"];
        mServerInfoExList = new List<ServerListInfoEx>();

        JSONArray array = obj["ServerListInfo"].AsArray;
        for (int idx = 0; idx < array.Count; ++idx)
        {
            mServerInfoExList.Add(new ServerListInfoEx(array[idx]));
        }

        // Sorted only here, so entries appended later through AddElementForTest stay at the end.
        ServerListInfoEx.Comparer comparer = new ServerListInfoEx.Comparer();
        mServerInfoExList.Sort(comparer);
    }

    public static ServerCommonInfoEx CreateDummy(int idx)
    {
        ServerCommonInfoEx ret = new ServerCommonInfoEx();
        ret.DisplayGroupName = string.Format("DisplayGroupName : {0}", idx);
        ret.mServerInfoExList = new List<ServerListInfoEx>();
        for (int i = 0; i < 30; ++i)
        {
            ret.mServerInfoExList.Add(ServerListInfoEx.CreateDummy(i));
        }
        return ret;
    }

    /// <summary>
    /// Positions follow the sorted order, not the JSON order.
    /// </summary>
    public ServerListInfoEx this[int idx]
    {
        get { return mServerInfoExList[idx];}
    }

    public int Count
    {
        get { return mServerInfoExList.Count; }
    }

    /// <summary>
    /// 테스트 서버는 실제로 서버목록에 없지만, SDK에서 들어오는 서버 목록의 형식을 같이 가지게 해서 테스트 서버도 동일한 형식으로
    /// 출력하기 위해 임시로 추가
    /// </summary>
    public void AddElementForTest(ServerListInfoEx info)
    {
        mServerInfoExList.Add(info);
    }
}

/// <summary>
/// SDK에서 가져온 서버 그룹의 정보는 서버 리스트가 들어 있기 때문에 여기 담아 두고
/// </summary>
public class ServerListInfoEx : ServerListInfo
{
    public struct Comparer : IComparer<ServerListInfoEx>
    {
        public int Compare(ServerListInfoEx lhs, ServerListInfoEx rhs)
        {
            // Two untagged servers order by GroupName. Any other pair orders by Tag with the
            // larger enum value first, because the arguments are swapped.
            if(rhs.Tag == ServerTag.NONE && lhs.Tag == ServerTag.NONE)
                return lhs.GroupName.CompareTo(rhs.GroupName);
            return rhs.Tag.CompareTo(lhs.Tag);
        }
    }
    
    public ServerListInfoEx()
    {
        DisplayGroupName = "NONE";
        GroupName = "NONE";
        DisplayName = "NONE";
        Flag = true;
        Domain = "http://";
        Ip = "0.0.0.0";
        Port = 80;
        EndTime = System.DateTime.MinValue.ToString();
    }

    public ServerListInfoEx(JSONNode jNode)
    {
        DisplayGroupName = jNode["DisplayGroupName"];
        DisplayName = jNode["DisplayName"];
        GroupName = jNode["GroupName"];
        Condition = (ServerCondition)jNode["Condition"].AsInt;
        Tag = (ServerTag)jNode["Tag"].AsInt;
        Flag = jNode["Flag"].AsBool;
        EndTime = jNode["EndTime"];
        Domain = jNode["Domain"];
        Ip = jNode["Ip"];
        Port = jNode["Port"].AsInt;
        ServerId = jNode["ServerId"].AsInt;
        ServerCode = jNode["ServerCode"].Value;
        IsWhiteIpUser = jNode["IsWhiteIpUser"].AsBool;
        MaintenanceMessage = jNode["MaintenanceMessage"].Value;

        // Only these four ExpandConfig keys are copied; any other keys in the JSON are dropped.
        ExpandConfig["Index"] = jNode["ExpandConfig"]["Index"];
        ExpandConfig["InfoUrl"] = jNode["ExpandConfig"]["InfoUrl"];
        ExpandConfig["LocaleType"] = jNode["ExpandConfig"]["LocaleType"];
        ExpandConfig["Approval"] = jNode["ExpandConfig"]["Approval"];
    }

    public static ServerListInfoEx CreateDummy(int idx)
    {
        ServerListInfoEx ret = new ServerListInfoEx();
        ret.DisplayName = string.Format("DisplayName : {0}", idx);
        ret.GroupName = string.Format("GroupName : {0}", idx);
        ret.Condition = ServerCondition.NONE;
        ret.Tag = ServerTag.NONE;
        ret.Flag = false;
        ret.EndTime = string.Empty;
        ret.Domain = string.Empty;
        ret.Ip = string.Empty;
        ret.Port = 0;
        ret.ServerId = idx;
        ret.ServerCode = idx.ToString();
        ret.ExpandConfig["InfoUrl"] = string.Empty;
        ret.ExpandConfig["LocaleType"] = string.Empty;
        ret.ExpandConfig["Approval"] = "false";
        return ret;
    }
    
    public string AppendName
    {
        get
        {
            return string.Format("{0}_{1}", GroupName, DisplayName);
        }
    }

    public string Address
    {
        get{
            // A blank, zero or literal "null" Domain falls back to Ip, which is stored
            // Base64-encoded and decoded here as UTF-8 text. An Ip that is not Base64 makes
            // Convert.FromBase64String throw.
            if(Domain.IsNullOrEmtpyOrZero() || Domain == ("null"))
                return Encoding.UTF8.GetString(System.Convert.FromBase64String(Ip));
            return Domain;
        }
    }

    public string MaintenanceEndTime
    {
        get
        {
            // Flag gates the end time: with Flag false the time is ignored.
            return Flag == true ? EndTime : string.Empty;
        }
    }

    public DateTime RaminMaintenanceEndTime
    {
        get
        {
            DateTime time;
            // A time without an offset is taken as UTC by ToLocalTime and moved to the device's
            // zone; unparsable or empty text gives DateTime.MinValue.
            if(DateTime.TryParse(MaintenanceEndTime, out time) == true)
                return time.ToLocalTime();
            return DateTime.MinValue;
        }
    }

    public bool IsInMaintenance
    {
        get
        {
            // A MinValue end time never lies in the future, so an entry with Flag false is never
            // in maintenance.
            return DateTime.Now < RaminMaintenanceEndTime;
        }
    }

    public bool IsRecommanded
    {
        get
        {
            // An entry with Flag true is never recommended, whatever its Tag.
            return Flag == false && Tag == ServerTag.RECOMMENDED;
        }
    }

    public string VendorBasedServerCode
    {
        get
        {
            // Built from the numeric ServerId, not from ServerCode.
            return ServerId.ToString();
        }
    }

    public string InfoUrl
    {
        get
        {
            return ExpandConfig["InfoUrl"];
        }
    }

    public int ServerIndex
    {
        get
        {
            return ExpandConfig["Index"].ParseInt();
        }
    }
}

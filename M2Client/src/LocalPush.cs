using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using LandData = M2Client.LandData;

/// <summary>
/// 로컬 푸쉬 기본 클래스
/// Works out when each kind of local notification fires and what it says, keeps the scheduled
/// ones by id, and leaves the scheduling itself to the platform (Schedule / Cancel).
/// - FreeGacha: the free reset time (DateTime) handed in.
/// - FilledApTicket: when AP is full again; FilledPVP1/3Ticket: when the real-time PvP key is full.
/// - CompleteBuilding(Search/Produce): the building's StateEndTime; CompleteLandProduct: the land's
///   ProduceCompleteTime; EndOfflineBattle: the battle's end time and message id.
/// A kind the player turned off in the options (OptionData.Noti*) is not scheduled, and one whose
/// time has passed neither. In no-disturb mode a notification due at night (21:00 to 08:00 local
/// time) waits until 08:00.
/// </summary>
public abstract class LocalPush
{
    const int NIGHT_START_HOUR = 21;
    const int NIGHT_END_HOUR = 8;
    const int KEY_RANGE = 100000;

    protected class PushEntry
    {
        public int Id;
        public LocalPushType Type;
        public DateTime FireUtcTime;
        public string Message;
    }

    protected readonly Dictionary<int, PushEntry> mEntries = new Dictionary<int, PushEntry>();
    protected bool mNoDisturb = false;

    public virtual void Init()
    {
        mEntries.Clear();
        mNoDisturb = !OptionData.Instance.NotiNightEvent;
    }

    public void Register(LocalPushType type, object data)
    {
        if (!IsEnabled(type))
            return;

        DateTime fireUtcTime;
        if (!TryGetFireTime(type, data, out fireUtcTime) || fireUtcTime <= TimeUtil.GetCurrentDateTime())
        {
            Unregister(type, data);
            return;
        }

        PushEntry entry = new PushEntry();
        entry.Id = GetId(type, data);
        entry.Type = type;
        entry.FireUtcTime = fireUtcTime;
        entry.Message = GetMessage(type, data);

        if (mEntries.ContainsKey(entry.Id))
            Cancel(entry.Id);
        mEntries[entry.Id] = entry;
        Schedule(entry.Id, GetScheduleTime(entry.FireUtcTime), Application.productName, entry.Message);
    }

    public void Unregister(LocalPushType type, object data)
    {
        int id = GetId(type, data);
        if (mEntries.Remove(id))
            Cancel(id);
    }

    /// <summary>
    /// Every notification of the kind.
    /// </summary>
    public void UnregisterDependencies(LocalPushType type)
    {
        List<int> ids = new List<int>();
        foreach (var pair in mEntries)
        {
            if (pair.Value.Type == type)
                ids.Add(pair.Key);
        }
        for (int i = 0; i < ids.Count; ++i)
        {
            mEntries.Remove(ids[i]);
            Cancel(ids[i]);
        }
    }

    public void UnregisterAll()
    {
        mEntries.Clear();
        CancelAll();
    }

    /// <summary>
    /// Follows the night push option: with it off, the scheduled notifications move out of the
    /// night.
    /// </summary>
    public void SetNoDisturbMode()
    {
        mNoDisturb = !OptionData.Instance.NotiNightEvent;
        foreach (var pair in mEntries)
        {
            Cancel(pair.Key);
            Schedule(pair.Key, GetScheduleTime(pair.Value.FireUtcTime), Application.productName, pair.Value.Message);
        }
    }

    //---------------------------------------------------------------------------------
    // Platform

    /// <summary>
    /// fireUtcTime is in UTC.
    /// </summary>
    protected abstract void Schedule(int id, DateTime fireUtcTime, string title, string message);
    protected abstract void Cancel(int id);
    protected abstract void CancelAll();

    //---------------------------------------------------------------------------------
    // Rules

    static bool IsEnabled(LocalPushType type)
    {
        OptionData option = OptionData.Instance;
        switch (type)
        {
            case LocalPushType.FreeGacha:               return option.NotiFreeGacha;
            case LocalPushType.FilledApTicket:          return option.NotiAPTicket;
            case LocalPushType.FilledPVP1Ticket:        return option.NotiPVP1Ticket;
            case LocalPushType.FilledPVP3Ticket:        return option.NotiPVP3Ticket;
            case LocalPushType.CompleteBuilding:
            case LocalPushType.CompleteBuildingSearch:  return option.NotiBuildingSearch;
            case LocalPushType.CompleteBuildingProduce: return option.NotiBuildingProduce;
            case LocalPushType.CompleteLandProduct:     return option.NotiLandProduct;
            case LocalPushType.EndOfflineBattle:        return option.NotiOfflineBattle;
        }
        return false;
    }

    static bool TryGetFireTime(LocalPushType type, object data, out DateTime fireUtcTime)
    {
        fireUtcTime = DateTime.MinValue;
        switch (type)
        {
            case LocalPushType.FreeGacha:
                if (!(data is DateTime))
                    return false;
                fireUtcTime = (DateTime)data;
                return true;

            case LocalPushType.FilledApTicket:
                if (Player.Instance.CurrentAp >= Player.Instance.MaxAp)
                    return false;
                fireUtcTime = Player.Instance.FullApRegenTime;
                return true;

            case LocalPushType.FilledPVP1Ticket:
            case LocalPushType.FilledPVP3Ticket:
            {
                EventKeyData keyData = Player.Instance.GetEventKeyData(type == LocalPushType.FilledPVP1Ticket ? "REALTIME_1VS1_KEY_01" : "REALTIME_3VS3_KEY_01");
                if (keyData == null || keyData.CurrentCount >= keyData.CurrentMaxCount)
                    return false;
                fireUtcTime = keyData.GetFullRegenTime();
                return true;
            }

            case LocalPushType.CompleteBuilding:
            case LocalPushType.CompleteBuildingSearch:
            case LocalPushType.CompleteBuildingProduce:
            {
                BuildingDataBase building = data as BuildingDataBase;
                if (building == null)
                    return false;
                fireUtcTime = building.StateEndTime;
                return true;
            }

            case LocalPushType.CompleteLandProduct:
            {
                LandData land = data as LandData;
                if (land == null)
                    return false;
                fireUtcTime = land.ProduceCompleteTime;
                return true;
            }

            case LocalPushType.EndOfflineBattle:
            {
                OfflineBattlePushData battle = data as OfflineBattlePushData;
                if (battle == null)
                    return false;
                fireUtcTime = battle.EndTime;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The kind's own message (UI string LOCAL_PUSH_ + kind); the offline battle's comes with it.
    /// </summary>
    static string GetMessage(LocalPushType type, object data)
    {
        OfflineBattlePushData battle = data as OfflineBattlePushData;
        if (battle != null)
            return M2Util.OutputString(battle.PushStringId, StringType.MESSAGE);
        return M2Util.OutputString(string.Format("LOCAL_PUSH_{0}", type.ToString().ToUpper()), StringType.UI);
    }

    /// <summary>
    /// One notification per kind and object: a building by its id, a land by its index, a free
    /// reset by its minute; the other kinds have one each.
    /// </summary>
    static int GetId(LocalPushType type, object data)
    {
        long key = 0;
        if (data is BuildingDataBase)
            key = ((BuildingDataBase)data).Id;
        else if (data is LandData)
            key = (int)((LandData)data).Index;
        else if (data is DateTime)
            key = ((DateTime)data).Ticks / TimeSpan.TicksPerMinute;

        return (int)type * KEY_RANGE + (int)(Math.Abs(key) % KEY_RANGE);
    }

    DateTime GetScheduleTime(DateTime fireUtcTime)
    {
        if (!mNoDisturb)
            return fireUtcTime;

        DateTime local = fireUtcTime.ToLocalTime();
        if (local.Hour >= NIGHT_START_HOUR)
            return local.Date.AddDays(1).AddHours(NIGHT_END_HOUR).ToUniversalTime();
        if (local.Hour < NIGHT_END_HOUR)
            return local.Date.AddHours(NIGHT_END_HOUR).ToUniversalTime();
        return fireUtcTime;
    }
}

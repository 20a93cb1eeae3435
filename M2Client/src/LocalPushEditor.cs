using System;
using UnityEngine;

/// <summary>
/// 에디터 로컬 푸쉬
/// No device to notify: the schedule is only logged (LocalPush keeps it).
/// </summary>
public class LocalPushEditor : LocalPush
{
    protected override void Schedule(int id, DateTime fireUtcTime, string title, string message)
    {
        Debug.LogFormat("[LocalPush] schedule {0} at {1:u}: {2} - {3}", id, fireUtcTime, title, message);
    }

    protected override void Cancel(int id)
    {
        Debug.LogFormat("[LocalPush] cancel {0}", id);
    }

    protected override void CancelAll()
    {
        Debug.Log("[LocalPush] cancel all");
    }
}

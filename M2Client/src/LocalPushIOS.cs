using System;
using UnityEngine;

/// <summary>
/// iOS 로컬 푸쉬
/// This build runs on Android and carries no iOS notification API, so the iOS schedule stays in
/// LocalPush's list and is logged, as in the editor.
/// </summary>
public class LocalPushIOS : LocalPush
{
    protected override void Schedule(int id, DateTime fireUtcTime, string title, string message)
    {
        Debug.LogFormat("[LocalPush iOS] schedule {0} at {1:u}: {2} - {3}", id, fireUtcTime, title, message);
    }

    protected override void Cancel(int id)
    {
        Debug.LogFormat("[LocalPush iOS] cancel {0}", id);
    }

    protected override void CancelAll()
    {
        Debug.Log("[LocalPush iOS] cancel all");
    }
}

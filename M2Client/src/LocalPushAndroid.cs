using System;
using UnityEngine;

/// <summary>
/// 안드로이드 로컬 푸쉬
/// Schedules through the Java plug-in com.m2.localpush.LocalPushManager: static
/// schedule(int id, long triggerAtMillis, String title, String message), cancel(int id) and
/// cancelAll(); triggerAtMillis is UTC milliseconds since 1970.
/// </summary>
public class LocalPushAndroid : LocalPush
{
    const string PLUGIN_CLASS = "com.m2.localpush.LocalPushManager";

    AndroidJavaClass mPlugin;

    public override void Init()
    {
        base.Init();
        mPlugin = new AndroidJavaClass(PLUGIN_CLASS);
    }

    protected override void Schedule(int id, DateTime fireUtcTime, string title, string message)
    {
        long triggerAtMillis = TimeUtil.ToUnixTimestamp(fireUtcTime) * 1000L;
        mPlugin.CallStatic("schedule", id, triggerAtMillis, title, message);
    }

    protected override void Cancel(int id)
    {
        mPlugin.CallStatic("cancel", id);
    }

    protected override void CancelAll()
    {
        mPlugin.CallStatic("cancelAll");
    }
}

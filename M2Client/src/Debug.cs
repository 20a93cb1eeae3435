/*
 * Mirrors UnityEngine.Debug under the name Debug and adds a per-session log file. Log, warning,
 * ServerLog and ForceLog calls carry [Conditional("LOG")], so the compiler removes them unless LOG
 * is defined. Error, exception, draw and break calls always run. WriteLog formats one entry with
 * type, frame, elapsed time and a timestamp, then appends it to the session file, setting up the
 * paths through InitLogFileName on first use. When the auto-test system is on, it also copies test
 * and error entries to a second file. Co_SendLogFile posts each file in the log folder to a server
 * and deletes it once sent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;

/// <summary>
/// UnityEngine.Debug 래퍼 및 로그 파일 기록
/// </summary>
public static class Debug
{
    /// <summary>
    /// Reused for every entry. WriteLog locks on it while clearing and filling it, so concurrent
    /// callers cannot mix their text.
    /// </summary>
    static StringBuilder mLogStringBuilder = new StringBuilder(1024);
    /// <summary>
    /// Indexed by (int)LogType, whose Unity order is Error, Assert, Warning, Log, Exception, so
    /// each name matches its enum value.
    /// </summary>
    static string[] mLogTypeStrings = { "Error", "Assert", "Warning", "Log", "Exception" };
    static string mFilePath;
    /// <summary>
    /// Set under mInitLock once both paths exist, so first callers that race still compute the
    /// paths only once.
    /// </summary>
    static bool mIsInit = false;
    static readonly object mInitLock = new object();
    static string mAutoTestLogFilePath;

    /// <summary>
    /// Used both as the log folder name and as the prefix of the session file name.
    /// </summary>
    const string LOG_FILENAME = "M2_LOG";
    const int MAX_LOG_FILE_COUNT = 100;
    /// <summary>
    /// Endpoint that Co_SendLogFile posts each log file to.
    /// </summary>
    const string LOG_SERVER_ADDRESS = "http://203.0.113.10:4545/log.php";

    #region Debug
    /// <summary>
    /// Forwards to UnityEngine.Debug.Log. With LOG undefined the whole call, argument evaluation
    /// included, disappears from callers.
    /// </summary>
    [Conditional("LOG")]
    public static void ServerLog(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("LOG")]
    public static void ServerLogFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogFormat(message, args);
    }

    /// <summary>
    /// [테스트/라이브] QA 등 사용자 문의 사항에 대한 Output 강제 출력
    /// </summary>
    /// <param name="message"></param>
    [Conditional("LOG")]
    public static void ForceLogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }

    /// <summary>
    /// [테스트/라이브] QA 등 사용자 문의 사항에 대한 Output 강제 출력
    /// </summary>
    [Conditional("LOG")]
    public static void ForceLogWarningFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogWarningFormat(message, args);
    }

    /// <summary>
    /// [테스트/라이브] QA 등 사용자 문의 사항에 대한 Output 강제 출력
    /// </summary>
    [Conditional("LOG")]
    public static void ForceLogWarningFormat(UnityEngine.Object obj, string message, params object[] args)
    {
        UnityEngine.Debug.LogWarningFormat(obj, message, args);
    }

    [Conditional("LOG")]
    public static void ForceLog(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("LOG")]
    public static void ForceLogFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogFormat(message, args);
    }

    [Conditional("LOG")]
    public static void ForceLogFormatNoStackTrace(string message, params object[] args)
    {
        // The stack trace setting is global per LogType, so the current one is saved here and put
        // back after the single message. Without the restore, every later Log message would also
        // lose its trace.
        StackTraceLogType logType = UnityEngine.Application.GetStackTraceLogType(LogType.Log);

        UnityEngine.Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);

        UnityEngine.Debug.LogFormat(message, args);

        UnityEngine.Application.SetStackTraceLogType(LogType.Log, logType);
    }

    [Conditional("LOG")]
    public static void ForceLogFormatNoStackTrace(UnityEngine.Object obj, string message, params object[] args)
    {
        StackTraceLogType logType = UnityEngine.Application.GetStackTraceLogType(LogType.Log);

        UnityEngine.Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);

        UnityEngine.Debug.LogFormat(obj, message, args);

        UnityEngine.Application.SetStackTraceLogType(LogType.Log, logType);
    }

    [Conditional("LOG")]
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("LOG")]
    public static void Log(object message, UnityEngine.Object obj)
    {
        UnityEngine.Debug.Log(message, obj);
    }

    [Conditional("LOG")]
    public static void LogFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogFormat(message, args);
    }

    [Conditional("LOG")]
    public static void LogWarning(object message)
    {
        UnityEngine.Debug.LogWarning(message);
    }

    [Conditional("LOG")]
    public static void LogWarning(object message, UnityEngine.Object obj)
    {
        UnityEngine.Debug.LogWarning(message, obj);
    }

    [Conditional("LOG")]
    public static void LogWarningFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogWarningFormat(message, args);
    }

    [Conditional("LOG")]
    public static void LogWarningFormat(UnityEngine.Object obj, string message, params object[] args)
    {
        UnityEngine.Debug.LogWarningFormat(obj, message, args);
    }

    /// <summary>
    /// The error family has no Conditional attribute, so these calls reach the Unity log in every
    /// build.
    /// </summary>
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }

    public static void LogError(object message, UnityEngine.Object obj)
    {
        UnityEngine.Debug.LogError(message, obj);
    }

    public static void LogErrorFormat(string message, params object[] args)
    {
        UnityEngine.Debug.LogErrorFormat(message, args);
    }

    public static void LogErrorFormat(UnityEngine.Object obj, string message, params object[] args)
    {
        UnityEngine.Debug.LogErrorFormat(obj, message, args);
    }

    public static void LogErrorFormatNoStackTrace(string message, params object[] args)
    {
        // Same save, disable and restore sequence as the Log variants, applied to the Error type.
        StackTraceLogType logType = UnityEngine.Application.GetStackTraceLogType(LogType.Error);

        UnityEngine.Application.SetStackTraceLogType(LogType.Error, StackTraceLogType.None);

        UnityEngine.Debug.LogErrorFormat(message, args);

        UnityEngine.Application.SetStackTraceLogType(LogType.Error, logType);
    }

    public static void LogErrorFormatNoStackTrace(UnityEngine.Object obj, string message, params object[] args)
    {
        StackTraceLogType logType = UnityEngine.Application.GetStackTraceLogType(LogType.Error);

        UnityEngine.Application.SetStackTraceLogType(LogType.Error, StackTraceLogType.None);

        UnityEngine.Debug.LogErrorFormat(obj, message, args);

        UnityEngine.Application.SetStackTraceLogType(LogType.Error, logType);
    }

    public static void Break()
    {
        UnityEngine.Debug.Break();
    }

    public static void DrawLine(Vector3 o1, Vector3 o2)
    {
        UnityEngine.Debug.DrawLine(o1, o2);
    }

    public static void DrawLine(Vector3 o1, Vector3 o2, Color obj)
    {
        UnityEngine.Debug.DrawLine(o1, o2, obj);
    }

    public static void DrawLine(Vector3 o1, Vector3 o2, Color obj, float duration)
    {
        UnityEngine.Debug.DrawLine(o1, o2, obj, duration);
    }

    public static void DrawLine(Vector3 o1, Vector3 o2, Color obj, float duration, bool depthTest)
    {
        UnityEngine.Debug.DrawLine(o1, o2, obj, duration, depthTest);
    }

    public static void DrawRay(Vector3 start, Vector3 end, Color color)
    {
        UnityEngine.Debug.DrawRay(start, end, color);
    }

    public static void DrawRay(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
    {
        UnityEngine.Debug.DrawRay(start, end, color, duration, depthTest);
    }

    public static void Assert(bool obj)
    {
    }

    public static void Assert(bool obj, string message)
    {
    }

    public static void LogException(Exception obj)
    {
        UnityEngine.Debug.LogException(obj);
    }

    public static void LogException(Exception exception, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogException(exception, context);
    }

    public static bool IsDebugBuild
    {
        get
        {
            return UnityEngine.Debug.isDebugBuild;
        }
    }
    #endregion

    #region Debug
    /// <summary>
    /// Builds one entry, appends it to the session log and returns the text. For example, a Warning
    /// gives "[&lt;timestamp&gt;][Warning][&lt;frame&gt;][&lt;seconds&gt;] message", with the stack
    /// trace on its own line after it.
    /// </summary>
    public static string WriteLog(string message, string stackTrace, LogType type)
    {
        if (string.IsNullOrEmpty(mFilePath))
        {
            // 초기화되지 않은 경우
            InitLogFileName();
        }

        string str = null;

        lock (mLogStringBuilder)
        {
            // index
            int index = (int)type;

            // A cast value outside the five names falls back to index 0, so it is labelled Error.
            if (index < 0 || index >= mLogTypeStrings.Length)
            {
                index = 0;
            }

            mLogStringBuilder.Clear();

            // Placeholder {5} comes first in the text: the timestamp from
            // TimeUtil.GetCurrentDateTimeGMT9 as yy-MM-dd HH:mm:ss, then the type name, frame
            // count and time since start.
            mLogStringBuilder.AppendFormat("[{5}][{0}][{1}][{2}] {3}\n{4}\n",
                                    mLogTypeStrings[index],
                                    TimeUtil.FrameCount,
                                    TimeUtil.TimeSinceStart,
                                    message,
                                    stackTrace,
                                    TimeUtil.GetCurrentDateTimeGMT9().ToString("yy-MM-dd HH:mm:ss"));

            str = mLogStringBuilder.ToString();
        }

        // The file write happens after the lock is released, so the shared builder is held only
        // while formatting.
        GFileUtility.AppendText(mFilePath, str, false);

        // 별도 파일 이름으로 AutoTest Log에 대해서 따로 저장
        if (AutoTestSystem.UseAutoTestSystem)
        {
            // The auto-test file gets messages tagged [ATS] plus every Error and Exception,
            // whatever their text.
            if (IsAutoTestSystemLog(message) ||
                type == LogType.Error || type == LogType.Exception)
            {
                GFileUtility.AppendText(mAutoTestLogFilePath, str, false);

                // Only errors and exceptions trigger a screenshot; [ATS] messages are copied
                // without one.
                if (type == LogType.Error || type == LogType.Exception)
                {
                    if (AutoTestSystem.UseAutoScreenShot)
                    {
                        AutoTestSystem.Instance.CaptureScreenShot();
                    }
                }
            }
        }

        return str;
    }

    /// <summary>
    /// True when the literal tag [ATS] appears anywhere in the message; message must not be null.
    /// </summary>
    static bool IsAutoTestSystemLog(string message)
    {
        if (message.IndexOf("[ATS]") > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fixes the two session file paths once, both stamped with the same local time, e.g.
    /// &lt;folder&gt;/M2_LOG_yyMMdd_HHmmss.txt and &lt;folder&gt;/AUTOTEST_LOG_yyMMdd_HHmmss.txt,
    /// so a session's pair sorts together.
    /// </summary>
    public static void InitLogFileName()
    {
        lock (mInitLock)
        {
            // Checked inside the lock, so a thread that waited while another initialized returns
            // without making new names.
            if (mIsInit) return;

            // File names use DateTime.Now, the local clock, while entries inside the files use
            // TimeUtil's GMT9 helper.
            DateTime now = DateTime.Now;

            string dirPath = GFileUtility.CheckAndCreateDirectory(LOG_FILENAME);
            mFilePath = string.Format("{0}/{1}_{2}.txt", dirPath, LOG_FILENAME, now.ToString("yyMMdd_HHmmss"));

            mAutoTestLogFilePath = string.Format("{0}/{1}_{2}.txt", dirPath, "AUTOTEST_LOG", now.ToString("yyMMdd_HHmmss"));

            mIsInit = true;
        }
    }

    public static void SendLogFiles()
    {
    }

    /// <summary>
    /// Coroutine that uploads every file in the log folder as a form with build and device fields,
    /// one request per file. Each file is deleted only after its request returns without error.
    /// </summary>
    static IEnumerator Co_SendLogFile()
    {
        string dirPath = GFileUtility.CheckAndCreateDirectory(LOG_FILENAME);
        // The file list is taken once up front; files created while the coroutine runs wait for a
        // later pass.
        string[] files = Directory.GetFiles(dirPath);

        yield return null;

        for (int i = 0; i < files.Length; ++i)
        {
            string path = files[i];
            string filename = Path.GetFileName(path);
            string contents = File.ReadAllText(path);

            WWWForm form = new WWWForm();
            form.AddField("revision", AppConfig.Revision);
            form.AddField("buildFlag", AppConfig.BuildFlag);
            form.AddField("deviceModel", SystemInfo.deviceModel);
            form.AddField("os", SystemInfo.operatingSystem);
            form.AddField("machineId", M2Util.GetDeviceUniqueIdentifier());
            form.AddField("filename", filename);
            form.AddField("contents", contents);

            using (WWW www = new WWW(LOG_SERVER_ADDRESS, form))
            {
                yield return www;

                if (www.error != null)
                {
                    // The first failure ends the whole coroutine, leaving that file and all later
                    // ones on disk.
                    break;
                }

                File.Delete(path);
            }

            // Yields a frame between uploads so the work spreads across frames.
            yield return null;
        }
    }

    #endregion

    #region InitLog
    /// <summary>
    /// Turns off stack traces for every Log-type message from here on. After this, the NoStackTrace
    /// variants save and restore None.
    /// </summary>
    public static void InitLogStackTrace()
    {
        UnityEngine.Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
    }
    #endregion
}

// Stand-in for Unity's engine: the player's platform (an Android player): Debug, Application, Screen,
// SystemInfo (plain fixed values), PlayerPrefs (kept in the run's folder), Input (no device: nothing pressed),
// Handheld, QualitySettings, and the Profiler.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's player-side statics for an Android player on this host: logs go to the
    /// console and the Application log events, device and system values are fixed, PlayerPrefs
    /// persist as JSON in the run's folder, and input reports nothing pressed.
    /// </summary>
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public enum StackTraceLogType
    {
        None,
        ScriptOnly,
        Full
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Debug
    {
        /// <summary>
        /// Always false here, whatever the build, unlike Unity, where it tells whether the player
        /// is a development build.
        /// </summary>
        public static bool isDebugBuild => false;

        /// <summary>
        /// The context object is ignored, and the stack trace passed on does not follow
        /// SetStackTraceLogType: it is empty for Log and the full .NET trace for every other type.
        /// </summary>
        static void Write(LogType type, object message, Object context)
        {
            string text = message is string s ? s : message?.ToString() ?? "Null";
            if (EngineHost.LogToConsole) Console.Error.WriteLine("[" + type + "] " + text);
            Application.RaiseLog(text, type == LogType.Log ? "" : Environment.StackTrace, type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), context); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), context); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), context); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            lock (EngineHost.Exceptions) EngineHost.Exceptions.Add(exception);
            Write(LogType.Exception, exception, context);
        }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
        public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message, null); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
        public static void Break() { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        static readonly Dictionary<LogType, StackTraceLogType> s_StackTrace = new Dictionary<LogType, StackTraceLogType>();

        /// <summary>
        /// Both events are raised at once on whatever thread logged, whereas Unity raises
        /// logMessageReceived only on the main thread.
        /// </summary>
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static string persistentDataPath => Path.Combine(EngineHost.DataFolder, "persistent");
        public static string dataPath => Path.Combine(EngineHost.DataFolder, "data");
        public static string temporaryCachePath => Path.Combine(EngineHost.DataFolder, "cache");
        public static string streamingAssetsPath => Path.Combine(EngineHost.DataFolder, "streaming");
        public static string identifier => EngineHost.AppIdentifier;
        public static string version => EngineHost.AppVersion;
        public static string productName => EngineHost.AppProductName;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Records the URL in EngineHost.OpenedUrls instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { lock (EngineHost.OpenedUrls) EngineHost.OpenedUrls.Add(url); }
        /// <summary>
        /// Unlike Unity, which ends the player, this only sends the quit message, saves PlayerPrefs
        /// and sets EngineHost.QuitRequested; the overload below drops its exit code.
        /// </summary>
        public static void Quit()
        {
            EngineHost.SendApplicationQuit();
            PlayerPrefs.Save();
            EngineHost.QuitRequested = true;
        }
        public static void Quit(int exitCode) { Quit(); }
        /// <summary>
        /// Writes no file, unlike Unity.
        /// </summary>
        [Obsolete] public static void CaptureScreenshot(string filename) { }
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { s_StackTrace[logType] = stackTraceType; }
        public static StackTraceLogType GetStackTraceLogType(LogType logType)
            => s_StackTrace.TryGetValue(logType, out StackTraceLogType t) ? t : StackTraceLogType.ScriptOnly;
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        static int s_Width = 1280, s_Height = 720;

        public static int width => s_Width;
        public static int height => s_Height;
        public static float dpi => 320f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = s_Width, height = s_Height, refreshRate = 60 };
        /// <summary>
        /// The new size shows in width, height and currentResolution at once, where Unity applies
        /// it at the end of the frame; the refresh-rate overload ignores its rate.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Stand-in Android Device";
        public static string deviceUniqueIdentifier => "0123456789abcdef0123456789abcdef";
        public static string operatingSystem => "Android OS 10 / API-29";
        public static int processorCount => 8;
        public static int processorFrequency => 2000;
        public static int systemMemorySize => 4096;
        public static string graphicsDeviceName => "Stand-in GPU";
        public static int graphicsMemorySize => 1024;
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => true;
    }

    // Kept in memory and saved to playerprefs.json in the run's folder on every change.
    public static class PlayerPrefs
    {
        internal static bool s_Loaded;
        static Dictionary<string, string> s_Values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(EngineHost.DataFolder, "playerprefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (!s_Loaded)
                {
                    s_Loaded = true;
                    s_Values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return s_Values;
            }
        }
        /// <summary>
        /// Unity instead holds changes in memory until Save or a clean quit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        static bool TryGet(string key, char kind, out string value)
        {
            value = null;
            if (!Values.TryGetValue(key, out string v) || v.Length == 0 || v[0] != kind) return false;
            value = v.Substring(1);
            return true;
        }

        public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => TryGet(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => TryGet(key, 'f', out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => TryGet(key, 's', out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save()
        {
            Dictionary<string, string> v = Values;
            lock (v) File.WriteAllText(FilePath, JsonSerializer.Serialize(v));
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // No input device is attached to the stand-in player: nothing is pressed but the phone's back key,
    // which the host releases for one frame (EngineHost.ReleaseKey).
    public static class Input
    {
        internal static KeyCode s_KeyUp;
        internal static int s_KeyUpFrame = -1;

        public static Vector3 mousePosition => Vector3.zero;
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static Vector3 acceleration => Vector3.zero;
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => key == s_KeyUp && Time.frameCount == s_KeyUpFrame;
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(string name) => false;
        public static bool GetKeyUp(string name) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        public static float GetAxis(string axisName) => 0f;
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing, where Unity vibrates the device.
        /// </summary>
        public static void Vibrate() { }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static float shadowDistance { get; set; } = 150f;
        public static int antiAliasing { get; set; }
        static int s_Level = 2;
        /// <summary>
        /// The level is only stored; no settings change, and applyExpensiveChanges is ignored.
        /// </summary>
        public static void SetQualityLevel(int index) { s_Level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = index; }
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
        /// <summary>
        /// These memory figures come from the .NET garbage collector rather than Unity's native and
        /// Mono heaps, and GetRuntimeMemorySizeLong is always 0.
        /// </summary>
        public static long usedHeapSizeLong => GC.GetTotalMemory(false);
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalMemory(false);
        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);
        public static long GetMonoHeapSizeLong() => GC.GetGCMemoryInfo().HeapSizeBytes;
        public static long GetRuntimeMemorySizeLong(Object o) => 0;
    }
}

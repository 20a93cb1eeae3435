// Stand-in for Unity's engine: the frame loop, coroutines and yield instructions, Invoke, Time, and the
// host's part of it (EngineHost: run frames, register scenes, paths, Resources root, Java classes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntil = -1f;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public float waitTime { get; set; }
        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_WaitUntil;
                if (!wait) m_WaitUntil = -1f;
                return wait;
            }
        }
        public override void Reset() { m_WaitUntil = -1f; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool m_Done;
        internal float m_Progress;
        Action<AsyncOperation> m_Completed;

        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : m_Progress;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (m_Done) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }
        // Called on the main thread by the frame loop once the operation is done.
        internal void Complete()
        {
            m_Done = true;
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            c?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Routine;
        internal string m_Method;
        internal bool m_Done;
        internal object m_Wait;        // null: next frame; or what it waits for
        internal float m_ResumeAt;
        internal int m_Frame;
    }

    public static class Time
    {
        internal static float s_Time, s_Unscaled, s_Delta, s_UnscaledDelta, s_LevelLoad;
        internal static int s_FrameCount;

        public static float time => s_Time;
        public static float deltaTime => s_Delta;
        public static float unscaledTime => s_Unscaled;
        public static float unscaledDeltaTime => s_UnscaledDelta;
        /// <summary>
        /// Here this is the simulated unscaled clock, the same value as unscaledTime, advanced by
        /// EngineHost.FrameSeconds each frame. Unity reports wall-clock seconds since startup
        /// instead. As a result, WaitForSecondsRealtime counts simulated frames rather than real
        /// seconds, unless EngineHost.PaceToClock keeps the frames in step with the clock.
        /// </summary>
        public static float realtimeSinceStartup => s_Unscaled;
        public static float timeSinceLevelLoad => s_Time - s_LevelLoad;
        public static int frameCount => s_FrameCount;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Frame sets deltaTime to EngineHost.FrameSeconds times timeScale and never caps it by
        /// this value. Unity limits deltaTime to maximumDeltaTime.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
    }

    /// <summary>The host's part: what the program that runs the client calls to drive the stand-in engine.</summary>
    public static class EngineHost
    {
        static string s_DataFolder;

        /// <summary>Simulated seconds per frame (Time.deltaTime before timeScale).</summary>
        public static float FrameSeconds = 1f / 30f;
        /// <summary>When true, a frame waits until the wall clock has caught up with the simulated time (the time
        /// that frames ran ahead while it was false is not caught up).</summary>
        public static bool PaceToClock;
        /// <summary>Folder of the client's shipped resources, read by Resources.Load.</summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Folder of the shapes of blank components: a blank of a component type whose full name names a
        /// prefab file there takes that shape (null: none).</summary>
        public static string ShapesRoot;
        /// <summary>Exceptions thrown by the client's code inside the loop (they are logged, as Unity does).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Whether Debug.Log* also writes to the standard error.</summary>
        public static bool LogToConsole = true;
        /// <summary>Application.identifier, .version and .productName.</summary>
        public static string AppIdentifier = "com.standin.client", AppVersion = "1.0.0", AppProductName = "Client";
        /// <summary>The URLs the client asked to open (Application.OpenURL), in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The folder of the run that holds persistentDataPath, dataPath, temporaryCachePath, streamingAssetsPath and PlayerPrefs.</summary>
        public static string DataFolder
        {
            get
            {
                if (s_DataFolder == null) SetDataFolder(Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId));
                return s_DataFolder;
            }
        }
        public static void SetDataFolder(string folder)
        {
            s_DataFolder = Path.GetFullPath(folder);
            foreach (string sub in new[] { "persistent", "data", "cache", "streaming" })
                Directory.CreateDirectory(Path.Combine(s_DataFolder, sub));
            PlayerPrefs.s_Loaded = false;
        }

        /// <summary>What SceneManager.LoadScene(name) runs: it builds the scene's objects.</summary>
        public static void RegisterScene(string sceneName, Action build) { EngineCore.s_SceneBuilders[sceneName] = build; }

        /// <summary>Registers the C# stand-in for a Java class: a Type (static members, constructors), a Func&lt;object[], object&gt;
        /// factory (constructor), or an object (its members answer the class's static calls).</summary>
        public static void RegisterJavaClass(string javaClassName, object target) { lock (AndroidJavaObject.s_Registry) AndroidJavaObject.s_Registry[javaClassName] = target; }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) EngineCore.Frame();
        }

        /// <summary>Runs frames until the condition holds (checked before each frame); false if maxFrames ran out.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 100000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                if (QuitRequested) return false;
                EngineCore.Frame();
            }
            return condition();
        }

        /// <summary>A key (the phone's back key: KeyCode.Escape) released during the next frame.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            Input.s_KeyUp = key;
            Input.s_KeyUpFrame = Time.frameCount + 1;
        }

        public static void SendApplicationQuit() { EngineCore.Broadcast("OnApplicationQuit", null); }
    }

    internal static partial class EngineCore
    {
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        // How far the simulated time ran ahead of the wall clock while frames were not paced.
        static double s_ClockLead;

        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_Awoken) continue;
                System.Reflection.MethodInfo m = FindMethod(b.GetType(), message, arg == null ? 0 : 1);
                if (m != null) Call(b, m, arg == null ? null : new[] { arg });
            }
        }

        internal static void Frame()
        {
            float dt = EngineHost.FrameSeconds;
            if (EngineHost.PaceToClock)
            {
                double ahead = Time.s_Unscaled + dt - s_Clock.Elapsed.TotalSeconds - s_ClockLead;
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            else
                s_ClockLead = Math.Max(s_ClockLead, Time.s_Unscaled + dt - s_Clock.Elapsed.TotalSeconds);
            Time.s_FrameCount++;
            Time.s_UnscaledDelta = dt;
            Time.s_Unscaled += dt;
            Time.s_Delta = dt * Time.timeScale;
            Time.s_Time += Time.s_Delta;

            RunPosted();
            RunSceneLoads();
            RunStarts();
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && b.m_OnEnableSent && !b.m_Destroyed) SendLifecycle(b, "Update");
            RunInvokes();
            AI.NavMeshAgent.TickAll();
            Video.VideoPlayer.TickAll();
            RunCoroutines(false);
            RunStarts();
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_Started && b.m_OnEnableSent && !b.m_Destroyed) SendLifecycle(b, "LateUpdate");
            RunCoroutines(true);
            RunDestroys();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Started || !b.m_OnEnableSent || b.m_Destroyed) continue;
                b.m_Started = true;
                object r = SendLifecycle(b, "Start");
                if (r is IEnumerator e) StartCoroutine(b, e, "Start");
            }
        }

        static void RunDestroys()
        {
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                var (obj, time) = s_DestroyQueue[i];
                if (time > Time.time) continue;
                s_DestroyQueue.RemoveAt(i--);
                DestroyNow(obj);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_Method = method };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_Owner);
                    Finish(c);
                    return;
                }
                if (c.m_Done) return;
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                c.m_Frame = Time.s_FrameCount;
                c.m_Wait = y;
                switch (y)
                {
                    case WaitForSeconds ws:
                        c.m_ResumeAt = Time.time + ws.m_Seconds;
                        return;
                    case Coroutine other:
                        if (other.m_Done) continue;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        return;
                    case IEnumerator nested:
                        c.m_Stack.Push(nested);
                        continue;
                    default:
                        return;
                }
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            c.m_Stack.Clear();
            s_Coroutines.Remove(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy) { Finish(c); continue; }
                object w = c.m_Wait;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.m_ResumeAt;
                else if (w is Coroutine other) ready = other.m_Done;
                else if (w is AsyncOperation op) ready = op.isDone;
                else ready = Time.s_FrameCount > c.m_Frame;
                if (ready) Step(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine handle, string method, bool all = false)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner != owner) continue;
                if (all || (handle != null && c == handle) || (routine != null && c.m_Routine == routine) || (method != null && c.m_Method == method))
                    Finish(c);
            }
        }

        // ---- Invoke ----
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }
        static readonly List<Invocation> s_Invokes = new List<Invocation>();

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => s_Invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (Invocation i in s_Invokes.ToArray())
            {
                if (i.time > Time.time || !s_Invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.time += i.repeat;
                else s_Invokes.Remove(i);
                if (i.owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (i.owner.m_GameObject.activeInHierarchy || i.repeat <= 0f) CallByName(i.owner, i.method, null, false);
            }
        }
    }
}

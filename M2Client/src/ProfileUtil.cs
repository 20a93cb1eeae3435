/*
 * Runs a GPU render benchmark, offers switches that hide or simplify parts of the scene for
 * performance tests, and reports memory and device figures. The benchmark runs in this order:
 * CheckRenderPerformance calls PrepareRenderPerfCheck, then MeasureRenderTime twice, then
 * FinishRenderPerfCheck. MeasureRenderTime uses RenderTestScene, DrawGlQuad and ReadPixels, and
 * all of them share the lazily created stopwatch and 1x1 readback texture in static fields. The
 * switches either change global Unity settings or change the objects FindObjectsOfType returns at
 * call time, so objects created later are not affected. The memory helpers read Profiler and
 * SystemInfo, and on Android they call Java through the cached current activity.
 */
using System.Diagnostics;
using System.Linq;
using System.Text;
using UnityEngine;



/// <summary>
/// 게임플레이에 영향을 주지 않으면서 퍼포먼스 용도로 쓸수 있는 기능들
/// ex)vysnc disable, ui visblie, character visible, effect visible 등..
/// </summary>
public static class ProfileUtil
{
    /// <summary>
    /// Shared by every RenderTestScene call and reset at the start of each. It is created in
    /// PrepareRenderPerfCheck, so the benchmark must be prepared before any measurement.
    /// </summary>
    static private System.Diagnostics.Stopwatch mStopwatch;

    /// <summary>
    /// A one-pixel target for ReadPixels. Reading into it forces the GPU to finish its queued
    /// draws, and only one pixel is copied.
    /// </summary>
    static private Texture2D mTemp1x1Tex = null;

    /// <summary>
    /// Profiling render performance
    /// </summary>
    public static int CheckRenderPerformance(RenderPerfConfig cfg = null)
    {
        // A null config falls back to the shared default settings.
        if (cfg == null)
        {
            cfg = RenderPerfConfig.Default;
        }

        // Must come first: the GL draws in MeasureRenderTime go to whatever render texture is
        // active, and this makes a temporary one of the configured size active.
        PrepareRenderPerfCheck(cfg.Width, cfg.Height);

        // 단순 렌더링 시간
        double simple = MeasureRenderTime("Simple", 
                                          Shader.Find(cfg.SimpleShaderName),
                                          cfg.SimpleShaderKeywords,
                                          cfg.SimpleShaderIteration,
                                          cfg.DrawQuadCount,
                                          cfg.SlowestTimeMs);
        // 복잡한 렌더링 시간
        double complex = MeasureRenderTime("Complex",
                                           Shader.Find(cfg.ComplexShaderName),
                                           cfg.ComplexShaderKeywords,
                                           cfg.ComplexShaderIteration,
                                           cfg.DrawQuadCount,
                                           cfg.SlowestTimeMs - simple);

        // Maps the combined time linearly from the range FastestTimeMs to SlowestTimeMs onto
        // MaxScore down to MinScore. Example: fastest 10, slowest 110, scores 0 to 100, and a time
        // of 35 give delta 25 and total 100, so (75*100 + 25*0)/100 = 75.
        double timeMs = simple + complex;
        double deltaMs = timeMs - cfg.FastestTimeMs;
        double totalMs = cfg.SlowestTimeMs - cfg.FastestTimeMs;
        double totalScore = ((totalMs - deltaMs) * cfg.MaxScore + deltaMs * cfg.MinScore) / totalMs;

        // Adding 0.5 before the int cast rounds positive scores. The clamp covers times outside
        // the fastest-to-slowest range, which would otherwise give scores above MaxScore or below
        // MinScore.
        int MaterialPerfScore = Mathf.Clamp((int)(totalScore + 0.5), cfg.MinScore, cfg.MaxScore);

        // Releases the temporary render texture set in PrepareRenderPerfCheck. The stopwatch and
        // readback texture stay cached for the next run.
        FinishRenderPerfCheck();

        return MaterialPerfScore;
    }

    /// <summary>
    /// Called once per benchmark and paired with FinishRenderPerfCheck. Nothing may change
    /// RenderTexture.active in between, because Finish releases whatever is active.
    /// </summary>
    static void PrepareRenderPerfCheck(int width, int height)
    {
        if (mStopwatch == null)
        {
            mStopwatch = new System.Diagnostics.Stopwatch();
        }
        if (mTemp1x1Tex == null)
        {
            mTemp1x1Tex = new Texture2D(1, 1, TextureFormat.ARGB32, false, false);
        }
        RenderTexture.active = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.ARGB32);
    }

    static void FinishRenderPerfCheck()
    {
        // Takes whatever is active as the texture to release, so this relies on it still being the
        // temporary from PrepareRenderPerfCheck.
        RenderTexture rt = RenderTexture.active;
        RenderTexture.active = null;
        RenderTexture.ReleaseTemporary(rt);
    }

    /// <summary>
    /// Drops the cached stopwatch and destroys the readback texture. A later PrepareRenderPerfCheck
    /// creates both again.
    /// </summary>
    static void DestroyRenderPerfCheck()
    {
        mStopwatch = null;
        if (mTemp1x1Tex != null)
        {
            GameObject.DestroyImmediate(mTemp1x1Tex);
            mTemp1x1Tex = null;
        }
    }

    /// <summary> 단순 GL을 이용한 렌더링 시간만 측정(ms가 timeoutMs초과 할 경우 조기 종료함) </summary>
    static double MeasureRenderTime(string tag, Shader shader, string[] shaderKeywords, int iteration, int numQuads, double timeoutMs)
    {
        // The complex pass gets SlowestTimeMs minus the simple pass's time. If the simple pass
        // already used up the budget, this returns 0 without drawing.
        if (timeoutMs <= 0.0) return 0.0;

        // 렌더링 시간 측정
        double elapsed = 0.0;
        Material material = new Material(shader);
        if (material != null)
        {
            // After the keywords are set, a warm-up of 10 iterations drawing one quad each runs
            // with no time limit. This keeps first-use costs out of the timed run that follows.
            material.shaderKeywords = shaderKeywords;

            // Warming
            RenderTestScene("(warm-up)", material, 10, 1, double.MaxValue);

            // Real
            elapsed = RenderTestScene(tag, material, iteration, numQuads, timeoutMs);

            // The material is created for this one measurement, so it is destroyed here rather
            // than kept.
            GameObject.DestroyImmediate(material);
        }

        return elapsed;
    }

    /// <summary>
    /// Times how long the GPU takes to finish iteration × passCount full-target clears plus
    /// numQuads quads each. It stops early once the elapsed time reaches timeoutMs, but only checks
    /// after each full iteration, so the result can overshoot by one iteration.
    /// </summary>
    static double RenderTestScene(string tag, Material material, int iteration, int numQuads, double timeoutMs = System.Double.MaxValue)
    {
        if (material == null) return 0.0;

        // The stopwatch is reused, so it is reset and started here. Earlier runs do not add to
        // this one.
        mStopwatch.Reset();
        mStopwatch.Start();
        int passCount = material.passCount;
        // Steps through every pass of the material in turn. With 2 passes and 3 iterations the
        // loop runs 6 times using passes 0,1,0,1,0,1. A material with no passes draws nothing.
        for (int i = 0, numIter = iteration * passCount; i < numIter; i++)
        {
            // Clears colour and depth each time so every iteration costs the same fill work.
            GL.Clear(true, true, Color.black);
            material.SetPass(i % passCount);
            for (int j = 0; j < numQuads; j++)
            {
                DrawGlQuad();
            }
            // Sends the queued commands to the GPU without waiting for them, so the stopwatch here
            // mostly measures time spent submitting commands.
            GL.Flush();

            // Timeout check
            var elapsed = mStopwatch.Elapsed;
            double t1 = elapsed.TotalMilliseconds;
            if (t1 >= timeoutMs)
            {
                break;
            }
        }
        // t2 is the time spent submitting work on the CPU. The GPU may still be busy at this
        // point.
        double t2 = mStopwatch.Elapsed.TotalMilliseconds;

        // The first readback waits for all queued drawing to finish, so t3 includes GPU completion
        // plus one readback. The second readback has nothing to wait for, so t4 minus t3 is the
        // cost of a readback alone.
        ReadPixels();
        double t3 = mStopwatch.Elapsed.TotalMilliseconds;
        ReadPixels();
        double t4 = mStopwatch.Elapsed.TotalMilliseconds;

        mStopwatch.Stop();

        double d1 = t4 - t3;
        // Subtracting the bare readback cost from t3 estimates when the GPU finished. The max
        // keeps the result from dropping below the CPU submission time. Example: t2=5, t3=12,
        // t4=13 gives max(11, 5) = 11 ms.
        double elapsedMs = System.Math.Max(t3 - d1, t2);
        return elapsedMs;
    }

    /// <summary>
    /// LoadOrtho maps 0..1 to the whole render target, so this quad covers every pixel. That makes
    /// the draw cost depend on the target size set in PrepareRenderPerfCheck.
    /// </summary>
    static void DrawGlQuad(float z = 0.001f)
    {
        GL.PushMatrix();
        GL.LoadOrtho();
        GL.Begin(GL.QUADS);
        GL.Vertex3(0f, 0f, z);
        GL.Vertex3(1f, 0f, z);
        GL.Vertex3(1f, 1f, z);
        GL.Vertex3(0f, 1f, z);
        GL.End();
        GL.PopMatrix();
    }

    static void ReadPixels()
    {
        mTemp1x1Tex.ReadPixels(new Rect(0, 0, 1, 1), 0, 0, false);
    }

#region memory
    /// <summary>
    /// Heap size recorded by the last PrepareHeap or CheckHeap, used as the baseline for the next
    /// difference.
    /// </summary>
    static long mHeapSize;

    /// <summary>
    /// With the Conditional attribute, calls to this method and the evaluation of their arguments
    /// are compiled out unless ENABLE_PROFILE is defined. The same holds for every method marked
    /// this way below.
    /// </summary>
    [Conditional("ENABLE_PROFILE")]
    public static void PrepareHeap()
    {
        mHeapSize = UnityEngine.Profiling.Profiler.usedHeapSizeLong;
    }

    [Conditional("ENABLE_PROFILE")]
    public static void CheckHeap(string str)
    {
        long HeapSize = UnityEngine.Profiling.Profiler.usedHeapSizeLong;

        long Diff = HeapSize - mHeapSize;

        if (Diff >= (1024 * 1024))
        {
        }

        mHeapSize = HeapSize;
    }
#endregion


#region profiling
    [Conditional("ENABLE_PROFILE")]
    public static void BeginSample(string str)
    {
    }

    [Conditional("ENABLE_PROFILE")]
    public static void EndSample()
    {
    }
#endregion

    /// <summary>
    /// Disable vertical sync
    /// </summary>
    public static void DisableVSync(bool disable)
    {
        // A vSyncCount of 0 turns off waiting for vertical blank, and 1 syncs to every blank.
        QualitySettings.vSyncCount = disable ? 0 : 1;
    }

    /// <summary>
    /// Disable time scale
    /// </summary>
    public static void DisableTimeScale(bool disable)
    {
        // A time scale of 0 freezes scaled time, such as Time.deltaTime-driven movement. Real-time
        // clocks keep running.
        Time.timeScale = disable ? 0 : 1;
    }

    /// <summary>
    /// Disable uGUI(2D)
    /// </summary>
    public static void HideUI(bool hide)
    {
        if (M2UIRoot.Instance != null)
            M2UIRoot.Instance.MainPanel.gameObject.SetActive(!hide);
    }

    /// <summary>
    /// Disable 3D uGUI
    /// </summary>
    public static void Hide3DUI(bool hide)
    {
        // Controls only the Common 3D panel.
        UIMgr.Instance.TEST_SetPanelActive(UI3DPanelType.Common, !hide);
    }

    /// <summary>
    /// Disable character rendering(모든 캐릭터 표시)
    /// </summary>
    public static void HideCharacter(bool hide)
    {
        // FindObjectsOfType returns only active loaded objects, so inactive or later-spawned
        // characters keep their current visibility.
        M2CharacterBase[] characters = Object.FindObjectsOfType<M2CharacterBase>();
        foreach (var c in characters)
        {
            c.ForceInvisible = hide;
            // ForceSetVisible is set to true whether hiding or showing, so the ForceInvisible
            // value is applied in both cases.
            c.ForceSetVisible = true;
        }
    }

    /// <summary>
    /// Disable object rendering(일부 배경 오브젝트는 파괴되므로 오류 유의)
    /// </summary>
    public static void HideObject(bool hide)
    {
        bool visible = !hide;
        MapMeshInfo[] objects = Object.FindObjectsOfType<MapMeshInfo>();
        foreach (var obj in objects)
        {
            // Only map meshes of type Object change, so other map mesh types stay visible.
            if (obj.Type == MapMeshInfo.eType.Object)
            {
                obj.SetVisible(visible);
            }
        }
    }

    /// <summary>
    /// Disable all effects
    /// </summary>
    public static void SuppressEffect(bool suppress)
    {
        bool visible = !suppress;
        Xft.XffectComponent[] xffects = Object.FindObjectsOfType<Xft.XffectComponent>();
        foreach (var xffect in xffects)
        {
            // Disables the effect components themselves rather than their GameObjects.
            xffect.enabled = visible;
        }
    }

    /// <summary>
    /// Disable preload effect ($Preload_Effect)
    /// </summary>
    public static void SuppressEffectPreload(EffectPreloadSuppresType type)
    {
    }

    /// <summary>
    /// Toggle preload effect ($XffectType.None)
    /// </summary>
    public static void SuppressXffect(XffectSuppresType type)
    {
    }

    /// <summary>
    /// Set flag Do not stopping effect when you mother ship is destroy.
    /// </summary>
    public static void SetXffectNoStop(bool nostop)
    {
    }

    /// <summary>
    /// Force active 'EffectDownScale(captions on test menu)'
    /// </summary>
    public static void EnableEffectDownScale(bool enable)
    {
    }

    /// <summary>
    /// Force active 'EffectGpuUpdate(captions on test menu)'
    /// </summary>
    public static void EnableEffectGpuUpdate(bool enable)
    {
    }

    public static void EnableScissorTest(bool enable)
    {
        // Uses the main camera. Otherwise it takes the first camera without a UICamera component,
        // and if none exists it does nothing.
        Camera targetCamera = Camera.main;
        if (targetCamera == null)
        {
            foreach (var camera in Camera.allCameras)
            {
                if (camera.GetComponent<UICamera>() == null)
                {
                    targetCamera = camera;
                    break;
                }
            }
            if (targetCamera == null)
                return;
        }

        if (enable)
        {
            // pixelRect is in pixels, so this shrinks the view to one pixel and nearly removes
            // fill cost while keeping the rest of the frame's work.
            targetCamera.pixelRect = new Rect(0, 0, 1, 1);
        }
        else
        {
            // rect is the normalised viewport, so (0,0,1,1) returns the camera to the full screen.
            targetCamera.rect = new Rect(0, 0, 1, 1);
        }
    }

    /// <summary>
    /// 사이즈 강제 변경(기본 해상도: 640x480)
    /// </summary>
    public static void EnableResolutionTest(bool enable)
    {
        // Forces 640x480 full screen. Turning it off hands the resolution back to
        // ScreenUtil.Apply.
        if (enable)
            Screen.SetResolution(640, 480, true);
        else
            ScreenUtil.Apply();
    }

    /// <summary>
    /// 간단한 셰이더로 전체 화면 렌더링(퍼포먼스 테스트용)
    /// </summary>
    public static void UseSimpleShader(SimpleShaderType type)
    {
        // The Low and Simple options cap the shader LOD at 200 and 100, so subshaders above the
        // cap are skipped. Off restores the settings by reapplying the saved options.
        switch (type)
        {
            case SimpleShaderType.Off:
                OptionData.Instance.Apply();
                break;
            case SimpleShaderType.Low:
                Shader.globalMaximumLOD = 200;
                break;
            case SimpleShaderType.Simple:
                Shader.globalMaximumLOD = 100;
                break;
        }
    }

    /// <summary>
    /// 간단한 소형 텍스처로 렌더링(퍼포먼스 테스트용)
    /// </summary>
    public static void UseSimpleTexture(bool use)
    {
    }

    /// <summary>
    /// 간단한 메시로 랜더링(퍼포먼스 테스트용)
    /// </summary>
    public static void UseSimpleMesh(bool use)
    {
    }
    public static void EnablePbs(bool enable, bool character = true, bool mapObject = true)
    {
    }

    public static void EnableCombinedParts(bool enable)
    {
        var objs = GameObject.FindObjectsOfType<M2CharacterBase>();
        foreach (var obj in objs)
        {
            // Only characters whose parts were already combined are switched.
            if (true == obj.PartsSystem.WasCombined)
                obj.EnableCombinedParts(enable);
        }
    }
#region Memory Profiling
    static AndroidJavaObject mCurrentActivity;
    /// <summary>
    /// Looks up the Unity player's current Android activity on first use and caches it. It only
    /// works on Android.
    /// </summary>
    static AndroidJavaObject CurrentActivity
    {
        get
        {
            if (mCurrentActivity == null)
            {
                var cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                mCurrentActivity = cls.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return mCurrentActivity;
        }
    }

    /// <summary> 할당된 전체 메모리 크기. mb로 표시 </summary>
    public static float GetTotalAllocatedMemory()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            var cls = new AndroidJavaClass("com.dalbeza.MemoryChecker");
            // Dividing the Java result by 1024 gives megabytes, which means that value is read as
            // kilobytes.
            return (float)(cls.CallStatic<int>("GetMemory", CurrentActivity) / 1024f);
        }
        else
        {
            var m = UnityEngine.Profiling.Profiler.GetTotalAllocatedMemoryLong();
            // Converts bytes to megabytes. For example, 268435456 bytes gives 256.
            return m / (1024f * 1024f);
        }
    }

    /// <summary> 단말이 구동할 수 있는 잔여 메모리 크기(mb) </summary>
    public static float GetAvailableMemory()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            var cls = new AndroidJavaClass("com.dalbeza.MemoryChecker");
            return (float)(cls.CallStatic<int>("GetAvailableMemorySize", CurrentActivity) / 1024f);
        }
        // Only Android reports a value. Every other platform returns 0.
        return 0f;
    }

    /// <summary> 그래픽용 메모리크기(mb) </summary>
    public static int GetTotalGraphicsMemory()
    {
        return SystemInfo.graphicsMemorySize;   // 800이면 800mb
    }

    /// <summary> 전체 메모리 크기 </summary>
    public static int GetTotalMemory()
    {
        return SystemInfo.systemMemorySize;
    }

    /// <summary> CPU 클락(MHz) </summary>
    public static int GetCpuClock()
    {
        return SystemInfo.processorFrequency;
    }

    /// <summary> CPU 코어 수 </summary>
    public static int GetProcessorCount()
    {
        return SystemInfo.processorCount;
    }

    public static GraphicQuality GetMaxGraphicsQuality()
    {
        // Both inputs come from SystemInfo: clock in MHz and graphics memory in MB.
        int cpuClock = GetCpuClock();
        int gpuMem = GetTotalGraphicsMemory();

        if (cpuClock < 1900 && gpuMem <= 512)
            return GraphicQuality.MID;
        if (cpuClock < 1900 || gpuMem <= 512)
            return GraphicQuality.MID;
        return GraphicQuality.MID;
    }
#endregion


#region Logging
    [Conditional("ENABLE_PROFILE")]
    public static void MemoryLog(string name)
    {
    }

    public static void ForceMemoryLog(string name)
    {
    }

    public static string GetForceMemoryLog(string name, bool useSharedStringBuilder = false)
    {
        StringBuilder sb = new StringBuilder();
        if (name != null)
            sb.AppendFormat("{0}\n", name);

        // Passes false to GC.GetTotalMemory, so no collection is forced first and the figure
        // includes garbage not yet collected.
        sb.AppendFormat("Total Allocated Memory(GC Alloc) : {0:0.0000} mb\n", System.GC.GetTotalMemory(false) / (1024f * 1024f));
        return sb.ToString();
    }

    /// <summary>
    /// Time 체크 구문의 시작에서 호출한다.
    /// </summary>
    public static void PrepareTimer()
    {
        // The recorded time is also the start for the next CheckTimer call, and CheckTimer does
        // nothing until this has run once.
        time = Time.realtimeSinceStartup;
    }

    public static void CheckTimer(string name)
    {
        if (0.0f < time)
        {
            float cur = Time.realtimeSinceStartup;
            // Moves the start forward so consecutive CheckTimer calls measure back-to-back
            // intervals.
            time = cur;
        }
    }
    static float time = 0.0f;
#endregion

#region Memory Assistance
    public static bool NeedAllocMemoryClear()
    {
        // Always returns false in the editor. On Android it returns true when less than 100 MB is
        // available. On other platforms it returns true when total allocated memory reaches 250
        // MB.
        if (Application.isEditor)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            var memory = GetAvailableMemory();
            if (memory < 100)
            {
                return true;
            }
        }
        else
        {
            var memory = UnityEngine.Profiling.Profiler.GetTotalAllocatedMemoryLong() / (1024.0f * 1024.0f);
            if (250f <= memory)
            {
                return true;
            }
        }
        return false;
    }
#endregion

#region Runtime Memory
    public static void LogRuntimeMemory()
    {
        long textureMemSize = 0;
        // Resources.FindObjectsOfTypeAll also finds inactive objects and loaded assets, so these
        // totals cover every texture and mesh in memory, not only those in the scene.
        Texture2D[] textures = Resources.FindObjectsOfTypeAll<Texture2D>();
        foreach (var texture in textures)
        {
            long size = UnityEngine.Profiling.Profiler.GetRuntimeMemorySizeLong(texture);
            textureMemSize += size;
        }

        long meshMemSize = 0;
        Mesh[] meshes = Resources.FindObjectsOfTypeAll<Mesh>();
        foreach (var mesh in meshes)
        {
            long size = UnityEngine.Profiling.Profiler.GetRuntimeMemorySizeLong(mesh);
            meshMemSize += size;
        }
    }

    public static void LogXffectRuntimeMemory()
    {
        // Includes inactive effects and effect assets, not just active ones.
        var xffects = Resources.FindObjectsOfTypeAll<Xft.XffectComponent>();
        LogXffectRuntimeMemory(xffects);
    }

    public static void LogXffectRuntimeMemory(Xft.XffectComponent[] xffects, bool logDetail = false)
    {
        if (xffects == null)
            return;

        long meshSize = 0;
        long poolSize = 0;

        foreach (var xffect in xffects)
        {
            // Destroyed Unity objects compare equal to null, so stale entries in the array are
            // skipped.
            if (xffect == null)
                continue;
            long size = xffect.GetMeshRuntimeMemorySize(logDetail);
            long size2 = xffect.GetVertexPoolMemorySize();
            meshSize += size;
            poolSize += size2;
        }
    }
#endregion

    /// <summary>
    /// sizeMb 크기만큼 배열을 할당한후 다시 블록을 free한다
    /// </summary>
    public static void PreallocateHeap(int sizeMb, bool log)
    {
        // One slot per kilobyte: the loop fills each slot with a 1 KB array, sizeMb × 1024 in
        // total, so roughly sizeMb megabytes are allocated. For example, sizeMb 50 gives 51200
        // arrays.
        object[] dummy = new object[1024 * sizeMb];
        for (int i = 0; i < sizeMb; ++i)
        {
            if (log)
            {
                float heapSize = UnityEngine.Profiling.Profiler.GetMonoHeapSizeLong() / (1024f * 1024f);
                float usedSize = UnityEngine.Profiling.Profiler.GetMonoUsedSizeLong() / (1024f * 1024f);
            }
            for (int j = 0; j < 1024; ++j)
            {
                dummy[i * 1024 + j] = new byte[1024];
            }
        }

        // 큰 배열을 비워준다.(하지만 heapsize가 줄지는 않음)
        dummy = null;
        // 가용 공간을 줄이려면 강제로 garbage를 수집해야 함.
        System.GC.Collect();

        if (log)
        {
            float heapSize = UnityEngine.Profiling.Profiler.GetMonoHeapSizeLong() / (1024f * 1024f);
            float usedSize = UnityEngine.Profiling.Profiler.GetMonoUsedSizeLong() / (1024f * 1024f);
        }
    }

    /// <summary> 배열 크기 계산 </summary>
    public static int GetSizeOf<T>(T[] array)
        where T : struct
    {
        // Uses the unmanaged marshalled size of T times the length, which can differ from the
        // managed size. For example, 10 Vector3 values give 10 × 12 = 120. A null array gives 0.
        return (array != null) ? array.Length * System.Runtime.InteropServices.Marshal.SizeOf(typeof(T)) : 0;
    }

    public static int GetSizeOf<T>(System.Collections.Generic.IEnumerable<T> list)
    {
        // Count() enumerates the whole sequence. T must be a type Marshal.SizeOf accepts, or the
        // call throws.
        return (list != null) ? list.Count() * System.Runtime.InteropServices.Marshal.SizeOf(typeof(T)) : 0;
    }
}

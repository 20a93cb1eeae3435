/*
 * Drives the client's patch process as a finite-state machine on a persistent Unity object, and
 * holds the data and helpers that its patch states share. Start registers the state objects (more
 * of them for patch builds) and enters the inspection state. Each state then runs coroutines on
 * this object and moves on through ChangeState. The states write the server's version and the
 * parsed main and latest patch info into these properties, and fill the reserved patch and level
 * lists. The size queries read that data. Download helpers retry failed requests behind a pause
 * dialog, and decompression runs lzip on a worker thread while a coroutine polls its progress each
 * frame.
 */
using UnityEngine;
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using SimpleJSON;
using SytaVia;


public class PatchFSMSystem : FSMSystem<PatchFSMSystem>
{
    public const float ProgressUpdatePeriod = 0.05f;
    /// <summary>
    /// Created by the load-patch-info state; ReturnToTitle disposes it and clears the reference.
    /// </summary>
    [NonSerialized] public HttpWebtoonDownloader WebtoonDownloader;

    /// <summary>
    /// Kept so OnApplicationQuit can abort a decompression that is still running.
    /// </summary>
    public Thread DecompressThread;
    /// <summary>
    /// Set by the worker thread when lzip returns and polled each frame by Co_DoDecompression; it
    /// is reset before each new thread starts.
    /// </summary>
    private bool mDecompressionCompleted = false;
    /// <summary>lzip's result of the last decompression: below 0 when the archive could not be read or written out.</summary>
    public int DecompressionResult { get; private set; }

    /// <summary>
    /// Packages to download, in order: either a single version string such as "42" for a full
    /// package, or "from-to" diff keys, optionally preceded by the built-in version.
    /// </summary>
    [NonSerialized] public List<string> ReservedPatchList = new List<string>();
    /// <summary>
    /// Names of level bundles already on disk whose file length differs from the size in the latest
    /// patch info.
    /// </summary>
    [NonSerialized] public List<string> ReservedLevelList = new List<string>();
    /// <summary>
    /// File names taken from the main patch info's verifyFileList; refreshed each time patch info
    /// loads.
    /// </summary>
    [NonSerialized] public List<string> VerifyFileList = new List<string>();

    /// <summary>
    /// A one-element array rather than an int, so lzip can write the running entry count into it
    /// from the worker thread while the coroutine reads it.
    /// </summary>
    private int[] mProgress = new int[1];

    //---------------------------------------------------------
    public JSONNode MainPatchInfo { get; set; } 
    /// <summary>
    /// Parsed patch info of the latest version; its "levels" array of names and sizes feeds
    /// GetLevelSize and the level diff.
    /// </summary>
    public JSONNode LatestPatchInfo { get; set; }

    /// <summary>
    /// The server's newest patch version, set by the prepare state or, on an internal network when
    /// it is not positive, from the main patch info index; every Highest... URL is built from it.
    /// </summary>
    public int LatestVersion { get; set; }

    //---------------------------------------------------------

    public bool IsPatchFileDownloaded { get; set;}
    /// <summary>
    /// Shared gate for the error and retry coroutines: set while a dialog is open and cleared by
    /// the dialog's button callback, so the waiting loops spin one frame at a time until the user
    /// answers.
    /// </summary>
    public bool Paused { get; set; }

    public string HighestMainPatchInfoUrl
    {
        get { return string.Format("{0}/MainPatchInfo/MainPatchInfo@{1}.bin", PatchConfig.PlatformUrl, LatestVersion); }
    }

    public string HighestPatchInfoUrl
    {
        get { return SubPatchInfoUrl(LatestVersion.ToString()); }
    }

    public string SubPatchInfoUrl(string version)
    {
        // The version serves as both folder and file name, so "42" gives
        // "{PlatformUrl}/42/42.bin".
        return string.Format("{0}/{1}/{2}.bin", PatchConfig.PlatformUrl, version, version);
    }

    public string HighestLevelBundleUrl
    {
        get { return string.Format("{0}/{1}/Level/", PatchConfig.PlatformUrl, LatestVersion); }
    }

    //-------------------------------------------------------------------

    void Awake()
    {
        // Keeps the machine alive across scene loads; it goes away only through an explicit
        // Destroy, as in ReturnToTitle or the prepare state.
        UnityEngine.Object.DontDestroyOnLoad(gameObject);

        // Ensures the persistent patch folder exists before any state writes into it.
        if (!Directory.Exists(ResourceMgr.PersistentPatchPath))
        {
            Directory.CreateDirectory(ResourceMgr.PersistentPatchPath);
        }
    }

    //-------------------------------------------------------------------

    void Start()
    {
        Application.targetFrameRate = 0;
        TimeMgr.Instance.InitTimeMgr();
        Paused = false;

        // Non-patch builds register only inspection, preparation and the version-too-low state,
        // because the prepare state never sends them into the download path.
        if (PatchConfig.IsPatchVersion)
        {
            AddState(new PatchSubInspectCheck());
            AddState(new PatchSubPreparePatch());
            AddState(new PatchSubLoadPatchInfo());
            AddState(new PatchSubCleanPatchFolder());
            AddState(new PatchSubDownloadPatch());
            AddState(new PatchSubVerifyPatch(true));
            AddState(new PatchSubVerifyPatch(false));
            AddState(new PatchSubAppVersionLower());
            AddState(new PatchSubPatchEnd());
        }
        else
        {
            AddState(new PatchSubInspectCheck());
            AddState(new PatchSubPreparePatch());
            AddState(new PatchSubAppVersionLower());
        }
        
        // Every run starts at the inspection state.
        ChangeState(PatchState.INSPECT_CHECK);
    }

    void OnApplicationQuit()
    {
        // Aborts a running decompression so the worker thread does not outlive the application.
        if (DecompressThread != null)
        {
            DecompressThread.Abort();
        }
        DecompressThread = null;
    }

    //-------------------------------------------------------------------

    public void ChangeState(PatchState state)
    {
        base.ChangeState((int)state);
    }

    /// <summary>
    /// Shows the generic download-failed dialog and waits for the user's button. It then shows the
    /// reconnecting screen for three seconds and re-enters nextState; the callers pass their own
    /// state, so the failed step is retried.
    /// </summary>
    public IEnumerator Co_ErrorProcess(PatchState nextState)
    {
        Paused = true;
        UILoading.ShowDialog(M2Util.OutputString(M2StrID.UPDATE_FILE_DOWNLOAD_FAILD), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                        PriorityType.DIALOG_PRIORITY,
                        delegate (GameObject obj)
                        {
                            Paused = false;
                        }, null);
        while (Paused)
        {
            yield return null;
        }
        UILoading.ShowReconnecting();
        yield return new WaitForSeconds(3f); 
        UILoading.ShowConnecting();
        ChangeState(nextState);
    }

    /// <summary>
    /// Same flow as the overload above, but the dialog text comes from the server's error code,
    /// which the prepare state uses for maintenance.
    /// </summary>
    public IEnumerator Co_ErrorProcess(SytaVia.ContentsErrorCode erroCode, PatchState nextState)
    {
        Paused = true;
        UILoading.ShowDialog(M2Util.OuputShareErrorString(erroCode), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                        PriorityType.DIALOG_PRIORITY,
                        delegate (GameObject obj)
                        {
                            Paused = false;
                        }, null);
        while (Paused)
        {
            yield return null;
        }
        UILoading.ShowReconnecting();
        yield return new WaitForSeconds(3f);
        UILoading.ShowConnecting();
        ChangeState(nextState);
    }

    //-------------------------------------------------------------------

    public IEnumerator Co_DoDecompression(string targetPath, string destPath)
    {
        // A missing archive ends the coroutine at once, and DecompressionResult keeps its previous
        // value.
        if (!File.Exists(targetPath))
            yield break;

        string[] paths = new string[] { targetPath, destPath };

        // The archive's entry count is the progress denominator, kept at least 1 so the ratio
        // stays finite.
        int totalWork = Mathf.Max(1, lzip.getTotalFiles(targetPath, null));
        mDecompressionCompleted = false;
        // Both paths travel in one array because a parameterized thread start passes a single
        // object.
        DecompressThread = new Thread(DecompressFunc);
        DecompressThread.Priority = System.Threading.ThreadPriority.Highest;
        DecompressThread.Start(paths);

        GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CDN_START_DECOMPRES);

        // Polls every frame; with 12 entries of which 3 are extracted, the bar shows 3 / 12 =
        // 0.25, clamped to at most 1.
        while (!mDecompressionCompleted)
        {
            UILoading.UpdateDecompressProgress(Mathf.Clamp01((float)mProgress[0] / (float)totalWork));
            yield return null;
        }

        // Forces a full bar at the end, whatever the last counter value was.
        UILoading.UpdateDecompressProgress(1.0f);

        GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CDN_END_DECOMPRES);
    }

    public void DecompressFunc(object paths)
    {
        string[] arg = paths as string[];

        // The completion flag is set whether decompression succeeded or not; the caller checks
        // DecompressionResult.
        DecompressionResult = lzip.decompress_File(arg[0], arg[1], mProgress, null);
        mDecompressionCompleted = true;
    }

    /// <summary>
    /// Returns how many bytes of a version's full package are still missing, by comparing its
    /// compressSize with any partial zip in the temp folder. For a compressSize of 1000 and an
    /// 800-byte file it returns 200; with no file it returns 1000.
    /// </summary>
    public int GetDownloadedSize(string version)
    {
        string fileName = string.Format("{0}{1}.zip", ResourceMgr.TempDownloadPath, version);
        int compressedSize = MainPatchInfo[version]["compressSize"].AsInt;
        if (File.Exists(fileName))
        {
            FileInfo info = new FileInfo(fileName);
            int existFileSize = (int)info.Length;
            if (existFileSize == compressedSize)
            {
                return 0;
            }
            return compressedSize - existFileSize;
        }
        return compressedSize;
    }

    public int GetLevelSize(string fileName)
    {
        // Linear search of the latest patch info's level list by name; an unknown name gives 0.
        JSONArray levelGroupArray = LatestPatchInfo["levels"].AsArray;
        for(int i = 0 ; i < levelGroupArray.Count ; i++)
        {
            if (levelGroupArray[i]["name"] == fileName)
            {
                return levelGroupArray[i]["size"].AsInt;
            }
        }
        return 0;
    }

    public int GetUncompressedSize(string version)
    {
        return MainPatchInfo[version]["uncompressSize"].AsInt;
    }

    /// <summary>
    /// Repeats the text download until it succeeds, waiting one second after each failure. After
    /// four failures in a row it shows the download-failed dialog, waits for the user, and then
    /// starts a new count of four.
    /// </summary>
    public IEnumerator Co_DownloadSmallFile(HttpTextDownloader downloader)
    {
        int tryCount = 0;
        do
        {
            yield return downloader.Co_Start();
            if (!downloader.Successed)
            {
                yield return new WaitForSeconds(1f);
                if (++tryCount > 3)
                {
                    tryCount = 0;
                    Paused = true;
                    UILoading.ShowDialog(M2Util.OutputString(M2StrID.UPDATE_FILE_DOWNLOAD_FAILD), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                        PriorityType.DIALOG_PRIORITY,
                        delegate (GameObject obj)
                        {
                            Paused = false;
                        }, null);
                    while (Paused)
                    {
                        yield return null;
                    }
                }
            }
        } while (!downloader.Successed);
    }

    /// <summary>
    /// Retries a large download until it reports SUCCESS, handling each error code differently.
    /// FILE_NOT_FOUND and NOT_ENOUGH_STORAGE end the coroutine without success, so callers must
    /// read CurrentErrorCode afterwards.
    /// </summary>
    public IEnumerator Co_DownloadLargeFile(BaseHttpDownloader downloader)
    {
        int tryCount = 0;
        do
        {
            yield return downloader.Co_Start();
            switch (downloader.CurrentErrorCode)
            {
                // Transient errors get the same one-second wait and four-failure dialog as in
                // Co_DownloadSmallFile.
                case BaseHttpDownloader.ErrorCode.TIME_OUT:
                case BaseHttpDownloader.ErrorCode.FAILED:
                    yield return new WaitForSeconds(1f);
                    if (++tryCount > 3)
                    {
                        tryCount = 0;
                        Paused = true;
                        UILoading.ShowDialog(M2Util.OutputString(M2StrID.UPDATE_FILE_DOWNLOAD_FAILD), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                            PriorityType.DIALOG_PRIORITY,
                            delegate (GameObject obj)
                            {
                                Paused = false;
                            }, null);
                        while (Paused)
                        {
                            yield return null;
                        }
                    }
                    break;
                // A damaged file is reported and then deleted, so the next attempt does not reuse
                // it.
                case BaseHttpDownloader.ErrorCode.FILE_INVALID:
                    Paused = true;
                    UILoading.ShowDialog(M2Util.OutputString(M2StrID.DIALOG_PATCH_FILES_DAMAGED), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                            PriorityType.DIALOG_PRIORITY,
                            delegate (GameObject obj)
                            {
                                Paused = false;
                            }, null);
                    while (Paused)
                    {
                        yield return null;
                    }
                    while (true)
                    {
                        // Deletion is retried every frame until it stops throwing.
                        try
                        {
                            if (File.Exists(downloader.StoragePath))
                            {
                                File.Delete(downloader.StoragePath);
                            }
                            break;
                        }
                        catch (Exception)
                        {

                        }
                        yield return null;
                    }
                    break;
                case BaseHttpDownloader.ErrorCode.FILE_NOT_FOUND:
                case BaseHttpDownloader.ErrorCode.NOT_ENOUGH_STORAGE:
                    yield break;
            }
        } while (downloader.CurrentErrorCode != BaseHttpDownloader.ErrorCode.SUCCESS);
    }

    /// <summary>
    /// Probes the patch server with TryConnect (argument 20000) and calls UpdateCheck once a probe
    /// succeeds. TryConnect is called directly rather than yielded, so each attempt blocks within
    /// one frame.
    /// </summary>
    public IEnumerator Co_Connect(HttpPatchDownloader downloader)
    {
        int tryCount = 0;
        do
        {
            downloader.TryConnect(20000);
            // Unlike Co_DownloadLargeFile, FILE_NOT_FOUND counts as a retryable failure here; any
            // code not listed loops again at once, without a wait.
            switch (downloader.CurrentErrorCode)
            {
                case BaseHttpDownloader.ErrorCode.TIME_OUT:
                case BaseHttpDownloader.ErrorCode.FAILED:
                case BaseHttpDownloader.ErrorCode.FILE_NOT_FOUND:
                    yield return new WaitForSeconds(1f);
                    if (++tryCount > 3)
                    {
                        tryCount = 0;
                        Paused = true;
                        UILoading.ShowDialog(M2Util.OutputString(M2StrID.UPDATE_FILE_DOWNLOAD_FAILD), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                            PriorityType.DIALOG_PRIORITY,
                            delegate (GameObject obj)
                            {
                                Paused = false;
                            }, null);
                        while (Paused)
                        {
                            yield return null;
                        }
                    }
                    break;

                case BaseHttpDownloader.ErrorCode.SUCCESS:
                    break;
            }
        } while (downloader.CurrentErrorCode != BaseHttpDownloader.ErrorCode.SUCCESS);

        downloader.UpdateCheck();
    }

    //-------------------------------------------------------------------

    public static int GetHighestMainPatchInfoVersion(string contents)
    {
        string pattern = @"@([0-9]+)";
        Regex regex = new Regex(pattern);
        MatchCollection matches = regex.Matches(contents);
        List<int> versionList = new List<int>();
        foreach (Match match in matches)
        {
            string value = match.Value;
            // Drops the leading "@" from the match so that only the digits are parsed.
            string strVersion = value.Remove(0, 1);
            versionList.Add(int.Parse(strVersion));
        }
        int highestVersion = 1;
        for (int i = 0; i < versionList.Count; i++)
        {
            if (versionList[i] > highestVersion)
            {
                highestVersion = versionList[i];
            }
        }
        return highestVersion;
    }

    /// <summary>
    /// Sizes above 1 GiB print in GB. Sizes above a tenth of a MiB print in MB, so 204800 bytes
    /// (2048000 &gt; 1048576) prints "0.2MB". Smaller sizes print in KB, so 51200 bytes prints
    /// "50.0KB".
    /// </summary>
    public string ConvertFileSize(long size)
    {
        if (size > 1024 * 1024 * 1024)
        {
            return string.Format("{0:F1}GB", (size / (1024.0f * 1024 * 1024)));
        }
        else if (size * 10 > 1024 * 1024)
        {
            return string.Format("{0:F1}MB", (size / (1024.0f * 1024)));
        }
        else
        {
            return string.Format("{0:F1}KB", (size / 1024.0f));
        }
    }

    //-------------------------------------------------------------------

    public JSONNode JsonParse(string aJSON)
    {
        // Malformed text yields an empty JSONNode instead of an exception, so later lookups run
        // against an empty tree.
        try
        {
            return JSON.Parse(aJSON);
        }
        catch(Exception)
        {
            return new JSONNode();
        }
    }

    //-------------------------------------------------------------------

    public void ReturnToTitle()
    {
        // Stops every coroutine on this object first, so that no state resumes while the game
        // returns to the title. It then releases the webtoon downloader and destroys the machine
        // itself.
        StopAllCoroutines();
        if (WebtoonDownloader != null)
        {
            WebtoonDownloader.Dispose();
            WebtoonDownloader = null;
        }
        Paused = false;
        GameManager.Instance.SimpleReturnToTitle();
        UnityEngine.Object.Destroy(gameObject);
    }
}

/*
 * Defines the first states of the patch machine; each starts a coroutine on the machine from
 * OnEnter and finishes by choosing the next state. Inspection reads the maintenance and
 * minimum-version notice. Preparation asks the info server for the latest patch version and server
 * URLs. Loading fetches the main and latest patch info and decides between a light verify, a chain
 * of diff packages and a full download. A full download passes through the clean state, which
 * wipes the persistent patch folder and reserves only the latest version. The states pass results
 * through the machine's version, patch info and reserved lists, and through PatchConfig.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using SimpleJSON;
using SytaVia;


/// <summary>
/// When the SDK enables it, downloads the inspection notice, then either stops the player with a
/// dialog or hands over to PREPARE_PATCH.
/// </summary>
public class PatchSubInspectCheck : FSMState<PatchFSMSystem>
{
    public override int GetStateID() { return (int)PatchState.INSPECT_CHECK; }

    /// <summary>
    /// Separate from the machine's Paused; cleared only by this state's dialog callbacks.
    /// </summary>
    public bool Paused { get; set; }
    //------------------------------------------------------
    public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
    {
        fsm.StartCoroutine(Co_InspectProcess(fsm));
    }

    //------------------------------------------------------

    public IEnumerator Co_InspectProcess(PatchFSMSystem fsm)
    {
        // With the inspect loader disabled by the SDK, the notice is not fetched at all.
        if (!SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_INSPECT_LOADER))
        {
            fsm.ChangeState(PatchState.PREPARE_PATCH);
            yield break;
        }


        HttpTextDownloader downloader = new HttpTextDownloader(PatchConfig.InspectUrl(SDKBinderManager.Instance.MarketType));

        while (!downloader.Successed)
        {
            yield return downloader.Co_Start();
            if (downloader.Successed)
            {
                InspectMessage.LoadInspectMessageXml(downloader.Text);
                // During maintenance the only way onward is back to the title; afterwards the
                // coroutine ends, since the loop exits once the download has succeeded.
                if (InspectMessage.InspectFlag)
                {
                    Paused = true;
                    UILoading.ShowDialog(InspectMessage.Message, DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    delegate(GameObject obj)
                    {
                        GameManager.Instance.SimpleReturnToTitle();
                        Paused = false;
                    }, null);
                }
                else if (InspectMessage.MinVersion.ParseInt() > AppConfig.IntRevision)
                {
                    // Reached when the notice's minimum version exceeds the app's revision, e.g.
                    // 120 against 115; the button opens the update URL and returns to the title.
                    Paused = true;
                    UILoading.ShowDialog(M2Util.OutputString(M2StrID.DIALOG_APP_VERSION_LOWER), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    delegate(GameObject obj)
                    {
                        Application.OpenURL(InspectMessage.UpdateURL);
                        GameManager.Instance.ReturnToTitle();
                        Paused = false;
                    }, null);
                }
                else
                {
                    fsm.ChangeState(PatchState.PREPARE_PATCH);
                    yield break;
                }

                while (Paused)
                {
                    yield return null;
                }
            }
            else
            {
                Paused = true;
                UILoading.ShowDialog(M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    delegate(GameObject obj)
                    {
                        // On failure the whole state is entered again, which starts a new
                        // coroutine; the old one ends once Paused clears.
                        fsm.ChangeState(PatchState.INSPECT_CHECK);
                        Paused = false;
                    }, null);
                while (Paused)
                {
                    yield return null;
                }
                yield break;
            }
            
        }
    }

    public override void OnUpdate(PatchFSMSystem fsm)
    {

    }

    //------------------------------------------------------
    public override void OnLateUpdate(PatchFSMSystem fsm)
    {
    }
    //------------------------------------------------------

    public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
    {

    }
}

/// <summary>
/// Asks the info server for patch info, stores the latest version and server URLs in the machine
/// and in PatchConfig, then picks the next state.
/// </summary>
public class PatchSubPreparePatch : FSMState<PatchFSMSystem>
{
    public override int GetStateID() { return (int)PatchState.PREPARE_PATCH; }

    //------------------------------------------------------
    public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
    {
        fsm.StartCoroutine(Co_PreparePatch(fsm));
    }

    //------------------------------------------------------
    public override void OnUpdate(PatchFSMSystem fsm)
    {
    }

    //------------------------------------------------------
    public override void OnLateUpdate(PatchFSMSystem fsm)
    {
    }
    //------------------------------------------------------

    public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
    {
    }
    //------------------------------------------------------

    IEnumerator Co_PreparePatch(PatchFSMSystem fsm)
    {
        yield return InfoServerHelper.InfoServerRequestAsync(InfoServerReqType.PatchInfo);

        // No response, and any error other than maintenance, both retry this state after the
        // generic dialog.
        if (InfoServerHelper.PatchInfo == null)
        {
            yield return fsm.Co_ErrorProcess(PatchState.PREPARE_PATCH);
            yield break;
        }

        if (InfoServerHelper.PatchInfo.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            if (InfoServerHelper.PatchInfo.ErrorCode == ContentsErrorCode.IS_MAINTENANCE)
            {
                yield return fsm.Co_ErrorProcess(InfoServerHelper.PatchInfo.ErrorCode, PatchState.PREPARE_PATCH);
            }
            else
            {
                yield return fsm.Co_ErrorProcess(PatchState.PREPARE_PATCH);
            }
            yield break;
        }

        fsm.LatestVersion = InfoServerHelper.PatchInfo.PatchVersion;
        if (InfoServerHelper.PatchInfo.ApprovalChecked)
            PatchConfig.InfoServerUrl = InfoServerHelper.PatchInfo.ApprovalUrl;
        // The CDN address arrives encrypted and is decrypted before it replaces the patch server
        // URL; an empty value keeps the current URL.
        if (!string.IsNullOrEmpty(InfoServerHelper.PatchInfo.CDN))
            PatchConfig.PatchServerUrl = SharedMethod.AESDecrypt128(InfoServerHelper.PatchInfo.CDN, SharedMethod.NewKey);

        // Must come after LatestVersion is set, because HighestLevelBundleUrl is built from it.
        PatchConfig.LevelBundleUrl = fsm.HighestLevelBundleUrl;

        // An app below the server's minimum revision goes to the version-too-low state even in
        // patch builds; builds without patching otherwise end here by destroying the machine.
        if (AppConfig.IntRevision < InfoServerHelper.PatchInfo.MinRevision)
        {
            fsm.ChangeState(PatchState.APP_VERSION_LOWER);
        }
        else if (PatchConfig.IsPatchVersion)
        {
            fsm.ChangeState(PatchState.LOAD_PATCH_INFO);
        }
        else
            UnityEngine.Object.Destroy(fsm.gameObject);
    }
}

//------------------------------------------------------

public class PatchSubLoadPatchInfo : FSMState<PatchFSMSystem>
{
    /// <summary>
    /// Loads the main and latest patch info and decides how local data is brought up to
    /// LatestVersion.
    /// </summary>
    public override int GetStateID() { return (int)PatchState.LOAD_PATCH_INFO; }

    //------------------------------------------------------
    public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
    {
        UILoading.ShowConnecting();
        fsm.StartCoroutine(Co_LoadPatchInfo(fsm));
    }

    //------------------------------------------------------
    public override void OnUpdate(PatchFSMSystem fsm)
    {
        
    }

    //------------------------------------------------------
    public override void OnLateUpdate(PatchFSMSystem fsm)
    {
    }
    //------------------------------------------------------

    public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
    {
    }
    //------------------------------------------------------

    IEnumerator Co_LoadPatchInfo(PatchFSMSystem fsm)
    {
        // MainPatchInfoUrl을 다운로드 해서 LatestVersion 을 확인한다.
        if(!PatchConfig.IsExternalNetwork && fsm.LatestVersion <= 0)
        {
            // On an internal network with no version from the info server, reads the version index
            // instead and takes the highest "@number" it lists.
            HttpTextDownloader downloader = new HttpTextDownloader(PatchConfig.MainPatchInfoUrl);
            yield return fsm.Co_DownloadSmallFile(downloader);
            fsm.LatestVersion = PatchFSMSystem.GetHighestMainPatchInfoVersion(downloader.Text);
        }
        // latest version에 해당하는 main patch info를 가진다.
        HttpTextDownloader mainPatchInfoDownloader = new HttpTextDownloader(fsm.HighestMainPatchInfoUrl);
        // latest version에 해당하는 patch info를 가진다.
        HttpTextDownloader patchInfoDownloader = new HttpTextDownloader(fsm.HighestPatchInfoUrl);

        // Reports through the loading UI's download and decompress progress callbacks.
        fsm.WebtoonDownloader = new HttpWebtoonDownloader(PatchConfig.WebtoonUrl, ResourceMgr.WebtoonDownloadPath, UILoading.UpdateDownloadProgress, UILoading.UpdateDecompressProgress);

        // Both downloads retry until they succeed, so the parse below always has downloaded text,
        // though that text may be malformed.
        yield return fsm.Co_DownloadSmallFile(mainPatchInfoDownloader);
        yield return fsm.Co_DownloadSmallFile(patchInfoDownloader);

        fsm.MainPatchInfo = fsm.JsonParse(mainPatchInfoDownloader.Text);
        fsm.LatestPatchInfo = fsm.JsonParse(patchInfoDownloader.Text);
        LoadMainPatchInfo(fsm);
        
    }
    //------------------------------------------------------
    private void LoadMainPatchInfo(PatchFSMSystem fsm)
    {
        // Cleared first so that loading patch info again does not duplicate names.
        fsm.VerifyFileList.Clear();
        foreach (JSONNode node in fsm.MainPatchInfo["verifyFileList"].AsArray)
        {
            fsm.VerifyFileList.Add(node["name"]);
        }

        
        // Checks run in order. A newer built-in package that the server also names as latest means
        // a full download, and an equal version only needs verifying. A local version above the
        // server's starts over. Version 0 depends on the built-in package and any partial full
        // zip, and anything else is a diff update. The clean state reserves only LatestVersion's
        // full package.
        if (CheckFullBuiltInPatchCondition(fsm))
        {
            fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
        }
        else if (PatchConfig.CurrentPatchVersion == fsm.LatestVersion)
        {
            fsm.ChangeState(PatchState.LIGHT_VERIFY_PATCH);
        }
        else if (PatchConfig.CurrentPatchVersion > fsm.LatestVersion)
        {
            fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
        }
        else if (PatchConfig.CurrentPatchVersion == 0)
        {
            if (PatchConfig.HasBuiltInPatch)
            {
                MakeDiffPatchList(fsm);
            }
            else
            {
                string fileName = string.Format("{0}{1}.zip", ResourceMgr.TempDownloadPath, fsm.LatestVersion);
                // A zip for the latest version already in the temp folder is resumed directly,
                // skipping the folder wipe.
                if (File.Exists(fileName))
                {
                    fsm.ReservedPatchList.Clear();
                    fsm.ReservedPatchList.Add(fsm.LatestVersion.ToString());
                    fsm.ChangeState(PatchState.DOWNLOAD_PATCH);
                }
                else
                {
                    fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
                }
            }
        }
        else
        {
            MakeDiffPatchList(fsm);
        }
    }

    /// <summary>
    /// For example, current version 3, built-in 5 and server latest 5 give true, so the built-in
    /// package is applied as a full update; a server latest of 6 gives false.
    /// </summary>
    private bool CheckFullBuiltInPatchCondition(PatchFSMSystem fsm)
    {
        if (PatchConfig.HasBuiltInPatch &&          // 1) builtin 패치 적용했는가.
            PatchConfig.CurrentPatchVersion < PatchConfig.BuiltInPatchVersion &&    // 2) 현재 패치버전보다 빌트인이 상위에 있는가
            fsm.LatestVersion == PatchConfig.BuiltInPatchVersion)   // 3) 서버최신버전이 빌트인과 버젼이 같은가.
        {
            return true;
        }
        return false;
    }
    //------------------------------------------------------

    private void MakeDiffPatchList(PatchFSMSystem fsm)
    {
        // Builds a chain of diff packages from the local version up to LatestVersion. It falls
        // back to a full download when a hop is missing or when the chain costs more than the full
        // package.
        List<string> reservedPatchList = new List<string>();
        int totalDiffSize = 0;
        int cachedPatchVersion = PatchConfig.CurrentPatchVersion;
        // A fresh install with a built-in package starts the chain from the built-in version,
        // which is reserved first as a plain version entry.
        if (PatchConfig.HasBuiltInPatch && cachedPatchVersion == 0)
        {
            cachedPatchVersion = PatchConfig.BuiltInPatchVersion;
            reservedPatchList.Add(cachedPatchVersion.ToString());
        }

        for (int ver = cachedPatchVersion; ver < fsm.LatestVersion; )
        {
            JSONNode patchInfo = fsm.MainPatchInfo[ver.ToString()];
            
            int nextVersion = -1;
            // Takes the furthest hop that does not pass LatestVersion: for version 10 with next
            // [11, 12, 15] and latest 14, it picks 12 and reserves "10-12". No usable hop leaves
            // -1.
            foreach(JSONNode node in patchInfo["next"].AsArray)
            {
                int nodeIndex = node.AsInt;
                if (nodeIndex <= fsm.LatestVersion)
                    nextVersion = Mathf.Max(nextVersion, nodeIndex);
            }
            
            string listKey = string.Format("{0}-{1}", ver, nextVersion);
            // When the entry for this key reads as empty, there is no diff package for the hop, so
            // the full download is used.
            if (string.IsNullOrEmpty(fsm.MainPatchInfo[listKey].ToString()))
            {
                fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
                return;
            }
            reservedPatchList.Add(listKey);
            totalDiffSize += fsm.MainPatchInfo[listKey]["compressSize"].AsInt;
            // Checked after the key lookup, so a missing hop ends in the same full download either
            // way.
            if (nextVersion < 0)
            {
                fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
                return;
            }
            ver = nextVersion;
        }

        int fullsize = fsm.MainPatchInfo[fsm.LatestVersion.ToString()]["compressSize"].AsInt;
        // Compares the chain with the full package: diffs of 30 and 40 against a full size of 60
        // give 70 > 60, so the full download is chosen.
        if (totalDiffSize > fullsize)
        {
            // 패치파일 합계가 전체 다운로드 용량보다 큰 경우.
            fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
        }
        else
        {
            // The machine's reserved list is replaced only when the diff path is chosen.
            fsm.ReservedPatchList.Clear();
            for (int i = 0; i < reservedPatchList.Count; i++)
            {
                fsm.ReservedPatchList.Add(reservedPatchList[i]);
            }
            LoadDiffLevelList(fsm);
            fsm.ChangeState(PatchState.DOWNLOAD_PATCH);
        }
    }

    /// <summary>
    /// Only bundles already on disk are checked. One whose name matches a level entry but whose
    /// length differs from that entry's size is reserved for download; absent bundles are not
    /// added.
    /// </summary>
    private void LoadDiffLevelList(PatchFSMSystem fsm)
    {
        fsm.ReservedLevelList.Clear();
        JSONArray levelGroupArray = fsm.LatestPatchInfo["levels"].AsArray;
        // An empty level list leaves the reserved levels empty without reading the level folder.
        if (levelGroupArray.Count <= 0)
            return;

        string[] levelBundles = Directory.GetFiles(ResourceMgr.PersistentPatchLevelPath);
        for (int i = 0; i < levelBundles.Length; ++i)
        {
            string fileName = Path.GetFileName(levelBundles[i]);
            for (int j = 0; j < levelGroupArray.Count; ++j)
            {
                if (fileName == levelGroupArray[j]["name"])
                {
                    FileInfo info = new FileInfo(levelBundles[i]);
                    if (info.Length != levelGroupArray[j]["size"].AsInt)
                    {
                        fsm.ReservedLevelList.Add(fileName);
                    }
                }
            }
        }
    }
}

//------------------------------------------------------

public class PatchSubCleanPatchFolder : FSMState<PatchFSMSystem>
{
    /// <summary>
    /// Resets the local patch version, reserves the latest full package and wipes the persistent
    /// patch folder, then moves to DOWNLOAD_PATCH.
    /// </summary>
    public override int GetStateID() { return (int)PatchState.CLEAN_PATCH_FOLDER; }

    //------------------------------------------------------
    public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
    {
        // Version and revision are reset before deleting, so the recorded version already reads 0
        // if the wipe fails part-way.
        PatchConfig.CurrentPatchVersion = 0;
        PatchConfig.PatchRevision = 0;

        fsm.ReservedPatchList.Clear();
        fsm.ReservedPatchList.Add(fsm.LatestVersion.ToString());

        try
        {
            if (Directory.Exists(ResourceMgr.PersistentPatchPath))
            {
                Directory.Delete(ResourceMgr.PersistentPatchPath, true);
            }

            // Recreated so the download state finds the folder in place.
            if (!Directory.Exists(ResourceMgr.PersistentPatchPath))
            {
                Directory.CreateDirectory(ResourceMgr.PersistentPatchPath);
            }
        }
        catch (Exception)
        {
            // Failure to delete or create the folder shows the patch error dialog, then re-enters
            // this state to retry.
            fsm.StartCoroutine(fsm.Co_ErrorProcess(PatchState.CLEAN_PATCH_FOLDER));
            return;
        }
        
        fsm.ChangeState(PatchState.DOWNLOAD_PATCH);
    }

    //------------------------------------------------------
    public override void OnUpdate(PatchFSMSystem fsm)
    {
    }

    //------------------------------------------------------
    public override void OnLateUpdate(PatchFSMSystem fsm)
    {
    }
    //------------------------------------------------------

    public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
    {
    }
    //------------------------------------------------------
}

/*
 * Patch download state. It sizes the reserved patch archives, the level files and a cached large
 * file, then checks free storage against the download size plus the unpacked size. It may ask the
 * user to confirm before downloading everything. Each archive is then unpacked into the persistent
 * patch folder, its listed files are removed, and the current patch version moves forward. The
 * state machine supplies the sizes, downloads and decompression, and its Paused flag lets a dialog
 * callback release a waiting loop. Success clears the temp folder and goes to light verification.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PatchSubDownloadPatch : FSMState<PatchFSMSystem>
{
	/// <summary>
	/// Info JSON for one archive, replaced for each archive in the unpack loop and read for its
	/// removeFiles list.
	/// </summary>
	private SimpleJSON.JSONNode mPatchInfo = null;
		
	public PatchSubDownloadPatch()
	{
	}
	
	public override int GetStateID()
	{
		return (int)PatchState.DOWNLOAD_PATCH;
	}
	
	public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
	{
		// Downloaders and the archive paths below write into this folder, so it must exist before
		// the coroutine starts.
		if(System.IO.Directory.Exists(ResourceMgr.TempDownloadPath) == false)
			System.IO.Directory.CreateDirectory(ResourceMgr.TempDownloadPath);
		
		fsm.StartCoroutine(Co_UpdatePatch(fsm, prevState));
	}
	
	public override void OnUpdate(PatchFSMSystem fsm)
	{
	}
	
	public override void OnLateUpdate(PatchFSMSystem fsm)
	{
	}
	
	public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
	{
	}
	
	private IEnumerator Co_UpdatePatch(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
	{
		long downloadSize = 0;
		long uncompressedSize = 0;
		List<BaseHttpDownloader> downloadList = new List<BaseHttpDownloader>();
		
		// downloadSize counts bytes still to fetch; the cached large file's content length is
		// always part of it.
		downloadSize += fsm.WebtoonDownloader.CachedContentLength;
		
		bool isBuiltInDownload = false;
		
		for (int i = 0; i < fsm.ReservedPatchList.Count; ++i)
		{
			string patchName = fsm.ReservedPatchList[i];
			
			// Only a patch with a positive size here gets a downloader; every reserved patch still
			// adds its unpacked size below.
			int downloadedSize = fsm.GetDownloadedSize(patchName);
			if (downloadedSize > 0)
			{
				if (PatchConfig.HasBuiltInPatch)
				{
					int builtInPatchVersion = PatchConfig.BuiltInPatchVersion;
					// The built-in patch is matched by its version as text, so BuiltInPatchVersion
					// 7 matches the name "7". Its bytes are not added to downloadSize, and
					// continue skips the shared unpacked-size add so it is counted once.
					if (builtInPatchVersion.ToString() == patchName)
					{
						isBuiltInDownload = true;
						string builtInPath = string.Format("{0}{1}.zip", ResourceMgr.TempDownloadPath, patchName);
						downloadList.Add(new BuiltInPatchDownloader(builtInPath));
						uncompressedSize += fsm.GetUncompressedSize(patchName);
						continue;
					}
				}

				downloadSize += downloadedSize;
				
				string url = string.Format("{0}/{1}/{2}.zip", PatchConfig.PlatformUrl, patchName, patchName);
				string destPath = string.Format("{0}/{1}.zip", ResourceMgr.TempDownloadPath, patchName);
				downloadList.Add(new HttpPatchDownloader(url, destPath, UILoading.UpdateDownloadProgress));
			}
			
			uncompressedSize += fsm.GetUncompressedSize(patchName);
		}
		
		// Level files add only to downloadSize and nothing to uncompressedSize.
		for (int i = 0; i < fsm.ReservedLevelList.Count; ++i)
		{
			int levelSize = fsm.GetLevelSize(fsm.ReservedLevelList[i]);
			if (levelSize > 0)
			{
				downloadSize += levelSize;
			}
		}
		
		// Archives and their unpacked contents are on disk together, so the check uses the sum.
		// For example, 40 MB to download plus 100 MB unpacked needs 140 MB free.
		long totalPatchSize = downloadSize + uncompressedSize;
		
		// 저장 용량 체크
		long availableStorageSize = GFileUtility.GetAvailableStorageSize(ResourceMgr.PersistentPatchPath);
		if (availableStorageSize < totalPatchSize)
		{
			fsm.Paused = true;
			UILoading.ShowDialog(M2Util.OutputStringFormat(M2StrID.NOT_ENOUGH_DEVICE_PATCH_STORAGE, fsm.ConvertFileSize(availableStorageSize), fsm.ConvertFileSize(totalPatchSize)), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
			(obj) =>
			{
				fsm.Paused = false;
			}, null);

			// The coroutine idles until the dialog callback clears Paused, then leaves for the
			// title.
			while (fsm.Paused)
				yield return null;
			
			fsm.ReturnToTitle();
			yield break;
		}
		
		// 다운로드 하기
		if (downloadSize > 0 || isBuiltInDownload)
		{
			// Megabytes with one decimal, so 5,242,880 bytes gives "5.0".
			string totalMBSize = string.Format("{0:F1}", downloadSize / 1024f / 1024f);
			
			string message = string.Empty;
			// Mobile data gets a charge warning; Wi-Fi and any other reachability get the plain
			// size message.
			switch (Application.internetReachability)
			{
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				message = M2Util.OutputStringFormat(M2StrID.PATCH_DOWNLOAD_DATA_CHARGE_WARNING, totalMBSize);
				break;
			case NetworkReachability.ReachableViaLocalAreaNetwork:
			default:
				message = M2Util.OutputStringFormat(M2StrID.UPDATE_DOWNLOAD_SIZE, totalMBSize);
				break;
			}
			
			// Confirmation is skipped when this state re-entered itself after running out of
			// storage, and when only the built-in patch has to be copied.
			if (prevState.GetStateID () != (int)PatchState.DOWNLOAD_PATCH && downloadSize > 0) {	
				bool start = false;
				UILoading.ShowDialog(message, DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, 
					(obj) => {
						start = true;
					}, 
					(obj) => {
						fsm.ReturnToTitle();
					});
				
				while (start == false)
					yield return null;
			}
			
			UILoading.UpdateDownloadProgress(0, 0);
			yield return null;
			
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CDN_START_DOWNLOAD, null);
			
			// The large file is retried until it finishes with error code NONE, with no limit on
			// attempts.
			if (fsm.WebtoonDownloader.CachedContentLength > 0)
			{
				do
				{
					yield return fsm.Co_DownloadLargeFile(fsm.WebtoonDownloader);
				}
				while (fsm.WebtoonDownloader.CurrentErrorCode != BaseHttpDownloader.ErrorCode.NONE);
			}
			
			// 웹툰 로딩창 띄우기
			UILoading.ShowWebtoon(true);
			
			for (int i = 0; i < fsm.ReservedLevelList.Count; ++i)
			{
				string fileName = fsm.ReservedLevelList[i];
				
				string url = PatchConfig.LevelBundleUrl + fileName;
				string storagePath = ResourceMgr.PersistentPatchLevelPath + fileName;
				
				HttpLevelDownloader downloader = new HttpLevelDownloader(url, storagePath, UILoading.UpdateDownloadProgress);
				yield return fsm.Co_DownloadLargeFile(downloader);
			}
			
			// A missing file sends the flow to clean the patch folder. Running out of storage
			// re-enters this state, which then skips the confirmation dialog.
			for (int i = 0; i < downloadList.Count; ++i)
			{
				BaseHttpDownloader downloader = downloadList[i];
				yield return fsm.Co_DownloadLargeFile(downloader);
				
				switch (downloader.CurrentErrorCode)
				{
				case BaseHttpDownloader.ErrorCode.FILE_NOT_FOUND:
					fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
					yield break;
				case BaseHttpDownloader.ErrorCode.NOT_ENOUGH_STORAGE:
					fsm.ChangeState(PatchState.DOWNLOAD_PATCH);
					yield break;
				}
			}
			
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CDN_END_DOWNLOAD, null);
		}
		
		// 내부 스토리지 용량 체크
		
		availableStorageSize = GFileUtility.GetAvailableStorageSize(ResourceMgr.PersistentPatchPath);
		// The archives are already on disk here, so only the unpacked size must still fit.
		if (availableStorageSize < uncompressedSize)
		{
			fsm.Paused = true;
			UILoading.ShowDialog(M2Util.OutputStringFormat(M2StrID.NOT_ENOUGH_DEVICE_PATCH_STORAGE, fsm.ConvertFileSize(availableStorageSize), fsm.ConvertFileSize(uncompressedSize)), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
			delegate(GameObject obj)
			{
				fsm.Paused = false;
			}, null);
			
			while (fsm.Paused)
				yield return null;
			
			fsm.ReturnToTitle();
			yield break;
		}
		
		// 웹툰 로딩창 띄우기
		UILoading.ShowWebtoon(true);
		
		// 패치 스토리지에 압축 풀기
		for (int i = 0; i < fsm.ReservedPatchList.Count; ++i)
		{
			string version = fsm.ReservedPatchList[i];

			string tempPath = ResourceMgr.TempDownloadPath + version + ".zip";
			// A reserved version with no archive in the temp folder is skipped.
			if (System.IO.File.Exists(tempPath) == false)
				continue;

			HttpTextDownloader downloader = new HttpTextDownloader(fsm.SubPatchInfoUrl(version), "GET", null);
			yield return fsm.Co_DownloadSmallFile(downloader);
			mPatchInfo = fsm.JsonParse(downloader.Text);

			// An empty info response retries the same version, because i-- cancels the loop
			// increment; there is no retry limit.
			if (mPatchInfo.Count <= 0)
			{
				i--;
				continue;
			}
			
			yield return fsm.Co_DoDecompression(tempPath, ResourceMgr.PersistentPatchPath);
			// A damaged archive or a failed write: the archive is deleted, as a damaged download is,
			// and the download step is retried after the error dialog.
			if (fsm.DecompressionResult < 0)
			{
				System.IO.File.Delete(tempPath);
				fsm.StartCoroutine(fsm.Co_ErrorProcess(PatchState.DOWNLOAD_PATCH));
				yield break;
			}

			// Paths in removeFiles are relative to the persistent patch folder, and any that no
			// longer exist are ignored.
			foreach(SimpleJSON.JSONNode node in mPatchInfo["removeFiles"].AsArray)
			{
				string removeFile = ResourceMgr.PersistentPatchPath + node["name"].Value;
				if (System.IO.File.Exists(removeFile))
					System.IO.File.Delete(removeFile);
			}

			// The part after the last hyphen becomes the current version, so "12-15" sets 15, and
			// a name with no hyphen is parsed whole.
			string[] versions = version.Split('-');
			PatchConfig.CurrentPatchVersion = int.Parse(versions[versions.Length - 1]);
		}
		
		// 임시 폴더 삭제하기
		if (System.IO.Directory.Exists(ResourceMgr.TempDownloadPath))
			System.IO.Directory.Delete(ResourceMgr.TempDownloadPath, true);
		
		// 검증 과정으로 넘어가기
		fsm.ChangeState(PatchState.LIGHT_VERIFY_PATCH);
	}
}

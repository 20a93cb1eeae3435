/*
 * Patch verification state, built in a light or a full mode. It loads the latest patch info if it
 * is missing, then checks each listed file in the persistent patch folder for existence and size.
 * A file is also hashed with MD5 in full mode or when the state machine's VerifyFileList names it.
 * Any mismatch sends the machine to clean the patch folder, and a clean pass moves to PATCH_END.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

public class PatchSubVerifyPatch : FSMState<PatchFSMSystem>
{
	/// <summary>
	/// True makes every file MD5-checked and makes the state report FULL_VERIFY_PATCH as its ID.
	/// </summary>
	private bool fullVerify;
	
	public PatchSubVerifyPatch(bool fullVerify)
	{
		this.fullVerify = fullVerify;
	}

	public override int GetStateID()
	{
		return fullVerify ? (int)PatchState.FULL_VERIFY_PATCH : (int)PatchState.LIGHT_VERIFY_PATCH;
	}
	
	public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
	{
		// PATCH_END reads this flag to clear loaded resources and reload fonts.
		if (prevState.GetStateID() == (int)PatchState.DOWNLOAD_PATCH)
			fsm.IsPatchFileDownloaded = true;
		
		fsm.StartCoroutine(Co_VerifyPatch(fsm));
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
	
	private IEnumerator Co_VerifyPatch(PatchFSMSystem fsm)
	{
		UILoading.ShowVerify();
		yield return null;

		if (fsm.LatestPatchInfo == null)
		{
			HttpTextDownloader downloader = new HttpTextDownloader(fsm.HighestPatchInfoUrl, "GET", null);
			yield return fsm.Co_DownloadSmallFile(downloader);

			fsm.LatestPatchInfo = SimpleJSON.JSON.Parse(downloader.Text);
		}
		
		yield return null;

		int currentWork = 0;
		int totalWork = fsm.LatestPatchInfo["files"].AsArray.Count;
		
		var startTime = Time.realtimeSinceStartup;

		foreach (SimpleJSON.JSONNode fileInfoJson in fsm.LatestPatchInfo["files"].AsArray)
		{
			string filename = (string)fileInfoJson["name"];
			string path = ResourceMgr.PersistentPatchPath + filename;

			// Existence and size are checked for every listed file, even in light mode, because
			// they are cheap compared with hashing.
			if (System.IO.File.Exists(path) == false)
			{
				Debug.LogError("File is not exist, re patching");
				fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
				yield break;
			}

			System.IO.FileInfo info = new System.IO.FileInfo(path);
			if (info.Length != fileInfoJson["size"].AsInt)
			{
				Debug.LogError("File size is not valid, re patching");
				fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
				yield break;
			}
			info = null;
			
			if (fullVerify || fsm.VerifyFileList.Contains(filename))
			{
				byte[] buffer = System.IO.File.ReadAllBytes(path);
				string md5 = ComputeMD5Hash(buffer);
				if (md5.Equals(fileInfoJson["md5"].Value) == false)
				{
					Debug.LogError("File md5 is not valid, re patching");
					fsm.ChangeState(PatchState.CLEAN_PATCH_FOLDER);
					yield break;
				}
			}
		
			currentWork++;
			var diffTime = Time.realtimeSinceStartup - startTime; 
			// A frame is yielded only after more than 50 ms of work, so many small files can be
			// checked within a few frames while progress still updates.
			if (diffTime > 0.05f)
			{
				startTime = Time.realtimeSinceStartup;

				UILoading.UpdateVerifyProgress((float)currentWork / totalWork);
				yield return null;
			}
		}

		// Final progress report after the loop, since the throttled updates may have skipped the
		// last files.
		UILoading.UpdateVerifyProgress((float)currentWork / totalWork);
		yield return null;

		fsm.ChangeState(PatchState.PATCH_END);
	}
	
	private string ComputeMD5Hash(byte[] buffer)
	{
		StringBuilder sb = new StringBuilder();

		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] hash = md5.ComputeHash(buffer);
		md5.Clear();
		foreach (byte value in hash)
		{
			// Uppercase two-digit hex per byte, 32 characters in all, compared case-sensitively
			// with the JSON md5 value.
			sb.Append(value.ToString("X2"));
		}

		return sb.ToString();
	}

}

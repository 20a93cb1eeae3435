/*
 * Builds one file from up to 100 numbered chunks, BuiltInPatch/0.bin to BuiltInPatch/99.bin, read
 * in order from the streaming assets path and appended to StoragePath. TryConnect only opens the
 * output file, and Co_Start does the work; Start does nothing. A failed chunk or a lack of space
 * stops the coroutine with an error code, and ProcessException's call to Dispose closes the file.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public class BuiltInPatchDownloader : BaseHttpDownloader
{
    private FileStream mFileStream;

    public BuiltInPatchDownloader(string storagePath)
    {
        StoragePath = storagePath;
    }

    public override string Start()
    {
        return null;
    }

    public override bool TryConnect(int timeout = 20 * 1000)
    {
        try
        {
            // FileMode.Create truncates any existing file, so each run rebuilds the output from
            // the first chunk.
            mFileStream = new FileStream(StoragePath, FileMode.Create, FileAccess.Write);
        }
        catch (Exception ex)
        {
            ProcessException(ex);
            return false;
        }

        return true;
    }

    public override IEnumerator Co_Start()
    {
        CurrentErrorCode = ErrorCode.SUCCESS;

        if (!TryConnect())
        {
            yield break;
        }

        for (int i = 0; i < 100; ++i)
        {
            Url = GFileUtility.GetStreamingAssetsPath(string.Format("BuiltInPatch/{0}.bin", i));

            using (WWW www = new WWW(Url))
            {
                float startTime = Time.realtimeSinceStartup;

                // A frame is yielded only after 0.05 seconds have passed; in between, isDone is
                // polled without yielding. Progress is reported as chunk i + 1 of 100 plus that
                // chunk's own fraction.
                while (!www.isDone)
                {
                    float diffTime = Time.realtimeSinceStartup - startTime;
                    if (diffTime > 0.05f)
                    {
                        startTime = Time.realtimeSinceStartup;

                        UILoading.UpdateLoadingResourcesProgress(i + 1, 100, www.progress);

                        yield return null;
                    }
                }

                UILoading.UpdateLoadingResourcesProgress(i + 1, 100, www.progress);
                yield return null;

                if (www.error != null)
                {
                    ProcessException(null);
                    yield break;
                }

                // The space check compares this chunk's length with the free space at the
                // temporary download path, not the whole patch.
                if (!GFileUtility.IsStorableFileSize(ResourceMgr.TempDownloadPath, www.bytes.Length))
                {
                    ProcessException(null, ErrorCode.NOT_ENOUGH_STORAGE);
                    yield break;
                }

                mFileStream.Write(www.bytes, 0, www.bytes.Length);
            }//~using (WWW www = new WWW(Url))

            // Frees memory held by the finished chunk before the next one is loaded.
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }//~for

        Dispose();
    }
    
    public override void Dispose()
    {
        if (mFileStream != null)
        {
            mFileStream.Close();
            mFileStream.Dispose();
            mFileStream = null;
        }
    }
}

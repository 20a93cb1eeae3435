/*
 * Coroutine downloaders that stream a URL into StoragePath, reporting progress in kilobytes
 * through a callback. HttpPatchDownloader resumes a partly written file when the server honours
 * the Range request, and HttpLevelDownloader adds nothing to it. HttpWebtoonDownloader always
 * downloads its archive from scratch, then extracts it on a worker thread while the coroutine
 * reports extraction progress. It then records a time stamp in temp.txt and deletes the archive.
 * Its UpdateCheck compares that stamp with the server's Last-Modified time to decide whether a
 * download is needed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using System.IO;

public class HttpPatchDownloader : BaseHttpDownloader
{
    protected FileStream mFileStream;
    /// <summary>
    /// Called with (current KB, total KB) and may be null. It is cleared after the final report, so
    /// it is not called again once the loop ends.
    /// </summary>
    protected Action<int, int> mProgressChanged;
    protected long mExistFileLength;

    public HttpPatchDownloader(string url, string storagePath, Action<int, int> progressChanged)
    {
        Url = url;
        StoragePath = storagePath;
        mProgressChanged = progressChanged;
    }

    /// <summary>
    /// The base version reports no update; HttpWebtoonDownloader overrides it.
    /// </summary>
    public virtual bool UpdateCheck() { return false; }

    public override bool TryConnect(int timeout = 20 * 1000)
    {
        CurrentErrorCode = ErrorCode.SUCCESS;

        mExistFileLength = 0;
        if (File.Exists(StoragePath))
        {
            FileInfo fileInfo = new FileInfo(StoragePath);
            mExistFileLength = fileInfo.Length;
        }

        try
        {
            mRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
            mRequest.KeepAlive = false;
            // Asks for the bytes past what is already on disk; the file itself is opened later in
            // Co_Start, once the response status is known.
            mRequest.AddRange((int)mExistFileLength);
            mRequest.Timeout = timeout;
            mRequest.ReadWriteTimeout = timeout;

            mResponse = (HttpWebResponse)mRequest.GetResponse();
            mResponseStream = mResponse.GetResponseStream();
        }
        catch (WebException ex)
        {
            ProcessWebException(ex);
        }
        catch (Exception ex)
        {
            ProcessException(ex);
        }

        return CurrentErrorCode == ErrorCode.SUCCESS;
    }

    public override string Start()
    {
        return null;
    }

    public override IEnumerator Co_Start()
    {
        if (!TryConnect())
        {
            yield break;
        }
        
        //设置本地文件
        string folderPath = Path.GetDirectoryName(StoragePath);
        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        // Appending is done only when the server sent a 206 partial reply. Any other reply carries
        // the whole resource, so the file is recreated and the existing length reset to 0.
        if (mExistFileLength > 0 && mResponse.StatusCode == HttpStatusCode.PartialContent)
        {
            mFileStream = new FileStream(StoragePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
        }
        else
        {
            mExistFileLength = 0;
            mFileStream = new FileStream(StoragePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        }

        // Checks the length still to come, which for a resumed download is only the remaining
        // part.
        if (!GFileUtility.IsStorableFileSize(ResourceMgr.PersistentDataPath, mResponse.ContentLength))
        {
            ProcessException(null, ErrorCode.NOT_ENOUGH_STORAGE);
            yield break;
        }

        int bufferSize = 1024 * 1024; //1M
        long targetFullLen = 0;
        long downloadedLen = 0;
        long totalDownloadedLen = 0;
        int currentKb = 0;

        if (mResponse.ContentLength > 0)//多下一个大小为0的数据包会报异常
        {
            // For example, 4 MiB on disk and a 6 MiB partial reply give targetFullLen 10 MiB, so
            // totalKb is 10240 and currentKb starts at 4096.
            targetFullLen = mExistFileLength + mResponse.ContentLength;
            totalDownloadedLen = mExistFileLength;
            currentKb = (int)(totalDownloadedLen >> 10);
            int totalKb = (int)(targetFullLen >> 10);
            int bytesRead = 0;
            byte[] downBuffer = new byte[bufferSize];

            float startTime = Time.realtimeSinceStartup;

            while (true)
            {
                // step1: 读取
                try
                {
                    bytesRead = mResponseStream.Read(downBuffer, 0, downBuffer.Length);
                    if (bytesRead <= 0)
                    {
                        long totalContentLen = mResponse.ContentLength;
                        // downloadedLen holds only this session's bytes, which matches
                        // ContentLength, the remaining size in a partial reply.
                        if (downloadedLen < totalContentLen) //数据不完整
                        {
                            ProcessException(null);
                            yield break;
                        }
                        else if (downloadedLen > totalContentLen) //数据错误
                        {
                            ProcessException(null, ErrorCode.FILE_INVALID);
                            yield break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ProcessException(ex);
                    yield break;
                }

                // step2: 保存
                try
                {
                    mFileStream.Write(downBuffer, 0, bytesRead);
                    downloadedLen += bytesRead;
                    totalDownloadedLen += bytesRead;
                    currentKb = (int)(totalDownloadedLen >> 10);
                }
                catch (Exception ex)
                {
                    ProcessException(ex);
                    yield break;
                }

                // step3: 回调刷新进度
                float diffTime = Time.realtimeSinceStartup - startTime;
                // Progress is reported, and a frame yielded, at most once per 0.05 seconds of real
                // time; between those, reads continue within the same frame.
                if (diffTime > 0.05f)
                {
                    startTime = Time.realtimeSinceStartup;
                    if (mProgressChanged != null)
                    {
                        mProgressChanged(currentKb, totalKb);
                    }
                    yield return null;
                }
            }

            if (mProgressChanged != null)
            {
                mProgressChanged(currentKb, totalKb);
                mProgressChanged = null;
            }

            yield return null;
        }//~if (mResponse.ContentLength > 0)

        // Reached after a full transfer, or when ContentLength is 0 or unknown (-1) and no data
        // was read. Clearing CachedContentLength means a later UpdateCheck returns true only if a
        // newer server time sets it again.
        CachedContentLength = 0;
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

        if (mResponseStream != null)
        {
            mResponseStream.Close();
            mResponseStream.Dispose();
            mResponseStream = null;
        }

        if (mResponse != null)
        {
            mResponse.Close();
            mResponse = null;
        }

        if (mRequest != null)
        {
            mRequest.Abort();
            mRequest = null;
        }
    }

    public override IEnumerator Co_Decompress() { yield break; }
}

public class HttpLevelDownloader : HttpPatchDownloader
{
    public HttpLevelDownloader(string url, string storagePath, Action<int, int> progressChanged)
        : base(url, storagePath, progressChanged)
    { }
}

public class HttpWebtoonDownloader : HttpPatchDownloader
{
    protected Action<float> mDecompressProgressChanged;
    protected bool mDecompressCompleted;
    protected int mDecompressResult;
    /// <summary>
    /// A one-element array that the extraction call fills with progress from the worker thread;
    /// Co_Decompress reads element 0 each frame.
    /// </summary>
    protected int[] mProgress = new int[1];
    

    public HttpWebtoonDownloader(string url, string storagePath, Action<int, int> downloadProgressChanged, Action<float> decompressProgressChanged)
        :base(url, storagePath, downloadProgressChanged)
    {
        mDecompressProgressChanged = decompressProgressChanged;
    }

    /// <summary>
    /// Deleting any existing archive makes the inherited range request start at 0, so the archive
    /// is never resumed.
    /// </summary>
    public override bool TryConnect(int timeout = 20 * 1000)
    {
        if(File.Exists(StoragePath))
        {
            File.Delete(StoragePath);
        }
        return base.TryConnect(timeout);
    }
    public override IEnumerator Co_Start()
    {
        // Yielding the inner enumerator runs the whole download as a nested coroutine before the
        // error check.
        yield return base.Co_Start();//继续下载
        if (CurrentErrorCode != ErrorCode.SUCCESS)
        {
            yield break;
        }
        yield return null;

        yield return Co_Decompress();//解压缩
    }
    public override IEnumerator Co_Decompress()
    {
        int totalWork = lzip.getTotalFiles(StoragePath, null) - 1;
        // Extraction runs on a separate thread so frames keep updating. The coroutine polls
        // mDecompressCompleted, which DecompressFunc sets after the call returns, and passes the
        // current progress to the callback once per frame.
        System.Threading.Thread decompressThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DecompressFunc));
        decompressThread.Priority = System.Threading.ThreadPriority.Highest;
        decompressThread.Start(StoragePath);
        while (!mDecompressCompleted)
        {
            mDecompressProgressChanged((float)mProgress[0]);
            yield return null;
        }
        mDecompressProgressChanged = null;

        // Only a successful extraction is recorded, so the next check downloads a damaged archive again.
        if (mDecompressResult >= 0)
        {
            WriteLastModifiedTime();
        }

        if (File.Exists(StoragePath))
        {
            File.Delete(StoragePath);//解压完数据包后，删除数据包
        }
    }

    void DecompressFunc(object destZipPath)
    {
        string folderPath = Path.GetDirectoryName((string)destZipPath);
        // Extracts into the archive's own folder. The result is kept so that Co_Decompress can
        // tell success (zero or more) from failure.
        mDecompressResult = lzip.decompress_File((string)destZipPath, folderPath, mProgress, null);
        mDecompressCompleted=true;
    }


    /// <summary>
    /// Reads mResponse, so TryConnect must run first; it then disposes the connection, so Co_Start
    /// has to connect again. If there is no stamp, or the stamp is older than the server's
    /// Last-Modified time, the archive's folder is deleted with all its contents and recreated. The
    /// response length is then stored in CachedContentLength, and that value decides the result.
    /// </summary>
    public override bool UpdateCheck()
    {
        DateTime oldTime = GetLastModifiedTime();
        if (oldTime == DateTime.MinValue || oldTime < mResponse.LastModified)//删除目录，重新创建
        {
            //清空文件夹
            string folderPath = Path.GetDirectoryName(StoragePath);
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath,true);
            }
            Directory.CreateDirectory(folderPath);
            CachedContentLength = mResponse.ContentLength;
        }
        Dispose();

        if (CachedContentLength > 0)
        {
            return true;
        }
        return false;
    }



    private DateTime GetLastModifiedTime()
    {
        // The stamp is text written by DateTime.ToString and read back with DateTime.Parse, both
        // using the current culture. A missing file yields DateTime.MinValue, which UpdateCheck
        // treats as needing a download.
        string tempFile = ResourceMgr.WebtoonFolderPath+"temp.txt";
        if (File.Exists(tempFile))
        {
            string str = File.ReadAllText(tempFile);
            return DateTime.Parse(str);
        }
        else
        { 
            return DateTime.MinValue;
        }
    }
    private void WriteLastModifiedTime()
    {
        FileInfo fileInfo = new FileInfo(StoragePath);
        // Stores the archive file's creation time; this runs before the archive is deleted.
        File.WriteAllText(ResourceMgr.WebtoonFolderPath+"temp.txt", fileInfo.CreationTime.ToString());
    }
}

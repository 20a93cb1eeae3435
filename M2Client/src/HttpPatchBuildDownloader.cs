/*
 * Downloads a URL into StoragePath synchronously and resumes from whatever part of the file is
 * already on disk. TryConnect opens the file for append or create and asks the server for the
 * remaining bytes with a Range header. If the server does not answer with a partial response, it
 * starts again with a fresh file. Start then copies the body to the file in 1 MiB reads and checks
 * the byte count; it always returns null, so callers read CurrentErrorCode. Co_Start does nothing.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;

public class HttpPatchBuildDownloader : BaseHttpDownloader
{
    private Stream mStream;
    private FileStream mFileStream;
    private long mExistFileLength;

    public HttpPatchBuildDownloader(string url, string storagePath)
    {
        Url = url;
        StoragePath = storagePath;
    }

    public override bool TryConnect(int timeout = 20 * 1000)
    {
        CurrentErrorCode = ErrorCode.SUCCESS;

        mExistFileLength = 0;
        if (File.Exists(StoragePath))
        {
            FileInfo fileInfo = new FileInfo(StoragePath);
            mExistFileLength = fileInfo.Length;
        }

        // The file is opened outside the try, so an IO error here reaches the caller instead of
        // setting CurrentErrorCode.
        if (mExistFileLength > 0)
        {
            mFileStream = new FileStream(StoragePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
        }
        else
        {
            mFileStream = new FileStream(StoragePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        }

        try
        {
            mRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
            mRequest.KeepAlive = false;
            // Requests bytes from the current file length to the end; with a length of 0 this asks
            // for the whole resource.
            mRequest.AddRange((int)mExistFileLength);
            mRequest.Timeout = timeout;
            mRequest.ReadWriteTimeout = timeout;

            mResponse = (HttpWebResponse)mRequest.GetResponse();
            mStream = mResponse.GetResponseStream();

            // A server that ignores the range sends the whole resource with a status other than
            // 206, so the partial file is truncated and counting restarts at 0. For example, 300
            // bytes on disk and a 200 reply means those 300 bytes are discarded.
            if (mExistFileLength > 0 && mResponse.StatusCode != HttpStatusCode.PartialContent)
            {
                mFileStream.Close();
                mFileStream = new FileStream(StoragePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                mExistFileLength = 0;
            }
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
        if (!TryConnect())
        {
            return null;
        }

        int bufferSize = 1024 * 1024; //1M
        long targetFullLen = 0;
        long downloadedLen = 0;
        long totalDownloadedLen = 0;

        // With a known positive length, targetFullLen is the bytes already on disk plus those
        // still to come, e.g. 300 + 700 = 1000. When ContentLength is 0 or unknown (-1), nothing
        // is read and the file is left as opened.
        if (mResponse.ContentLength > 0)//多下一个大小为0的数据包会报异常
        {
            targetFullLen = mExistFileLength + mResponse.ContentLength;

            totalDownloadedLen = mExistFileLength;
            // Shifting right by 10 divides by 1024, turning bytes into whole kilobytes.
            int currentKb = (int)(totalDownloadedLen >> 10);
            int totalKb = (int)(targetFullLen >> 10);

            int bytesRead = 0;
            byte[] downBuffer = new byte[bufferSize];

            while (true)
            {
                // step1: 读取
                try
                {
                    bytesRead = mStream.Read(downBuffer, 0, downBuffer.Length);
                    // At end of stream, downloadedLen counts only the bytes received in this call.
                    // It is compared with ContentLength, which for a partial reply is the
                    // remaining length, not the full file size.
                    if (bytesRead <= 0)
                    {
                        long totalContentLen = mResponse.ContentLength;
                        if (downloadedLen < totalContentLen) //数据不完整
                        {
                            ProcessException(null);
                            return null;
                        }
                        else if (downloadedLen > totalContentLen) //数据错误
                        {
                            ProcessException(null, ErrorCode.FILE_INVALID);
                            return null;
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
                    return null;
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
                    return null;
                }
            } //~while
        }//~if (mResponse.ContentLength > 0)
        
        // Reached on success or when there was no body; every failure path has already been
        // disposed by ProcessException.
        Dispose();

        return null;
    }

    public override IEnumerator Co_Start()
    {
        yield break;
    }

    public override void Dispose()
    {
        if (mFileStream != null)
        {
            mFileStream.Close();
            mFileStream.Dispose();
            mFileStream = null;
        }

        if (mStream != null)
        {
            mStream.Close();
            mStream.Dispose();
            mStream = null;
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
}

/*
 * Holds the state and error handling shared by the downloaders, which report their outcome through
 * CurrentErrorCode rather than by throwing. A subclass's Start or Co_Start normally calls
 * TryConnect first, which fills mRequest, mResponse and mResponseStream. A failure at any step
 * goes through ProcessWebException or ProcessException, which set the code and then call the
 * subclass's Dispose to release whatever was opened.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;

public abstract class BaseHttpDownloader
{
    public enum ErrorCode
    {
        SUCCESS = 0,
        FAILED = 1,
        FILE_INVALID = 2,
        EXCEPTION = 3,
        TIME_OUT = 4,
        FILE_NOT_FOUND = 5,
        NOT_ENOUGH_STORAGE = 6,
        NONE = -1,
    }

    public string Url { get; set; }
    public string StoragePath { get; set; }

    public ErrorCode CurrentErrorCode { get; protected set; }
    public string Text { get; protected set; }

    public long CachedContentLength { get; protected set; }

    protected HttpWebRequest mRequest;
    protected HttpWebResponse mResponse;
    protected Stream mResponseStream;

    public virtual bool Successed { get; protected set; }
    /// <summary>
    /// True while a response is held; the subclass Dispose methods set mResponse to null, so this
    /// turns false after cleanup.
    /// </summary>
    public virtual bool Connected { get { return (mResponse != null); } }

    public virtual bool TryConnect(int timeout = 20 * 1000)
    {
        // Resetting first means the returned result reflects only this attempt.
        CurrentErrorCode = ErrorCode.SUCCESS;

        try
        {
            mRequest = (HttpWebRequest)WebRequest.Create(Url);
            mRequest.KeepAlive = false;
            // Both limits are in milliseconds, so the default 20 * 1000 allows 20 seconds for the
            // connect and for each read or write.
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

    public abstract string Start(); 
    public abstract IEnumerator Co_Start();
    public virtual IEnumerator Co_Decompress() { yield break; }


    public abstract void Dispose();

    protected void ProcessException(Exception ex)
    {
        ProcessException(ex, ErrorCode.FAILED);
    }

    protected void ProcessException(Exception ex, ErrorCode errorCode)
    {
        if (ex != null)
        {
        }

        CurrentErrorCode = errorCode;
        Dispose();
    }

    protected void ProcessWebException(WebException ex)
    {
        // A timeout maps to TIME_OUT, an HTTP 404 or 403 maps to FILE_NOT_FOUND, and any other
        // HTTP status or failure maps to FAILED. For ProtocolError the exception carries the
        // server's response, which is closed once its status has been read.
        if (ex.Status == WebExceptionStatus.Timeout)
        {
            CurrentErrorCode = ErrorCode.TIME_OUT;
        }
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
            HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
            if (errorResponse.StatusCode == HttpStatusCode.NotFound || errorResponse.StatusCode == HttpStatusCode.Forbidden)
            {
                CurrentErrorCode = ErrorCode.FILE_NOT_FOUND;
            }
            else
            {
                CurrentErrorCode = ErrorCode.FAILED;
            }
            errorResponse.Close();
        }
        else
        {
            CurrentErrorCode = ErrorCode.FAILED;
        }

        // Runs after the code is set, so the subclass releases its streams and request whatever
        // the cause.
        Dispose();
    }
}

/*
 * Fetches a text response over HTTP GET or POST and keeps it in Text, either blocking in Start or
 * spread over frames in Co_Start. The constructor decides the method once: GET puts the form data
 * in the URL's query string, while any other method sends the same encoded pairs as the request
 * body. TryConnect sends the request and opens the response. Both transfer paths buffer the body
 * in a MemoryStream, check its length, decode it into Text and then dispose everything.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;

public class HttpTextDownloader : BaseHttpDownloader
{
    private Stream mRequestStream;
    private MemoryStream mMemStream;

    private string mMethod;
    private Dictionary<string, string> mSendData;

    public HttpTextDownloader(string url, string method = "GET", Dictionary<string, string> sendData = null) 
    {
        mMethod = method;
        mSendData = sendData;

        // The comparison is case-sensitive, so "get" takes the POST path. For GET the query is
        // appended even when empty, giving a URL that ends in "?".
        if (method == "GET")
        {
            Url = string.Format("{0}?{1}", url, ConvertGetData(sendData));
        }
        else
        {
            Url = url;
        }
    }

    public override bool Successed
    {
        // Besides a success code, the body must be non-empty and must not be the literal text
        // null.
        get { return (CurrentErrorCode == ErrorCode.SUCCESS) && !string.IsNullOrEmpty(Text) && (Text != "null"); }
    }

    public override bool TryConnect(int timeout = 20 * 1000)
    {
        CurrentErrorCode = ErrorCode.SUCCESS;

        try
        {
            if (mMethod == "GET")
            {
                InitGetRequest(timeout);
            }
            else
            {
                InitPostRequest(timeout);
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

    private void InitGetRequest(int timeout)
    {
        mRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
        mRequest.KeepAlive = false;
        mRequest.Timeout = timeout;
        mRequest.ReadWriteTimeout = timeout;

        mRequest.Method = mMethod;
        mRequest.ContentType = "text/xml";


        mResponse = (HttpWebResponse)mRequest.GetResponse();

        mResponseStream = mResponse.GetResponseStream();

        mMemStream = new MemoryStream();
    }

    private void InitPostRequest(int timeout)
    {
        mRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
        mRequest.KeepAlive = false;
        mRequest.Timeout = timeout;
        mRequest.ReadWriteTimeout = timeout;

        mRequest.Method = mMethod;
        mRequest.ContentType = "application/x-www-form-urlencoded";

        byte[] Data = ConvertPostData(mSendData);

        // ContentLength is set before the request stream is opened. The stream is closed before
        // GetResponse, so the body is complete when the response is requested.
        mRequest.ContentLength = Data.Length;
        mRequestStream = mRequest.GetRequestStream();
        mRequestStream.Write(Data, 0, Data.Length);
        mRequestStream.Close();

        mResponse = (HttpWebResponse)mRequest.GetResponse();

        mResponseStream = mResponse.GetResponseStream();

        mMemStream = new MemoryStream();
    }

    public static string ConvertGetData(Dictionary<string, string> sendData)
    {
        if (sendData == null)
        {
            return string.Empty;
        }

        int i = 0;
        // Count * 10 is only an initial capacity; the builder grows as needed.
        StringBuilder stringBuilder = new StringBuilder(sendData.Count * 10);
        foreach (KeyValuePair<string, string> Kvp in sendData)
        {
            if (i++ > 0)
            {
                stringBuilder.Append("&");
            }
            // Keys and values are percent-encoded and a null value becomes empty, e.g. {"name": "a
            // b", "x": null} gives name=a%20b&x=, with pairs in dictionary enumeration order.
            stringBuilder.AppendFormat("{0}={1}", Uri.EscapeDataString(Kvp.Key), Uri.EscapeDataString(Kvp.Value ?? string.Empty));
        }

        return stringBuilder.ToString();
    }

    public static byte[] ConvertPostData(Dictionary<string, string> sendData)
    {
        string getData = ConvertGetData(sendData);
        // A null or empty dictionary yields an empty body with ContentLength 0.
        if (string.IsNullOrEmpty(getData))
        {
            return new byte[0];
        }

        return Encoding.UTF8.GetBytes(getData);
    }

    public override IEnumerator Co_Start()
    {
        if (!TryConnect())
        {
            yield break;
        }

        int bufferSize = 1024 * 1024; //1M
        long downloadedLen = 0;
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
                    long totalContentLen = mResponse.ContentLength;//目标资源的总大小
                    // ContentLength is -1 when the server does not state it, and then any length
                    // is accepted; otherwise the byte count must match exactly.
                    if ((totalContentLen != -1) && (totalContentLen != downloadedLen)) //数据不完整
                    {
                        ProcessException(null);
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
                mMemStream.Write(downBuffer, 0, bytesRead);
                downloadedLen += bytesRead;
            }
            catch (Exception ex)
            {
                ProcessException(ex);
                yield break;
            }

            // step3: 调整下载速度
            if (Time.realtimeSinceStartup - startTime > 0.05f)
            {
                startTime = Time.realtimeSinceStartup;
                yield return null;
            }
        } //~while

        // Text must be read before Dispose, which closes and drops the memory stream.
        Text = GetStringFromMemoryStream(mMemStream);
        Dispose();
    }

    /// <summary>
    /// The blocking counterpart of Co_Start, with the same read, length check and decode but no
    /// frame yields. It returns null on any failure and Text on success.
    /// </summary>
    public override string Start()
    {
        if (!TryConnect())
        {
            return null;
        }

        int bufferSize = 1024 * 1024; //1M
        long downloadedLen = 0;
        int bytesRead = 0;
        byte[] downBuffer = new byte[bufferSize];

        while (true)
        {
            // step1: 读取
            try
            {
                bytesRead = mResponseStream.Read(downBuffer, 0, downBuffer.Length);
                if (bytesRead <= 0)
                {
                    long totalContentLen = mResponse.ContentLength;//目标资源的总大小
                    if ((totalContentLen != -1) && (totalContentLen != downloadedLen)) //数据不完整
                    {
                        ProcessException(null);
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
                mMemStream.Write(downBuffer, 0, bytesRead);
                downloadedLen += bytesRead;
            }
            catch (Exception ex)
            {
                ProcessException(ex);
                return null;
            }
        } //~while

        Text = GetStringFromMemoryStream(mMemStream);
        Dispose();
        return Text;
    }

    public override void Dispose()
    {
        if (mRequestStream != null)
        {
            mRequestStream.Close();
            mRequestStream.Dispose();
            mRequestStream = null;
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

        if (mMemStream != null)
        {
            mMemStream.Close();
            mMemStream.Dispose();
            mMemStream = null;
        }
    }

    private string GetStringFromMemoryStream(MemoryStream ms)
    {
        // Writing left the position at the end, so it is rewound before reading. StreamReader
        // detects a byte order mark and otherwise decodes as UTF-8.
        ms.Seek(0, SeekOrigin.Begin);
        using (StreamReader reader = new StreamReader(ms))
        {
            return reader.ReadToEnd();
        }
    }
}

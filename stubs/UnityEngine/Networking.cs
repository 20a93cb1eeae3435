// Stand-in for Unity's engine: web requests (UnityEngine.Networking.UnityWebRequest with its download and
// upload handlers, and the older WWW/WWWForm), done for real through .NET's HttpClient; file:// URLs and
// plain paths read the file. Results are handed over on the main thread, at the start of a frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static partial class EngineCore
    {
        static readonly ConcurrentQueue<Action> s_MainThread = new ConcurrentQueue<Action>();
        internal static void Post(Action a) { s_MainThread.Enqueue(a); }
        static void RunPosted()
        {
            while (s_MainThread.TryDequeue(out Action a))
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    // One HTTP exchange, run off the main thread.
    internal sealed class HttpExchange
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

        public volatile bool done;
        public byte[] body;
        public string error;
        public long status;
        public readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public long received, expected = -1;
        CancellationTokenSource m_Cancel;

        public void Start(string url, string method, byte[] upload, string contentType, Dictionary<string, string> headers, int timeoutSeconds, Action onDone)
        {
            m_Cancel = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource();
            Task.Run(async () =>
            {
                try
                {
                    if (IsFile(url, out string path))
                    {
                        if (File.Exists(path)) { body = File.ReadAllBytes(path); status = 200; received = body.Length; }
                        else error = "Cannot connect to destination host";
                        return;
                    }
                    using (HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url))
                    {
                        if (upload != null)
                        {
                            req.Content = new ByteArrayContent(upload);
                            if (contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                        }
                        if (headers != null)
                            foreach (var kv in headers)
                                if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value) && req.Content != null)
                                {
                                    req.Content.Headers.Remove(kv.Key);
                                    req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                                }
                        using (HttpResponseMessage res = await s_Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, m_Cancel.Token))
                        {
                            status = (long)res.StatusCode;
                            foreach (var h in res.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
                            foreach (var h in res.Content.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
                            expected = res.Content.Headers.ContentLength ?? -1;
                            MemoryStream ms = new MemoryStream();
                            using (Stream s = await res.Content.ReadAsStreamAsync(m_Cancel.Token))
                            {
                                byte[] buf = new byte[81920];
                                int n;
                                while ((n = await s.ReadAsync(buf, 0, buf.Length, m_Cancel.Token)) > 0)
                                {
                                    ms.Write(buf, 0, n);
                                    Interlocked.Add(ref received, n);
                                }
                            }
                            body = ms.ToArray();
                            if (status >= 400) error = "HTTP/1.1 " + status + " " + res.ReasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    error = m_Cancel.IsCancellationRequested && !aborted ? "Request timeout" : "Request aborted";
                    status = 0;
                }
                catch (Exception e)
                {
                    error = e is HttpRequestException ? "Cannot connect to destination host" : e.Message;
                    status = 0;
                }
                finally
                {
                    done = true;
                    EngineCore.Post(onDone);
                }
            });
        }
        volatile bool aborted;
        public void Abort() { aborted = true; m_Cancel?.Cancel(); }
        public float progress => done ? 1f : expected > 0 ? Mathf.Clamp01((float)Interlocked.Read(ref received) / expected) : 0f;

        static bool IsFile(string url, out string path)
        {
            path = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.UnescapeDataString(url.Substring(7));
                return true;
            }
            return !url.Contains("://");
        }
    }

    public sealed class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mime)> m_Fields = new List<(string, byte[], string, string)>();
        readonly string m_Boundary = "----UnityStandIn" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { m_Fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null)); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add((fieldName, e.GetBytes(value ?? ""), null, null)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_Fields.Add((fieldName, contents, fileName, mimeType)); }

        bool Multipart => m_Fields.Exists(f => f.fileName != null);
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", ContentType } };
        internal string ContentType => Multipart ? "multipart/form-data; boundary=" + m_Boundary : "application/x-www-form-urlencoded";
        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!Multipart)
                {
                    List<string> parts = new List<string>();
                    foreach (var f in m_Fields) parts.Add(WWW.EscapeURL(f.name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.data)));
                    return Encoding.UTF8.GetBytes(string.Join("&", parts));
                }
                foreach (var f in m_Fields)
                {
                    string head = "--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\""
                        + (f.fileName != null ? "; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mime : "") + "\r\n\r\n";
                    byte[] hb = Encoding.UTF8.GetBytes(head);
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(f.data, 0, f.data.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpExchange m_Http = new HttpExchange();
        volatile bool m_Done;
        Texture2D m_Texture;

        public WWW(string url) : this(url, null, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers, form.ContentType) { }
        public WWW(string url, byte[] postData) : this(url, postData, null, "application/x-www-form-urlencoded") { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }
        WWW(string url, byte[] postData, Dictionary<string, string> headers, string contentType)
        {
            this.url = url;
            Dictionary<string, string> h = headers == null ? null : new Dictionary<string, string>(headers);
            h?.Remove("Content-Type");
            m_Http.Start(url, postData != null ? "POST" : "GET", postData, contentType ?? (headers != null && headers.TryGetValue("Content-Type", out string ct) ? ct : null), h, 0, () => m_Done = true);
        }

        public string url { get; }
        public override bool keepWaiting => !m_Done;
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : m_Http.progress;
        /// <summary>
        /// Fixed at 0 until the exchange ends and 1 after, in this stub; Unity reports how much of
        /// the request body has been sent.
        /// </summary>
        public float uploadProgress => m_Done ? 1f : 0f;
        public string error => m_Done ? m_Http.error : null;
        public byte[] bytes => m_Done ? m_Http.body ?? new byte[0] : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Dictionary<string, string> responseHeaders => m_Done ? new Dictionary<string, string>(m_Http.responseHeaders) : new Dictionary<string, string>();
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(bytes); }
                return m_Texture;
            }
        }
        public AssetBundle assetBundle => AssetBundle.LoadFromMemory(bytes);
        public AudioClip GetAudioClip() => GetAudioClip(true, false);
        public AudioClip GetAudioClip(bool threeD) => GetAudioClip(threeD, false);
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD, stream, AudioType.UNKNOWN);
        /// <summary>
        /// Whatever was downloaded, the clip has zero samples, one channel and 44100 Hz, and
        /// threeD, stream and audioType are ignored; Unity decodes the downloaded audio into the
        /// clip.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
            => error != null ? null : AudioClip.Create(Path.GetFileNameWithoutExtension(url), 0, 1, 44100, stream);
        public AudioClip audioClip => GetAudioClip();
        public void Dispose() { if (!m_Done) m_Http.Abort(); }

        /// <summary>
        /// Both overloads ignore version and crc and download afresh each time in this stub; Unity
        /// keeps the data in its cache and reuses it for a matching version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);
        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        // Form-url-encoding as Unity does it: spaces become '+'.
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) => s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        public static string UnEscapeURL(string s, Encoding e) => UnEscapeURL(s);
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MOD = 12, IT = 10, S3M = 17, MPEG = 13, OGGVORBIS = 14, WAV = 20, XM = 21 }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        internal bool m_Done;
        public bool isDone => m_Done;
        public byte[] data => GetData();
        public string text => GetText();
        protected virtual byte[] GetData() => m_Data;
        protected virtual string GetText() => m_Data == null ? null : Encoding.UTF8.GetString(m_Data);
        internal virtual void Receive(byte[] body) { m_Data = body; m_Done = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable flag is ignored in this stub.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null && m_Data != null) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(m_Data); }
                return m_Texture;
            }
        }
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        internal override void Receive(byte[] body)
        {
            if (body != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_Path)));
                File.WriteAllBytes(m_Path, body);
            }
            m_Done = true;
        }
        protected override byte[] GetData() => null;
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        /// <summary>
        /// The URL, version and crc arguments are ignored, so nothing is cached and no checksum is
        /// compared, unlike Unity, which fails the load when the CRC does not match.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public AssetBundle assetBundle => m_Data == null ? null : AssetBundle.LoadFromMemory(m_Data);
        public static AssetBundle GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle;
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        /// <summary>
        /// Always 0 in this stub; Unity reports how much of the data has been sent.
        /// </summary>
        public float progress => 0f;
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        HttpExchange m_Http;
        UnityWebRequestAsyncOperation m_Op;
        bool m_Done;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone => m_Done;
        public bool isNetworkError => m_Done && m_Http.status == 0 && m_Http.error != null;
        public bool isHttpError => m_Done && m_Http.status >= 400;
        [Obsolete] public bool isError => isNetworkError;
        /// <summary>
        /// Never gives DataProcessingError in this stub; Unity uses it when a download handler
        /// fails to process the received data.
        /// </summary>
        public Result result => !m_Done ? Result.InProgress : isNetworkError ? Result.ConnectionError : isHttpError ? Result.ProtocolError : Result.Success;
        public string error => m_Done ? m_Http.error : null;
        public long responseCode => m_Done ? m_Http.status : -1;
        /// <summary>
        /// Fixed at 0 until the exchange ends and 1 after, in this stub, unlike Unity, which
        /// follows the bytes sent.
        /// </summary>
        public float uploadProgress => m_Done ? 1f : 0f;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Http = new HttpExchange();
            Dictionary<string, string> h = new Dictionary<string, string>(m_Headers);
            string ct = uploadHandler?.contentType;
            if (h.TryGetValue("Content-Type", out string hct)) { ct = hct; h.Remove("Content-Type"); }
            m_Http.Start(url, method, uploadHandler?.data, ct ?? (uploadHandler != null ? "application/octet-stream" : null), h, timeout, () =>
            {
                m_Done = true;
                downloadHandler?.Receive(m_Http.body);
                m_Op.Complete();
            });
            return m_Op;
        }
        [Obsolete] public AsyncOperation Send() => SendWebRequest();
        public void Abort() { m_Http?.Abort(); }
        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        [Obsolete] public static UnityWebRequest GetTexture(string uri) => GetTexture(uri, false);
        /// <summary>
        /// nonReadable is passed on, but DownloadHandlerTexture ignores it, so the texture comes
        /// out the same either way.
        /// </summary>
        [Obsolete] public static UnityWebRequest GetTexture(string uri, bool nonReadable) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerTexture(!nonReadable), null);
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData));
        public static UnityWebRequest Post(string uri, WWWForm formData)
            => new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] });
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            WWWForm f = new WWWForm();
            foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) => WWW.EscapeURL(s);
        public static string UnEscapeURL(string s) => WWW.UnEscapeURL(s);
    }
}

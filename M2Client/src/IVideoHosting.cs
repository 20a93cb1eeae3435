/*
 * Video hosting parser: exposes a name and signature strings, normalizes URLs through a Try
 * pattern, and returns IEnumerator coroutines that report through callbacks, Parse also taking an
 * error callback.
 */
using System.Collections;
using SytaVia;

interface IVideoHosting
{
    string GetVideoParserName();
    string[] GetVideoParserSignatures();
    bool TryNormalizeUrl(string url, out string normalizedUrl);
    IEnumerator Parse(string url, System.Action<string, VideoHostingInfo[]> doneAction, System.Action<string> errorAction);
    IEnumerator DecryptDownloadUrl(VideoHostingInfo videoInfo, System.Action<VideoHostingInfo> completeCallback);
}

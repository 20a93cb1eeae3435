/*
 * Fetches text from an info server with HTTP GET, one request type at a time, and keeps the
 * response body in Text so callers can poll RequestSuccessed. Request resets any earlier attempt
 * and starts a coroutine. The coroutine builds the URL with GetRequest, sends it, and retries
 * after a one-second pause on error. After the third failed attempt it shows an error dialog,
 * waits for its button, resets the counter and starts over. The loop ends only when a non-empty
 * body arrives or Reset stops it. ParseJson turns such a body into a JSON node.
 */
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;

public class InfoServerConnector : MonoBehaviour
{
	public static InfoServerConnector Instance { get; private set; }
	public InfoServerReqType CurReqType { get; private set; }
	public string Text { get; private set; }
	public const int MaxRetryCount = 3;
	public int RetriedCount { get; private set; }

	private UnityWebRequest mRequest = null;

	#region Unity methods
	private void Awake()
	{
		Instance = this;
	}
	#endregion

	/// <summary>
	/// Stops the running request coroutine and disposes its request before clearing the results, so
	/// a stale response cannot be written into Text after a new request starts.
	/// </summary>
	public void Reset()
	{
		StopAllCoroutines();

		if (mRequest != null)
		{
			mRequest.Dispose();
			mRequest = null;
		}

		CurReqType = InfoServerReqType.None;
		Text = string.Empty;
		RetriedCount = 0;
	}

	public void Request(InfoServerReqType type)
	{
		Reset();
		StartCoroutine(Co_Request(type));
	}

	private IEnumerator Co_Request(InfoServerReqType type)
	{
		CurReqType = type;

		// Text stays empty until a response with a non-empty body arrives, so this loop keeps
		// going through errors and through empty bodies alike.
		while (string.IsNullOrEmpty(Text))
		{
			mRequest = GetRequest(type);
			// Unity's timeout is in seconds, so 5 here is 5000 milliseconds.
			mRequest.timeout = 5;

			yield return mRequest.Send();

			if (mRequest.isError)
			{
				// Example: the first and second failures raise the count to 1 and 2 and wait one
				// second each. The third failure reaches 3, resets the count and blocks on the
				// dialog, and then the loop tries again.
				if (++RetriedCount < MaxRetryCount)
				{
					yield return new WaitForSeconds(1f);
				}
				else
				{
					RetriedCount = 0;
					yield return Co_ShowErrorDialog(type);
				}
			}
			else
			{
				Text = mRequest.downloadHandler.text;
			}

			// Disposed on every pass, success or not, so each retry gets a fresh request from
			// GetRequest.
			mRequest.Dispose();
			mRequest = null;
		}
	}

	public UnityWebRequest GetRequest(InfoServerReqType type)
	{
		string url = string.Empty;
		Dictionary<string, string> parameters = new Dictionary<string, string>();

		switch (type)
		{
		case InfoServerReqType.PatchInfo:
		{
			url = PatchConfig.PatchInfoUrl;
			parameters.Add("revision", AppConfig.Revision);
			parameters.Add("market", SDKBinderManager.Instance.MarketTypeString);
			break;
		}
		case InfoServerReqType.Maintenance:
		{
			url = PatchConfig.MaintenanceUrl;
			parameters.Add("revision", AppConfig.Revision);
			parameters.Add("market", SDKBinderManager.Instance.MarketTypeString);
			break;
		}
		case InfoServerReqType.CharacterList:
		{
			url = PatchConfig.CharacterListUrl;
			parameters.Add("vendorid", SDKBinderManager.Instance.FindCharacterId);
			break;
		}
		case InfoServerReqType.UserRoleList:
		{
			url = PatchConfig.UserRoleListUrl;
			//vendorType
			parameters.Add("vendorType", SDKBinderManager.Instance.LoginVendorType.ToString());
			//marketType
			parameters.Add("serviceMarketType", SDKBinderManager.Instance.MarketTypeString);
			//machineid, google_access_token
			parameters.Add("machineIdOrAccessToken", SDKBinderManager.Instance.LastId);
			//sdkmap channeldata, firebasePlayerId
			Dictionary<SDKType, string> sdkmap = SDKBinderManager.Instance.CurrentBinder.GetSDKMap();
			// A missing map, a missing key or an empty value all send "0" instead.
			if (sdkmap != null && sdkmap.ContainsKey(SDKType.ChannelData) == true
				&& string.IsNullOrEmpty(sdkmap[SDKType.ChannelData]) == false)
			{
				parameters.Add("channelDataValue", sdkmap[SDKType.ChannelData]);
			}
			else
			{
				parameters.Add("channelDataValue",  0.ToString());
			}

			if (sdkmap != null && sdkmap.ContainsKey(SDKType.FirebasePlayer) == true 
				&& string.IsNullOrEmpty(sdkmap[SDKType.FirebasePlayer]) == false)
            {
				parameters.Add("playerid",  sdkmap[SDKType.FirebasePlayer]);
            }
			else
			{
				parameters.Add("playerid", 0.ToString());
			}
			break;
		}
		default:
		{
			Debug.LogErrorFormat("인포서버에 요청하는 정보가 정의되지 않았습니다. RequestType : {0}", type);
			break;
		}
		}

		url = string.Format("{0}?{1}", url, HttpTextDownloader.ConvertGetData(parameters));
		return UnityWebRequest.Get(url);
	}

	/// <summary>
	/// Uses the loading-screen dialog on the loading page and queues a system dialog elsewhere.
	/// Either way, the button callback clears pause, and the coroutine waits a frame at a time
	/// until that happens.
	/// </summary>
	private IEnumerator Co_ShowErrorDialog(InfoServerReqType type)
	{
		bool pause = true;

		if (SceneSwitchManager.Instance.GetCurrentPageKind() == UIPageKind.Main_Loading)
		{
			UILoading.ShowDialog(
				M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED)
				, DialogButtonType.ONE_BUTTON
				, DialogType.NORMAL
				, PriorityType.DIALOG_PRIORITY
				, (GameObject obj) =>
				{
					pause = false;
				}
				, null
			);
		}
		else
		{
			SystemDialogData data = new SystemDialogData(
				M2Util.OutputString(M2StrID.GET_LOGIN_TOKEN_FAILED)
				, DialogButtonType.ONE_BUTTON
				, DialogType.NORMAL
				, PriorityType.DIALOG_PRIORITY
				, (GameObject obj) =>
				{
					pause = false;
				}
			);

			NotifyMgr.Instance.AddNotifyData(data);
		}

		while (pause)
		{
			yield return null;
		}
	}

	/// <summary>
	/// True only when the latest request was for this type and produced a non-empty body.
	/// </summary>
	public bool RequestSuccessed(InfoServerReqType type)
	{
		if (CurReqType != type) return false;
		if (string.IsNullOrEmpty(Text)) return false;
		return true;
	}

	/// <summary>
	/// Returns null for empty input, for input made only of quotes, or for a parse result with no
	/// children, so callers need just one null check.
	/// </summary>
	public static JSONNode ParseJson(string webFormatText)
	{
		if (string.IsNullOrEmpty(webFormatText)) return null;

		//웹서버에서 받은 텍스트가 "{ key : value, ...}" 형식의 문자열일 경우 전후의 quote를 제거한다.
		string jsonStr = webFormatText.Trim('\"');

		if (string.IsNullOrEmpty(jsonStr)) return null;

		//JSONNode 파싱
		JSONNode jsonNode = JSON.Parse(jsonStr);

		//파싱 결과가 비어있으면 null 리턴
		if (jsonNode == null || jsonNode.Count <= 0) return null;

		return jsonNode;
	}
}

using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Crossfading slideshow of textures loaded from asset bundles found in the webtoon folder.
/// PrevPage fades out while CurrentPage fades in.
/// </summary>
public class UIWebtoon : MonoBehaviour
{
	// Component
	public UITexture PrevPage;
	public UITexture CurrentPage;

	// Background
	public GameObject Background;
	public UIEventListener BackgroundListener;

	//----------------------------------------------------------
	// member.
	//----------------------------------------------------------
	private Dictionary<int, string> mPathMap = new Dictionary<int, string>();

	private int mMaxPageCount;
	private int mCurrentPageIndex;

	private float mNextUpdateTime;
	private float mUpdateInterval;

	//----------------------------------------------------------
	// constant.
	//----------------------------------------------------------
	private const int MaxPreloadCount = 2;
	private const float DefaultUpdateInterval = 5.0f; // 5초에 한장.

	//----------------------------------------------------------
	// mono.
	//----------------------------------------------------------
	void Awake()
	{
		BackgroundListener.onClick = OnClickBackground;
	}

	void OnEnable()
	{
		Reset();

		var successInit = TryInit();
		if(successInit == false)
		{
			gameObject.SetActive(false);
			return;
		}

		// The 16:9 fit is applied only after a successful init. A failed init deactivates the
		// object instead.
		GUIHelper.SetWidgetFitSizeAspect(PrevPage, transform, 16f / 9f);
		GUIHelper.SetWidgetFitSizeAspect(CurrentPage, transform, 16f / 9f);
	}

	void OnDisable() 
	{
		Reset();
	}

	void LateUpdate()
	{
		if(mMaxPageCount <= 0)
		{
			return;
		}

		// Update.
		if(mNextUpdateTime <= Time.time)
		{
			// This index is a position among the page numbers in ascending order, so numbering may
			// start anywhere and may have gaps.
			int index = mCurrentPageIndex % mMaxPageCount;
			switch(mMaxPageCount)
			{
				// With a single page, the texture is loaded only on the first tick. After that,
				// nothing changes.
				case 1:
				{
					if(mCurrentPageIndex <= 0)
					{
						PrevPage.mainTexture = CurrentPage.mainTexture;
						CurrentPage.mainTexture = LoadTexture(index);

						// 기본 로직처럼 Coroutine을 시작해야 갑자기 뜨는 느낌을 주지 않는다.
						StopAllCoroutines();
						StartCoroutine(Co_StartAlpha());
					}
				}
				break;

				// With two pages, each texture is loaded once, during the first two ticks. After
				// that, the two textures are swapped and nothing is unloaded, so both stay
				// resident.
				case 2:
				{
					if(mCurrentPageIndex <= 1)
					{
						PrevPage.mainTexture = CurrentPage.mainTexture;
						CurrentPage.mainTexture = LoadTexture(index);
					}
					else
					{
						Texture tempTexture = PrevPage.mainTexture;
						PrevPage.mainTexture = CurrentPage.mainTexture;
						CurrentPage.mainTexture = tempTexture;
					}
					StopAllCoroutines();
					StartCoroutine(Co_StartAlpha());
				}
				break;

				default:
				{
					// With three or more pages, the outgoing texture is unloaded before it is
					// replaced. On the first tick, this is the BLACK texture that TryInit moved
					// across.
					if(PrevPage.mainTexture != null)
					{
						Resources.UnloadAsset(PrevPage.mainTexture);
					}

					PrevPage.mainTexture = CurrentPage.mainTexture;
					CurrentPage.mainTexture = LoadTexture(index);

					// 기본 로직처럼 Coroutine을 시작해야 갑자기 뜨는 느낌을 주지 않는다.
					StopAllCoroutines();
					StartCoroutine(Co_StartAlpha());
				}
				break;
			}

			mCurrentPageIndex++;
			mNextUpdateTime = Time.time + mUpdateInterval;
		}
	}

	#region callback
	private void OnClickBackground(GameObject go)
	{
		// 이렇게 체크하면 클릭시 바로 다음 페이지를 넘어간다.
		mNextUpdateTime = 0f;
	}
	#endregion

	//----------------------------------------------------------
	// function.
	//----------------------------------------------------------
	private void Reset()
	{
		mPathMap.Clear();
		Background.SetActive(false);
		BackgroundListener.SafeSetActive(false);
		if (PrevPage.mainTexture != null) {
			Resources.UnloadAsset(PrevPage.mainTexture);
		}
		// This value holds for CurrentPage too. Co_StartAlpha fades in from whatever alpha it
		// finds.
		PrevPage.alpha = 0.01f; // 완전히 0으로 하면 공유 UITexture를 가져왔을 때 알파채널이 적용되지 않는다.
		if (CurrentPage.mainTexture != null) {
			Resources.UnloadAsset(CurrentPage.mainTexture);
		}
		CurrentPage.alpha = 0.01f;
		mMaxPageCount = 0;
		mCurrentPageIndex = 0;
		mNextUpdateTime = 0f;
		StopAllCoroutines();
	}

	/// <summary>
	/// Returns false if the folder, info.txt or any .unity3d bundle is missing. In that case
	/// OnEnable deactivates the object.
	/// </summary>
	private bool TryInit()
	{
		// 초기화.
		mPathMap.Clear();

		// 폴더가 있는지 체크한다.
		if(Directory.Exists(ResourceMgr.WebtoonFolderPath) == false)
		{
			return false;
		}

		// info 파일이 있는지 체크한다.
		var filePath = ResourceMgr.WebtoonFolderPath + "info.txt";
		if(File.Exists(filePath) == false)
		{
			return false;
		}

		// info 형식.
		// 1 : 노출 시간(초 단위). Default는 5초.
		var infoText = File.ReadAllText(filePath);
		// info.txt holds only the number of seconds per page. An unparsable value falls back to 5
		// seconds.
		if(float.TryParse(infoText.Trim(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out mUpdateInterval) == false)
		{
			mUpdateInterval = DefaultUpdateInterval;
		}

		// 파일 읽기.
		string[] filePaths = Directory.GetFiles(ResourceMgr.WebtoonFolderPath, "*.unity3d", SearchOption.TopDirectoryOnly);
		for (int i = 0; i < filePaths.Length; ++i)
		{
			string fileName = Path.GetFileName(filePaths[i]);
			int fileIndex = ParsePageIndex(fileName);
			// Files that map to the same number overwrite each other, so the page count can be
			// lower than the file count.
			mPathMap[fileIndex] = filePaths[i];
		}

		mMaxPageCount = mPathMap.Count;
		if(mMaxPageCount <= 0)
		{
			return false;
		}

		// Background 초기화
		// BUG-15792 블랙으로 초기화되는 걸 증명하지 못해 방어코드 삽입만
		CurrentPage.mainTexture = ResourceMgr.Instance.LoadData<Texture>("UI/Texture/", "BLACK");

		Background.SetActive(true);
		BackgroundListener.SafeSetActive(true);

		return true;
	}

	/// <summary>
	/// Uses the first run of digits in the file name with leading zeros dropped. For example,
	/// "page007.unity3d" gives 7, and a name with no digits or only zeros gives 0.
	/// </summary>
	private int ParsePageIndex(string fileName)
	{
		// (웹툰 번호) 로만 처리한다.
		// Num은 텍스쳐 Prefab명과 동일해야 한다.
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\d+");
		System.Text.RegularExpressions.Match match = regex.Match(fileName);
		string indexText = match.Value.TrimStart('0');
		return string.IsNullOrEmpty(indexText) ? 0 : int.Parse(indexText);
	}

	private Texture LoadTexture(int index)
	{
		List<int> keys = new List<int>(mPathMap.Keys);
		keys.Sort();
		string filePath = mPathMap[keys[index]];
		if(File.Exists(filePath) == false)
		{
			return null;
		}

		// The bundle is unloaded with false right after loading, so the texture outlives it. The
		// texture must then be released separately through Resources.UnloadAsset.
		AssetBundle abd = AssetBundle.LoadFromFile(filePath);
		if(abd == null)
		{
			return null;
		}

		// The asset name inside the bundle must equal the file name without its extension.
		string assetName = Path.GetFileNameWithoutExtension(filePath);
		Texture texture = abd.LoadAsset<Texture>(assetName);
		abd.Unload(false);
		return texture;
	}

	/// <summary>
	/// Fades over 0.3 seconds. The new page rises from its saved alpha to 1, and the old page falls
	/// from the new page's old alpha to 0. At the end, the alphas are set to 0.01 and 1 exactly so
	/// a short frame loop cannot leave partial values.
	/// </summary>
	private IEnumerator Co_StartAlpha()
	{
		// 알파값을 미리 저장.
		float prevAlpha = PrevPage.alpha;
		float currentAlpha = CurrentPage.alpha;

		// 보간.
		float t = 0.0f;
		float time = 0.0f;
		float duration = 0.3f;
		float divideValue = 1 / duration;
		while(time < duration)
		{
			t = time * divideValue;
			PrevPage.alpha = Mathf.Lerp(currentAlpha, 0, t);
			CurrentPage.alpha = Mathf.Lerp(prevAlpha, 1, t);
			yield return null;
			time += Time.deltaTime;
		}

		// 로직상 이전 이미지는 가려줘야 한다.
		PrevPage.alpha = 0.01f; // 완전히 0으로 하면 공유 UITexture를 가져왔을 때 알파채널이 적용되지 않는다.

		// 마지막으로 알파값을 1로.
		CurrentPage.alpha = 1.0f;
	}
}

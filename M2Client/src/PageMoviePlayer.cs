/*
 * Plays a list of movie files full-screen one after another, then runs a caller-supplied callback
 * after the last one. The page enable hooks hide units, save and stop the BGM and hide the world
 * camera; the disable hooks bring these back. OnEnable separately pauses time and effects and
 * builds the video player. PlayMove starts a movie by index, and OnFinishMovie is reached on
 * completion, on skip or for an empty name. It either runs the callback or swaps in a fresh player
 * through a coroutine and plays the next index, with mWaitingNextVideo blocking repeat finish
 * events during the swap.
 */
using System.Collections;
using UnityEngine;

public class PageMoviePlayer : PageView
{
	public class PageData : PageBaseData
	{
		public string[] MovieFileNames;

		public System.Action PostProcess;

		/// <summary>
		/// Movies play in the given order starting at index 0; PostProcess runs once, after the
		/// last one finishes.
		/// </summary>
		public PageData(System.Action postProcess, params string[] movieFileNames)
			: base(UIPageKind.Main_MoviePlayer)
		{
			MovieFileNames = movieFileNames;
			PostProcess = postProcess;
		}
	}

	private bool mBackupUnitRoot;
	private string mSavedBgmName;

	public UIEventListener SkipListener;
	private BaseVideoPlayer mVideoPlayer;

	public UITexture MovieTexture;
	private string[] mMovieFileNames;
	private int mMovieIndex = 0;
	private System.Action mPostProcess = null;
	private bool mWaitingNextVideo = false;

	private bool mSavedClearCameraActive;


	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Main_MoviePlayer;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		var data = pageData as PageData;
		mMovieFileNames = data.MovieFileNames;
		mPostProcess = data.PostProcess;
	}

	public override void OnPreEnable()
	{
		// UnitRootのステータスを保存して写るのを防ぐ
		mBackupUnitRoot = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowUnit(false);

		mSavedBgmName = SoundMgr.Instance.GetBGM();

		if (mSavedBgmName != null)
		{
			SoundMgr.Instance.StopBGM();
		}
	}
	
	public override void OnPostEnable()
	{
		PageSystem.Instance.SetScreenShotMakerForceInvisible(true);
		mSavedClearCameraActive = WorldMgr.Instance.IsShowClearCamera();
		WorldMgr.Instance.ShowWorldCamera(false);

		PlayMove(0);
	}

	public override void OnPreDisable()
	{
		// UnitRootのステータスを元に戻す
		if (mBackupUnitRoot)
		{
			// Units are re-shown only if they were visible at enable time; otherwise they stay
			// hidden as OnPreEnable left them.
			WorldMgr.Instance.ShowUnit(mBackupUnitRoot);
		}

		if (mSavedBgmName != null)
		{
			SoundMgr.Instance.PlayBGM(mSavedBgmName, false, false);
		}
		// The world camera comes back only when the clear camera was inactive when the page was
		// enabled.
		WorldMgr.Instance.ShowWorldCamera(!mSavedClearCameraActive);
	}

	public override void OnPostDisable()
	{
		PageSystem.Instance.SetScreenShotMakerForceInvisible(false);
	}

	void Awake()
	{
		SkipListener.onClick = OnClickSkip;
		ESCHandler.SetESCHandler(this.gameObject, HandleEsc);
		UIAutoTestButton.SetAutoTestButton(SkipListener, AutoTestSystem.ButtonKind.MOVIE_SKIP);
		GUIHelper.SetWidgetFullSizeAspect(MovieTexture,transform);
	}

	bool HandleEsc()
	{
		OnClickSkip(null);
		return true;
	}

	void OnEnable()
	{
		// 再生中は自動停止
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title)
		{
			M2.UI.GetCurrentPage<UITitle>().ReleaseVideo();
		}

		// The zero time scale is keyed by this object's hash code, and OnDisable removes the same
		// key, so the two calls must stay paired.
		TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);

		InitVideoPlayer();

		Xft.XffectComponent.GlobalPaused = true;
		StartCoroutine(Co_WaitForEnableSkip());
	}

	void InitVideoPlayer()
	{
		mVideoPlayer = GVideoHelper.GetVideoPlayer();

		mVideoPlayer.SetOnPrepareCompleted(OnPrepareMovie);
		mVideoPlayer.SetOnFinishMovie(OnFinishMovie);
	}

	IEnumerator Co_WaitForEnableSkip()
	{
		// ローカル時の挙動
		if (!User.Instance.HasServerData)
		{
			SkipListener.gameObject.SetActive(false);

			// Without server data the skip button appears only after five seconds counted in real
			// time, which the time scale does not affect.
			yield return new WaitForSecondsRealtime(5.0f);
		}

		SkipListener.gameObject.SetActive(true);

		yield return null;

		MovieTexture.panel.RefreshMark();
	}

	void OnDisable()
	{
		MovieTexture.mainTexture = null;

		// ビデオプレイヤーは非同期で解放するのでプレイヤー変数への参照を切る
		if (null != mVideoPlayer)
		{
			GVideoHelper.ReleaseVideoPlayer(ref mVideoPlayer);
		}
		TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());

		Xft.XffectComponent.GlobalPaused = false;
	}

	private void PlayMove(int index)
	{
		mMovieIndex = index;

		// An empty name skips straight to the finish handler, so the sequence still advances.
		if (!mMovieFileNames[index].IsNullOrEmtpyOrZero())
		{
			// For example, the name "Intro" loads MovieFolderPath + "intro".
			mVideoPlayer.SetURL(ResourceMgr.MovieFolderPath + mMovieFileNames[index].ToLower());
			mVideoPlayer.Play();

			if (!User.Instance.HasServerData)
			{
				GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CINEMATIC_START, mMovieFileNames[mMovieIndex]);
			}
		}
		else
		{
			OnFinishMovie(mVideoPlayer);
		}
	}

	private void OnClickSkip(GameObject obj)
	{
		if (!User.Instance.HasServerData)
		{
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CINEMATIC_SKIP, mMovieFileNames[mMovieIndex]);
		}

		OnFinishMovie(mVideoPlayer);
	}

	void OnPrepareMovie(BaseVideoPlayer video)
	{
		video.SetTexture(MovieTexture);
	}

	void OnFinishMovie(BaseVideoPlayer video)
	{
		// Ignores finish events while the player is being swapped, so a skip during the swap
		// cannot advance twice.
		if (mWaitingNextVideo) return;

		if (!User.Instance.HasServerData)
		{
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.CINEMATIC_END, mMovieFileNames[mMovieIndex]);
		}

		if (mMovieIndex == mMovieFileNames.Length - 1)
		{
			if (mPostProcess != null) mPostProcess();
			// Clearing the callback stops a second skip on the last movie from running it again.
			mPostProcess = null;
		}
		else
		{
			mWaitingNextVideo = true;
			// The coroutine runs on the shared manager rather than this component, so deactivating
			// this page's object does not stop it.
			CommonCoroutineManager.Instance.StartCoroutine(co_NextVideoPlay());
		}
	}

	private IEnumerator co_NextVideoPlay()
	{
		// Waits on the release before building a new player. With two files, finishing index 0
		// leads here and plays index 1, and that movie's finish then runs the callback.
		yield return GVideoHelper.ReleaseVideoPlayer(ref mVideoPlayer);

		InitVideoPlayer();
		mWaitingNextVideo = false;
		PlayMove(mMovieIndex + 1);
	}
}

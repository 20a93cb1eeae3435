/*
 * Wraps two video backends behind BaseVideoPlayer, Unity's VideoPlayer and UniversalMediaPlayer,
 * and each forwards its prepared and end events to callbacks set by the caller. Init hooks the
 * backend events and Release unhooks them. GVideoHelper hands out players from a queue, creating a
 * UMP player when the queue is empty. It releases a player by clearing its callbacks at once, then
 * stopping and releasing it one frame later on a shared coroutine host.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UniversalMediaPlayerAsset;
public abstract class BaseVideoPlayer
{
	protected System.Action<BaseVideoPlayer> mPrepareCompleted;
	protected System.Action<BaseVideoPlayer> mOnFinishMovie;
	public abstract void CreateVideoPlayer();
	public abstract void Init();
	public abstract void Play();
	public abstract void Stop();
	public abstract void SetTexture(UITexture target);
	public abstract void SetLooped(bool loop);
	public abstract void SetURL(string url);
	public virtual void Release()
	{
		ClearEvents();
	}
	public void SetOnPrepareCompleted(System.Action<BaseVideoPlayer> action)
	{
		mPrepareCompleted = action;
	}
	public void SetOnFinishMovie(System.Action<BaseVideoPlayer> action)
	{
		mOnFinishMovie = action;
	}
	public void ClearEvents()
	{
		mPrepareCompleted = null;
		mOnFinishMovie = null;
	}
}
public class UnityVideoPlayer : BaseVideoPlayer
{
	private VideoPlayer mVideoPlayer;
	public override void CreateVideoPlayer()
	{
		if (mVideoPlayer != null)
			return;
		// The player object persists across scene loads and renders into a material, with its
		// audio routed to an added AudioSource on track 0.
		GameObject objVideoPlayer = new GameObject("VideoPlayer");
		GameObject.DontDestroyOnLoad(objVideoPlayer);
		mVideoPlayer = objVideoPlayer.AddComponent<VideoPlayer>();
		mVideoPlayer.source = VideoSource.Url;
		mVideoPlayer.renderMode = VideoRenderMode.MaterialOverride;
		mVideoPlayer.playOnAwake = false;
		mVideoPlayer.waitForFirstFrame = false;
		AudioSource retAudio = objVideoPlayer.AddComponent<AudioSource>();
		mVideoPlayer.SetTargetAudioSource(0, retAudio);
	}
	
	public override void Init()
	{
		mVideoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
		mVideoPlayer.GetTargetAudioSource(0).enabled = true;
		mVideoPlayer.prepareCompleted += OnPrepareMovie;
		mVideoPlayer.loopPointReached += OnFinishMovie;
	}
	public override void Release()
	{
		base.Release();
		mVideoPlayer.prepareCompleted -= OnPrepareMovie;
		mVideoPlayer.loopPointReached -= OnFinishMovie;
		mVideoPlayer.audioOutputMode = VideoAudioOutputMode.None;
		mVideoPlayer.GetTargetAudioSource(0).enabled = false;
		mVideoPlayer.isLooping = false;
	}
	public override void Play()
	{
		mVideoPlayer.Play();
	}
	public override void Stop()
	{
		// Stopping jumps to the last frame instead of calling Stop on the player.
		mVideoPlayer.frame = (long)mVideoPlayer.frameCount;
	}
	public override void SetTexture(UITexture target)
	{
		target.mainTexture = mVideoPlayer.texture;
	}
	public override void SetLooped(bool loop)
	{
		mVideoPlayer.isLooping = loop;
	}
	public override void SetURL(string url)
	{
		mVideoPlayer.url = url;
	}
	private void OnPrepareMovie(VideoPlayer video)
	{
		if (mPrepareCompleted != null)
			mPrepareCompleted(this);
	}
	private void OnFinishMovie(VideoPlayer video)
	{
		if (mOnFinishMovie != null)
			mOnFinishMovie(this);
	}
}
public class UMPVideoPlayer : BaseVideoPlayer
{
	private UniversalMediaPlayer UmpPlayer;

	private bool mLooped = false;

	public override void CreateVideoPlayer()
	{
		if (UmpPlayer != null)
			return;
		GameObject player = new GameObject("VideoPlayer");
		UmpPlayer = player.AddComponent<UniversalMediaPlayer>();

		Init();
	}
	public override void Init()
	{
		UmpPlayer.Mute = false;
		UmpPlayer.Volume = 100;
		// Removing before adding keeps one subscription each, since GetVideoPlayer calls Init
		// again after CreateVideoPlayer already did.
		UmpPlayer.RemovePreparedEvent(OnPrepareMovie);
		UmpPlayer.RemoveEndReachedEvent(OnFinishMovie);
		UmpPlayer.AddPreparedEvent(OnPrepareMovie);
		UmpPlayer.AddEndReachedEvent(OnFinishMovie);
	}
	public override void Release()
	{
		base.Release();
		if (UmpPlayer == null)
			return;

		UmpPlayer.RemovePreparedEvent(OnPrepareMovie);
		UmpPlayer.RemoveEndReachedEvent(OnFinishMovie);

		mLooped = false;
		UmpPlayer.Release();
		// The player object is destroyed and the field nulled, so later calls take the null
		// branches until CreateVideoPlayer runs again.
		GameObject.DestroyObject(UmpPlayer.gameObject);
		UmpPlayer = null;
	}
	public override void Play()
	{
		if (UmpPlayer == null)
		{
			// With no player, a non-looping request reports the movie as finished at once through
			// the finish callback, if one is set.
			if( mLooped == false )
				OnFinishMovie();

			return;
		}

		// A playing movie is stopped first, so Play starts it again.
		if (UmpPlayer.IsPlaying)
			UmpPlayer.Stop(true);
		UmpPlayer.Play();
	}
	public override void Stop()
	{
		if (UmpPlayer == null)
			return;
		UmpPlayer.Stop();
	}
	public override void SetTexture(UITexture target)
	{
		if (UmpPlayer == null)
			return;
		UmpPlayer.RenderingObjects = new GameObject[] { target.gameObject };
	}
	public override void SetLooped(bool loop)
	{
		UmpPlayer.Loop = loop;
		mLooped = loop;
	}
	public override void SetURL(string url)
	{
		if (UmpPlayer == null)
			return;
		UmpPlayer.Path = url.Replace(Application.streamingAssetsPath, "file://");
	}
	private void OnPrepareMovie(Texture2D textrue)
	{
		if (mPrepareCompleted != null)
			mPrepareCompleted(this);
	}
	private void OnFinishMovie()
	{
		// Looping is handled here by rewinding to 0 and restarting, and the finish callback fires
		// only for non-looping movies.
		if( mLooped )
		{
			UmpPlayer.Position = 0;
			UmpPlayer.Stop(false);
			UmpPlayer.Play();
		}
		else
		{
			if (mOnFinishMovie != null)
				mOnFinishMovie(this);
		}
	}
}

public static class GVideoHelper
{
	/// <summary>
	/// When the queue is empty, GetVideoPlayer creates a new UMP player.
	/// </summary>
	private static Queue<BaseVideoPlayer> mVideoPlayer = new Queue<BaseVideoPlayer>();
	public static BaseVideoPlayer GetVideoPlayer()
	{
		if (mVideoPlayer.Count > 0)
		{
			var videoPlayer = mVideoPlayer.Dequeue();
			videoPlayer.Init();
			return videoPlayer;
		}
		else
		{
			var player = new UMPVideoPlayer();
			player.CreateVideoPlayer();
			player.Init();
			return player;
		}
	}
	public static Coroutine ReleaseVideoPlayer(ref BaseVideoPlayer video)
	{
		if (video == null)
			return null;

		// Callbacks are cleared before stopping so no finish event reaches the caller, and the
		// caller's reference is nulled at once while the stop waits a frame.
		video.ClearEvents();

		var coroutine = CommonCoroutineManager.Instance.StartCoroutine(Co_StopVideo(video));

		video = null;

		return coroutine;
	}
	private static IEnumerator Co_StopVideo(BaseVideoPlayer video)
	{
		// Waiting one frame defers Stop and Release past the current frame.
		yield return null;
		video.Stop();
		video.Release();
	}
}

/*
 * Plays a movie on the movie player page when the SDK binder allows CG playback, and otherwise
 * completes at once. A coroutine first waits for the title page's video release, then pushes the
 * player page, whose end callback sets mComplete.
 */
using System.Collections;

public class TriggerPlayMovie : ITrigger
{
    private string mMovieFileName;
    private bool mComplete;
	
    public TriggerPlayMovie(Trigger_Data data)
    {
        mMovieFileName = data.STRINGVALUE;
        mComplete = false;
    }

	public void Execute()
	{
		if (SDKBinderManager.Instance.CurrentBinder.EnablePlayCG())
		{
			CommonCoroutineManager.Instance.StartCoroutine(Co_PlayVideo());
		}
		else
		{
			mComplete = true;
		}
	}

    private IEnumerator Co_PlayVideo()
    {
        UnityEngine.Coroutine coReleaseVideo = null;
        // ReleaseVideo is called only when the title page is current; a null coroutine means no
        // wait.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title)
        {
            coReleaseVideo = M2.UI.GetCurrentPage<UITitle>().ReleaseVideo();
        }

        if (coReleaseVideo != null)
        {
            yield return coReleaseVideo;
        }

        PageMoviePlayer.PageData pageData = new PageMoviePlayer.PageData(
            () => { mComplete = true; },
            new string[] { mMovieFileName }
            );

        M2.UI.PushPage(UIPageKind.Main_MoviePlayer, pageData);
        yield break;
    }

	public void OnFinishTrigger()
	{
		// Pops Main_MoviePlayer through PopAdditivePage when the trigger finishes.
		M2.UI.PopAdditivePage(UIPageKind.Main_MoviePlayer);
	}

    public bool IsComplete()
    {
        // Set only by Execute when playback is not allowed, or by the player page's completion
        // callback.
        return mComplete;
    }

	public bool IsTimePause()
	{
		return false;
	}

	public bool IsSkipable()
	{
		return false;
	}

	public bool IsValid()
	{
		return true;
	}

	public bool MergeTrigger(ITrigger trigger)
	{
		return false;
	}
}

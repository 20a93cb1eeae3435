/*
 * Plays the attached Animation's clips from AnimationClips one after another in an endless loop,
 * holding each for its own length plus Interval seconds. Awake caches the Animation and turns off
 * automatic playback so only this loop starts clips. OnEnable starts the loop only when at least
 * one clip is assigned. mCurrentIndex is a field that OnEnable never resets.
 */
using System.Collections;
using UnityEngine;

public class TestAnimationLoop : MonoBehaviour
{
    public AnimationClip[] AnimationClips;

    private Animation mAnimation;

    private int mCurrentIndex;

    public float Interval = 3f;

    private void Awake()
    {
        mAnimation = GetComponent<Animation>();

        if(mAnimation != null)
            mAnimation.playAutomatically = false;
    }

	void OnEnable ()
    {
        if (AnimationClips == null)
            return;

        if (AnimationClips.Length == 0)
            return;

        this.SafeCoroutine(Co_Play());
    }

    IEnumerator Co_Play()
    {
        bool _playedInPass = false;
        while (true)
        {
            var _clip = AnimationClips[mCurrentIndex];
            if (_clip != null)
            {
                _playedInPass = true;
                // StopAll ends any clip still playing, so only one clip is active at a time.
                mAnimation.Play(_clip.name, PlayMode.StopAll);

                // Realtime waits ignore Time.timeScale, so a paused or slowed game does not
                // stretch the cycle.
                yield return new WaitForSecondsRealtime(_clip.length);
                yield return new WaitForSecondsRealtime(Interval);
            }

            // Wraps to the first clip after the last; null entries are skipped with no wait,
            // but a pass that played no clip waits one frame.
            if (mCurrentIndex >= AnimationClips.Length - 1)
            {
                mCurrentIndex = 0;
                if (!_playedInPass)
                    yield return null;
                _playedInPass = false;
            }
            else
            {
                mCurrentIndex++;
            }
        }
    }
}

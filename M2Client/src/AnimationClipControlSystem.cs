/*
 * Keeps a table of named animation clips and poses an owner object by sampling one clip at a
 * chosen time, either on request or advanced every frame. Init must run first: it sets the owner,
 * which defaults to this object, and resets the clip name and time. AddAnimationClip fills the
 * table. Play(string, float) samples a single pose. PlayAuto starts per-frame advancing in
 * LateUpdate. While Auto is set, CanPlayAnimationClip refuses every request, so StopAuto must be
 * called before another clip can be started.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationClipControlSystem : CharacterSystemBase
{
	GameObject mOwner;
	Dictionary<string, AnimationClip> mAnimClipDic = new Dictionary<string, AnimationClip>();

	public bool Auto { get; private set; }
	public bool Loop { get; private set; }
	public string CurrentClipName { get; private set; }
	public float CurrentSetTime { get; private set; }

	void LateUpdate()
	{
		if (Auto == false)
		{
			return;
		}

		CurrentSetTime += Time.deltaTime;

		// Once the time passes the clip length it either wraps or stops. For example, with length
		// 1.0, a time of 0.98 plus a 0.03 frame gives 1.01: a looping clip restarts at 0,
		// otherwise the time is clamped to 1.0 and Auto is cleared. Play below still samples that
		// final pose once.
		if (CurrentSetTime > mAnimClipDic[CurrentClipName].length) {
			if (Loop) {
				CurrentSetTime = 0f;
			}
			else {
				CurrentSetTime = mAnimClipDic[CurrentClipName].length;
				Auto = false;
			}
		}

		Play();
	}

	public void Init(GameObject owner = null)
	{
		Auto = false;
		mOwner = owner;

		if (mOwner == null) {
			mOwner = this.gameObject;
		}

		CurrentClipName = string.Empty;
		CurrentSetTime = 0f;
	}

	public bool CanPlayAnimationClip(string clipName)
	{
		return mAnimClipDic.ContainsKey(clipName) && mOwner != null && Auto == false;
	}

	public void AddAnimationClip(string clipName, AnimationClip animationClip, bool overwrite = false)
	{
		// A name that is already present keeps its first clip unless overwrite is true.
		if (mAnimClipDic.ContainsKey(clipName) == false) {
			mAnimClipDic.Add(clipName, animationClip);
		} else if (overwrite) {
			mAnimClipDic[clipName] = animationClip;
		}
	}

	public void Play(string clipName, float time)
	{
		if (CanPlayAnimationClip(clipName) == false) {
			return;
		}

		bool sameClip = CurrentClipName.Equals(clipName);
	
		if (sameClip == false) {
			CurrentClipName = clipName;
		}
			
		// Only the upper end is clamped, so a negative time passes through unchanged.
		if (time > mAnimClipDic[CurrentClipName].length) {
			time = mAnimClipDic[CurrentClipName].length;
		}

		// Resampling is skipped when the clip is unchanged and the time differs by 0.01 or less.
		bool sameTime = M2Math.Approximate(CurrentSetTime, time, 0.01f);
		if (sameClip && sameTime) {
			return;
		}

		CurrentSetTime = time;

		Play(CurrentSetTime);
	}

	public void Play(float time)
	{
		mAnimClipDic[CurrentClipName].SampleAnimation(mOwner, time);
	}

	public void Play()
	{
		mAnimClipDic[CurrentClipName].SampleAnimation(mOwner, CurrentSetTime);
	}

	public void PlayAuto(string clipName, bool loop = false, float time = 0f)
	{
		if (CanPlayAnimationClip(clipName) == false) {
			return;
		}

		Auto = true;
		Loop = loop;

		CurrentClipName = clipName;
		CurrentSetTime = time;

		Play();
	}

	public void StopAuto()
	{
		Auto = false;
		Loop = false;
	}
}

/*
 * Supplies settings for a finishing camera move: a random start delay, delayed sound playback and
 * a time-indexed shake strength. Sounds come from a MultiSoundEffect on the same object, and every
 * coroutine runs on the owner passed to PlaySound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FinishCamShakeData
{
	public float Delay; // sec
	public float Duration; // sec
	public float Strength; // cm
}

public class FinishCamData : MonoBehaviour
{
	public float SlowMotionSpeed = 0.1f;

	public float StartDelayMin = 0;
	public float StartDelayMax = 0;

	public float StartDegree = 100.0f;
	public float StartForwardDegree = 20.0f;
	public float StartDistance = 3.0f;

	public float EndDegree = 400.0f;
	public float EndForwardDegree = 45.0f;
	public float EndDistance = 5.0f;

	public AnimationCurve Curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	[HeavyDutyInspector.ReorderableList(alwaysExpanded: true)]
	public List<FinishCamShakeData> ShakeData;

	public float GetStartDelay()
	{
		// Returns 0 when the max is not positive, the max itself when min is not below it, and
		// otherwise a random value in between; for example, min 2 with max 1 gives 1.
		if (StartDelayMax > 0)
		{
			if (StartDelayMin >= StartDelayMax)
				return StartDelayMax;

			return UnityEngine.Random.Range(StartDelayMin, StartDelayMax);
		}
		return 0f;
	}

	public void PlaySound(MonoBehaviour owner)
	{
		owner.StartCoroutine(Co_PlaySoundList(owner));
	}

	IEnumerator Co_PlaySoundList(MonoBehaviour owner)
	{
		MultiSoundEffect multiSound = GetComponent<MultiSoundEffect>();
		if (multiSound == null || multiSound.Sounds == null)
			yield break;

		for (int i = 0; i < multiSound.Sounds.Length; i++)
		{
			owner.StartCoroutine(Co_PlayDelaySound(multiSound.Sounds[i]));
		}
	}

	IEnumerator Co_PlayDelaySound(SoundEffectInfo soundInfo)
	{
		if (soundInfo.Delay > 0)
			yield return new WaitForSecondsRealtime(soundInfo.Delay);

		SoundMgr.Instance.PlaySoundEffect(SoundGroup.SFX, soundInfo.Name, soundInfo.Volume);
	}

	public float GetShakeStrength(float time)
	{
		if (ShakeData == null)
			return 0f;

		for (int i = 0; i < ShakeData.Count; i++)
		{
			FinishCamShakeData data = ShakeData[i];
			// The first entry whose window holds the time wins, and the centimetre strength is
			// scaled by 0.01; for example, delay 1, duration 0.5 and strength 20 give 0.2 at time
			// 1.2.
			if (data.Delay <= time && time <= data.Delay + data.Duration)
				return data.Strength * 0.01f;
		}

		return 0f;
	}
}

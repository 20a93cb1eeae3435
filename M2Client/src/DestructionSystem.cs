/*
 * Switches child phase objects on and off by a destruction rate in 0..1. Setting DestructionRate
 * clamps the value and shows every phase whose range contains it, and OnValidate drives the rate
 * from the inspector PreviewRate. RefreshPhases and AddPhase rebuild the phase list from direct
 * children only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DestructionPhase : MonoBehaviour
{
	public float MinRate = 0;
	public float MaxRate = 1.0f;
}

public class DestructionSystem : MonoBehaviour
{
	[Range(0, 1.0f)]
	public float PreviewRate = 0;

	public DestructionPhase[] Phases;

	float mDestructionRate = 0;
	public float DestructionRate
	{
		get
		{
			return mDestructionRate;
		}

		set
		{
			var val = Mathf.Clamp01(value);

			// An unchanged rate skips reapplying; for example, setting 1.4 and then 1.0 applies
			// only once, because both clamp to 1.
			if (val == mDestructionRate)
				return;

			mDestructionRate = val;

			ApplyDestructionRate();
		}
	}

	private void OnValidate()
	{
		DestructionRate = PreviewRate;
	}

	public void ApplyDestructionRate()
	{
		if (Phases == null)
			return;

		for (int i = 0; i < Phases.Length; i++)
		{
			DestructionPhase phase = Phases[i];
			if (phase == null)
				continue;

			// Both bounds are inclusive, so at a shared edge such as 0.5, the ranges 0..0.5 and
			// 0.5..1 show two phases at once.
			bool active = (
				phase.MinRate <= DestructionRate && DestructionRate <= phase.MaxRate
			);
			phase.gameObject.SetActive(active);
		}
	}

	public void RefreshPhases()
	{
		List<DestructionPhase> phases = new List<DestructionPhase>(transform.childCount);
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			DestructionPhase phase = child.GetComponent<DestructionPhase>();
			if (phase != null)
				phases.Add(phase);
		}
		Phases = phases.ToArray();
	}

	public void AddPhase()
	{
		GameObject phaseObject = new GameObject("Phase", typeof(DestructionPhase));
		phaseObject.transform.SetParent(transform, false);
		RefreshPhases();
	}
}

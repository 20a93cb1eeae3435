/*
 * Wraps a TrailRenderer as an effect element that shows its trail by activating the object. Set
 * must be called before the other members, which all use the stored trail.
 */
using UnityEngine;

public class FxTrailRenderer : IFxElement 
{
	TrailRenderer mTrail;
	
	public void Set(TrailRenderer trail)
	{
		mTrail = trail;

		mTrail.autodestruct = false;
		mTrail.gameObject.SetActive(false);
		// This attaches FxTrailRendererComponent, which resets the trail whenever Play
		// re-activates the object.
		mTrail.gameObject.SafeGetComponent<FxTrailRendererComponent>();
	}

	public void Init(Fx fx)
	{
	}
	public void Play(Transform targetTm)
	{
		mTrail.gameObject.SetActive(true);
	}
	public void Stop(bool immediately)
	{
		mTrail.gameObject.SetActive(false);
	}
	public bool Loop
	{
		get
		{
			return true;
		}
		set
		{
		}
	}
	public bool Alive
	{
		get
		{
			return mTrail.gameObject.activeSelf;
		}
	}
}

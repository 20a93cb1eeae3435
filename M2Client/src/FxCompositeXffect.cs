/*
 * Wraps a CompositeXffect as an Fx element. Init(CompositeXffect) must run before Play. The
 * element is alive while the effect's GameObject is active.
 */
using Xft;
using UnityEngine;

public class FxCompositeXffect : IFxElement
{
	Xft.CompositeXffect mXffect;

	public void Init(CompositeXffect xffect)
	{
		mXffect = xffect;
	}

	public void Init(Fx fx) { }

	public void Play(Transform targetTm)
	{
		mXffect.Active();
	}

	public void Stop(bool immediately)
	{
		mXffect.DeActive();
	}

	public bool Loop
	{
		get { return false; }
		set { }
	}

	public bool Alive
	{
		get { return mXffect.gameObject.activeSelf; }
	}
}

/*
 * Adapts an Xffect component to the effect element interface. Set configures the component once.
 * Each Init then reads the effect's flags and speed curve. Play and Stop forward to the component
 * unless the ignore flag is set.
 */
using UnityEngine;
using Xft;

public class FxXffect : IFxElement 
{
	bool mIgnore;
	XffectComponent mXffect;
	
	public XffectComponent XffectComponent
	{
		get
		{
			return mXffect;
		}
	}
	public void Set(XffectComponent xffect)
	{
		mXffect = xffect;

		mXffect.AutoDestroy = false;
		mXffect.EditView = false;
		mXffect.Paused = false;
		mXffect.FrustumCulling = false;
	}

	public void SetAlwaysVisible(bool visible)
	{
		mXffect.UpdateWhenOffScreen = visible;
		mXffect.AlwaysVisible = visible;
	}

	public void Init(Fx fx)
	{
		mIgnore = ((fx.FxFlag & FxFlag.IgnoreVfx) != 0);

		// A null or key-less curve disables time scaling, so the component runs at its normal
		// rate.
		if(fx.SpeedCurve == null || fx.SpeedCurve.length == 0) {
			mXffect.TimeScaleEnabled = false;
			mXffect.TimeScaleCurve = null;
		} else {
			mXffect.TimeScaleEnabled = true;
			mXffect.TimeScaleCurve = fx.SpeedCurve;
		}
	}
	public void Play(Transform targetTm)
	{
		if(mIgnore) 
		{
			return;
		}
		mXffect.Active();
	}
	public void Stop(bool immediately)
	{
		if(mIgnore)
		{
			return;
		}
		if(immediately)
		{
			mXffect.DeActive();
		}
		else
		{
			// A normal stop fades out over the component's own fade duration. An immediate stop
			// deactivates at once.
			mXffect.StopSmoothly(mXffect.FadeoutDuration);
		}
	}
	public bool Loop 
	{
		get
		{
			return mXffect.IsLoop();
		}
		set
		{
		}
	}
	public bool Alive 
	{
		get
		{
			// An ignored effect never reports alive, so its owner need not wait on it.
			return mXffect.IsPlaying && !mIgnore;
		}
	}
}

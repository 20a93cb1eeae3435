/*
 * NGUI tweener that spirals an object in toward a target around the world z axis. As the factor
 * goes from 0 to 1, the radius shrinks from StartDistance to zero and the angle unwinds SpinCount
 * turns. Begin fills in the parameters, can place the object at the spiral's start, and can fix
 * the centre in advance. With no target set, updates do nothing.
 */
using UnityEngine;

public class TweenPositionVortex : UITweener
{
	public Transform To;
	public float SpinCount = 3f;
	public float StartAngle;
	public float StartDistance;
	public bool MoveReverse;
	public bool UseTransform = true;

	Transform mTrans;
	Vector3 mCenter;
	Vector3 mAxis;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (To != null)
		{
			if (mTrans == null)
			{
				mTrans = transform;
				// With UseTransform the center is read on the first update after each Begin;
				// otherwise Begin fixes it from to.position.
				if (UseTransform) mCenter = To.position;
				// MoveReverse flips the rotation axis, so the spin runs the other way.
				mAxis = MoveReverse? new Vector3(0, 0, -1) : new Vector3(0, 0, 1);
			}

			// At factor 0 the angle is StartAngle + 360*SpinCount at full StartDistance; at factor
			// 1 the offset is zero and the object sits on mCenter. With StartAngle 0 and SpinCount
			// 3, factor 0.5 gives angle 540 and half the distance.
			mTrans.position = Quaternion.AngleAxis(StartAngle + (1f - factor) * 360 * SpinCount, mAxis) * Vector3.down * StartDistance * (1f - factor) + mCenter;
		}
	}

	static public TweenPositionVortex Begin(GameObject go, float duration, Transform to)
	{
		// Defaults: angle 0, distance 1, one turn, forward spin, no pre-placement, and the centre
		// read from the target.
		return TweenPositionVortex.Begin(go, duration, to, 0, 1, 1, false, false, true);
	}

	static public TweenPositionVortex Begin (GameObject go, float duration, Transform to, float startAngle, float startDistance, float spinCount, bool moveReverse, bool setPrePosition, bool useTransform, AnimationCurve curve = null)
	{
		TweenPositionVortex comp = UITweener.Begin<TweenPositionVortex>(go, duration);
		comp.To = to;
		comp.StartAngle = startAngle;
		comp.StartDistance = startDistance;
		comp.SpinCount = spinCount;
		comp.MoveReverse = moveReverse;
		comp.UseTransform = useTransform;
		// Without useTransform the centre is fixed here, so later movement of the target is
		// ignored.
		if (!useTransform) comp.mCenter = to.position;
		comp.mTrans = null;

		// Puts the object where factor 0 would place it, so the first frame does not jump.
		if (setPrePosition) go.transform.position = Quaternion.AngleAxis(startAngle + 360 * spinCount, moveReverse ? new Vector3(0, 0, -1) : new Vector3(0, 0, 1)) * Vector3.down * startDistance + to.position;

		if (curve != null)
		{
			comp.animationCurve = curve;
		}

		// A duration of zero or less snaps straight to the end state on the centre.
		if (duration <= 0)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

/*
 * NGUI tweener that moves an object along a half circle from its start point to To, turning about
 * the world z axis through the midpoint. It can reparent the object under To when finished.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Transform Circular")]
public class TweenTransformCircular : UITweener
{
	public Transform From;
	public Transform To;

	public bool MoveReverse;
	public bool ParentWhenFinished;

	Transform mTrans;
	Vector3 mPos;
	Vector3 mDir;
	Vector3 mCenter;
	Vector3 mAxis;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (To != null)
		{
			if (mTrans == null)
			{
				mTrans = transform;
                if (From != null)
                {
                    mPos = From.position;
                }
                else
                {
                    mPos = mTrans.position;
                }
				// mDir is half the start-to-target vector and mCenter is the midpoint; a start at
				// (0,0,0) and a target at (4,0,0) give mDir (2,0,0) and centre (2,0,0).
				mDir = (To.position - mPos) / 2;
				mCenter = mPos + mDir;
				mAxis = MoveReverse? new Vector3(0, 0, -1) : new Vector3(0, 0, 1);
			}
            
			// At factor 0 the 180-degree turn gives centre minus mDir, the start; at factor 1 it
			// gives centre plus mDir, the target. This holds when start and target share the same
			// z.
			mTrans.position = Quaternion.AngleAxis((1f - factor) * 180, mAxis) * mDir + mCenter;	

			if (ParentWhenFinished)
			{
				if (isFinished)
				{
					// Setting parent keeps the world position, so the object stays where the arc
					// ended.
					mTrans.parent = To;
				}
			}
		}
	}

	static public TweenTransformCircular Begin(GameObject go, float duration, Transform to)
	{
		return TweenTransformCircular.Begin(go, duration, null, to);
	}

	static public TweenTransformCircular Begin (GameObject go, float duration, Transform from, Transform to)
	{
		TweenTransformCircular comp = UITweener.Begin<TweenTransformCircular>(go, duration);
		// Clearing mTrans makes the next update re-read the start and target positions.
		comp.mTrans = null;
		comp.From = from;
		comp.To = to;		

		if (duration <= 0)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

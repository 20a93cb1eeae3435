/*
 * NGUI tweener that jitters its transform around the local position captured on the first update.
 * Offsets are scaled by the tween factor, and the position is restored when the tween finishes.
 */
using UnityEngine;

public class TweenPositionShake : UITweener
{
	public enum Direction
	{
		Horizontal = 0,
		Vertical = 1,
		Both = 2,
	};

	public Direction ShakeDirection = Direction.Both;
	public float Strength;

	Transform mTrans;
	Vector3 mInitPos;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (mTrans == null)
        {
            mTrans = transform;
			// Begin clears mTrans, so the rest position is re-read once per Begin.
			mInitPos = mTrans.localPosition;
		}

		switch (ShakeDirection)
		{
		case Direction.Horizontal:
			// The offset is a random value in [-Strength, Strength] times the factor; Strength 10
			// at factor 0.5 moves up to 5 units.
			mTrans.localPosition = mInitPos + Vector3.right * Random.Range(-Strength, Strength) * factor;
			break;
		case Direction.Vertical:
			mTrans.localPosition = mInitPos + Vector3.up * Random.Range(-Strength, Strength) * factor;
			break;
		case Direction.Both:
			// insideUnitSphere adds a z offset as well as x and y.
			mTrans.localPosition = mInitPos + Random.insideUnitSphere * Strength * factor;
			break;
		}

		if (isFinished) 
        {
			mTrans.localPosition = mInitPos;
		}
	}

	static public TweenPositionShake Begin (GameObject go, float duration, float strength)
	{
		TweenPositionShake comp = Begin<TweenPositionShake>(go, duration);
		comp.mTrans = null;
		comp.Strength = strength;

		if (duration <= 0f) 
		{
			// A duration of zero or less samples the finished state at once, which leaves the
			// object at its captured position.
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

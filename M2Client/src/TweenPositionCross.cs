/*
 * Slides two groups of transforms relative to their resting local positions. Lefts move left (or
 * up when Vertical) and Rights move right (or down), each by Distance scaled by the tween. Without
 * Reverse, the groups start Distance away and close in to rest. With Reverse, they start at rest
 * and move out. Close clears both arrays so later updates do nothing.
 */
using UnityEngine;

public class TweenPositionCross : UITweener
{
    public float Distance;
    public Transform[] Lefts;
    public Transform[] Rights;
    public bool Vertical;
    public bool Reverse;

    private Vector3[] mLeftDestPositions;
    private Vector3[] mRightDestPositions;

    private void Awake()
    {
        ResetDestPosition();
    }

    /// <summary>
    /// Records each transform's current local position as its resting point. An array that is null
    /// leaves its stored positions untouched.
    /// </summary>
    private void ResetDestPosition()
    {
        if(Lefts != null)
        {
            mLeftDestPositions = new Vector3[Lefts.Length];
            for(int i = 0; i < Lefts.Length; i++)
            {
                mLeftDestPositions[i] = Lefts[i].localPosition;
            }
        }

        if (Rights != null)
        {
            mRightDestPositions = new Vector3[Rights.Length];
            for (int i = 0; i < Rights.Length; i++)
            {
                mRightDestPositions[i] = Rights[i].localPosition;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (Lefts == null || Rights == null)
        {
            return;
        }

        // Rest positions are recaptured only when an array's length changes. A replacement array
        // of the same length keeps the old positions.
        if(Lefts.Length != mLeftDestPositions.Length || Rights.Length != mRightDestPositions.Length)
        {
            ResetDestPosition();
        }

        for (int i = 0; i < Lefts.Length; i++)
        {
            Vector3 tweenVector = Vertical ? Vector3.up : Vector3.left;
            // With Distance 100 and factor 0.25 without Reverse, the offset is 75 units to the
            // left. With Reverse, it is 25.
            tweenVector *= Reverse ? factor * Distance : (1 - factor) * Distance;
            Lefts[i].localPosition = mLeftDestPositions[i] + tweenVector;
        }

        for (int i = 0; i < Rights.Length; i++)
        {
            Vector3 tweenVector = Vertical ? Vector3.down : Vector3.right;
            tweenVector *= Reverse ? factor * Distance :  (1 - factor) * Distance;
            Rights[i].localPosition = mRightDestPositions[i] + tweenVector;
        }
    }

    public void Close()
    {
        Lefts = null;
        Rights = null;
    }

    static public TweenPositionCross Begin(GameObject go, Transform[] lefts, Transform[] rights, float duration, float distance, bool vertical, bool reverse)
    {
        TweenPositionCross comp = UITweener.Begin<TweenPositionCross>(go, duration);
        comp.Lefts = lefts;
        comp.Rights = rights;
        comp.Distance = distance;
        comp.Vertical = vertical;
        comp.Reverse = reverse;
        // Rest positions are taken from wherever the transforms are now, so calling Begin
        // mid-slide treats the displaced positions as rest.
        comp.ResetDestPosition();

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

/*
 * Moves an object's world position from From to To, either along a half circle or along a straight
 * line with a sideways bump. The path is built on the first OnUpdate after Begin clears mTrans.
 * The centre is the midpoint, the radius vector is half of To minus From, and the object is turned
 * to face the direction of travel. Circular mode rotates the radius about the world Z axis, and
 * MoveReverse flips that axis.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Position Circular")]
public class TweenPositionCircular : UITweener
{
    public Vector3 From = Vector3.zero;
    public Vector3 To = Vector3.zero;
    public bool MoveReverse = false;
    public bool Interpolation = false;

    /// <summary>
    /// Keyed on 0 to 1 with a 0.5 peak at the midpoint. Begin replaces this curve whenever
    /// interpolation is requested.
    /// </summary>
    public AnimationCurve InterpolationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(0.5f, 0.5f), new Keyframe(1f, 0f, -1f, 0f));

    private Transform mTrans = null;

    private Vector3 mPos;
    private Vector3 mDir;
    private Vector3 mCenter;
    private Vector3 mAxis;

    private float mInterpolationTime = 0f;

    private void OnEnable()
    {         
        // Restarts the clock that the interpolation curve is sampled on each time the component is
        // enabled.
        mInterpolationTime = 0f;
    }

    /// <summary>
    /// The path is computed on the first update after each Begin from From and To, so later changes
    /// to those fields have no effect. The object faces along the line from From to To.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mTrans == null)
        {
            mTrans = transform;

            mPos = From;
            mDir = (To - mPos) * 0.5f;
            mCenter = mPos + mDir;
            mAxis = MoveReverse ? new Vector3(0f, 0f, -1f) : new Vector3(0f, 0f, 1f);
            mTrans.forward = Vector3.Normalize(To - From);
        }

        if (Interpolation == true)
        {
            mTrans.position = Vector3.Lerp(From, To, factor);

            // The bump is sampled on accumulated seconds, not on factor, so it follows the curve's
            // time keys rather than the tween's easing.
            mInterpolationTime += ignoreTimeScale == false ? Time.deltaTime : RealTime.deltaTime;

            if (MoveReverse == true)
            {
                // The offset follows the object's own up axis, which depends on the facing set
                // when the path was built.
                mTrans.position -= mTrans.up * InterpolationCurve.Evaluate(mInterpolationTime);
            }
            else
            {
                mTrans.position += mTrans.up * InterpolationCurve.Evaluate(mInterpolationTime);
            }
        }
        else
        {
            // Factor 0 rotates mDir by 180 degrees, giving mCenter - mDir = From, and factor 1
            // gives To. For example, from (0,0,0) to (2,0,0) the centre is (1,0,0); at 0.5, mDir
            // (1,0,0) turned 90 degrees about +Z gives (0,1,0), so the position is (1,1,0).
            mTrans.position = Quaternion.AngleAxis((1f - factor) * 180f, mAxis) * mDir + mCenter;
        }
    }

    static public TweenPositionCircular Begin(GameObject go, float duration, Vector3 to, bool moveReverse = false, bool interpolation = false)
    {
        // Starts from the object's current world position.
        return Begin(go, duration, go.transform.position, to, moveReverse, interpolation);
    }

    static public TweenPositionCircular Begin(GameObject go, float duration, Vector3 from, Vector3 to, bool moveReverse = false, bool interpolation = false)
    {
        TweenPositionCircular comp = UITweener.Begin<TweenPositionCircular>(go, duration);
        comp.From = from;
        comp.To = to;
        comp.MoveReverse = moveReverse;
        comp.Interpolation = interpolation;
        // Clearing mTrans forces the next OnUpdate to rebuild the path from the new From and To.
        comp.mTrans = null;

        if (comp.Interpolation == true)
        {
            // Rebuilt in seconds so the bump peaks at 0.5 halfway through the duration and returns
            // to 0 at its end.
            comp.InterpolationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(duration * 0.5f , 0.5f), new Keyframe(duration, 0f));
        }

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

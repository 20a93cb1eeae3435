/*
 * Builds preset AnimationCurves that run from (0,0) to (1,1) and adds helpers for existing curves:
 * reading a curve's end time, copying it with its wrap modes, hashing and comparing curves key by
 * key, and recomputing linear or smooth tangents. The tangent helpers read each key's left and
 * right modes through KeyframeUtil and write changed keys back with MoveKey.
 */
using UnityEngine;

public static class AnimationCurveUtil
{
    public static AnimationCurve MakeCurve(float outTangent, float inTangent)
    {
        // outTangent is the slope leaving the start key and inTangent the slope entering the end
        // key; MakeCurve(1, 1) gives a straight line.
        return new AnimationCurve(new Keyframe(0, 0, 0, outTangent), new Keyframe(1, 1, inTangent, 0));
    }

    public static AnimationCurve MakeCurveDegree(float outDegree, float inDegree)
    {
        // Degrees are turned into slopes with tan: 45 degrees gives slope 1, and angles near 90
        // give very steep slopes.
        return new AnimationCurve(new Keyframe(0, 0, 0, Mathf.Tan(outDegree * Mathf.Deg2Rad)), new Keyframe(1, 1, Mathf.Tan(inDegree * Mathf.Deg2Rad), 0));
    }

    /// <summary>
    /// ((下)^(上))
    /// </summary>
    public static AnimationCurve MakeCurveS()
    {
        // Zero slope at both ends gives an ease-in, ease-out S shape.
        return new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));
    }

    /// <summary>
    /// (＾)
    /// </summary>
    public static AnimationCurve MakeCurveDome()
    {
        // Rises from 0 to a peak of 1 at time 0.5 and falls back to 0 at time 1, with slope 5
        // leaving the start and -5 entering the end.
        return new AnimationCurve(new Keyframe(0, 0, 0, 5), new Keyframe(0.5f, 1.0f, 0, 0), new Keyframe(1.0f, 0.0f, -5, 0));
    }
    #region AnimationCurveHelper
    public static float GetTotalTime(this AnimationCurve curve)
    {
        if (curve.length > 0)
        {
            // AnimationCurve keeps its keys sorted by time, so the last key holds the end time; an
            // empty curve yields 0.
            return curve.keys[curve.length - 1].time;
        }
        else
        {
            return 0;
        }
    }

    public static AnimationCurve Clone(this AnimationCurve curve)
    {
        // Wrap modes are not part of the keys, so they are copied separately.
        var result = new AnimationCurve(curve.keys);
        result.preWrapMode = curve.preWrapMode;
        result.postWrapMode = curve.postWrapMode;
        return result;
    }

    public static int GetHashCode(AnimationCurve curve)
    {
        int hashCode = 0;
        for (int i = 0; i < curve.keys.Length; i++)
        {
            // Each key's hash is shifted left by its index before the XOR, so the same keys in a
            // different order usually hash differently.
            hashCode = hashCode ^ (curve.keys[i].GetHashCode() << i); 
        }
        // Shift binds tighter than XOR, so the wrap mode hashes are shifted by 24 and 28 before
        // being mixed in.
        hashCode = hashCode ^ curve.preWrapMode.GetHashCode() << 24;
        hashCode = hashCode ^ curve.postWrapMode.GetHashCode() << 28;
        return hashCode;
    }

    private static int GetHashCode(Keyframe keyframe)
    {
        // The same precedence applies here: each field hash is shifted first, and then all of them
        // are XORed.
        return keyframe.time.GetHashCode() ^ 
               keyframe.value.GetHashCode() << 1 ^
               keyframe.inTangent.GetHashCode() << 2 ^
               keyframe.outTangent.GetHashCode() << 3 ^ 
               keyframe.tangentMode.GetHashCode() << 16;
    }

    public static bool Equals(AnimationCurve lhs, AnimationCurve rhs)
    {
        // Wrap modes and key count are checked first, so curves of different length fail before
        // any key is compared.
        if (lhs.preWrapMode != rhs.preWrapMode)
        {
            return false;
        }
        if (lhs.postWrapMode != rhs.postWrapMode)
        {
            return false;
        }
        if (lhs.keys.Length != rhs.keys.Length)
        {
            return false;
        }
        for (int i = 0; i < lhs.keys.Length; i++)
        {
            // This resolves to the private Keyframe overload, which requires exact equality of
            // time, value, both tangents and tangent mode.
            if (!Equals(lhs.keys[i], rhs.keys[i]))
            {
                return false;
            }
        }
        return true;
    }

    private static bool Equals(Keyframe lhs, Keyframe rhs)
    {
        return lhs.time.Equals(rhs.time) &&
        lhs.value.Equals(rhs.value) && 
        lhs.inTangent.Equals(rhs.inTangent) && 
        lhs.outTangent.Equals(rhs.outTangent) &&  
        lhs.tangentMode.Equals(rhs.tangentMode);
    }

    /// <summary>
    /// 线性Curve标签
    /// </summary>
    public static void UpdateAllLinearTangents(this AnimationCurve curve)
    {
        // Despite the summary, keys in smooth mode are also re-smoothed through
        // UpdateTangentsFromMode.
        for (int i = 0; i < curve.keys.Length; i++)
        {
            UpdateTangentsFromMode(curve, i);
        }
    }

    public static void UpdateTangentsFromMode(AnimationCurve curve, int index)
    {
        // Out-of-range indices are ignored without error.
        if (index < 0 || index >= curve.length)
            return;

        Keyframe key = curve[index];
        // The first key has no left neighbour, so its in tangent is kept; the last key's out
        // tangent is likewise kept below.
        if (KeyframeUtil.GetTangentMode(key.tangentMode, TangentDirection.Left) == TangentMode.Linear && index >= 1)
        {
            key.inTangent = CalculateLinearTangent(curve, index, index - 1);
            // curve[index] returns a copy of the struct, so the change only takes effect once
            // MoveKey writes it back at the same index.
            curve.MoveKey(index, key);
        }

        if (KeyframeUtil.GetTangentMode(key.tangentMode, TangentDirection.Right) == TangentMode.Linear && index < curve.length - 1)
        {
            key.outTangent = CalculateLinearTangent(curve, index, index + 1);
            curve.MoveKey(index, key);
        }

        if (KeyframeUtil.GetTangentMode(key.tangentMode, TangentDirection.Left) == TangentMode.Smooth || KeyframeUtil.GetTangentMode(key.tangentMode, TangentDirection.Right) == TangentMode.Smooth)
        {
            // SmoothTangents rewrites both tangents of this key, overriding any linear value set
            // just above when either side is smooth.
            curve.SmoothTangents(index, 0);
        }
    }

    private static float CalculateLinearTangent(AnimationCurve curve, int index, int toIndex)
    {
        // Slope between the two keys, worked out in double. A key at (1, 2) with a neighbour at
        // (0, 0) gives (2-0)/(1-0) = 2.
        return (float)(((double)curve[index].value - curve[toIndex].value) / ((double)curve[index].time - curve[toIndex].time));
    }
    #endregion AnimationCurveHelper
}

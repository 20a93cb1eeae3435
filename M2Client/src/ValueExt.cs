/*
 * Extensions reporting whether a float or double is NaN or either infinity.
 */
using UnityEngine;

public static class ValueExt
{
    public static bool IsNaNOrInfinity(this float value)
    {
        return float.IsInfinity(value) || float.IsNaN(value);
    }

    public static bool IsNaNOrInfinity(this double value)
    {
        return double.IsInfinity(value) || double.IsNaN(value);
    }
}

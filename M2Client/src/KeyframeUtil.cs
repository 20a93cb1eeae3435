/// <summary>
/// Reads and writes the per-side tangent modes packed into a Keyframe's integer tangentMode: bit 0
/// marks the key as broken, bits 1–2 hold the left mode and bits 3–4 the right. GetNew builds a
/// broken key with each side set independently.
/// </summary>
public static class KeyframeUtil
{
    public static TangentMode GetTangentMode(int mode, TangentDirection dir)
    {
        int tangentMode = 0;

        if (dir == TangentDirection.Left)
        {
            // Example: mode 0x1A gives left (0x1A & 0x6) >> 1 = 1 and right (0x1A & 0x18) >> 3 =
            // 3. Any other direction returns 0.
            tangentMode = (mode & 0x6) >> 1;
        }

        else if (dir == TangentDirection.Right)
        {
            tangentMode = (mode & 0x18) >> 3;
        }

        return (TangentMode)tangentMode;
    }

    public static void SetTangentMode(ref UnityEngine.Keyframe keyframe, TangentMode mode)
    {
        SetTangentMode(ref keyframe, TangentDirection.Left, mode);
        SetTangentMode(ref keyframe, TangentDirection.Right, mode);
    }

    public static void SetTangentMode(ref UnityEngine.Keyframe keyframe, TangentDirection dir, TangentMode mode)
    {
        int tangentMode = keyframe.tangentMode;

        if (dir == TangentDirection.Left)
        {
            // The old two bits are cleared before OR-ing, so the new mode replaces the old one
            // rather than merging with it. Mode must fit in two bits (0–3) or it spills into
            // neighbouring bits.
            tangentMode &= ~0x6;
            tangentMode |= (int)mode << 1;
        }

        else if (dir == TangentDirection.Right)
        {
            tangentMode &= ~0x18;
            tangentMode |= (int)mode << 3;
        }

        keyframe.tangentMode = tangentMode;
    }

    public static void SetKeyBroken(ref UnityEngine.Keyframe keyframe, bool broken)
    {
        if (broken)
            keyframe.tangentMode |= 0x1;
        else
            keyframe.tangentMode &= ~0x1;
    }

    public static UnityEngine.Keyframe GetNew(float time, float value, TangentMode tangentMode)
    {
        return GetNew(time, value, tangentMode, tangentMode);
    }

    public static UnityEngine.Keyframe GetNew(float time, float value, TangentMode leftTangentMode, TangentMode rightTangentMode)
    {
        UnityEngine.Keyframe key = new UnityEngine.Keyframe(time, value);
        // Broken is set so the left and right sides can hold different modes.
        SetKeyBroken(ref key, true);
        SetTangentMode(ref key, TangentDirection.Left, leftTangentMode);
        SetTangentMode(ref key, TangentDirection.Right, rightTangentMode);

        if (leftTangentMode == TangentMode.Stepped)
        {
            // A stepped side also gets an infinite tangent, which Unity curves evaluate as a held,
            // constant segment.
            key.inTangent = float.PositiveInfinity;
        }

        if (rightTangentMode == TangentMode.Stepped)
        {
            key.outTangent = float.PositiveInfinity;
        }

        return key;
    }
}

/*
 * Packs vectors, rotations and curves into compact values for the Xft effects and snaps values to
 * grids. A vector with components in [-1,1] is quantized to 8 bits per axis and packed into one
 * float. Quaternions reuse that packing after their sign is fixed. The first two keys of an
 * AnimationCurve become cubic coefficients. The Snap overloads all rest on the float Snap.
 */
using UnityEngine;

namespace Xft
{
    public class XftTools
    {
        public static void TopLeftUVToLowerLeft(ref Vector2 tl, ref Vector2 dimension)
        {
            // Moves the UV origin from top to bottom, so tl.y 0.2 becomes 0.8; the negated height
            // makes the rect extend downward from there.
            tl.y = 1.0f - tl.y;
            dimension.y = -dimension.y;
        }

        public static float EncodeVector3ToFloat(Vector3 v)
        {
            // Maps [-1,1] to [0,1] and then to 0..255. For example, (1,-1,0) gives 255, 0 and 128,
            // packed as 16711808, which is below 2^24 and so exact in a float.
            v = (v + Vector3.one) * 0.5f;
            float x = Mathf.Round(v.x * 255);
            float y = Mathf.Round(v.y * 255);
            float z = Mathf.Round(v.z * 255);
            return x * 65536 + y * 256 + z;
        }
        public static float EncodeQuaternionToFloat(Quaternion q)
        {
            Vector3 v = new Vector3(q.x, q.y, q.z);
            // q and -q are the same rotation, so flipping leaves w non-negative and only x, y and
            // z need packing.
            if (q.w < 0)
            {
                v = -v;
            }
            return EncodeVector3ToFloat(v);
        }
        public static Vector4 GetCurveParam(AnimationCurve curve)
        {
            // Only keys 0 and 1 are read; any later keys are ignored.
            if (curve == null || curve.length < 2)
            {
                return Vector4.zero;
            }
            Keyframe k1 = curve.keys[0];
            Keyframe k2 = curve.keys[1];
            float k1x = k1.time;
            float k1y = k1.value;
            float k1tan = k1.outTangent;
            float k2x = k2.time;
            float k2y = k2.value;
            float k2tan = k2.inTangent;
            float k1x2 = k1x * k1x;
            float k1x3 = k1x2 * k1x;
            float k2x2 = k2x * k2x;
            float k2x3 = k2x * k2x * k2x;

            // Equals (k1x-k2x)^3, so the two key times must differ.
            float one_div_x =
                (k1x3 - k2x3 + 3 * k1x * k2x2 - 3 * k1x2 * k2x);
            Vector4 result;
            // x..w are a, b, c and d of a t^3 + b t^2 + c t + d, which matches both key values and
            // tangents. Keys (0,0) and (1,1) with zero tangents give (-2,3,0,0), the smoothstep
            // curve.
            result.x = (k1x * k1tan + k1x * k2tan - k2x * k1tan - k2x * k2tan - 2 * k1y + 2 * k2y) / one_div_x;
            result.y = (-k1x2 * k1tan - 2 * k1x2 * k2tan + 2 * k2x2 * k1tan + k2x2 * k2tan - k1x * k2x * k1tan + k1x * k2x * k2tan + 3 * k1x * k1y - 3 * k1x * k2y + 3 * k2x * k1y - 3 * k2x * k2y) / one_div_x;
            result.z =
                (
                    k1x3 * k2tan - k2x3 * k1tan - k1x * k2x2 * k1tan - 2 * k1x * k2x2 * k2tan +
                        2 * k1x2 * k2x * k1tan + k1x2 * k2x * k2tan
                        - 6 * k1x * k2x * k1y + 6 * k1x * k2x * k2y) / one_div_x;
            result.w =
                (
                    k1x * k2x3 * k1tan - k1x2 * k2x2 * k1tan +
                        k1x2 * k2x2 * k2tan - k1x3 * k2x * k2tan
                        - k2x3 * k1y + k1x3 * k2y + 3 * k1x * k2x2 * k1y - 3 * k1x2 * k2x * k2y) / one_div_x;

            return result;
        }
        public static Vector4 GetCurveParamLeftConstant(AnimationCurve curve)
        {
            if (curve == null || curve.length < 1)
            {
                return Vector4.zero;
            }
            Keyframe k1 = curve.keys[0];
            float length = k1.value;
            // With only w set, the cubic is constant at the first key's value.
            Vector4 result = new Vector4(0.0f, 0.0f, 0.0f, length);//last param left value
            return result;
        }
        public static Vector4 GetGeometricProgressionParam(float xbase, float xdiv, float coeff = 1.0f)
        {
            if (xbase < 0.0f)
            {
                return new Vector4(0.0f, 1.0f, 0.0f, 1.0f);
            }
            Vector4 result;
            result.x = xbase;
            result.y = xdiv;
            // With xbase 2, xdiv 1 and coeff 1 this gives 1/ln2*4/3, about 1.92; xbase 1 makes Log
            // zero.
            result.z = xdiv * coeff / Mathf.Log(xbase) * (2 * xbase / (1 + xbase));
            result.w = 1.0f;
            return result;
        }
        public static float Snap(float val, float snapSize)
        {
            // snapSize is steps per unit, so 0.37 with 10 gives 0.4; it must be nonzero.
            return Mathf.Round(val * snapSize) / snapSize;
        }
        public static Color Snap(Color color, float snapSize)
        {
            float r = Snap(color.r, snapSize);
            float g = Snap(color.g, snapSize);
            float b = Snap(color.b, snapSize);
            float a = Snap(color.a, snapSize);
            return new Color(r, g, b, a);
        }
        public static GradientColorKey Snap(GradientColorKey key, float valueSnapSize, float timeSnapSize)
        {
            // The key is a struct copy, so only the returned value carries the snapped fields.
            key.color = Snap(key.color, valueSnapSize);
            key.time = Snap(key.time, timeSnapSize);
            return key;
        }
        public static GradientAlphaKey Snap(GradientAlphaKey key, float valueSnapSize, float timeSnapSize)
        {
            key.alpha = Snap(key.alpha, valueSnapSize);
            key.time = Snap(key.time, timeSnapSize);
            return key;
        }
    }
}

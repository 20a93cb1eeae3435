using UnityEngine;

namespace GARRITIX
{
    /// <summary>
    // https://forum.unity3d.com/threads/correct-way-to-decompose-mat4x4.229306/
    /// </summary>
    public static class MatrixExtension
    {
        /// <summary>
        /// スケール取得
        /// </summary>
        /// <param name="mat"></param>
        /// <returns></returns>
        public static Vector3 GetScale(this Matrix4x4 mat)
        {
            // Length of each upper-left column, e.g. columns (2,0,0),(0,3,0),(0,0,4) give (2,3,4).
            // Lengths are never negative, so mirroring must be read from the determinant.
            return new Vector3(
                 Vector3.Magnitude(new Vector3(mat.m00, mat.m10, mat.m20)),
                 Vector3.Magnitude(new Vector3(mat.m01, mat.m11, mat.m21)),
                 Vector3.Magnitude(new Vector3(mat.m02, mat.m12, mat.m22)));
        }
        /// <summary>
        /// 行列式（デターミナント）取得
        /// </summary>
        /// <param name="mat"></param>
        /// <returns></returns>
        public static float GetDeterminant(this Matrix4x4 mat)
        {
            // Covers the upper-left 3x3 only, ignoring translation; a negative result means one
            // axis is mirrored.
            return
                mat.m00 * mat.m11 * mat.m22 +
                mat.m01 * mat.m12 * mat.m20 +
                mat.m02 * mat.m10 * mat.m21 -
                mat.m02 * mat.m11 * mat.m20 -
                mat.m01 * mat.m10 * mat.m22 -
                mat.m00 * mat.m12 * mat.m21;
        }
    }
}

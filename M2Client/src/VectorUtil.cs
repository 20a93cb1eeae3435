/*
 * Static extension helpers for Unity vectors: component-wise arithmetic, plane projections and
 * type conversions, distances, signed angles, curve interpolation, closest-point queries and a 2D
 * convex overlap test. The closest-point path starts at GetClosestPoint on a Collider. It reads
 * the collider's world placement through the private GetClosestPointParams overloads, then passes
 * centers and radius, or local box bounds, to the shape helpers; the capsule-from-segment case
 * rests on GetClosestVectorOnSegmentFromSegment. CheckGJKCollisionXY and CheckGJKCollisionXZ build
 * a Minkowski difference, wrap it into a hull and test whether the origin lies inside, sharing the
 * static scratch lists below.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Vector専用拡張メソッド.
public static class VectorUtil
{
    /// <summary>
    /// Scratch lists shared by CheckGJKCollisionXY and CheckGJKCollisionXZ; their contents only
    /// mean something between the Clear calls at the start of one call and its return.
    /// </summary>
    private static List<Vector3> minkowskiDiffer = new List<Vector3>(); //ミンコフスキー差の出力先.
    private static List<Vector3> convexHull = new List<Vector3>(); //凸包の出力先.
    private static List<Vector3> outline = new List<Vector3>(); //線分(凸包の各外周辺から見て90度の方向ベクトル)の出力先.
    /// <summary>
    /// Start vertex of the hull walk. Each call resets it to a sentinel at float.MinValue on the
    /// tested axis, so the first difference point normally replaces it.
    /// </summary>
    private static Vector3 HighestVector; //凸包の最上点.

    //! ベクトル同士の除算を行います.
    public static Vector3 Divide(this Vector3 lhs, Vector3 rhs)
    {
        // Division follows float rules: a zero component in rhs gives infinity or NaN in that
        // component, with no exception.
        return new Vector3(lhs.x / rhs.x, lhs.y / rhs.y, lhs.z / rhs.z);
    }

    //! 単一の値でベクトルの除算を行います.
    public static Vector3 Divide(float lhs, Vector3 rhs)
    {
        return new Vector3(lhs / rhs.x, lhs / rhs.y, lhs / rhs.z);
    }

    //! ベクトル同士の乗算を行います.
    public static Vector2 Multiply(Vector2 lhs, Vector2 rhs)
    {
        return new Vector2(lhs.x * rhs.x, lhs.y * rhs.y);
    }

    //! ベクトル同士の乗算を行います.
    public static Vector3 Multiply(Vector3 lhs, Vector3 rhs)
    {
        return new Vector3(lhs.x * rhs.x, lhs.y * rhs.y, lhs.z * rhs.z);
    }
    //! Vector4をVector3へ変換します.
    public static Vector3 ToVec3(this Vector4 vector)
    {
        return new Vector3(vector.x, vector.y, vector.z);
    }

    //! XZ平面上のベクトルに変換します.
    public static Vector3 ToVec3XZ(this Vector3 vector)
    {
        return new Vector3(vector.x, 0, vector.z);
    }

    //! ベクトルを変換します.
    public static Vector3 ToVec3(this Vector2 vector)
    {
        // The two-argument Vector3 constructor sets z to 0, so the Vector2 lands on the XY plane.
        return new Vector3(vector.x, vector.y);
    }

    //! ベクトルを変換します.
    public static Vector3 ToVec3XZ(this Vector2 vector)
    {
        return new Vector3(vector.x, 0, vector.y);
    }

    //! ベクトルを変換します.
    public static Vector3 ToVec3XY(this Vector3 vector)
    {
        return new Vector3(vector.x, vector.y, 0);
    }

    //! ベクトルを変換します.
    public static Vector2 ToXY(this Vector3 vector)
    {
        return new Vector2(vector.x, vector.y);
    }

    //! ベクトルを変換します.
    public static Vector2 ToXZ(this Vector3 vector)
    {
        return new Vector2(vector.x, vector.z);
    }

    //! ベクトルを変換します.
    public static Vector2 ToZY(this Vector3 vector)
    {
        // Note the order: world z becomes the result's x and world y its y, the pair GetAngleZY
        // works on.
        return new Vector2(vector.z, vector.y);
    }


    //! Vector3をVector4へ変換します.
    public static Vector4 ToVec4(this Vector3 vector, float w)
    {
        return new Vector4(vector.x, vector.y, vector.z, w);
    }


    //! 2点間のXZ平面の座標距離を計算します.
    public static float DistanceXZ(Vector3 left, Vector3 right)
    {
        // Height (y) is ignored, so (0,5,0) and (3,0,4) are 5 apart here.
        return Vector2.Distance(left.ToXZ(), right.ToXZ());
    }


    //! 2点間の座標距離の2乗を計算します.
    public static float SqrDistance(Vector3 left, Vector3 right)
    {
        // Skips the square root; compare against a squared threshold, e.g. a distance under 2
        // means a result under 4.
        return Vector3.SqrMagnitude(left - right);
    }


    //! XZ平面上での2点間の座標距離の2乗を計算します.
    public static float SqrDistanceXZ(Vector3 left, Vector3 right)
    {
        return Vector2.SqrMagnitude(left.ToXZ() - right.ToXZ());
    }


    //! 中心からの角度と半径から円周上にある座標を求めます.
    public static Vector3 GetCirclePosXZ(float degree, float radius)
    {
        // Angle 0 points along +X and 90 along +Z, e.g. (90, 2) gives about (0, 0, 2).
        var radian = degree * Mathf.Deg2Rad;
        return new Vector3(Mathf.Cos(radian), 0.0f, Mathf.Sin(radian)) * radius;
    }


    //! XZ平面上で任意の方向に引き込む弧を描くように補間した値を計算します.
    public static Vector3 VortexLerpXZ(Vector3 start, Vector3 end, Vector3 center, float t)
    {
        // t outside 0..1 is clamped, so the result does not extrapolate past start or end.
        t = Mathf.Clamp01(t);

        // xz平面上の直交座標系に展開.
        var a = start.ToXZ();
        var b = end.ToXZ();
        var c = center.ToXZ();
        // 流れる弧の開始位置のベクトル.
        var fromVector = a - c;
        var fromLength = fromVector.magnitude;
        fromVector.Normalize();
        // 弧の終了位置のベクトル.
        var toVector = b - c;
        var toLength = toVector.magnitude;
        toVector.Normalize();
        // 弧の開始位置と終了位置の角度を計算.
        var fromAngle = Vector2.Angle(Vector2.right, fromVector);
        if (fromVector.y < 0) fromAngle *= -1;
        var toAngle = Vector2.Angle(Vector2.right, toVector);
        if (toVector.y < 0) toAngle *= -1;
        // Example: from 170 to -170 the difference is 340, so toAngle becomes 190 and the lerp
        // crosses 180 the short 20-degree way instead of sweeping through 0.
        if (Mathf.Abs(toAngle - fromAngle) > 180.0f)
        {
            // 180度より大きな差がある時は、逆回りする。
            if (fromAngle > toAngle)
                toAngle += 360;
            else
                fromAngle += 360;
        }
        // 計算した値を補間.
        var length = Mathf.Lerp(fromLength, toLength, t);
        // Radius and angle are lerped independently, so the path spirals inward or outward when
        // start and end sit at different distances from center. The angle goes back to radians for
        // Cos and Sin.
        var angle = Mathf.Lerp(fromAngle, toAngle, t) * Mathf.Deg2Rad;
        var height = Mathf.Lerp(start.y, end.y, t);
        // xzグリッド上の座標に戻す
        return new Vector3(Mathf.Cos(angle) * length + c.x, height, Mathf.Sin(angle) * length + c.y);
    }


    //! 全成分が同じ値かどうかを判定します.
    public static bool IsUniform(this Vector3 vector)
    {
        // Sums the gaps x-y and y-z; (1, 1.00003, 1) gives 0.00006 and counts as uniform.
        float diff = Mathf.Abs(vector.x - vector.y) + Mathf.Abs(vector.y - vector.z);
        return (diff < 0.0001f);
    }


    //! ゼロベクトルかどうかを判定します.
    public static bool IsZero(this Vector3 v)
    {
        // Exact float comparison: a tiny value such as 1e-9 is not zero.
        return v.x == 0 && v.y == 0 && v.z == 0;
    }


    //! 全成分がゼロのクォータニオンかどうかを判定します.
    public static bool IsZero(this Quaternion q)
    {
        // All four components zero is not a valid rotation, unlike Quaternion.identity (0,0,0,1);
        // this matches default(Quaternion).
        return q.x == 0 && q.y == 0 && q.z == 0 && q.w == 0;
    }


    //! 原点を中心に、指定座標を回転移動させます.
    public static Vector3 RotateAround(this Vector3 vector, float x, float y, float z)
    {
        return Quaternion.Euler(x, y, z) * vector;
    }


    //! 原点を中心に、XZ平面上で指定座標を回転移動させます.
    public static Vector3 RotateAroundXZ(this Vector3 vector, float angle)
    {
        // Spins about the Y axis through the origin; in Unity a positive angle turns (1,0,0)
        // toward (0,0,-1), so 90 gives about (0,0,-1).
        return Quaternion.Euler(0, angle, 0) * vector;
    }


    //! v１からv２への角度を算出します.
    public static float GetAngle(Vector2 v1, Vector2 v2)
    {
        // The sign of the 2D cross product picks the turn direction: (1,0) to (0,1) gives +90 and
        // the reverse gives -90. Mathf.Sign returns 1 for 0, so opposite vectors give +180.
        float sign = Mathf.Sign(v1.x * v2.y - v1.y * v2.x);
        return Vector3.Angle(v1, v2) * sign;
    }


    //! v１からv２への角度を算出します.
    public static float GetAngleXZ(Vector3 v1, Vector3 v2)
    {
        return GetAngle(v1.ToXZ(),v2.ToXZ());
    }


    //! v１からv２への角度を算出します.
    public static float GetAngleZY(Vector3 v1, Vector3 v2)
    {
        return GetAngle(v1.ToZY(), v2.ToZY());
    }
    

    //! 球上の一番近い座標を算出する.
    public static Vector3 GetClosestPointOnSphere(Vector3 pos, Vector3 center, float radius)
    {
        // If pos equals center, the normalized vector is zero and center itself is returned; a pos
        // inside the sphere is pushed out to the surface.
        var normalized = (pos - center).normalized;

        return center + normalized * radius;
    }


    //! 線分上の一番近い座標を算出する.
    public static Vector3 GetClosestPointOnSegment(Vector3 pos, Vector3 start, Vector3 end)
    {
        var ab = end - start;
        var ac = pos - start;

        // d is the projection of pos onto the segment, scaled by the segment's squared length; d
        // <= 0 means pos lies behind start.
        float d = Vector3.Dot(ac, ab);
        if (d <= 0.0f)
            return start;

        float dd = Vector3.Dot(ab, ab);
        // d >= dd means the projection passes end. A zero-length segment gives d = 0 and already
        // returned start above, so dd is nonzero at the division.
        if (dd <= d)
            return end;

        // Example: start (0,0,0), end (10,0,0), pos (4,3,0) give d = 40, dd = 100, t = 0.4 and the
        // result (4,0,0).
        var t = d / dd;
        return start + t * ab;
    }


    //! カプセル上の一番近い座標を算出する.
    public static Vector3 GetClosestPointOnCapsule(Vector3 pos, Vector3 center1, Vector3 center2, float radius)
    {
        // The capsule is every point within radius of the center1-center2 segment, so the surface
        // point lies radius away from the nearest axis point, in the direction of pos.
        var onCapsule = GetClosestPointOnSegment(pos, center1, center2);

        // A pos exactly on the axis gives a zero direction, and the axis point itself is returned.
        var normalized = (pos - onCapsule).normalized;

        return onCapsule + normalized * radius;
    }

    /// <summary>
    /// Finds the segment point nearest the sphere center, then projects it onto the surface along
    /// the center-to-point direction. If the segment passes through the center, the direction is
    /// zero and center is returned.
    /// </summary>
    public static Vector3 GetClosestPointOnSphereFromSegment(Vector3 start, Vector3 end, Vector3 center, float radius)
    {
        var closestPoint = GetClosestPointOnSegment(center, start, end);
        var normalized = (closestPoint - center).normalized;
        return center + normalized * radius;
    }

    /// <summary>
    /// Closest approach between segment 1 (start1-end1) and segment 2 (start2-end2). point receives
    /// the closest point on segment 2, and dir the vector from it to the closest point on segment
    /// 1.
    /// </summary>
    public static void GetClosestVectorOnSegmentFromSegment(Vector3 start1, Vector3 end1, Vector3 start2, Vector3 end2, out Vector3 point, out Vector3 dir)
    {
        var dir1 = end1 - start1;
        var dir2 = end2 - start2;
        var w = start1 - start2;

        // a and c are the squared segment lengths and b couples the two directions; d and e
        // project the start offset w onto each direction.
        float a = Vector3.Dot(dir1, dir1);
        float b = Vector3.Dot(dir1, dir2);
        float c = Vector3.Dot(dir2, dir2);
        float d = Vector3.Dot(dir1, w);
        float e = Vector3.Dot(dir2, w);

        // x = ac - b*b is the shared denominator of both parameters. It is near zero when the
        // segments are parallel or one has zero length.
        var x = a * c - b * b;

        float s, s2;
        float t, tt;
        var xx = x;
        var yy = x;
        // Parallel case: s is fixed at the start of segment 1, and t comes from projecting onto
        // segment 2 (e over c).
        if (x < 0.00001f)
        {
            s = 0.0f;
            xx = 1.0f;
            t = e;
            yy = c;
        }
        else
        {
            // s and t stay as numerators over xx and yy, so clamping can swap denominators without
            // dividing early.
            s = b * e - c * d;
            t = a * e - b * d;

            // An s outside 0..1 clamps to an end of segment 1, and t is recomputed against that
            // end with denominator c.
            if (s < 0.0f)
            {
                s = 0.0f;
                t = e;
                yy = c;
            }
            else if (s > xx)
            {
                s = xx;
                t = e + b;
                yy = c;
            }
        }

        // t is clamped to an end of segment 2, then s is recomputed for that fixed point and
        // clamped to 0..1 with denominator a.
        if (t < 0.0f)
        {
            t = 0.0f;
            if (-d < 0.0f)
                s = 0.0f;
            else if (-d > a)
                s = xx;
            else
            {
                s = -d;
                xx = a;
            }
        }
        else if (t > yy)
        {
            t = yy;
            tt = -d + b;
            if (tt < 0.0f)
                s = 0.0f;
            else if (tt > a)
                s = xx;
            else
            {
                s = tt;
                xx = a;
            }
        }

        // Near-zero numerators become exactly 0. This also avoids dividing by a zero denominator
        // when a segment has zero length.
        s2 = Mathf.Abs(s) < 0.00001f ? 0.0f : s / xx;
        tt = Mathf.Abs(t) < 0.00001f ? 0.0f : t / yy;

        var vi = (tt * dir2);

        // w + s2*dir1 - tt*dir2 equals (start1 + s2*dir1) - (start2 + tt*dir2), the gap from
        // segment 2's point to segment 1's.
        dir = w + (s2 * dir1) - vi;

        point = start2 + vi;
    }


    //! カプセル上の一番近い座標を算出する.
    public static Vector3 GetClosestPointOnCapsuleFromSegment(Vector3 start1, Vector3 end1, Vector3 start2, Vector3 end2, float radius)
    {
        Vector3 point, dir;
        GetClosestVectorOnSegmentFromSegment(start1, end1, start2, end2, out point, out dir);
        // Segment 2 is the capsule axis here, so the surface point sits radius away from the axis
        // point toward the first segment. Intersecting segments give a zero dir and return the
        // axis point itself.
        return point + dir.normalized * radius;
    }


    //! AABB上で一番近い座標を算出する.
    public static Vector3 GetClosestPointOnAabb(Vector3 pos, Vector3 min, Vector3 max)
    {
        // Per-axis clamp into the box; a pos already inside comes back unchanged rather than moved
        // to a face.
        var x = pos.x <= min.x ? min.x : pos.x >= max.x ? max.x : pos.x;
        var y = pos.y <= min.y ? min.y : pos.y >= max.y ? max.y : pos.y;
        var z = pos.z <= min.z ? min.z : pos.z >= max.z ? max.z : pos.z;
        return new Vector3(x, y, z);
    }

    public static Vector3 GetClosestPointOnAabbFromSegment(Vector3 start, Vector3 end, Vector3 min, Vector3 max)
    {
        return GetClosestPointOnAabb(start, min, max);
    }

    private static void GetClosestPointParams(this SphereCollider sphere, out Vector3 center, out float radius)
    {
        var scale = sphere.transform.lossyScale;
        // The radius scales by the largest lossyScale component, so a non-uniform scale still
        // yields a sphere.
        var scaleMax = Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z));
        center = sphere.transform.TransformPoint(sphere.center);
        radius = sphere.radius * scaleMax;
    }

    private static void GetClosestPointParams(this CapsuleCollider capsule, out Vector3 center1, out Vector3 center2, out float radius)
    {
        var scale = capsule.transform.lossyScale;
        // Offset from capsule.center to each hemisphere center: height 2 and radius 0.5 give 0.5.
        var height = capsule.height * 0.5f - capsule.radius;
        Vector3 vec;
        float rscale;
        // direction is Unity's axis index: 0 is X, 1 is Y, and any other value is treated as Z
        // here.
        if (capsule.direction == 0)
        {
            vec = new Vector3(height, 0, 0);
            // The radius scales by the larger of the two axes perpendicular to the capsule axis.
            rscale = Mathf.Max(scale.y, scale.z);
        }
        else if (capsule.direction == 1)
        {
            vec = new Vector3(0, height, 0);
            rscale = Mathf.Max(scale.x, scale.z);
        }
        else
        {
            vec = new Vector3(0, 0, height);
            rscale = Mathf.Max(scale.x, scale.y);
        }
        
        // Both hemisphere centers go through TransformPoint, so the axis follows the collider's
        // rotation and scale.
        center1 = capsule.transform.TransformPoint(capsule.center + vec);
        center2 = capsule.transform.TransformPoint(capsule.center - vec);
        radius = capsule.radius * rscale;
    }

    private static void GetClosestPointParams(this BoxCollider box, out Vector3 min, out Vector3 max)
    {
        // Bounds stay in the box's local space. Callers convert the query point into that space
        // and convert the result back, which handles rotation and scale.
        var size = box.size * 0.5f;
        min = box.center - size;
        max = box.center + size;
    }

    //! コライダの表面で一番近い座標を計算します.
    public static Vector3 GetClosestPoint(this Collider collider, Vector3 pos)
    {
        if (collider is SphereCollider)
        {
            var sphere = collider as SphereCollider;
            Vector3 center;
            float radius;
            sphere.GetClosestPointParams(out center, out radius);
            return GetClosestPointOnSphere(pos, center, radius);
        }
        else if (collider is CapsuleCollider)
        {
            var capsule = collider as CapsuleCollider;
            Vector3 center1;
            Vector3 center2;
            float radius;
            capsule.GetClosestPointParams(out center1, out center2, out radius);
            return GetClosestPointOnCapsule(pos, center1, center2, radius);
        }
        else if (collider is BoxCollider)
        {
            var box = collider as BoxCollider;
            Vector3 min;
            Vector3 max;
            box.GetClosestPointParams(out min, out max);
            var local = box.transform.InverseTransformPoint(pos);
            var onBox = GetClosestPointOnAabb(local, min, max);
            return box.transform.TransformPoint(onBox);
        }

        // Other collider types fall back to the closest point on their world-space bounding box.
        return collider.ClosestPointOnBounds(pos);
    }


    //! コライダの表面で一番近い座標を計算します.
    public static Vector3 GetClosestPoint(this Collider collider, Vector3 start, Vector3 end)
    {
        if (collider is SphereCollider)
        {
            var sphere = collider as SphereCollider;
            Vector3 center;
            float radius;
            sphere.GetClosestPointParams(out center, out radius);
            return GetClosestPointOnSphereFromSegment(start, end, center, radius);
        }
        else if (collider is CapsuleCollider)
        {
            var capsule = collider as CapsuleCollider;
            Vector3 center1;
            Vector3 center2;
            float radius;
            capsule.GetClosestPointParams(out center1, out center2, out radius);
            return GetClosestPointOnCapsuleFromSegment(start, end, center1, center2, radius);
        }
        else if (collider is BoxCollider)
        {
            var box = collider as BoxCollider;
            Vector3 min;
            Vector3 max;
            box.GetClosestPointParams(out min, out max);
            var localStart = box.transform.InverseTransformPoint(start);
            var localEnd = box.transform.InverseTransformPoint(end);
            var onBox = GetClosestPointOnAabbFromSegment(localStart, localEnd, min, max);
            return box.transform.TransformPoint(onBox);
        }

        // Other collider types test the segment midpoint against their world-space bounding box.
        return collider.ClosestPointOnBounds((start + end) * 0.5f);
    }


    //! ベジエ曲線上を補間した値を算出します.
    public static Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // (1-t)^2 * p0 + 2t(1-t)p1 + t^2 * p2
        float u = 1.0f - t;
        // The weights are u², 2ut and t²; at t = 0.5 they are 0.25, 0.5 and 0.25, summing to 1. t
        // is not clamped.
        float tt = t * t;
        float uu = u * u;
        float m = u * 2.0f;
        Vector3 p = uu * p0;
        p += m * t * p1;
        p += tt * p2;
        return p;
    }
    

    //! エルミート曲線上を補間した値を算出します.
    public static Vector3 CalculateCubitHermiteSpline(float t, Vector3 p0, Vector3 p1, Vector3 m0, Vector3 m1)
    {
        // Hermite basis: the p0 and p1 weights are 1 and 0 at t = 0 and swap at t = 1, so the
        // curve passes through both points, with m0 and m1 as the tangents there.
        float t2 = t * t;
        float t3 = t2 * t;
        Vector3 p = (+2.0f * t3 - 3.0f * t2 + 1) * p0;
        p += (+1.0f * t3 - 2.0f * t2 + t) * m0;
        p += (-2.0f * t3 + 3.0f * t2) * p1;
        p += (+1.0f * t3 - 1.0f * t2) * m1;
        return p;
    }

    /// <summary>
    /// Returns whether two convex point sets, flattened to the XY plane, overlap. It lists every
    /// pairwise difference, wraps them into a clockwise hull starting at the highest point, and
    /// checks that the origin is inside. Fewer than 3 points in either array returns false.
    /// selectRight breaks ties for the start point and, when true, allows one retry with it set to
    /// false.
    /// </summary>
    public static bool CheckGJKCollisionXY(Vector3[] points1, Vector3[] points2, bool preTest = true, bool selectRight = true)
    {
        if (points1.Length < 3 || points2.Length < 3)
            return false;

        if (preTest)
        {
            Vector3 center1 = default(Vector3);
            Vector3 center2 = default(Vector3);
            int c1 = 0;
            int c2 = 0;
            foreach(var p1 in points1)
            {
                center1 += p1.ToVec3XY();
                c1++;
            }
            // Centroids of each set; the counters equal the array lengths, which are at least 3
            // here.
            center1 /= c1;
            foreach(var p2 in points2)
            {
                center2 += p2.ToVec3XY();
                c2++;
            }
            center2 /= c2;

            // r1 and r2 end up as squared distances to the farthest point, that is, squared
            // bounding-circle radii.
            float r1 = float.MinValue;
            foreach (var p1 in points1)
            {
                float sqr = (p1.ToVec3XY() - center1).sqrMagnitude;
                if (sqr > r1)
                    r1 = sqr;
            }
            float r2 = float.MinValue;
            foreach (var p2 in points2)
            {
                float sqr = (p2.ToVec3XY() - center2).sqrMagnitude;
                if (sqr > r2)
                    r2 = sqr;
            }
            // (r1^0.5 + r2^0.5)^2 is r1 + r2 + 2·sqrt(r1·r2), the square of the summed bounding
            // radii, so the bounding-circle reject only drops circles that cannot touch.
            float sqrR = r1 + r2 + 2 * Mathf.Sqrt(r1 * r2);
            if (sqrR < (center1 - center2).sqrMagnitude)
                return false;
        }

        minkowskiDiffer.Clear();
        convexHull.Clear();
        outline.Clear();
        HighestVector = new Vector3(0, float.MinValue, 0);

        // ミンコフスキー差を使って、凸包に含まれる座標を列挙.
        for (int i = 0; i < points1.Length; ++i)
        {
            for (int j = 0; j < points2.Length; j++)
            {
                // n times m differences, e.g. 4 and 5 points give 20; z is dropped, so the walk is
                // purely 2D.
                var newPoint = (points1[i] - points2[j]).ToVec3XY();
                // The highest y wins. Among near-equal y values, the largest x (selectRight) or
                // the smallest x is kept, which gives a unique hull start.
                if (newPoint.y > HighestVector.y || (Mathf.Approximately(newPoint.y, HighestVector.y) && (selectRight ? newPoint.x > HighestVector.x : newPoint.x < HighestVector.x)))
                    HighestVector = newPoint;
                minkowskiDiffer.Add(newPoint);
            }
        }

        var geometryCount = 0;
        // A closed hull cannot have more vertices than there are difference points, so exceeding
        // that count ends the walk.
        var geometryMaxCount = minkowskiDiffer.Count;
        bool isFirst = true;
        while (true)
        {
            Vector3 currentHighestVector;
            Vector3 currentPos;
            Vector3 currentDir;
            var currentMinDot = float.MaxValue;
            Vector3 currentTargetVector = Vector3.zero;

            // 凸包を形成するため、最初に一番上にある座標を使用する.
            if (isFirst)
            {
                isFirst = false;
                convexHull.Add(HighestVector);
                currentPos = HighestVector;
                // On the first step the reference direction is up and the preferred side is +X, so
                // from the top point the walk heads right and then down, clockwise.
                currentHighestVector = Vector3.up;
                currentDir = Vector3.right;
            }
            else
            {
                currentPos = convexHull[convexHull.Count - 1];
                var edge = convexHull[convexHull.Count - 1] - convexHull[convexHull.Count - 2];
                currentHighestVector = edge.normalized;
                outline.Add(currentHighestVector);
                // Later steps use the last edge as the reference. Rotating it -90 about Z gives
                // its right-hand side, e.g. edge (1,0) gives (0,-1).
                currentDir = Quaternion.Euler(0, 0, -90) * currentHighestVector;
            }

            foreach (var p in minkowskiDiffer)
            {
                var edge = p - currentPos;
                var dir = edge.normalized;
                var dot = Vector3.Dot(currentHighestVector, dir);
                var cross = Vector3.Dot(currentDir, dir) > 0.0f;
                // Points on the preferred side score 1 - dot (0..2), favoring the smallest turn
                // from the last edge; all other points score dot + 3 (2..4). The lowest score
                // becomes the next hull vertex.
                var dot2 = cross ? dot * -1 + 1 : dot + 3;
                if (currentMinDot > dot2)
                {
                    currentTargetVector = p;
                    currentMinDot = dot2;
                }
            }

            // The target starts at zero and every scan picks some point, so zero means the origin
            // itself was picked as a vertex. The test then reruns once with the left-hand start
            // point and without the circle pre-test; in that rerun this case returns false.
            if (currentTargetVector == Vector3.zero)
                return selectRight ? CheckGJKCollisionXY(points1, points2, false, false) : false;

            // Returning to the start point closes the hull; the closing edge is stored so outline
            // holds one edge per hull vertex.
            if (currentTargetVector == HighestVector)
            {
                outline.Add((HighestVector - convexHull[convexHull.Count - 1]).normalized);
                break;
            }

            convexHull.Add(currentTargetVector);

            // 安全策.
            geometryCount++;
            if (geometryCount > geometryMaxCount)
                return selectRight ? CheckGJKCollisionXY(points1, points2, false, false) : false;
        }

        // 凸包かどうかをチェック.
        if (convexHull.Count != outline.Count)
            return selectRight ? CheckGJKCollisionXY(points1, points2, false, false) : false;

        for (int i = 0; i < convexHull.Count; i++)
        {
            var p = convexHull[i] * -1.0f;
            // outline[i] runs from vertex i to the next, and rotating it -90 gives the inward
            // normal of the clockwise hull. The origin minus the vertex must not point outward for
            // any edge; an origin on an edge counts as inside, so touching shapes report a hit.
            if (Vector3.Dot(p, Quaternion.Euler(0, 0, -90) * outline[i]) < 0.0f)
                return false;
        }

        return true;
    }


    /// <summary>
    /// Same walk as CheckGJKCollisionXY on the XZ plane, with z in the role of y; retries call this
    /// method.
    /// </summary>
    public static bool CheckGJKCollisionXZ(Vector3[] points1, Vector3[] points2, bool preTest = true, bool selectRight = true)
    {
        if (points1.Length < 3 || points2.Length < 3)
            return false;

        if (preTest)
        {
            Vector3 center1 = default(Vector3);
            Vector3 center2 = default(Vector3);
            int c1 = 0;
            int c2 = 0;
            foreach (var p1 in points1)
            {
                center1 += p1.ToVec3XZ();
                c1++;
            }
            center1 /= c1;
            foreach (var p2 in points2)
            {
                center2 += p2.ToVec3XZ();
                c2++;
            }
            center2 /= c2;

            float r1 = float.MinValue;
            foreach (var p1 in points1)
            {
                float sqr = (p1.ToVec3XZ() - center1).sqrMagnitude;
                if (sqr > r1)
                    r1 = sqr;
            }
            float r2 = float.MinValue;
            foreach (var p2 in points2)
            {
                float sqr = (p2.ToVec3XZ() - center2).sqrMagnitude;
                if (sqr > r2)
                    r2 = sqr;
            }
            float sqrR = r1 + r2 + 2 * Mathf.Sqrt(r1 * r2);
            if (sqrR < (center1 - center2).sqrMagnitude)
                return false;
        }

        minkowskiDiffer.Clear();
        convexHull.Clear();
        outline.Clear();
        HighestVector = new Vector3(0, 0, float.MinValue);

        // ミンコフスキー差を使って、凸包に含まれる座標を列挙.
        for (int i = 0; i < points1.Length; ++i)
        {
            for (int j = 0; j < points2.Length; j++)
            {
                var newPoint = (points1[i] - points2[j]).ToVec3XZ();
                if (newPoint.z > HighestVector.z || (Mathf.Approximately(newPoint.z, HighestVector.z) && (selectRight ? newPoint.x > HighestVector.x : newPoint.x < HighestVector.x)))
                    HighestVector = newPoint;
                minkowskiDiffer.Add(newPoint);
            }
        }

        var geometryCount = 0;
        var geometryMaxCount = minkowskiDiffer.Count;
        bool isFirst = true;
        while (true)
        {
            Vector3 currentHighestVector;
            Vector3 currentPos;
            Vector3 currentDir;
            var currentMinDot = float.MaxValue;
            Vector3 currentTargetVector = Vector3.zero;

            // 凸包を形成するため、最初に一番上にある座標を使用する.
            if (isFirst)
            {
                isFirst = false;
                convexHull.Add(HighestVector);
                currentPos = HighestVector;
                // Forward replaces up as the first reference direction, and +X stays the preferred
                // side.
                currentHighestVector = Vector3.forward;
                currentDir = Vector3.right;
            }
            else
            {
                currentPos = convexHull[convexHull.Count - 1];
                var edge = convexHull[convexHull.Count - 1] - convexHull[convexHull.Count - 2];
                currentHighestVector = edge.normalized;
                outline.Add(currentHighestVector);
                // Rotating +90 about Y maps edge (1,0,0) to (0,0,-1), the same right-hand side as
                // the -90 Z rotation in the XY version.
                currentDir = Quaternion.Euler(0, 90, 0) * currentHighestVector;
            }

            foreach (var p in minkowskiDiffer)
            {
                var edge = p - currentPos;
                var dir = edge.normalized;
                var dot = Vector3.Dot(currentHighestVector, dir);
                var cross = Vector3.Dot(currentDir, dir) > 0.0f;
                var dot2 = cross ? dot * -1 + 1 : dot + 3;
                if (currentMinDot > dot2)
                {
                    currentTargetVector = p;
                    currentMinDot = dot2;
                }
            }

            if (currentTargetVector == Vector3.zero)
                return selectRight ? CheckGJKCollisionXZ(points1, points2, false, false) : false;

            if (currentTargetVector == HighestVector)
            {
                outline.Add((HighestVector - convexHull[convexHull.Count - 1]).normalized);
                break;
            }

            convexHull.Add(currentTargetVector);

            // 安全策.
            geometryCount++;
            if (geometryCount > geometryMaxCount)
                return selectRight ? CheckGJKCollisionXZ(points1, points2, false, false) : false;
        }

        // 凸包かどうかをチェック.
        if (convexHull.Count != outline.Count)
            return selectRight ? CheckGJKCollisionXZ(points1, points2, false, false) : false;

        for (int i = 0; i < convexHull.Count; i++)
        {
            var p = convexHull[i] * -1.0f;
            if (Vector3.Dot(p, Quaternion.Euler(0, 90, 0) * outline[i]) < 0.0f)
                return false;
        }

        return true;
    }


    //! 2次方程式の解の公式を用いて、解を求める.
    //  ax2 + bx + c = q.x x2 + q.y x + q.z
    //  q.x = an / d, q.y = bn / d, q.z = cn / d
    //  a = A - B, b = 2 * B, c = B - C - r2, n = (F - E)/||F - E||, d = E - C
    //  A = |F - E|^2, B = n・d, C = |E - C|^2
    // @param[in] quadraticEquation q.x, q.y, q.zに上述の式を代入してある状態.
    // @param[out] 求められた解
    // @return 解が求められた。
    public static bool QuadraticFormula(this Vector3 quadraticEquation, out float root1, out float root2)
    {
        // quadraticEquation holds a, b and c in x, y and z. When a = 0 the equation is not solved
        // as a linear one: both roots are 0 and false is returned.
        if (quadraticEquation.x == 0.0f)
        {
            root1 = 0.0f;
            root2 = 0.0f;
            return false;
        }
        float sqrt = quadraticEquation.y * quadraticEquation.y - 4.0f * quadraticEquation.x * quadraticEquation.z;
        if (sqrt < 0.0f)
        {
            root1 = 0.0f;
            root2 = 0.0f;
            return false;
        }
        // A discriminant within 0.00001 of zero, as judged by M2Math.Approximate, is treated as
        // the double root -b / 2a.
        if (M2Math.Approximate(sqrt, 0.0f, 0.00001f))
        {
            root1 = root2 = (-1.0f * quadraticEquation.y*0.5f) / quadraticEquation.x;
            return true;
        }
        else
        {
            sqrt = Mathf.Pow(sqrt, 0.5f);
        }
        // Example: (1, -3, 2) gives discriminant 1, root1 = 2 and root2 = 1; with a > 0, root1 is
        // the larger root.
        root1 = (-1.0f * quadraticEquation.y + sqrt) * 0.5f / quadraticEquation.x;
        root2 = (-1.0f * quadraticEquation.y - sqrt) * 0.5f / quadraticEquation.x;
        return true;
    }

    public static bool Approximate(this Vector3 host, Vector3 guest, float epsilon = 1e-3f)
    {
        // Each component is compared separately with the same epsilon, so this is a per-axis
        // check, not a distance.
        return M2Math.Approximate(host.x, guest.x, epsilon)
            && M2Math.Approximate(host.y, guest.y, epsilon)
            && M2Math.Approximate(host.z, guest.z, epsilon);
    }

    /// <summary>
    /// Plain component copies between Vector3 and SytaVia.SharedVector3, one method for each
    /// direction.
    /// </summary>
    public static Vector3 ToVector3(this SytaVia.SharedVector3 shared)
    {
        return new Vector3(shared.x, shared.y, shared.z);
    }

    public static SytaVia.SharedVector3 ToSharedVector3(this Vector3 vector)
    {
        return new SytaVia.SharedVector3(vector.x, vector.y, vector.z);
    }
};

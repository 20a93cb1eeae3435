/*
 * Coroutines that animate a Transform's position, rotation, facing or orbit, or a GameObject's
 * mask value, one step per frame over a duration. The blending ones count a remaining time down
 * from the duration and use remaining/duration as the weight, so the result moves from the start
 * value toward the end. Frame delta is scaled or unscaled as the caller chooses. A duration of
 * zero or less skips the frame loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class GTransUtil
{
    public static IEnumerator Co_PositionLerp(Transform transform, Vector3 start, Vector3 end, float duration, bool ignoreTimeScale = false)
    {
        if (duration > 0.0f)
        {
            // The reciprocal is taken once so each frame only multiplies.
            float devideValue = 1.0f / duration;
            float time = duration;
            while (time > 0.0f)
            {
                // The weight is 1 on the first frame and falls toward 0. With duration 2 and 1.5 s
                // left the weight is 0.75, so the position is a quarter of the way from start to
                // end.
                transform.position = Vector3.Lerp(end, start, time * devideValue);
                yield return null;
				// Time is subtracted after the yield, so the first frame shows the start pose.
				// Unscaled delta keeps the animation moving while Time.timeScale is 0.
				time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }

        // Snaps exactly to end, because the last frame's weight is usually just above 0. With no
        // duration this is the only step.
        transform.position = end;
    }

    public static IEnumerator Co_RotationLerp(Transform transform, Quaternion start, Quaternion end, float duration, bool ignoreTimeScale)
    {
        if (duration > 0.0f)
        {
            float devideValue = 1.0f / duration;
            float time = duration;
            while (time > 0.0f)
            {
                transform.rotation = Quaternion.Lerp(end, start, time * devideValue);
                yield return null;
				time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }

        transform.rotation = end;
    }

    public static IEnumerator Co_LookAt(Transform source, Vector3 targetPos, float duration, bool ignoreTimeScale = false, float startShakeValue = 0.0f, float endShakeValue = 0.0f)
    {
        // If only a start shake radius is given, the shake stays at that radius throughout.
        if (startShakeValue > 0.0f && endShakeValue <= 0.0f)
        {
            endShakeValue = startShakeValue;
        }

        Vector3 finalTargetPos = targetPos;
        if (duration > 0.0f)
        {
            float time = duration;            
            while (time > 0.0f)
            {
                if (startShakeValue > 0.0f)
                {
                    // Aims at a random point inside a sphere around targetPos. The sphere's radius
                    // blends from the start to the end shake value by elapsed fraction.
                    finalTargetPos = targetPos + Random.insideUnitSphere * Mathf.Lerp(startShakeValue, endShakeValue, (duration - time) / duration);
                }
                source.LookAt(finalTargetPos);

                yield return null;
                time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }            
        }
    }   

    public static IEnumerator Co_LookAt(Transform source, Transform targetTm, float duration, bool ignoreTimeScale)
    {
        if (duration > 0.0f)
        {
            float time = duration;
            while (time > 0.0f)
            {
                // Re-aims every frame, so it follows a target that moves.
                source.LookAt(targetTm);
                yield return null;
                time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }
    }

    public static IEnumerator Co_LookAtLerp(Transform source, Transform srcTargetTm, Quaternion dstRot, float duration, bool ignoreTimeScale)
    {
        if (duration > 0.0f)
        {
            float devideValue = 1.0f / duration;
            float time = duration;
            while (time > 0.0f)
            {
                // The direction to the target is recomputed each frame. The blend starts fully
                // facing srcTargetTm and moves toward dstRot.
                Vector3 vSrcFwd = (srcTargetTm.position - source.position).normalized;
                source.rotation = Quaternion.Lerp(dstRot, Quaternion.LookRotation(vSrcFwd), time * devideValue);
                yield return null;
                time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }        
        }
    }
    
    public static IEnumerator Co_CircleLerp(Transform transform, Vector3 start, Vector3 center, float distance, float rotation, float duration, bool ignoreTimeScale = false)
    {
        if (duration > 0.0f)
        {
            // Works in offsets from center. target keeps the start direction but is scaled by 1 -
            // distance, so distance 0.25 ends at 75% of the start offset's length.
            start -= center;
            Vector3 target = start.normalized * start.magnitude * (1.0f - distance);

            float devideValue = 1.0f / duration;
            float time = duration;
            float length = VectorUtil.ToXZ(start).magnitude;
            // Starting angle in the XZ plane, measured from +X.
            float originAngle = Mathf.Atan2(start.z, start.x);

            while (time > 0.0f)
            {
                Vector3 tempPos = Vector3.Lerp(target, start, time * devideValue);
                length = VectorUtil.ToXZ(tempPos).magnitude;
                // rotation counts full turns. For example, rotation 1 with half the time left adds
                // pi radians to the start angle.
                float angle = Mathf.Lerp(rotation, 0.0f, time * devideValue) * Mathf.PI * 2.0f;
                angle += originAngle;
                tempPos.x = center.x + Mathf.Cos(angle) * length;
                tempPos.z = center.z + Mathf.Sin(angle) * length;
                // Y keeps the lerped offset height, placed relative to center.y.
                tempPos.y = center.y + tempPos.y;

                transform.position = tempPos;
                yield return null;
                time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }
    }

    public static IEnumerator Co_DirectionLerp(Transform transform, Vector3 start, Vector3 end, float duration, bool ignoreTimeScale)
    {
        if (duration > 0.0f)
        {
            float devideValue = 1.0f / duration;
            float time = duration;
            while (time > 0.0f)
            {
                // Slerp blends the direction along an arc instead of a straight line.
                transform.forward = Vector3.Slerp(end, start, time * devideValue);
                yield return null;
                time -= (ignoreTimeScale == false) ? Time.deltaTime : Time.unscaledDeltaTime;
            }
        }

        transform.forward = end;
    }

    public static IEnumerator Co_MaskLerp(GameObject go, float start = 1.0f, float target = 0.0f, float duration = 1.0f, float delay = 0f)
    {
        if (duration <= 0.0f)
        {
            yield break;
        }

        // Applies start before the optional delay, so the object shows it while waiting.
        GraphicUtil.SetMaskShader(go, start);
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }

        // Rate per second of scaled time. For example, duration 2 moving from 1 to 0 changes the
        // value by 0.5 per second.
        float speed = 1.0f / duration;

        float val = start;

        // The direction chooses which comparison ends the loop. If start equals target, both loops
        // are skipped.
        bool forward = start < target;

        if (forward == true)
        {
            while (val < (float)target)
            {
                GraphicUtil.SetMaskShader(go, val);
                yield return null;
                val = val + speed * Time.deltaTime;
            }
        }
        else
        {
            while (val > (float)target)
            {
                GraphicUtil.SetMaskShader(go, val);
                yield return null;
                val = val - speed * Time.deltaTime;
            }
        }

        // Ends exactly on target, since the last step usually passes it.
        GraphicUtil.SetMaskShader(go, target);
    }
}

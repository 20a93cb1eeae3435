/*
 * Resets a trail each time its object is enabled, so the trail starts fresh rather than continuing
 * from earlier points.
 */
using System.Collections;
using UnityEngine;

public class FxTrailRendererComponent : MonoBehaviour
{
    private TrailRenderer mTrailRenderer;

    private float mTime;

    private void Awake()
    {
        mTrailRenderer = GetComponent<TrailRenderer>();
        mTime = mTrailRenderer.time;
    }

    private void OnEnable()
    {
        StartCoroutine(ResetRoutine());
    }

    private IEnumerator ResetRoutine()
    {
        // For the rest of this frame, a negative lifetime makes existing points expire. After the
        // frame ends, the lifetime cached in Awake is restored.
        mTrailRenderer.time = -1f;
        yield return new WaitForEndOfFrame();
        mTrailRenderer.time = mTime;
    }
}

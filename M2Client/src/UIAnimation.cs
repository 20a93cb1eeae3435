/*
 * Plays an entrance animation each time the object is enabled. Position types start offset from
 * the local origin and tween back to zero. Scale types start flattened along one axis and tween to
 * 1. Once delay plus duration has passed and no tween is running, Update forces the final
 * transform, refreshing the parent UIPanel whenever elapsed crosses a half-second step.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    public enum Type
    {
        MOVE_TO_LEFT,
        MOVE_TO_RIGHT,
        MOVE_TO_DOWN,
        MOVE_TO_UP,
        SCALE_VERTICAL,
        SCALE_HORIZONTAL
    }
    public Type type;
    public float delay = 0;
    public float duration = 0.2f;
    public float offset = 500;
    /// <summary>
    /// Reset only in Start, so on later enables the snap in Update can start as soon as the tweens
    /// finish.
    /// </summary>
    float elapsed = 0;

    void Start()
    {
        elapsed = 0;
    }

    void Update()
    {
        // Half-second buckets. For example, elapsed going from 0.49 to 0.51 moves from bucket 0 to
        // bucket 1, which triggers a panel refresh below.
        int prevCount = (int)(elapsed * 2f);
        elapsed += Time.deltaTime;
        if (elapsed < delay + duration)
            return;

        // An enabled tween means the animation is still running, so the final transform is not
        // forced yet.
        TweenPosition tweenPos = GetComponent<TweenPosition>();
        if (tweenPos != null && tweenPos.enabled)
            return;

        TweenScale tweenScale = GetComponent<TweenScale>();
        if (tweenScale != null && tweenScale.enabled)
            return;

        // Pins the end state of both animation kinds, whichever one ran.
        transform.localPosition = Vector3.zero;
        transform.localScale = new Vector3(1, 1, 1);

        if (prevCount != (int)(elapsed * 2f))
        {
            RefreshParentPanel();
        }
    }

    void OnEnable()
    {
        StopAllCoroutines();

        switch (type)
        {
            // MOVE_TO_LEFT starts on the right at +offset and travels left to zero. With offset
            // 500, it starts at (500, 0, 0).
            case Type.MOVE_TO_LEFT:
                {
                    Vector3 pos = Vector3.zero;
                    pos.x += offset;
                    BeginAnimPosition(pos);
                    break;
                }
            case Type.MOVE_TO_RIGHT:
                {
                    Vector3 pos = Vector3.zero;
                    pos.x -= offset;
                    BeginAnimPosition(pos);
                    break;
                }
            case Type.MOVE_TO_DOWN:
                {
                    Vector3 pos = Vector3.zero;
                    pos.y += offset;
                    BeginAnimPosition(pos);
                    break;
                }
            case Type.MOVE_TO_UP:
                {
                    Vector3 pos = Vector3.zero;
                    pos.y -= offset;
                    BeginAnimPosition(pos);
                    break;
                }
            case Type.SCALE_VERTICAL:
                {
                    // Starts at a near-zero height rather than exactly zero.
                    Vector3 pos = new Vector3(1, 0.001f, 1);
                    AnimScale(pos);
                    break;
                }
            case Type.SCALE_HORIZONTAL:
                {
                    Vector3 pos = new Vector3(0.001f, 1, 1);
                    AnimScale(pos);
                    break;
                }
        }

        RefreshParentPanel();
    }

    /// <summary>
    /// Walks up from tr, including tr itself, to the first UIPanel. Returns null if no ancestor has
    /// one.
    /// </summary>
    private UIPanel GetParentPanel(Transform tr)
    {
        UIPanel panel = tr.GetComponent<UIPanel>();
        if (panel != null)
            return panel;

        if (tr.parent == null)
            return null;

        return GetParentPanel(tr.parent);
    }

    private void RefreshParentPanel()
    {
        UIPanel panel = GetParentPanel(transform);
        if (panel != null)
            panel.Refresh();
    }

    /// <summary>
    /// The start position is set before the tween is created. The delay is assigned before
    /// ResetToBeginning so the restarted tween uses it.
    /// </summary>
    private void BeginAnimPosition(Vector3 from)
    {
        gameObject.transform.localPosition = from;

        TweenPosition pos   = TweenPosition.Begin(gameObject, duration, new Vector3(0, 0, 0));
        pos.delay           = delay;
        pos.ResetToBeginning();
    }

    /// <summary>
    /// Sets the flattened start scale and then tweens to (1, 1, 1) with the same delay handling as
    /// BeginAnimPosition.
    /// </summary>
    private void AnimScale(Vector3 from)
    {
        gameObject.transform.localScale = from;

        TweenScale scale    = TweenScale.Begin(gameObject, duration, new Vector3(1, 1, 1));
        scale.delay         = delay;
        scale.ResetToBeginning();
    }
}

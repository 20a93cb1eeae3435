// Stand-in for NGUI's SpringPanel: eases a panel's position toward a target each frame, moving
// its clip offset the other way, then stops.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * RealTime.deltaTime));
        bool done = (target - after).sqrMagnitude < 0.01f;
        if (done) after = target;

        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 offset = after - before;
            Vector2 co = panel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            panel.clipOffset = co;
        }
        t.localPosition = after;

        if (done) enabled = false;
    }
}

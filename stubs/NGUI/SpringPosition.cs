// Stand-in for NGUI's SpringPosition: eases an object's position toward a target each frame,
// then stops.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool ignoreTimeScale = false;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        Transform t = transform;
        Vector3 pos = t.localPosition;
        pos = Vector3.Lerp(pos, target, Mathf.Clamp01(strength * delta));
        // A fixed stopping distance of 0.1 units replaces NGUI's threshold, which is relative to
        // the starting distance, and no onFinished is called when the spring stops.
        bool done = (target - pos).sqrMagnitude < 0.01f;
        if (done) pos = target;
        t.localPosition = pos;
        if (done) enabled = false;
    }
}

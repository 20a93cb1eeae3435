/*
 * Tween contract on a target Transform, declaring Start, Update taking a float t, and Finish.
 */
using UnityEngine;

public interface IM2TweenFunction
{
    Transform TargetTm { get; }

    void Start();
    void Update(float t);
    void Finish();
}

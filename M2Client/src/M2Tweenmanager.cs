/*
 * Runs a group of tween functions as one coroutine on this MonoBehaviour, in unscaled real time.
 * After the delay, it activates each target and calls Start, then passes normalized progress to
 * every Update once per frame until the elapsed time reaches duration. It then calls Finish and
 * deactivates each target in turn, and invokes the callback last. M2TweenMoveData carries a target
 * and two vectors, and BaseM2MoveFunction takes its TargetTm from that data.
 */
using System.Collections;
using UnityEngine;

public class M2TweenManager : MonoBehaviour
{
    public static M2TweenManager Instance
    {
        get
        {
            return GameManager.Instance ? GameManager.Instance.TweenManager : null;
        }
    }

    public M2TweenManager() { }

    public void InitTweenManager()
    {
    }

    public void PlayTweens(System.Action action, float duration, float delay, params IM2TweenFunction[] function)
    {
        StartCoroutine(Co_Tween(action, duration, delay, function));
    }

    public IEnumerator Co_Tween(System.Action action, float duration, float delay, params IM2TweenFunction[] function)
    {
        if (function == null || function.Length <= 0)
        {
            Debug.LogError("TweenFunction 데이터가 없습니다.");
            yield break;
        }

        yield return new WaitForSecondsRealtime(delay);

        for (var i = 0; i < function.Length; i++)
        {
            function[i].TargetTm.gameObject.SetActive(true);
            function[i].Start();
        }

        float t = 0.0f;
        // Progress is elapsed / duration, and time is added before each update, so the first value
        // is above 0 and the last is at or above 1. For example, duration 0.5 with 0.2 s frames
        // gives 0.4, 0.8, 1.2. With duration 0 the loop never runs and Finish follows Start
        // directly.
        float multiplier = 1 / duration;
        while (t < duration)
        {
            t += Time.unscaledDeltaTime;
            float value = t * multiplier;

            for (var i = 0; i < function.Length; i++)
            {
                function[i].Update(value);
            }

            yield return null;
        }

        // Each target is hidden right after its Finish, so an end position set in Finish lands on
        // an object that is then inactive.
        for (var i = 0; i < function.Length; i++)
        {
            function[i].Finish();
            function[i].TargetTm.gameObject.SetActive(false);
        }

        if (action != null)
        {
            action();
        }
    }
}

public struct M2TweenMoveData
{
    public M2TweenMoveData(Transform targetTm, Vector3 startPos, Vector3 endPos)
    {
        TargetTm = targetTm;
        StartPos = startPos;
        EndPos = endPos;
    }

    public Transform TargetTm { get; private set; }
    public Vector3 StartPos { get; private set; }
    public Vector3 EndPos { get; private set; }
}

public abstract class BaseM2MoveFunction : IM2TweenFunction
{
    public M2TweenMoveData TweenMoveData { get; private set; }
    public Transform TargetTm { get; private set; }

    public abstract void Start();
    public abstract void Update(float t);
    public abstract void Finish();

    public BaseM2MoveFunction(M2TweenMoveData tweenMoveData)
    {
        TweenMoveData = tweenMoveData;
        TargetTm = tweenMoveData.TargetTm;
    }
}

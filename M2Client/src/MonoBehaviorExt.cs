using System;
using System.Collections;
using UnityEngine;

// SafeCoroutine: StartCoroutine on a behaviour that may be gone or inactive (then nothing starts and
// the caller gets null), whose routine ends with a logged error instead of throwing through the
// coroutine that waits on it.
public static class MonoBehaviorExt
{
    public static Coroutine SafeCoroutine(this MonoBehaviour mono, IEnumerator routine)
    {
        if (mono == null || routine == null || !mono.gameObject.activeInHierarchy)
        {
            return null;
        }

        return mono.StartCoroutine(Co_Safe(routine));
    }

    private static IEnumerator Co_Safe(IEnumerator routine)
    {
        while (true)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    yield break;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                yield break;
            }

            yield return routine.Current;
        }
    }
}

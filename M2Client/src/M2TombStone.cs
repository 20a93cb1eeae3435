/*
 * Shows a tombstone for a dead character through three chained coroutines started by Init. The
 * first waits for the death motion plus one second. The second sinks the body, hides it and raises
 * the stone. The third despawns the stone after the configured tombstone duration.
 */
using System.Collections;
using UnityEngine;

public class M2TombStone : M2Object
{
    #region [Public]

    public override M2ObjectType Type { get { return M2ObjectType.TombStone; } }

    #endregion

    #region [Public : M2Object]

    public override void InitComponent()
    {
        base.InitComponent();
    }

    #endregion

    public void Init(M2CombatCharacterBase target)
    {
        mTarget = target;
        StartCoroutine(Co_WaitDeathAnimation());
    }

    private M2CombatCharacterBase mTarget;

    IEnumerator Co_WaitDeathAnimation()
    {
        // The stone starts 1.5 units under the target and is placed there again after the wait, in
        // case the target moved.
        Tm.position = mTarget.Tm.position + Vector3.down * 1.5f;

        var waitTime = mTarget.AnimSystem.GetDeathMotionDuration() + 1f;
        yield return new WaitForSeconds(waitTime);
        StartCoroutine(Co_AppearTombStone());
    }

    IEnumerator Co_AppearTombStone()
    {
        Tm.position = mTarget.Tm.position + Vector3.down * 1.5f;
        Tm.rotation = mTarget.Tm.rotation;

        Vector3 startPosition = Tm.position;
        Vector3 targetPosition = mTarget.Tm.position;

        float time = 1f;
        while (time > 0)
        {
            time -= Time.deltaTime;
            // time falls from 1 to 0, so t goes from 1 to 0. This moves the body from its own
            // position down to the stone's start, 1.5 units lower, over one second.
            mTarget.Tm.position = Vector3.Lerp(startPosition, targetPosition, time / 1f);
            yield return null;
        }

        mTarget.gameObject.SetActive(false);

        time = 0.3f;
        while (time > 0)
        {
            time -= Time.deltaTime;
            // Raises the stone from 1.5 units below back up to the body's original spot over 0.3
            // seconds. The final assignment snaps it exactly there after the last frame
            // overshoots.
            Tm.position = Vector3.Slerp(targetPosition, startPosition, time / 0.3f);
            yield return null;
        }

        Tm.position = targetPosition;

        StartCoroutine(Co_WaitForDespawn());
    }

    IEnumerator Co_WaitForDespawn()
    {
        yield return new WaitForSeconds(M2SharedConfig.Instance.TOMBSTONE_DURATION);
        WorldMgr.Instance.DespawnObject(this);
    }
}

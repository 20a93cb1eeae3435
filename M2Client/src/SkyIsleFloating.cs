/*
 * Makes a GameObject bob up and down around the local position it had when first set up. The
 * extension methods get the component, record that anchor through Init, then start or stop the
 * float. Co_Floating then keeps rolling a chance, picks a direction inside a band around the
 * anchor, and eases to the new height. mPlay is the shared state that lets OnEnable restart the
 * loop after reactivation.
 */
using System;
using UnityEngine;

public static class SkyIsleFloatingExt
{
    public static void PlaySkyIsleFloating(this GameObject obj, bool isNormal = true)
    {
        if (null == obj)
            return;
        var com = obj.SafeGetComponent<SkyIsleFloating>();
        // Init keeps only the first position it receives, so replaying after the object has moved
        // still floats around the original anchor.
        com.Init(obj.transform.localPosition, isNormal);
        com.PlaySkyIsleFloating();
    }

    public static void StopSkyIsleFloating(this GameObject obj, bool isNormal = true)
    {
        if (null == obj)
            return;
        var com = obj.GetComponent<SkyIsleFloating>();
        // Stopping an object that has no component does nothing.
        if (null == com)
            return;
        com.Init(obj.transform.localPosition, isNormal);
        com.StopSkyIsleFloating();
    }
}

public class SkyIsleFloating : MonoBehaviour
{
    private Vector3 mInitPos;
    private bool mIsNormal;
    private float mCurY;
    private bool mPlay = false;
    private bool mMove;
    private bool mDown;
    private bool mInit;

    public Vector3 GetInitPos()
    {
        return mInitPos;
    }

    private void OnEnable()
    {
        // Unity ends coroutines when an object is deactivated, so a playing island resumes its
        // loop here.
        if (mPlay)
            StartCoroutine(Co_Floating());
    }

    public void Init(Vector3 pos, bool isDeco)
    {
        if (mInit)
            return;
        mInitPos = pos;
        // True selects the Normal_ parameter set in Co_Floating; false selects the other set.
        mIsNormal = isDeco;
        mInit = true;
    }

    public void PlaySkyIsleFloating()
    {
        mCurY = 0;
        transform.localPosition = mInitPos;
        mPlay = true;
        // Clearing any running loop first keeps a repeated Play from running two loops that fight
        // over the position.
        StopAllCoroutines();
        // Coroutines cannot start on an inactive object, so OnEnable starts the loop later because
        // mPlay is already set.
        if (gameObject.activeInHierarchy)
            StartCoroutine(Co_Floating());
    }

    private System.Collections.IEnumerator Co_Floating()
    {
        if (null == WorldMgr.Instance)
        {
            yield break;
        }
        var data = WorldMgr.Instance.SkyIsleFloatingParams;
        var chance = !mIsNormal ? data.MoveChance : data.Normal_MoveChance;
        var minY = !mIsNormal ? data.MinY : data.Normal_MinY;
        var maxY = !mIsNormal ? data.MaxY : data.Normal_MaxY;
        var moveY = !mIsNormal ? data.MoveY : data.Normal_MoveY;
        var duration = !mIsNormal ? data.MoveDuration : data.Normal_MoveDuration;
        var interval = !mIsNormal ? data.MoveInterval : data.Normal_MoveInterval;
        
        // A random delay of 0 to 5 real seconds staggers when each island starts moving.
        yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(0f, 5f));
        while (true)
        {
            // Range(0, 100) yields 0 to 99, so a chance of 30 moves on rolls 0 to 29, about 30% of
            // cycles.
            mMove = UnityEngine.Random.Range(0, 100) < chance ? true : false;
            if (mMove)
            {
                // Outside the band the direction is forced back toward it, and inside it is a coin
                // flip. The check runs before the step, so with maxY 1, moveY 0.5 and mCurY 1 the
                // island can still rise to 1.5.
                if (mCurY < minY)
                    mDown = false;
                else if (mCurY > maxY)
                    mDown = true;
                else
                    mDown = UnityEngine.Random.Range(0, 2) == 1 ? true : false;
                
                mCurY += moveY * (!mDown ? 1 : -1);
                var newPos = mInitPos;
                newPos.y += mCurY;
                var time = 0f;
                var oldPos = transform.localPosition;
                while (true)
                {
                    if (time > duration)
                    {
                        // Time usually overshoots duration, so the last frame snaps exactly onto
                        // the target.
                        transform.localPosition = newPos;
                        break;
                    }
                    time += Time.deltaTime;
                    // The ease uses scaled deltaTime, while the waits between moves use real time.
                    transform.localPosition = Vector3.Lerp(oldPos, newPos, time / duration);
                    yield return null;
                }
            }
            yield return new WaitForSecondsRealtime(interval);
        }
    }

    public void StopSkyIsleFloating()
    {
        // Returning to the anchor and clearing mPlay stops OnEnable from restarting the loop.
        // mCurY is reset by the next Play.
        transform.localPosition = mInitPos;
        mPlay = false;
        StopAllCoroutines();
    }
}

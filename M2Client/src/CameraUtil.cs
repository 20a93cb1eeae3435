/*
 * Caches Camera.allCameras once per frame and provides a coroutine that moves a camera's field of
 * view from start to end.
 */
using UnityEngine;
using System.Collections;

public static class CameraUtil
{
    static int mLastFrameCount = -1;
	static Camera[]		mAllCameras = null;
	public static Camera[] GetAllCamera()
	{
		//매 프레임당 3번의 GetAllCamera() 호출이 발생하고, 그 때마다 배열을 생성한다.
		//이를 방지하기 위해 프레임 체크를 통해 캐쉬하도록 한다.
		if( mLastFrameCount != Time.frameCount || mAllCameras == null )
		{
			mAllCameras = Camera.allCameras;
			mLastFrameCount = Time.frameCount;
		}

		return mAllCameras; 
	}

	/// <summary>
	/// Nulling the array makes the next GetAllCamera call reread Camera.allCameras, even within the
	/// same frame.
	/// </summary>
	public static void InvalidateAllCameraCache()
	{
		mAllCameras = null;
	}

    public static IEnumerator Co_LerpFov( Camera camera, float start, float end, float duration, bool ignoreTimeScale )
    {
        if (duration > 0)
        {
            float devideValue = 1.0f / duration;

			float time = duration;
			while( time > 0.0f )
			{
                // time counts down from duration, so the Lerp factor runs from 1 toward 0 and the
                // view moves from start to end; for example, duration 0.5 gives devideValue 2.
                camera.fieldOfView = Mathf.Lerp(end, start, time * devideValue);
                yield return null;
				time -= ( ignoreTimeScale == false ) ? Time.deltaTime : Time.unscaledDeltaTime;
			}
        }
        // Sets end exactly because the loop stops short of it, and this is the only step when
        // duration is 0 or less.
        camera.fieldOfView = end;
    }
}

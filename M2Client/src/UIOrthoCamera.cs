using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it orthographic and set the size to match the screen.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;

	Transform mTrans
	{
		get
		{
			return transform;
		}
	}
	void Start()
	{
		mCam = GetComponent<Camera>();
		mCam.orthographic = true;
	}

	void Update()
	{
		float screenTop = mCam.rect.yMin * Screen.height;
		float screenBottom = mCam.rect.yMax * Screen.height;

		// Orthographic size is half the visible height, so a full-height viewport on a 1080-pixel
		// screen at scale 1 gives 540.
		float size = ((screenBottom - screenTop) * 0.5f) * mTrans.lossyScale.y;

		if (!Mathf.Approximately(mCam.orthographicSize, size))
		{
			mCam.orthographicSize = size;
		}
	}
}

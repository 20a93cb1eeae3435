/*
 * Spins the object around the world Y axis at RotateSpeed degrees per second and restarts from 0
 * each time it is enabled; at a speed of 50, two seconds give 100 degrees.
 */
using UnityEngine;

public class TargetEffect : MonoBehaviour
{
	public float Interval = 0.02f;
	
	public float RotateSpeed = 50f;
	private float mCurrentRotate;

	private Transform mTrans;
	private Vector3 mAxis;

	void Awake ()
	{
		mTrans = this.transform;
		mAxis = new Vector3 (0f, 1f, 0f);
	}

    void OnEnable()
    {
		mCurrentRotate = 0f;
    }

    // Update is called once per frame
	void Update ()
	{
		mCurrentRotate += Time.deltaTime * RotateSpeed;
		
		mTrans.rotation = Quaternion.AngleAxis (mCurrentRotate, mAxis);
	}
}

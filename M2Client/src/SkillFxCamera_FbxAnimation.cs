/*
 * Drives the orbit camera by sampling an animation clip onto the camera object. The sampled pose
 * is then corrected for the character's animation offset, an end-center offset for the named
 * motion, camera shake and a fixed -90 degree yaw. InitData loads the clip and builds a
 * field-of-view curve, and Init fetches the end-center offset. UpdateCamera stops the camera once
 * the action time or the finish frame is reached.
 */
using UnityEngine;

public class SkillFxCamera_FbxAnimation : SkillFxCamera
{
    AnimationClip mCameraClip;
    AnimationCurve mFovCurve;
    /// <summary>
    /// Frame count at 60 frames per second after which the camera stops; zero or less disables it.
    /// </summary>
    int mFinishCameraFrame;

	string mMotionName;
	Vector3 mEndCenterAnimationOffset;

    bool mIgnoreScale;

	bool mLastRotYCached;
	float mLastRotY;

    public SkillFxCamera_FbxAnimation(SkillFxData data, SkillFx fx) : base(fx)
    {
        InitData(data);
    }

    void InitData(SkillFxData data)
    {
        mCameraClip = ResourceMgr.Instance.LoadData<AnimationClip>(data.CameraFbxAnimationFileName, false, false, false, false);
        if (mCameraClip == null)
            return;

        mFinishCameraFrame = data.CameraFbxAnimationFinishFrame;

        mFovCurve = null;
        // List frames are converted to seconds at 60 fps, and the curve is pinned to 35 at time 0
        // and at the effect's ActionTime.
        if (data.CameraFbxAnimationFovList.Count > 0)
        {
            mFovCurve = new AnimationCurve();

            for (int i = 0; i < data.CameraFbxAnimationFovList.Count; ++i)
            {
                var fovData = data.CameraFbxAnimationFovList[i];
                var frameTime = fovData.Frame / 60.0f;
                mFovCurve.AddKey(frameTime, fovData.FieldOfView);
            }

            mFovCurve.AddKey(0.0f, 35.0f);
            mFovCurve.AddKey(mSkillFx.ActionTime, 35.0f);
        }

        mMotionName = data.MotionName;
        mEndCenterAnimationOffset = Vector3.zero;

        mIgnoreScale = data.IgnoreScaleCameraMotion;
    }

    public override void Init()
    {
        base.Init();

        if (mCameraClip == null)
            return;

        // Without a caster, no end-center correction is applied.
        if (mSkillFx.Caster != null && mSkillFx.Caster.Owner != null)
            mEndCenterAnimationOffset = mSkillFx.Caster.Owner.AnimSystem.GetAnimationEndCenterAdjust(mMotionName);
        else
            mEndCenterAnimationOffset = Vector3.zero;

		mLastRotYCached = false;
		mLastRotY = 0;
    }

    public override void Release()
    {
    }

    public override bool HasCameraData()
    {
        return mCameraClip != null;
    }

    /// <summary>
    /// Samples the clip's final frame on a temporary object and applies the same -90 degree yaw as
    /// UpdateCamera to get the ending heading. The result is cached until the next Init.
    /// </summary>
    public override float GetLastRotY()
    {
        if (mLastRotYCached)
            return mLastRotY;

		if (mCameraClip == null)
			return 0.0f;

		var tempGameObject = new GameObject();

		mCameraClip.SampleAnimation(tempGameObject, mCameraClip.length);
		tempGameObject.transform.Rotate(0.0f, -90.0f, 0.0f, Space.Self);
		var rot = tempGameObject.transform.rotation;
		
		MonoBehaviour.DestroyImmediate(tempGameObject);

		mLastRotY = rot.eulerAngles.y;
		mLastRotYCached = true;

		return mLastRotY;
    }

    protected override bool UpdateCamera(float time)
    {
        if (mCameraClip == null)
            return false;

        var orbitGameObject = OrbitGameObject.Instance;
        if (orbitGameObject == null)
            return false;

        if (mSkillFx.Character.Owner == null)
            return false;

		if (mSkillFx.ActionTime <= time)
		{
			StopCamera();
			return false;
		}

        // Example: a finish frame of 90 stops the camera at time 1.5 seconds.
        if (mFinishCameraFrame > 0 && (time * 60.0f) >= mFinishCameraFrame)
        {
            StopCamera();
            return false;
        }

        // 전에 사용하던 카메라가 그대로 움직이지 않도록 해준다.
        if (orbitGameObject.enabled)
            orbitGameObject.enabled = false;


        var orbitCam = orbitGameObject.Cam.transform;

        // Parenting the camera to the owner makes the sampled clip pose relative to the owner. The
        // local transform is reset only when the parent changes.
        if (orbitCam.parent != mSkillFx.Character.Owner.Tm)
        {
            orbitCam.SetParent(mSkillFx.Character.Owner.Tm);
            orbitCam.ResetLocal();
        }

        float scale = 1.0f;
        // When the flag is set, the offsets are multiplied by the owner's positive X scale;
        // otherwise the factor stays at 1.
        if (mIgnoreScale)
        {
			if (mSkillFx.Character.Owner.Tm.lossyScale.x > 0)
				scale = mSkillFx.Character.Owner.Tm.lossyScale.x;
        }

        mCameraClip.SampleAnimation(orbitGameObject.Cam.gameObject, time);
        // The owner's current animation offset is removed so that root motion does not shift the
        // camera.
        orbitCam.position -= mSkillFx.Character.Owner.AnimSystem.CurrentAnimationOffset * scale;

		if (VectorUtil.IsZero(mEndCenterAnimationOffset) == false)
		{
			orbitCam.position -= mSkillFx.Character.Tm.localRotation * mEndCenterAnimationOffset * scale;
		}

		orbitCam.position += orbitGameObject.ShakeVal;

		// Matches the -90 degree yaw used in GetLastRotY, so both report the same heading.
		orbitCam.Rotate(0.0f, -90.0f, 0.0f, Space.Self);

		var camera = orbitGameObject.Cam;
        if (camera != null && mFovCurve != null)
            camera.fieldOfView = mFovCurve.Evaluate(time);

        return true;
    }
}

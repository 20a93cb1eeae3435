/*
 * Drives the orbit camera from a list of keyed camera poses, each tied to a frame time and a
 * target bone of the character. The constructor scans the keys for the time span they cover and
 * builds a field-of-view curve. Init must then run to resolve the bones before UpdateCamera is
 * called each frame. UpdateCamera picks one of three segments (before the first key, between keys,
 * or after the last) and blends position and rotation between two poses. It restarts a wall-clock
 * start time whenever the segment changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillFxCamera_DataAnimation : SkillFxCamera
{
    /// <summary>
    /// Camera keys taken directly from the effect data; when this is null, no bone dictionary or
    /// curve is built.
    /// </summary>
    List<SkillFxCameraData> mDataList;
	/// <summary>
	/// Maps each bone used by a key to its transform on the character; filled once in Init.
	/// </summary>
	Dictionary<SkillFxBone, Transform> mBoneDict;
    /// <summary>
    /// Stays null when no key has a positive field of view, so the camera's FOV is then left
    /// untouched.
    /// </summary>
    AnimationCurve mFovCurve = null;
    /// <summary>
    /// Earliest and latest key frame times; they decide whether UpdateCamera uses the start, middle
    /// or end segment.
    /// </summary>
    float mStartTime;
    float mEndTime;
    /// <summary>
    /// Segment key last passed to CheckGlobalTime: 0 for the start blend, dataIndex + 1 between
    /// keys, Count + 1 for the end blend.
    /// </summary>
    int mCurrentPlayingCamDataIndex;
    /// <summary>
    /// Time.time when the current segment began, used for blends that ignore animation speed.
    /// </summary>
    float mStartCamTime;

    public SkillFxCamera_DataAnimation(SkillFxData data, SkillFx fx) : base(fx)
    {
        InitData(data);
    }

    void InitData(SkillFxData data)
    {
        mDataList = data.Cameras;
        if (mDataList == null)
            return;

        mBoneDict = new Dictionary<SkillFxBone, Transform>();

		mFovCurve = null;
		// Starting at float.MaxValue and 0 lets the Min/Max below find the span; with an empty
		// list they stay at these values.
		mStartTime = float.MaxValue;
		mEndTime = 0.0f;

        for (int i = 0; i < mDataList.Count; ++i)
        {
            var camData = mDataList[i];
			var frameTime = camData.GetFrameTime();
			mStartTime = Mathf.Min(frameTime, mStartTime);
			mEndTime = Mathf.Max(frameTime, mEndTime);

			// Only keys with a positive field of view add to the curve, so a zero FOV means the
			// key does not change it.
			if (camData.FieldOfView > 0)
			{
				if (mFovCurve == null)
					mFovCurve = new AnimationCurve();

				mFovCurve.AddKey(frameTime, camData.FieldOfView);
			}
        }
    }

    /// <summary>
    /// Resolves every target bone against the effect's character and resets the segment tracking,
    /// so a replay starts a fresh blend.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (mDataList == null)
            return;

        for (int i = 0; i < mDataList.Count; ++i)
        {
            var camData = mDataList[i];
			var bone = camData.TargetBone;
			// Several keys can share a bone, and each distinct bone is looked up only once.
			if (mBoneDict.ContainsKey(bone) == false)
				mBoneDict[bone] = SkillFxBoneNameHelper.GetBone(bone, mSkillFx.Character);
        }

		mCurrentPlayingCamDataIndex = -1;
        mStartCamTime = 0.0f;
    }

    public override void Release()
    {
        mBoneDict.Clear();
    }

    public override bool HasCameraData()
    {
        return mDataList != null && mDataList.Count > 0;
    }

    public override float GetLastRotY()
    {
        return 0.0f;
    }
    /// <summary>
    /// Returns false, and sometimes stops the camera, when it cannot or should not drive the
    /// camera. Otherwise it writes the pose and returns true.
    /// </summary>
    protected override bool UpdateCamera(float time)
    {
        if (mDataList == null || mDataList.Count <= 0)
            return false;

        if (mSkillFx == null || mSkillFx.Character == null)
            return false;

        if (mSkillFx.Character.Owner == null)
            return false;

        // Once the effect's ActionTime is reached, control of the camera is released.
        if (mSkillFx.ActionTime <= time)
        {
            StopCamera();
            return false;
        }

        var orbitGameObject = OrbitGameObject.Instance;
        if (orbitGameObject == null)
            return false;

        bool ignoreAnimationSpeed = false;
        SkillFxCameraInterpolation interpolation = SkillFxCameraInterpolation.NONE;
        Vector3 pos;
        Quaternion rot;

        float prevFrameTime = 0.0f;
        float nextFrameTime = 0.0f;

        Pair<Vector3, Quaternion> prevData = null;
        Pair<Vector3, Quaternion> nextData = null;

        Transform skillfxTransform = mSkillFx.Character.Owner.Tm;
        // Reads the dictionary filled in Init, so it throws for a bone Init did not resolve.
        System.Func<SkillFxCameraData, Transform> getTargetBone = (data) =>
            {
                return mBoneDict[data.TargetBone];
            };

        // 카메라 시작 지점의 경우.
        if (time < mStartTime)
        {
            // Before the first key, the blend runs from the camera's current pose at segment time
            // 0 to the first key. Example: first key at 0.5 and time 0.2 give t = 0.4.
            var firstCamData = this.GetFirstCameraData();
            if (firstCamData != null && mSkillFx.Data.CameraStartInterpolation != SkillFxCameraInterpolation.NONE)
            {
                interpolation = mSkillFx.Data.CameraStartInterpolation;
                ignoreAnimationSpeed = mSkillFx.Data.CameraStartInterpolationIgnoreAnimationSpeed;

                this.CheckGlobalTime(0);

                prevFrameTime = 0.0f;
                orbitGameObject.GetCameraData(out pos, out rot);
                prevData = new Pair<Vector3, Quaternion>(pos, rot);

                nextFrameTime = firstCamData.GetFrameTime();
                firstCamData.GetCameraData(skillfxTransform, getTargetBone(firstCamData), out pos, out rot);
                nextData = new Pair<Vector3, Quaternion>(pos, rot);
            }
            else
            {
                this.StopCamera();
                return false;
            }
        }
        // 카메라 마지막 지점에 경우.
        else if (mEndTime < time)
        {
            // After the last key, the blend runs from the last key's pose back to the orbit
            // camera's own pose, finishing at ActionTime.
            var lastCamData = this.GetLastCameraData();
            if (lastCamData != null && mSkillFx.Data.CameraEndInterpolation != SkillFxCameraInterpolation.NONE)
            {
                interpolation = mSkillFx.Data.CameraEndInterpolation;
                ignoreAnimationSpeed = mSkillFx.Data.CameraEndInterpolationIgnoreAnimationSpeed;

                this.CheckGlobalTime(mDataList.Count + 1);

                prevFrameTime = lastCamData.GetFrameTime();
                lastCamData.GetCameraData(skillfxTransform, getTargetBone(lastCamData), out pos, out rot);
                prevData = new Pair<Vector3, Quaternion>(pos, rot);

                nextFrameTime = mSkillFx.ActionTime;
                orbitGameObject.GetCameraData(out pos, out rot);

				nextData = new Pair<Vector3, Quaternion>(pos, rot);
            }
            else
            {
                this.StopCamera();
                return false;
            }
        }
        // 카메라 중간에 위치해 있을 경우.
        else
        {
            // Finds the key at or before time, then blends toward the following key using that
            // key's interpolation settings. Example: keys at 0.5 and 1.0 with time 0.75 give index
            // 0 and t = 0.25 / 0.5 = 0.5.
            var dataIndex = this.GetCurrentCameraDataIndex(time);
            if (dataIndex >= 0)
            {
                // 이전 데이터.
                var curData = mDataList[dataIndex];
                prevFrameTime = curData.GetFrameTime();
                curData.GetCameraData(skillfxTransform, getTargetBone(curData), out pos, out rot);
                prevData = new Pair<Vector3, Quaternion>(pos, rot);

                // 다음 데이터.
                if (dataIndex + 1 < mDataList.Count)
                {
                    curData = mDataList[dataIndex + 1];
                    nextFrameTime = curData.GetFrameTime();
                    curData.GetCameraData(skillfxTransform, getTargetBone(curData), out pos, out rot);
                    nextData = new Pair<Vector3, Quaternion>(pos, rot);

                    // 보간 설정.
                    interpolation = curData.Interpolation;
                    ignoreAnimationSpeed = curData.IgnoreAnimationSpeed;

                    // Starting the segment clock at the blend's first frame makes Time.time -
                    // mStartCamTime count from that key.
                    this.CheckGlobalTime(dataIndex + 1);
                }
            }
        }

        // prevData stays null when no key was found, so the camera is not moved but true is still
        // returned.
        if (prevData != null)
        {
            // 전에 사용하던 카메라가 그대로 움직이지 않도록 해준다.
            if (orbitGameObject.enabled)
                orbitGameObject.enabled = false;

            var orbitCam = orbitGameObject.Cam.transform;

            // At the exact last key there is no next pose, so the camera snaps to the key's pose.
            if (nextData == null || interpolation == SkillFxCameraInterpolation.NONE)
            {
                orbitCam.position = prevData.First;
                orbitCam.rotation = prevData.Second;
            }
            else if (interpolation == SkillFxCameraInterpolation.CIRCULAR)
            {
                // 보간 적용.
                var interDistance = nextFrameTime - prevFrameTime;
                // With ignoreAnimationSpeed, elapsed time is real time since the segment began,
                // not effect time, so it is unaffected by animation playback speed.
                var elepsedTime = (ignoreAnimationSpeed) ? (Time.time - mStartCamTime) : (time - prevFrameTime);
                var t = elepsedTime / interDistance;
                // Circular interpolation sweeps the position around the character's position in
                // the XZ plane instead of moving in a straight line.
                orbitCam.position = VectorUtil.VortexLerpXZ(prevData.First, nextData.First, skillfxTransform.position, t);
                orbitCam.rotation = Quaternion.Lerp(prevData.Second, nextData.Second, t);
            }
            else
            {
                // 보간 적용.
                var interDistance = nextFrameTime - prevFrameTime;
                var elepsedTime = (ignoreAnimationSpeed) ? (Time.time - mStartCamTime) : (time - prevFrameTime);
                var t = elepsedTime /interDistance;
                orbitCam.position = Vector3.Lerp(prevData.First, nextData.First, t);
                orbitCam.rotation = Quaternion.Lerp(prevData.Second, nextData.Second, t);
            }

			// The FOV follows its own curve over absolute time, independent of the segment being
			// blended.
			if (mFovCurve != null)
				orbitGameObject.Cam.fieldOfView = mFovCurve.Evaluate(time);
        }

        return true;
    }

    /// <summary>
    /// Restarts the segment clock only when the segment key changes, so repeated calls within one
    /// segment keep the same start time.
    /// </summary>
    void CheckGlobalTime(int index)
    {
        if (mCurrentPlayingCamDataIndex != index)
        {
            mCurrentPlayingCamDataIndex = index;
            mStartCamTime = Time.time;
        }
    }

	SkillFxCameraData GetFirstCameraData()
	{
		if (mDataList.Count > 0)
			return mDataList[0];
		else
	        return null;
    }

    SkillFxCameraData GetLastCameraData()
    {
        var count = mDataList.Count;
        if (count > 0)
            return mDataList[count - 1];
        else
            return null;
    }

	/// <summary>
	/// Returns the last index whose frame time is at or before curTime, or -1 when curTime is past
	/// the last key or before every key.
	/// </summary>
	int GetCurrentCameraDataIndex(float curTime)
    {
		if (mEndTime < curTime)
			return -1;

		int correctIndex = -1;
		for (int i = 0; i < mDataList.Count; ++i)
		{
			var frameTime = mDataList[i].GetFrameTime();
			if (frameTime <= curTime)
				correctIndex = i;
		}

		return correctIndex;
    }
}

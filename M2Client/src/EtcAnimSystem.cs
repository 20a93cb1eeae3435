/*
 * Builds an animator setup for an object from a per-object motion list. The list is an XML text
 * asset named after the object with a "_MOTION" suffix, and it maps motion names to clip files.
 * Parsed lists are cached statically by object name and shared by all instances, while the clips
 * themselves are loaded on every call. InitAnimationController wraps a named base controller in an
 * override controller and swaps in each clip whose name matches an original clip. It then assigns
 * the result to the animator and rebinds.
 */
using System.Collections.Generic;
using UnityEngine;

public class EtcAnimSystem : BaseAnimationSystem
{
	protected Dictionary<string, AnimationClip> mBaseClips;
    static Dictionary<string, MotionList> mMotionLists = new Dictionary<string, MotionList>(); // <name, motion> - load motion file list

    public override void InitComponent()
    {
        base.InitComponent();
    }

    void OnEnable()
    {
    }

    public void InitAnimationController(string objectName, string controllerName)
    {
        var isLoaded = LoadAnimationClips(objectName);

        // On failure the animator keeps whatever controller it already had.
        if (isLoaded == false)
        {
            Debug.LogErrorFormat("{0}의 애니메이션 정보 파일이 존재하지 않습니다.", objectName);
            return;
        }

        mAnimatorOverrideController = new AnimatorOverrideController();
        mAnimatorOverrideController.runtimeAnimatorController = ResourceMgr.Instance.LoadData<RuntimeAnimatorController>(controllerName);

        foreach (var clipPair in mAnimatorOverrideController.clips)
        {
            string clipName = clipPair.originalClip.name;
            AnimationClip newClip;

            // Original clips with no loaded motion of the same name keep the base controller's
            // clip.
            if (mBaseClips.TryGetValue(clipName, out newClip) == false)
                continue;

            mAnimatorOverrideController[clipName] = newClip;
        }

        mAnimator.runtimeAnimatorController = mAnimatorOverrideController;
        Rebind();
    }

    bool LoadAnimationClips(string objectName)
    {
        MotionList source = null;
        if (false == mMotionLists.TryGetValue(objectName, out source))
        {
            // 모션 데이터 파일 로드
            string motionAssetFilePath = objectName + "_MOTION";
            var textAsset = ResourceMgr.Instance.LoadData<TextAsset>(motionAssetFilePath, false, true);

            if (textAsset == null)
                return false;

            source = XmlUtil.LoadFromTextAsset<MotionList>(textAsset);

            // A failed parse is not cached, so the load is tried again on the next call.
            if (source != null)
                mMotionLists[objectName] = source;
            else
                return false;
        }

        // 애니메이션 클립 로드
        for (int i = 0; i < source.Motions.Count; ++i)
        {
            MotionList.Motion motion = source.Motions[i];
            var clip = ResourceMgr.LoadAnimation(motion.Filename);

            // Motions whose clip file fails to load are skipped, and the method still returns
            // true.
            if (clip == null)
                continue;

            AddAnimationClip(ref mBaseClips, motion.Name, clip);
        }

        return true;
    }
}

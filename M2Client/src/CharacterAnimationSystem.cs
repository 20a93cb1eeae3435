/*
 * Drives a character's Unity Animator by filling the slots of an AnimatorOverrideController with
 * clips named in per-object motion XML lists. Gameplay calls then become Animator triggers, bools,
 * integers and playback speed. The battle and UI init methods first build name-to-file maps
 * through PrepareMotionList. They then resolve each controller slot through FindAnimationClip,
 * which loads clips lazily through a static weak-reference cache and attaches a sound event. Later
 * calls such as InitActionAnim, InitHarvestAnim and InitHitAnim bind motion names to numbered
 * MANUAL_ slots, and SetAction, SetHarvest and SetHitAnimation write those numbers into integer
 * parameters, so an init method must run before them. Both static caches are shared by every
 * instance and are emptied only by CleanUpAnimationCache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SytaVia;
using UnityEngine;

public class CharacterAnimationSystem : BaseAnimationSystem
{
    // 몬스터와 NPC 에만 사용
    private Dictionary<string, string> mAnimatorControllerNames;
    /// <summary>
    /// Number of controller slots starting with CHEER0 that got a clip during init; PlayRandomCheer
    /// draws its index from 1 to this count.
    /// </summary>
    private int mMaxCheerAnimationCount;
    /// <summary>
    /// Motion name to clip, where a null value means the motion is declared in a motion list but
    /// its file has not been loaded yet.
    /// </summary>
    private Dictionary<string, AnimationClip> mAnimationClips;
    /// <summary>
    /// Clip lengths remembered by InitAnimationController for specific base slots; each keeps its
    /// previous value when that slot finds no clip.
    /// </summary>
    private float mSpawnMotionDuration;
    private float mLandingMotionDuration;
    private float mDamagedMotionDuration;
    private float mKnockdownStandMotionDuration;
    private float mDeathMotionDuration;

    /// <summary>
    /// State saved by SetCurrentStateInfo and replayed by UpdateLastAnimFrame; a fullPathHash of 0
    /// means nothing is saved.
    /// </summary>
    private AnimatorStateInfo mLastStateInfo;
    /// <summary>
    /// Normalized time within the saved state at which the replay starts, where 1.0 is the end of
    /// the state.
    /// </summary>
    private float mLastAnimFramePer;

    #region CleanUpCache
    /// <summary>
    /// Static cache from file name to a weak reference, so every character reuses one loaded clip
    /// while it is still alive, without the cache itself keeping it in memory.
    /// </summary>
    private static Dictionary<string, WeakReference<AnimationClip>> mCachedClipList = new Dictionary<string, WeakReference<AnimationClip>>();
    /// <summary>
    /// Empties both static caches; clips that are already assigned stay in place, and later lookups
    /// load and parse again.
    /// </summary>
    public static void CleanUpAnimationCache()
    {
        mCachedClipList.Clear();
        mMotionLists.Clear();
    }
    #endregion

    /// <summary>
    /// Returns the cached clip when the weak reference still yields one, and otherwise loads the
    /// file and reports the elapsed real time to ResourceMgr.UpdateAnimTime. A failed load returns
    /// null and is not cached, so the next call tries again.
    /// </summary>
    private static AnimationClip LoadAnimation(string fileName)
    {
        AnimationClip clip = null;
        WeakReference<AnimationClip> clipReference = null;
        if (mCachedClipList.TryGetValue(fileName, out clipReference))
        {
            clip = clipReference.Get();
        }
        if (clip == null)
        {
            float startTime = Time.realtimeSinceStartup;
            clip = ResourceMgr.LoadAnimation(fileName);
            ResourceMgr.UpdateAnimTime(Time.realtimeSinceStartup - startTime);
            if (clip != null)
            {
                mCachedClipList[fileName] = new WeakReference<AnimationClip>(clip);
            }
        }
        return clip;
    }

    // 몬스터와 NPC 에만 사용
    private bool PrepareMotionList(string objectName, CombatType combatType)
    {
        // Rebuilds all per-instance motion maps from scratch. The object's own list is loaded
        // first and its group's "_COM" list second, so a motion name present in both ends with the
        // group file's entry. The call succeeds when at least one of the two lists loads.
        mAnimationClips = new Dictionary<string, AnimationClip>();
        mAnimFileList.Clear();
        mAnimationMoveDistance.Clear();
        mAnimationEndCenterAdjusts.Clear();
        bool result = LoadMotionXML(objectName, combatType);     // 몬스터 개인 용 파일
        bool com = LoadMotionXML(M2Util.GetObjectGroupName(objectName) + "_COM", combatType);
        return result ? true : com;
    }

    // 몬스터와 NPC 에만 사용
    private bool LoadMotionXML(string objectName, CombatType combatType)
    {
        // Parsed lists are cached statically by name, so the XML is read only once until
        // CleanUpAnimationCache runs. A missing asset or a failed parse returns false and caches
        // nothing.
        MotionList motionList;
        if (!mMotionLists.TryGetValue(objectName, out motionList))
        {
            string name = objectName + "_MOTION";
            TextAsset xmlData = ResourceMgr.Instance.LoadData<TextAsset>(name, false, true, false, false);
            if (xmlData == null)
            {
                return false;
            }

            motionList = XmlUtil.LoadFromTextAsset<MotionList>(xmlData);
            if (motionList == null)
            {
                return false;
            }
            mMotionLists[objectName] = motionList;
        }
        // Guards direct calls that come before PrepareMotionList has created the clip map.
        if (mAnimationClips == null)
        {
            mAnimationClips = new Dictionary<string, AnimationClip>();
        }
        for (int i = 0; i < motionList.Motions.Count; ++i)
        {
            MotionList.Motion motion = motionList.Motions[i];
            // BattleCore accepts every motion, and a motion tagged NONE is accepted for any combat
            // type. Any other motion must match the requested type exactly.
            bool checkCombatType = (combatType == CombatType.BattleCore) || motion.CombatType == CombatType.NONE || motion.CombatType == combatType;
            if (!checkCombatType)
            {
                continue;
            }
            // Stores null as a "declared but not loaded" marker, so FindAnimationClip can load the
            // file on first use.
            mAnimationClips[motion.Name] = null;
            mAnimFileList[motion.Name] = motion.Filename;
            mAnimationMoveDistance[motion.Name] = motion.AnimationMoveDistance;

            // Zero adjustments are not stored; GetAnimationEndCenterAdjust then returns the
            // default zero vector for those motions.
            Vector3 endCenterAdjust = motion.EndCenterAdjust;
            if (!VectorUtil.IsZero(endCenterAdjust))
            {
                mAnimationEndCenterAdjusts[motion.Name] = endCenterAdjust;
            }
        }

        return true;
    }

    /// <summary>
    /// Looks up motionName first, then "COM_" + originalClipName when a fallback name is given. For
    /// example, with baseName "RUN" it tries "{type}_RUN" and then "COM_RUN". A found entry whose
    /// clip is still null is loaded from its file and stored under the name that matched. Returns
    /// null when neither name is declared.
    /// </summary>
    private AnimationClip FindAnimationClip(string motionName, string originalClipName = null)
    {
        if (mAnimationClips == null)
        {
            Debug.LogError("mActionClips is null.");
            return null;
        }

        string clipName = motionName;
        AnimationClip clip = null;
        if (!mAnimationClips.TryGetValue(clipName, out clip))
        {
            if (originalClipName != null)
            {
                clipName = "COM_" + originalClipName;
                if (mAnimationClips.TryGetValue(clipName, out clip))
                {
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        string fileName;
        if (clip == null && mAnimFileList.TryGetValue(clipName, out fileName))
        {
            clip = LoadAnimation(fileName);
            if (clip != null)
            {
                mAnimationClips[clipName] = clip;
            }
        }

        // Runs on every lookup, including cached hits; the event check inside keeps the sound
        // event from being added twice.
        InitAnimationEvent(clip);

        return clip;
    }

    // 몬스터와 NPC 에만 사용
    private void LoadAnimatorControllerList()
    {
        // Reads CSV lines of the form "object,animator". Lines with fewer than two fields, an
        // empty first field, or a first field starting with '#' are skipped. Extra columns are
        // ignored, and a later line for the same object overwrites an earlier one.
        mAnimatorControllerNames = new Dictionary<string, string>();

        TextAsset objAsset = ResourceMgr.Instance.LoadData<TextAsset>("Patch/ANIMATOR_CONTROLLER/", "AnimatorControllerList", false, false, false, false);
        using (StringReader reader = new StringReader(objAsset.text))
        {
            while (reader.Peek() >= 0)
            {
                string line = reader.ReadLine();
                string[] datas = line.Split(',');
                if (datas.Length < 2)
                {
                    continue;
                }
                if (datas[0].Length == 0 || datas[0][0] == '#')
                {
                    continue;
                }
                string objectName = datas[0];
                string animatorName = datas[1];
                mAnimatorControllerNames[objectName] = animatorName;
            }
        }
    }

    // 몬스터와 NPC 에만 사용
    private RuntimeAnimatorController GetAnimatorController(string objectName)
    {
        // The name list is loaded lazily once per instance. Objects not in the list get the base
        // controller.
        if (mAnimatorControllerNames == null)
        {
            LoadAnimatorControllerList();
        }
        string result;
        if (!mAnimatorControllerNames.TryGetValue(objectName, out result))
        {
            result = "ANIMATOR_CONTROLLER@BASE";
        }
        return ResourceMgr.Instance.LoadData<RuntimeAnimatorController>(result, true, false, false, false);
    }

    /// <summary>
    /// Battle zones and player characters always animate even when off-screen. Other characters use
    /// CullUpdateTransforms, so their transforms stop updating while they are culled.
    /// </summary>
    public override void InitComponent()
    {
        base.InitComponent();

        mOwner = GetComponent<M2CharacterBase>();
        mAnimator.enabled = true;

        // -1 never equals Time.frameCount, so SetHarvest cannot mistake the first harvest for a
        // same-frame cancel.
        mCancelHarvestFrameCount = -1;
        mAnimationSoundEnabled = true;

        mAnimationState = AnimationState.Default;

        if (WorldMgr.Instance.IsBattleZone || mOwner.Type == M2ObjectType.PC)
        {
            mAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }
        else
        {
            mAnimator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
        }
    }

    public void SetEnable(bool enable)
    {
        this.enabled = enable;
    }

    private void OnEnable()
    {
        UpdateLastAnimFrame();
    }

    /// <summary>
    /// Re-plays the state saved by SetCurrentStateInfo at its saved time and evaluates it
    /// immediately with a zero-time update. Root motion and animation sounds are switched off for
    /// that update, so restoring the pose neither moves the character nor replays sounds; both are
    /// restored afterwards.
    /// </summary>
    public void UpdateLastAnimFrame()
    {
        if (mAnimator != null && mAnimator.isInitialized)
        {
            if (mLastStateInfo.fullPathHash != 0)
            {
                bool rootMotion = mOwner.RootMotionEnabled;
                mOwner.RootMotionEnabled = false;
                mAnimationSoundEnabled = false;
                Play(mLastStateInfo.fullPathHash, 0, mLastAnimFramePer);
                UpdateAnimator(0);
                mOwner.RootMotionEnabled = rootMotion;
                mAnimationSoundEnabled = true;
            }
        }
    }

    private void OnDisable()
    {
    }

    public void Reset()
    {
        if (mAnimator != null)
        {
            mAnimator.runtimeAnimatorController = null;
        }
    }

    /// <summary>
    /// Battle setup. Player characters outside battle zones are sent to the lobby UI setup instead.
    /// Each controller slot is looked up as "{combatType}_{slot}", or as the bare slot name for
    /// NONE, with "COM_{slot}" as the fallback. Slots with no clip keep the controller's original
    /// clip.
    /// </summary>
    public void InitAnimationController(string objectName, CombatType combatType, M2ObjectType objectType)
    {
        if (!WorldMgr.Instance.IsBattleZone && objectType == M2ObjectType.PC)
        {
            InitAnimationControllerUI(objectName, combatType, CharacterAnimationType.LOBBY_PC);
            return;
        }

        mOutpostMotionDurationList.Clear();
        mMaxCheerAnimationCount = 0;
        // On failure the method returns before the override controller is replaced, so the
        // animator keeps whatever controller it had.
        bool result = PrepareMotionList(objectName, combatType);
        if (!result)
        {
            Debug.LogErrorFormat("{0}의 애니메이션 정보 파일이 존재하지 않습니다.", objectName);
            return;
        }

        string typeName = M2Util.GetCombatTypeString(combatType);
        mAnimatorOverrideController = new AnimatorOverrideController();
        mAnimatorOverrideController.runtimeAnimatorController = GetAnimatorController(objectName);
        bool loadHitAnimation = false;
        foreach (var clip in mAnimatorOverrideController.clips)
        {
            string baseName = clip.originalClip.name;
            // Hit slots are filled later by InitHitAnim, which runs only when the controller has
            // at least one MANUAL_HIT slot.
            if (!loadHitAnimation && baseName.StartsWith("MANUAL_HIT"))
            {
                loadHitAnimation = true;
            }

            // Manual, lobby, UI, select, idle, talk and cheer slots are left unresolved here. The
            // manual ones are filled by the Init*Anim methods, and the rest belong to the UI
            // setup.
            if (baseName.StartsWith("MANUAL_") ||
                baseName.StartsWith("LOBBY") ||
                baseName.StartsWith("UI") ||
                baseName.StartsWith("SELECT") ||
                baseName.StartsWith("IDLE") ||
                baseName.StartsWith("TALK") ||
                baseName.StartsWith("CHEER"))
            {
                continue;
            }
            if (objectType != M2ObjectType.PC)
            {
                if (baseName == "LANDING" || baseName == "WARP" || baseName.StartsWith("FLYING"))
                {
                    continue;
                }
            }

            AnimationClip originalClip;
            string clipName;
            if (combatType == CombatType.NONE)
            {
                clipName = baseName;
            }
            else
            {
                clipName = string.Format("{0}_{1}", typeName, baseName);
            }

            // The base name is passed as the fallback, so a missing "{type}_HIT" resolves through
            // "COM_HIT".
            originalClip = FindAnimationClip(clipName, baseName);
            if (originalClip == null)
            {
                continue;
            }

            // 몇몇 모션은 길이를 기억함
            if (baseName == "HIT")
            {
                mDamagedMotionDuration = originalClip.length;
            }
            else if (baseName == "SPAWN")
            {
                mSpawnMotionDuration = originalClip.length;
            }
            else if (baseName == "LANDING")
            {
                mLandingMotionDuration = originalClip.length;
            }
            else if (baseName == "KNOCKDOWN_STAND")
            {
                mKnockdownStandMotionDuration = originalClip.length;
            }
            else if (baseName == "DEATH")
            {
                mDeathMotionDuration = originalClip.length;
            }
            // Counts the cheer variants; for example, CHEER01 to CHEER03 all resolved gives 3.
            // Because CHEER slots are skipped earlier in this loop, this branch is never reached
            // on the battle path and the count stays 0.
            if (baseName.StartsWith("CHEER0"))
            {
                ++mMaxCheerAnimationCount;
            }


            // When RUN resolves while the WALK slot still holds the controller's own clip named
            // "WALK", the run clip fills WALK too. A WALK slot processed later in the loop still
            // replaces it with a walk clip.
            mAnimatorOverrideController[baseName] = originalClip;

            // 몇몇 모션은 커스텀해서 사용할 수 있음
            if (baseName == "RUN" && mAnimatorOverrideController["WALK"].name == "WALK")
            {
                mAnimatorOverrideController["WALK"] = originalClip;
            }

        }

        // 컨트롤러를 변경하기 위해 애니메이션을 끊었다가 붙여줌
        mAnimator.runtimeAnimatorController = null;
        mAnimator.runtimeAnimatorController = mAnimatorOverrideController;

        // mLastStateInfo is cleared so that re-enabling the component does not replay a state from
        // the previous controller.
        InitHitAnim(loadHitAnimation);
        mLastStateInfo = new AnimatorStateInfo();
    }

    /// <summary>
    /// Lobby, town and UI setup. It always starts from the base controller and fills only the slots
    /// that the given type's filter allows. Any type without a filter branch attempts every slot.
    /// </summary>
    public void InitAnimationControllerUI(string objectName, CombatType combatType, CharacterAnimationType type)
    {
        mOutpostMotionDurationList.Clear();

        mMaxCheerAnimationCount = 0;
        // BattleCore makes every motion in the lists available here, while slot names are still
        // prefixed with the requested combatType below.
        bool result = PrepareMotionList(objectName, CombatType.BattleCore);
        if (!result)
        {
            Debug.LogErrorFormat("{0}의 애니메이션 정보 파일이 존재하지 않습니다.", objectName);
            return;
        }

        mAnimatorOverrideController = new AnimatorOverrideController();
        mAnimatorOverrideController.runtimeAnimatorController = ResourceMgr.Instance.LoadData<RuntimeAnimatorController>("ANIMATOR_CONTROLLER@BASE", true, false, false, false);
        foreach (var clip in mAnimatorOverrideController.clips)
        {
            string baseName = clip.originalClip.name;
            if (type == CharacterAnimationType.LOBBY)
            {
                if (baseName != "BASE" &&
                    !baseName.StartsWith("LOBBY") &&
                    !baseName.Contains("SELECT"))
                {
                    continue;
                }
            }
            else if (type == CharacterAnimationType.LOBBY_PC)
            {
                if (baseName != "BASE" &&
                    baseName != "WALK" &&
                    baseName != "RUN" &&
                    baseName != "LANDING" &&
                    baseName != "UIIDLE" &&
                    !baseName.StartsWith("FLYING") &&
                    !baseName.StartsWith("CHEER0") &&
                    !baseName.StartsWith("IDLE0") &&
                    !baseName.StartsWith("TALK") &&
                    !baseName.StartsWith("LOBBY") &&
                    !baseName.StartsWith("OUTPOST"))
                {
                    continue;
                }
            }
            else if (type == CharacterAnimationType.LOBBY_NPC)
            {
                if (baseName != "BASE" &&
                    baseName != "UIIDLE")
                {
                    continue;
                }
            }
            else if (type == CharacterAnimationType.TOWN)
            {
                if (baseName != "BASE" &&
                    baseName != "WALK" &&
                    baseName != "RUN" &&
                    !baseName.StartsWith("CHEER0") &&
                    !baseName.StartsWith("IDLE0") &&
                    !baseName.StartsWith("TALK"))
                {
                    continue;
                }
            }
            else if (type == CharacterAnimationType.UI)
            {
                if (baseName != "UIIDLE")
                {
                    continue;
                }
            }
            else if (type == CharacterAnimationType.STORY)
            {
                if (baseName != "BASE")
                {
                    continue;
                }
            }

            AnimationClip originalClip = null;
            CombatType convertedCombatType = combatType;
            // In story mode BASE prefers DIALOG_IDLE and then UIIDLE, each with its "COM_"
            // fallback, before the generic lookup below.
            if (type == CharacterAnimationType.STORY && baseName == "BASE")
            {
                originalClip = FindAnimationClip("DIALOG_IDLE", "DIALOG_IDLE");
                if (originalClip == null)
                {
                    originalClip = FindAnimationClip("UIIDLE", "UIIDLE");
                }
            }

            if (originalClip == null)
            {
                string clipName;
                if (convertedCombatType == CombatType.NONE)
                {
                    clipName = baseName;
                }
                else
                {
                    clipName = string.Format("{0}_{1}", M2Util.GetCombatTypeString(convertedCombatType), baseName);
                }
                AnimationClip tempClip = FindAnimationClip(clipName, baseName);
                // With combat type NONE, a BASE slot that found neither "BASE" nor "COM_BASE"
                // falls back to "COM_LOBBY".
                if (tempClip == null && convertedCombatType == CombatType.NONE && baseName == "BASE")
                {
                    tempClip = FindAnimationClip("COM_LOBBY", baseName);
                }
                originalClip = tempClip;
            }
            if (originalClip == null)
            {
                continue;
            }

            if (baseName.StartsWith("CHEER0"))
            {
                ++mMaxCheerAnimationCount;
            }

            mAnimatorOverrideController[baseName] = originalClip;
            // Like the battle path, this only fills WALK while its slot still holds the base WALK clip.
            if (baseName == "RUN" && mAnimatorOverrideController["WALK"].name == "WALK")
            {
                mAnimatorOverrideController["WALK"] = originalClip;
            }
            // Outpost slots whose names parse as an OutpostMotionType record their clip length;
            // names that do not parse give NONE and are skipped.
            if( baseName.StartsWith( "OUTPOST" ) )
            {
                OutpostMotionType outpostMotionType = M2EnumHelper.ToEnumFast<OutpostMotionType>(baseName, OutpostMotionType.NONE);
                if (outpostMotionType != OutpostMotionType.NONE)
                {
                    mOutpostMotionDurationList[outpostMotionType] = originalClip.length;
                }
            }
        }
        mAnimator.runtimeAnimatorController = null;
        mAnimator.runtimeAnimatorController = mAnimatorOverrideController;
        
        // Story mode uses unscaled time, so its animation keeps playing regardless of
        // Time.timeScale.
        mAnimator.updateMode = type != CharacterAnimationType.STORY ? AnimatorUpdateMode.Normal : AnimatorUpdateMode.UnscaledTime;
        Rebind();

        mLastStateInfo = new AnimatorStateInfo();
    }

    /// <summary>
    /// Adds an "OnAnimationSound" event to clips that SoundMgr has sound info for. Clips come from
    /// a shared cache, so the event stays on the clip for every character using it. The
    /// existing-event check stops it being added once per lookup, and the sound is preloaded only
    /// when the event is first added.
    /// </summary>
    private void InitAnimationEvent(AnimationClip clip)
    {
        if (clip == null)
        {
            return;
        }
        var soundMgr = SoundMgr.Instance;
        if (soundMgr == null)
        {
            return;
        }
        SoundMgr.AnimationSoundInfo soundInfo = soundMgr.GetAnimationSoundInfo(clip.name);
        if (soundInfo != null)
        {
            // 이벤트 체크 - 이미 등록되어있지 않으면 등록해줌
            bool isNotExistEvent = true;
            foreach (AnimationEvent animEvent in clip.events)
            {
                if (animEvent.functionName == "OnAnimationSound")
                {
                    isNotExistEvent = false;
                    break;
                }
            }
            if (isNotExistEvent)
            {
                AnimationEvent evt = new AnimationEvent();
                // A tiny positive time places the event at the clip's start.
                evt.time = 0.00001f;
                evt.functionName = "OnAnimationSound";
                evt.messageOptions = SendMessageOptions.DontRequireReceiver;
                clip.AddEvent(evt);

                SoundMgr.PreloadAnimationSound(soundInfo);
            }

        }
    }

    /// <summary>
    /// Plays only for events fired by the Animator, and only while sounds are enabled, which
    /// UpdateLastAnimFrame turns off during its pose restore.
    /// </summary>
    private void OnAnimationSound(AnimationEvent evt)
    {
        if (SoundMgr.Instance != null)
        {
            if (evt.isFiredByAnimator)
            {
                if (mAnimationSoundEnabled)
                {
                    SoundMgr.Instance.PlayAnimationSound(evt.animatorClipInfo.clip.name, Tm.position);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the DEATH slot with the named motion and updates the stored death duration. It also
    /// appends the motion to the action list, so it can be played through SetAction. An unknown
    /// motion changes nothing.
    /// </summary>
    public void SetDeathAnim(string motionName)
    {
        AnimationClip clip = FindAnimationClip(motionName, null);
        if (clip == null)
        {
            return;
        }

        mDeathMotionDuration = clip.length;
        mAnimatorOverrideController["DEATH"] = clip;

        List<string> motions = new List<string>();
        motions.Add(motionName);
        AddCustomActionAnimList(motions);
    }

    /// <summary>
    /// Clears the action list and then assigns numbered MANUAL_ACTION slots in list order.
    /// Duplicates and motions with no clip are skipped without using up a number. For example,
    /// ["A", "B", "A", "C"] with B missing gives A = 1 in slot MANUAL_ACTION01 and C = 2 in slot
    /// MANUAL_ACTION02.
    /// </summary>
    public void InitActionAnim(List<string> motionList)
    {
        mActionMotionList.Clear();
        for (int i = 0; i < motionList.Count; ++i)
        {
            string motionName = motionList[i];
            if (mActionMotionList.ContainsKey(motionName))
            {
                continue;
            }
            AnimationClip originalClip = FindAnimationClip(motionName, null);
            if (originalClip == null)
            {
                continue;
            }
            // The slot number follows the count of motions already bound, so numbering stays dense
            // after skipped entries.
            int motionIndex = mActionMotionList.Count;
            mActionMotionList[motionName] = motionIndex + 1; // 자동실행 애니메이션은 HIT가 0번이기 때문에, 인덱스 보정
            mAnimatorOverrideController[string.Format("MANUAL_ACTION{0:00}", motionIndex + 1)] = originalClip;
        }
        Rebind();
    }

    /// <summary>
    /// Replaces the BASE slot and rebinds. An unknown motion logs its name and leaves the slot as
    /// it was.
    /// </summary>
    public void SetCustomBaseMotion(string motionName)
    {
        AnimationClip originalClip = FindAnimationClip(motionName, null);
        if (originalClip == null)
        {
            Debug.LogError(motionName);
            return;
        }
        mAnimatorOverrideController["BASE"] = originalClip;

        Rebind();
    }

    /// <summary>
    /// Works like InitActionAnim without clearing first, so new motions continue numbering after
    /// the ones already bound.
    /// </summary>
    public void AddCustomActionAnimList(List<string> motionList)
    {
        for (int i = 0; i < motionList.Count; ++i)
        {
            string motionName = motionList[i];
            if (mActionMotionList.ContainsKey(motionName))
            {
                continue;
            }
            AnimationClip originalClip = FindAnimationClip(motionName, null);
            if (originalClip == null)
            {
                continue;
            }
            int motionIndex = mActionMotionList.Count;
            mActionMotionList[motionName] = motionIndex + 1; // 자동실행 애니메이션은 HIT가 0번이기 때문에, 인덱스 보정
            mAnimatorOverrideController[string.Format("MANUAL_ACTION{0:00}", motionIndex + 1)] = originalClip;
        }
        Rebind();
    }

    public void InitCreatePcIntroAnim(CombatType combatType, string className, string motionName)
    {
        // Uses the enum's own name for the combat type rather than GetCombatTypeString, giving for
        // example "{combatType}_{className}_INTRO_IDLE".
        string motionName2 = string.Format("{0}_{1}_INTRO_IDLE", combatType, className);
        mAnimatorOverrideController["BASE"] = FindAnimationClip(motionName2, null);

        var motions = new List<string>();
        motions.Add(motionName);
        // InitActionAnim clears the action list, so the intro motion becomes action 1.
        InitActionAnim(motions);
    }

    public void InitCreatePcFactionIntroAnim(string motionName)
    {
        mAnimatorOverrideController["BASE"] = FindAnimationClip("GROUPSELECT_IDLE", null);

        var motions = new List<string>();
        motions.Add(motionName);
        InitActionAnim(motions);
    }

    /// <summary>
    /// Binds each listed harvest motion to slot MANUAL_HARVEST{i+1}. Unlike the action slots, this
    /// number has no zero padding. A motion with no clip of its own, or "COM_" version, falls back
    /// to the default HARVEST clip; an entry is skipped only when that is missing too.
    /// </summary>
    public void InitHarvestAnim(List<string> motionList)
    {
        mHarvestMotionList.Clear();
        for (int i = 0; i < motionList.Count; ++i)
        {
            string motionName = motionList[i];
            AnimationClip originalClip = FindAnimationClip(motionName, motionName);
            if (originalClip == null)
            {
                originalClip = FindAnimationClip(DEFAULT_HARVEST_ANIMATION, DEFAULT_HARVEST_ANIMATION);
            }
            if (originalClip == null)
            {
                Debug.LogErrorFormat("{0} is not exist Animation File", motionName);
                continue;
            }

            int motionIndex = i;
            // A motion name repeated in the list overwrites its earlier index with its later
            // position.
            mHarvestMotionList[motionName] = motionIndex + 1; // 자동실행 애니메이션은 HIT가 0번이기 때문에, 인덱스 보정
            // The slot and the stored index both come from the list position i, so a skipped
            // entry leaves an unused slot but never makes the two differ.
            mAnimatorOverrideController[string.Format("MANUAL_HARVEST{0}", i + 1)] = originalClip;
        }
        Rebind();
    }

    /// <summary>
    /// Clears the hit maps and returns early when the controller has no MANUAL_HIT slot, which
    /// leaves SetHitAnimation with nothing to play.
    /// </summary>
    private void InitHitAnim(bool loadHitAnimation)
    {
        mHitMotionList.Clear();
        mHitMotionDurationList.Clear();
        if (!loadHitAnimation)
        {
            return;
        }
        // hitType is incremented once in every iteration, so it always equals iHitType and the
        // slot number matches the enum value; HIT01's slot is MANUAL_HIT01 only if HIT01 is 1.
        int hitType = 1;
        for (int iHitType = 1; iHitType < (int)HitType.MAX; ++iHitType)
        {
            HitType type = (HitType)iHitType;
            // The index is recorded before the clip lookup, so SetHitAnimation still fires a hit
            // whose clip is missing, and GetHitAniDuration reports 0 for it.
            mHitMotionList[type] = hitType;
            string animName = type.ToString();

            var hitAnimation = FindAnimationClip(animName, animName);
            if (hitAnimation == null)
            {
                Debug.LogErrorFormat("Resource Error - don`t exist hitType({0}) AnimationClip", type);
                ++hitType;
                continue;
            }
            mAnimatorOverrideController[string.Format("MANUAL_HIT{0:00}", hitType)] = hitAnimation;
            mHitMotionDurationList[type] = hitAnimation.length;
            ++hitType;
        }
        Rebind();
    }

    /// <summary>
    /// Same numbering as InitActionAnim, but each motion also tries its "COM_" version.
    /// </summary>
    public void InitEmotionAnim(List<string> motionList)
    {
        mActionMotionList.Clear();
        for (int i = 0; i < motionList.Count; ++i)
        {
            string motionName = motionList[i];
            if (mActionMotionList.ContainsKey(motionName))
            {
                continue;
            }
            AnimationClip originalClip = FindAnimationClip(motionName, motionName);
            if (originalClip == null)
            {
                continue;
            }
            int motionIndex = mActionMotionList.Count;
            mActionMotionList[motionName] = motionIndex + 1; // 자동실행 애니메이션은 HIT가 0번이기 때문에, 인덱스 보정
            mAnimatorOverrideController[string.Format("MANUAL_ACTION{0:00}", motionIndex + 1)] = originalClip;
        }
        Rebind();
    }

    public void SetMoveMotionSpeed(float speed)
    {
        mMoveMotionSpeed = speed;
        ResetAnimSpeed(false);
    }

    public void SetActionMotionSpeed(float speed)
    {
        mActionMotionSpeed = speed;
        ResetAnimSpeed(false);
    }

    public float GetMoveSpeed()
    {
        if (mAnimator != null)
        {
            return GetFloat(Id_MoveSpeed);
        }
        return 0f;
    }

    /// <summary>
    /// A positive speed sets Move and the MoveSpeed parameter and switches playback speed to the
    /// move rate. A zero or negative speed stops movement only if the animator was moving.
    /// </summary>
    public void SetMove(float speed)
    {
        if (!IsValidAnimatorController())
        {
            return;
        }

        bool moving = mAnimator.GetBool(Id_Move);
        if (speed > 0f)
        {
            if (moving != true)
            {
                SetBool(Id_Move, true);
            }
            SetFloat(Id_MoveSpeed, speed);
            ResetAnimSpeed(AnimationState.Move);
        }
        else if (moving)
        {
            mAnimator.SetBool(Id_Move, false);
            // While a hit is playing, the Hit state and its fixed speed of 1 are kept.
            bool resetState = mAnimationState != AnimationState.Hit;
            ResetAnimSpeed(resetState);
            // A zero playback speed, for example from an owner TimeScale of 0, leaves the animator
            // frozen in its move state, so the Reset trigger is fired.
            if (mAnimator.speed == 0f)
            {
                SetTrigger("Reset");
            }
        }
    }

    public void ResetMove()
    {
        SetBool(Id_Move, false);
        ResetAnimSpeed(false);
    }

    private enum AnimationState
    {
        Default,
        Move,
        Action,
        Harvest,
        Hit
    }

    private int mLatestRandom;

    /// <summary>
    /// Sets the state and then applies its speed, without resetting the state to Default.
    /// </summary>
    private void ResetAnimSpeed(AnimationState state)
    {
        mAnimationState = state;
        ResetAnimSpeed(false);
    }

    /// <summary>
    /// Playback speed is the owner's TimeScale times the rate for the current state. For example,
    /// TimeScale 0.5 with move speed 1.2 gives 0.6. The Hit state always plays at 1.
    /// </summary>
    private void ResetAnimSpeed(bool resetState = true)
    {
        if (resetState)
        {
            mAnimationState = AnimationState.Default;
        }
        // Re-enables the component. If it was disabled, OnEnable restores the saved pose before
        // the new speed is applied.
        SetEnable(true);
        switch (mAnimationState)
        {
            case AnimationState.Default:
                mAnimator.speed = mOwner.TimeScale;
                break;
            case AnimationState.Move:
                mAnimator.speed = mOwner.TimeScale * mMoveMotionSpeed;
                break;
            case AnimationState.Action:
                mAnimator.speed = mOwner.TimeScale * mActionMotionSpeed;
                break;
            case AnimationState.Harvest:
                mAnimator.speed = mOwner.TimeScale * mHarvestMotionSpeed;
                break;
            case AnimationState.Hit:
                mAnimator.speed = 1;
                break;
        }
    }

    /// <summary>
    /// Clears only the listed triggers. A stale one could otherwise fire right after the new
    /// trigger. Returns without action when the animator has no usable controller.
    /// </summary>
    private void ResetAllTriggers()
    {
        if (IsValidAnimatorController())
        {
            mAnimator.ResetTrigger(Id_KnockDownIdle);
            mAnimator.ResetTrigger("Reset");
            mAnimator.ResetTrigger("Action");
            mAnimator.ResetTrigger("BurstHit");
            mAnimator.ResetTrigger("Damaged");
            mAnimator.ResetTrigger("KnockDown_Stand");
            mAnimator.ResetTrigger("Lobby");
        }
    }

    /// <summary>
    /// Drops the saved pose, clears pending triggers, fires Reset, and evaluates immediately so the
    /// reset shows on this frame.
    /// </summary>
    public void ResetAnimation()
    {
        ResetLastAnimState();
        ResetAllTriggers();
        SetTrigger("Reset");
        UpdateAnimator(0);
    }

    /// <summary>
    /// Hit speed is set before the trigger, so the damage reaction plays at full speed whatever the
    /// owner's TimeScale is.
    /// </summary>
    public void Damaged()
    {
        ResetAnimSpeed(AnimationState.Hit);
        ResetAllTriggers();
        SetTrigger("Damaged");
    }

    /// <summary>
    /// Dizzy is a bool, so it lasts until StopDizzy clears it.
    /// </summary>
    public void StartDizzy()
    {
        ResetAnimSpeed(true);
        ResetAllTriggers();
        SetBool("Dizzy", true);
    }

    public void StopDizzy()
    {
        ResetAnimSpeed(true);
        SetBool("Dizzy", false);
    }

    /// <summary>
    /// Knockdown starts with the air trigger; StopKnockdown fires the stand-up trigger.
    /// </summary>
    public void StartKnockdown()
    {
        ResetAnimSpeed(AnimationState.Hit);
        ResetAllTriggers();
        SetTrigger("KnockDown_Air");
    }

    public void StopKnockdown()
    {
        ResetAnimSpeed(true);
        SetTrigger("KnockDown_Stand");
    }

    public void StartLobby()
    {
        ResetAnimSpeed(true);
        ResetAllTriggers();
        SetTrigger("Lobby");
        UpdateAnimator(0f);
    }

    /// <summary>
    /// Chooses a lobby idle index from 1 to 4, since the upper bound of Random.Range for integers
    /// is exclusive. The loop repeats until the index differs from the current one; a current value
    /// outside 1 to 4 accepts the first draw.
    /// </summary>
    public void StartLobbyIdleMotion()
    {
        int currentHash = mAnimator.GetInteger("Lobby_Idle");
        int idleHash = 0;
        while (true)
        {
            idleHash = UnityEngine.Random.Range(1, 5);
            if (currentHash != idleHash)
            {
                break;
            }
        }
        ResetAnimSpeed(true);
        ResetAllTriggers();
        SetInteger("Lobby_Idle", idleHash);
        SetTrigger("LobbyIdleMotion");
        UpdateAnimator(0f);
    }

    /// <summary>
    /// Filled only by InitAnimationControllerUI and cleared by both init methods. Missing types
    /// report 0.
    /// </summary>
    private Dictionary<OutpostMotionType, float> mOutpostMotionDurationList = new Dictionary<OutpostMotionType, float>();

    public float GetOutpostMotionDuration(OutpostMotionType type)
    {
        if( mOutpostMotionDurationList.ContainsKey( type ) )
        {
            return mOutpostMotionDurationList[type];
        }
        return 0.0f;
    }

    public void StartLobbyOutpostMotion(OutpostMotionType motionType)
    {
        int motionIdx = (int)motionType;

        // Values of zero or below are ignored; other values are written as the Outpost integer
        // parameter.
        if (motionIdx <= 0)
        {
            return;
        }

        ResetAnimSpeed(true);
        ResetAllTriggers();
        SetInteger("Outpost", motionIdx);
        SetTrigger("OutpostMotion");
        UpdateAnimator(0f);
    }

    public void StartUIIdle()
    {
        ResetAnimSpeed(true);
        // Speed is applied even when the controller is unusable; only the triggers are skipped.
        if (!IsValidAnimatorController())
        {
            return;
        }
        ResetAllTriggers();
        SetTrigger("UIIdle");
    }

    /// <summary>
    /// Plays a hit only when InitHitAnim bound its type; other types do nothing.
    /// </summary>
    public void SetHitAnimation(HitType type)
    {
        int hitIndex = 0;
        if (mHitMotionList.TryGetValue(type, out hitIndex))
        {
            ResetAnimSpeed(AnimationState.Hit);
            ResetAllTriggers();
            SetInteger("BurstHitIndex", hitIndex);
            SetTrigger("BurstHit");
            // Air and bound hits also fire KnockDown_Idle, so the character stays knocked down
            // after the hit clip.
            if (type == HitType.HIT_AIR || type == HitType.HIT_BOUND)
            {
                SetTrigger(Id_KnockDownIdle);
            }
            UpdateAnimator(0);
        }
    }

    public void Respawn()
    {
        ResetLastAnimState();
        ResetAllTriggers();
        SetBool("Death", false);
        SetBool("DeathLoop", false);
    }

    /// <summary>
    /// After the zero-time update, the death state is the animator's next state.
    /// SetCurrentStateInfo records it at time 1.0, so re-enabling the component shows the final
    /// death frame.
    /// </summary>
    public void Death()
    {
        ResetAnimSpeed(AnimationState.Hit);
        ResetAllTriggers();
        SetBool("DeathLoop", false);
        SetBool("Death", true);
        UpdateAnimator(0);
        SetCurrentStateInfo();
    }

    /// <summary>
    /// Switches straight to the looping death pose, skipping the Death transition.
    /// </summary>
    public void DeathLoop()
    {
        ResetAnimSpeed(AnimationState.Hit);
        ResetAllTriggers();
        SetBool("Death", false);
        SetBool("DeathLoop", true);
        UpdateAnimator(0);
    }

    /// <summary>
    /// Clears both death bools, drops the saved death pose so re-enabling cannot restore it, and
    /// fully resets the animator.
    /// </summary>
    public void Resurrect()
    {
        SetBool("Death", false);
        SetBool("DeathLoop", false);
        ResetLastAnimState();
        ResetAnimation();
    }

    /// <summary>
    /// Saves the animator's next state, not the current one, so it is meant to be called right
    /// after a transition has been triggered and evaluated.
    /// </summary>
    public void SetCurrentStateInfo(float animTime = 1.0f)
    {
        mLastAnimFramePer = animTime;
        mLastStateInfo = mAnimator.GetNextAnimatorStateInfo(0);
    }

    public void ResetLastAnimState()
    {
        mLastStateInfo = new AnimatorStateInfo();
    }

    public void PlayRandomCheer()
    {
        // Has at least one candidate, so a character with no cheer slots still picks index 1. With
        // three cheers the index is 1, 2 or 3.
        int maxCount = Mathf.Max(1, mMaxCheerAnimationCount);
        int random = UnityEngine.Random.Range(1, maxCount + 1);
        ResetAnimSpeed(true);
        ResetAllTriggers();
        SetInteger("CheerMotionIndex", random);
        SetTrigger("Cheer");
    }

    public void Spawn()
    {
        ResetAnimSpeed(true);
        SetTrigger("Spawn");
        UpdateAnimator(0f);
    }

    #region Animator Move

    /// <summary>
    /// Root-motion movement accumulated through UpdateAnimatorMove since the last SetAction.
    /// </summary>
    public Vector3 CurrentAnimationOffset
    {
        get;
        private set;
    }

    private void ResetAnimationOffset()
    {
        CurrentAnimationOffset = Vector3.zero;
    }

    public void UpdateAnimatorMove(Vector3 delta)
    {
        CurrentAnimationOffset += delta;
    }

    #endregion

    /// <summary>
    /// Returns false for an empty name, and also for a name not bound by the action init methods.
    /// In the unbound case the offset, speed and triggers have still been reset.
    /// </summary>
    public bool SetAction(string motionName)
    {
        if( string.IsNullOrEmpty( motionName ) )
        {
            return false;
        }

        ResetAnimationOffset();
        ResetAnimSpeed(AnimationState.Action);
        ResetAllTriggers();

        int actionIndex = 0;
        // Index 0 is never bound to an action, since the numbering starts at 1.
        if (mActionMotionList.TryGetValue(motionName, out actionIndex))
        {
            SetInteger("ActionIndex", actionIndex);
            SetTrigger("Action");
            UpdateAnimator(0);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts the harvest motion bound by InitHarvestAnim at the given speed. An unbound name uses
    /// index 0.
    /// </summary>
    public void SetHarvest(string motionName, float motionSpeed)
    {
        if (string.IsNullOrEmpty(motionName))
        {
            return;
        }

        mHarvestMotionSpeed = motionSpeed;
        ResetAnimSpeed(AnimationState.Harvest);

        // The current index is read before anything is written, so the cancel check below compares
        // it with the previous request.
        int currentMotionIndex = mAnimator.GetInteger("HarvestIndex");
        int motionIndex = 0;
        mHarvestMotionList.TryGetValue(motionName, out motionIndex);

        // 종료조건과 시작조건이 인터럽트 후 아직 반영되지 않은 상태인경우 (반영되기 전 종료조건을 지워버림.)
        if (currentMotionIndex == motionIndex && mCancelHarvestFrameCount == Time.frameCount)
        {
            // CancelHarvest ran earlier in this same frame for the same motion. Clearing its
            // pending end trigger keeps the current harvest running instead of ending and
            // restarting it.
            ResetTrigger("HarvestEnd");
            return;
        }

        ResetTrigger("Action");
        SetInteger("HarvestIndex", motionIndex);
        ResetTrigger("HarvestEnd");
        SetTrigger("HarvestStart");
    }

    /// <summary>
    /// Records the frame so that SetHarvest, called again in the same frame, can undo this cancel.
    /// </summary>
    public void CancelHarvest()
    {
        mCancelHarvestFrameCount = Time.frameCount;
        ResetAnimSpeed(true);
        SetTrigger("HarvestEnd");
    }

    /// <summary>
    /// Pairs the boss spawn trigger with an action index. It uses 0 when no motion is given or the
    /// motion is not bound.
    /// </summary>
    public void SetBossAppearAnim(string motionName = null)
    {
        ResetAnimSpeed(true);
        SetTrigger("SpawnBoss");
        int actionIndex = 0;
        if (motionName != null)
        {
            mActionMotionList.TryGetValue(motionName, out actionIndex);
        }
        SetInteger("ActionIndex", actionIndex);
    }

    public void SetDash()
    {
        ResetAnimSpeed(true);
        SetTrigger("Dash");
        UpdateAnimator(0);
    }

    /// <summary>
    /// Returns 0 for motions not in the loaded lists.
    /// </summary>
    public float GetAnimationMoveDistance(string motionName)
    {
        float distance;
        mAnimationMoveDistance.TryGetValue(motionName, out distance);
        return distance;
    }

    public Vector3 GetAnimationEndCenterAdjust(string motionName)
    {
        Vector3 centerAdjust;
        mAnimationEndCenterAdjusts.TryGetValue(motionName, out centerAdjust);
        return centerAdjust;
    }

    /// <summary>
    /// NONE is treated as HIT01. Unbound types give 0.
    /// </summary>
    public float GetHitAniDuration(HitType type)
    {
        if (type == HitType.NONE)
        {
            type = HitType.HIT01;
        }
        float duration = 0.0f;
        mHitMotionDurationList.TryGetValue(type, out duration);

        // Air and bound hits include the stand-up time. For example, a 0.8 second hit plus a 1.2
        // second KNOCKDOWN_STAND gives 2.0.
        bool isIncludeKnockdownStandDuration = type == HitType.HIT_AIR || type == HitType.HIT_BOUND;
        if (isIncludeKnockdownStandDuration)
        {
            duration += mKnockdownStandMotionDuration;
        }
        return duration;
    }

    public float GetSpawnMotionDuration()
    {
        return mSpawnMotionDuration;
    }

    public float GetLandingMotionDuration()
    {
        return mLandingMotionDuration;
    }

    public float GetDeathMotionDuration()
    {
        return mDeathMotionDuration;
    }

    public float GetKnockdownStandMotionDuration()
    {
        return mKnockdownStandMotionDuration;
    }

    /// <summary>
    /// Draws 1 to 3 until the result differs from the last idle or talk pick. Both methods share
    /// mLatestRandom, so an idle followed by a talk also avoids repeating the index.
    /// </summary>
    private void PlayRandomIdle()
    {
        int prev = mLatestRandom;
        while (prev == mLatestRandom)
        {
            mLatestRandom = UnityEngine.Random.Range(1, 4);
        }
        ResetAnimSpeed(true);
        SetInteger("IdleMotionIndex", mLatestRandom);
        SetTrigger("IdleMotion");
    }

    private void PlayRandomTalk()
    {
        int prev = mLatestRandom;
        while (prev == mLatestRandom)
        {
            mLatestRandom = UnityEngine.Random.Range(1, 4);
        }
        ResetAnimSpeed(true);
        SetInteger("TalkMotionIndex", mLatestRandom);
        SetTrigger("TalkMotion");
    }

    /// <summary>
    /// Plays an idle, talk or cheer, evaluates it immediately, and returns a length in seconds.
    /// Other types return 0 without playing anything.
    /// </summary>
    public float PlayTownAnim(TownAnimType type)
    {
        switch (type)
        {
            case TownAnimType.IDLE:
                PlayRandomIdle();
                break;
            case TownAnimType.TALK:
                PlayRandomTalk();
                break;
            case TownAnimType.CHEER:
                PlayRandomCheer();
                break;
            default:
                return 0f;
        }
        UpdateAnimator(0f);
        // After the zero-time update a started transition shows a positive next-state length,
        // which is returned. Otherwise the current state's length is used.
        AnimatorStateInfo nextAnimatorStateInfo = Animator.GetNextAnimatorStateInfo(0);
        if (nextAnimatorStateInfo.length > 0f)
        {
            AnimatorStateInfo nextAnimatorStateInfo2 = Animator.GetNextAnimatorStateInfo(0);
            return nextAnimatorStateInfo2.length;
        }
        return Animator.GetCurrentAnimatorStateInfo(0).length;
    }

    /// <summary>
    /// Reports a knockdown when the KnockDown_Idle trigger is still pending, or when the current or
    /// next state is a knockdown idle state.
    /// </summary>
    public bool IsPlayingKnockdownAnimation()
    {
        if (!IsValidAnimatorController())
        {
            return false;
        }

        if (GetBool(Id_KnockDownIdle))
        {
            return true;
        }

        {
            int currentStateShortNameHash = Animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
            if (currentStateShortNameHash == Id_KnockdownIdleState || currentStateShortNameHash == Id_BurstKnockdownIdleState)
            {
                return true;
            }
        }

        {
            int nextStateShortNameHash = Animator.GetNextAnimatorStateInfo(0).shortNameHash;
            if (nextStateShortNameHash == Id_KnockdownIdleState || nextStateShortNameHash == Id_BurstKnockdownIdleState)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks both the current and the next state, so a transition into stand-up that is only
    /// starting already counts.
    /// </summary>
    public bool IsPlayingKnockdownStandAnimation()
    {
        if (!IsValidAnimatorController())
        {
            return false;
        }

        {
            int currentStateShortNameHash = Animator.GetCurrentAnimatorStateInfo(0).shortNameHash;
            if (currentStateShortNameHash == Id_KnockdownStandState)
            {
                return true;
            }
        }

        {
            int nextStateShortNameHash = Animator.GetNextAnimatorStateInfo(0).shortNameHash;
            if (nextStateShortNameHash == Id_KnockdownStandState)
            {
                return true;
            }
        }
        return false;
    }

    public void StartFlying()
    {
        ResetAnimSpeed(true);
        SetTrigger("Flying");
    }

    public void StartLanding()
    {
        ResetAnimSpeed(true);
        SetTrigger("Landing");
    }
    #region 게임이 아니라 ui에 사용

    /// <summary>
    /// Speed is not reset here, unlike the other trigger methods.
    /// </summary>
    public void FactionSelect()
    {
        ResetAllTriggers();
        SetTrigger("Faction_Select");
    }
    #endregion

    /// <summary>
    /// Fallback clip name for harvest motions that have no clip of their own.
    /// </summary>
    private const string DEFAULT_HARVEST_ANIMATION = "HARVEST";

    #region 애니메이션 클립
    /// <summary>
    /// Static cache of parsed motion lists by object name, shared by every instance.
    /// </summary>
    private static Dictionary<string, MotionList> mMotionLists = new Dictionary<string, MotionList>();
    #endregion

    #region Motion Index List
    /// <summary>
    /// Motion name to clip file name; FindAnimationClip uses it to load clips on first use.
    /// </summary>
    private Dictionary<string, string> mAnimFileList = new Dictionary<string, string>();
    //모션의 이동거리를 모션의 이름과 매칭시키기위해 사용
    private Dictionary<string, float> mAnimationMoveDistance = new Dictionary<string, float>();
    //모션의 센터(관전 시 땅에박히지 않도록 보정)를 모션의 이름과 매칭시키기 위해 사용
    private Dictionary<string, Vector3> mAnimationEndCenterAdjusts = new Dictionary<string, Vector3>();
    //추가된 자동실행 모션의 인덱스 리스트
    private Dictionary<string, int> mActionMotionList = new Dictionary<string, int>();
    /// <summary>
    /// Harvest motion name to its slot number. The number is 1-based and follows the position in
    /// the list.
    /// </summary>
    private Dictionary<string, int> mHarvestMotionList = new Dictionary<string, int>();
    /// <summary>
    /// Hit type to its MANUAL_HIT slot number, filled by InitHitAnim.
    /// </summary>
    private Dictionary<HitType, int> mHitMotionList = new Dictionary<HitType, int>(new HitTypeComparer());
    private Dictionary<HitType, float> mHitMotionDurationList = new Dictionary<HitType, float>(new HitTypeComparer());
    #endregion // Motion Index List
    #region 공용 격타
    #region 상태변수

    // 레퍼런스Key를 해쉬코드로 변환 해놓은 값들. 성능상 이점 바람.
    private readonly int Id_Move = Animator.StringToHash("Move");
    private readonly int Id_MoveSpeed = Animator.StringToHash("MoveSpeed");
    /// <summary>
    /// Trigger parameter hash, while the *State fields below are state-name hashes compared against
    /// shortNameHash.
    /// </summary>
    private readonly int Id_KnockDownIdle = Animator.StringToHash("KnockDown_Idle");
    private readonly int Id_KnockdownStandState = Animator.StringToHash("KNOCKDOWN_STAND");
    private readonly int Id_KnockdownIdleState = Animator.StringToHash("KNOCKDOWN_IDLE");
    private readonly int Id_BurstKnockdownIdleState = Animator.StringToHash("Burst_KNOCKDOWN_IDLE");
    private readonly int Id_DeathState = Animator.StringToHash("Death");
    #endregion // 상태변수

    /// <summary>
    /// Frame in which CancelHarvest last ran.
    /// </summary>
    private int mCancelHarvestFrameCount = -1;
    /// <summary>
    /// Cleared only while UpdateLastAnimFrame replays a saved pose.
    /// </summary>
    private bool mAnimationSoundEnabled = true;

    /// <summary>
    /// Provides the TimeScale and root-motion flag that speed and pose restore depend on.
    /// </summary>
    private M2CharacterBase mOwner;
    /// <summary>
    /// Selects which rate ResetAnimSpeed multiplies the owner's TimeScale by.
    /// </summary>
    private AnimationState mAnimationState;
    /// <summary>
    /// Per-state rate multipliers, all starting at 1.0. The move and action rates are set through
    /// their setters, and the harvest rate is set by SetHarvest.
    /// </summary>
    private float mMoveMotionSpeed = 1.0f;
    private float mActionMotionSpeed = 1.0f;
    private float mHarvestMotionSpeed = 1.0f;

    #endregion
}

/*
 * Runs the level's scripted camera sequences and some battle bookkeeping: it feeds async
 * deck-battle enemies into the field three at a time, starts a boss intro cutscene when a
 * character comes near a goal object, slows time briefly on player death, plays a finishing camera
 * on the last kill, and prepares and introduces realtime PvP matches. Cutscenes are queued as
 * CutSceneEndFuncData objects that pair a coroutine with an end callback. For the boss intro,
 * UpdateGoalEffect wraps Co_StartBossCameraWalk, which runs Co_PlayBossAnim; that coroutine stores
 * a cleanup delegate in FinishBossCameraWalk, and the end callback EndBossCameraWalk runs it once
 * and clears it. The boss intro saves WorldMgr.Instance.bDisplayMaxDistance before it starts and
 * restores it afterwards. The player-death and finish-camera paths both add and remove a time
 * scale keyed by this object's hash code.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SytaVia;
using UnityEngine;
using M2;

public partial class LevelController : IWorldController
{
    /// <summary> 보스 카메라 연출 중임 </summary>
    bool mIsPlayingBossCamera = false;

    /// <summary>
    /// 연출로 인해, maxDistance수치 오차가 심함.
    /// 동상 패스 진행을 막기해해 타임라인 등에서  maxDistance진행체크 무력화
    /// 스크립트에서 임시로 보스카메라 연출 첫되자적에 설정, 해지함
    /// </summary>
    public bool bSkipDisaplyMaxDistance = false;

    // 연출 끝났으면 불리는 델리게이트
    Action FinishBossCameraWalk = null;

    // 외부에서 지정된 보스 연출 카메라 데이터
    AnimationClip mStageBossCameraAnimClip = null;

    //연출 중에 보이면 안되는 캐릭터들
    List<M2CombatCharacterBase> mHideCharactersByBossCamera = null;

    // 보스 사망시 재생되는 연출 카메라 에니메이션
    AnimationClip mStageBossDeathCameraAnimClip = null;

    // Pvp에서 상대방
    public M2Monster RaidBoss;

    // 레이드 보스 죽을 시 카메라 연출하기 위해 쓰이는 변수
    M2CombatCharacterBase mCurrentPvpCameraPlayer = null;

    // Coroutine in Pvp
    Coroutine mPvpCameraCoroutine = null;

    // 카메라 연출
    List<M2StartPoint> mStartPointList = new List<M2StartPoint>();

    public bool CheatSkipStageFly = false;

    /// <summary> 수련의 탑, 필드 모두 적용 가능 </summary>
    string mLastPlayMapName = null;

    public M2Int TownBattleTownSetId = (M2Int)0;                                                // 우리가 점령하는 마을 타운셋 id
    M2BossPoint mBossPoint = null;                                                              // 보스몹 생성 포인트
    
    public UnitStat TownBattleHPStat = new UnitStat(0);                                         // 마을 전투 기본 스텟, 몬스터도 이거 보면서 함
    Dictionary<int, M2Client.SkillData> mTownBattleCannonSkillList = new Dictionary<int, M2Client.SkillData>(); // 행동력 체크용
    M2CombatCharacterBase mTownBattleEnemyPlayer = null;                                        // 적 유저
    SpawnData mSpawnData = null;                                                                // 세이브 했다가 다시 불러올때를 위한 임시 처리용
    SytaVia.SpawnEventType mSpawnEventType = SytaVia.SpawnEventType.None;
    Queue<M2Float, M2CombatCharacterBase> mTownBattleEnemyList = new Queue<M2Float, M2CombatCharacterBase>();
    M2Float mLastEnemyNpcSpawnTime = (M2Float)0.0f;                                             // 마지막 적 유저 스폰 시간 저장용
    M2Int mTownBattleBossSpawnCount = (M2Int)0;                                                 // 공격 횟수 체크
    Vector3 mTownBattleEnemyPlayerSpawnPosition = Vector3.zero;                                 // 적 유저 스폰 위치
    Quaternion mTownBattleEnemyPlayerSpawnRotation = Quaternion.identity;                       // 적용 유저 스폰 회전각
    M2Float mNextTownBattleBossSpawnTime = (M2Float)0.0f;                                       // 보스 몹 다음에 소환 가능한 시간

    List<SpawnTag> mSpawnTags;
    M2Float mRealElapasedTime;
    M2Float mElapasedTime;

    [NonSerialized]
    public PageBattleZoneBattle BattleUI;
    public Action<M2Object> OnAppearGoalObject;
    public Action<bool> OnAppearGoalUI3DViewVisible;
    Vector3? mManualPathPoint;
    M2Bool mEnableAI;
    bool mIsShowBreakInFriendStoryDialog;
    bool mIsShowBreakInEnemyStoryDialog;
    bool mIsShowAbyssalInEnemyStoryDialog;
    [NonSerialized]
    public AutoPlayLevel AutoPlayLevel;
    DateTime mStartTime;

    [NonSerialized]
    public List<string> GatheringMotionList = new List<string>();
    HashSet<SytaVia.StageObjectKey> mGoalClientIdList = new HashSet<SytaVia.StageObjectKey>();
    HashSet<SytaVia.StageObjectKey> mFriendGoalClientIdList = new HashSet<SytaVia.StageObjectKey>();
    /// <summary>
    /// Each goal object is paired with an "already entered" flag; when the flag is true,
    /// UpdateGoalEffect starts that goal's cutscene without checking distance. This list is indexed
    /// in step with mGoalEffectPlayedList and mGoalCameraNameList.
    /// </summary>
    List<M2Object, bool> mGoalObjectList = new List<M2Object, bool>();
    /// <summary>
    /// Camera clip and world camera file name for each goal index. This list may be shorter than
    /// mGoalObjectList; a goal without an entry passes a null clip, so Co_PlayBossAnim falls back
    /// to mStageBossCameraAnimClip.
    /// </summary>
    List<AnimationClip, string> mGoalCameraNameList = new List<AnimationClip, string>();
    /// <summary>
    /// Per-goal "cutscene already played" flags. UpdateGoalEffect indexes this list with the same j
    /// as mGoalObjectList, so it needs at least as many entries.
    /// </summary>
    List<bool> mGoalEffectPlayedList = new List<bool>();
    string mEnemyPcName = string.Empty;
    HashSet<int> mSpawnedFlagList = new HashSet<int>();
    List<SytaVia.StageObjectKey> mDeathEnemyList = new List<SytaVia.StageObjectKey>();
    Dictionary<M2Int, M2Int> mFlagCountList = new Dictionary<M2Int, M2Int>();
    Dictionary<M2Int, M2Int> mFlagDeathList = new Dictionary<M2Int, M2Int>();
    Dictionary<M2Int, ICombatable> mFlagRepresentCharacter = new Dictionary<M2Int, ICombatable>();
    Dictionary<M2Int, List<M2CombatCharacterBase>> mCharacterListByGroupId = new Dictionary<M2Int, List<M2CombatCharacterBase>>();
    HashSet<int> mEnterAreaIndexList = new HashSet<int>();
    HashSet<int> mEnterDefenseSpotAreaIndexList = new HashSet<int>();
    HashSet<int> mTriggerAreaIndexList = new HashSet<int>();
    List<M2Area> mAreaList = new List<M2Area>();
    List<GameObject> mTempObjectList = new List<GameObject>();
    List<string, SpawnMessageData> mSpawnMessageList = new List<string, SpawnMessageData>();
    public ListableDictionary<int, M2Warp> WarpDic = new ListableDictionary<int, M2Warp>();
    public Dictionary<int, List<M2CombatCharacterBase>> ActiveCharacterList = new Dictionary<int, List<M2CombatCharacterBase>>();
    [NonSerialized]
    public List<M2Gathering> ActiveGatheringList = new List<M2Gathering>();
    [NonSerialized]
    public List<M2Environment> ActiveEnvironmentList = new List<M2Environment>();
    List<GameObject> mSpawnedObjectList = new List<GameObject>();
    List<Vector4> mPathPointList = new List<Vector4>();
    List<M2Int> mPathPointNavAreaList = new List<M2Int>();
    public List<long> BreakInEnemyIdList = new List<long>();
    Dictionary<SytaVia.StageObjectKey, M2Environment> mEnvironmentDic = new Dictionary<SytaVia.StageObjectKey, M2Environment>();
    List<M2CombatCharacterBase> mBattleCharacterList = new List<M2CombatCharacterBase>();
    Dictionary<SytaVia.StageObjectKey, M2Client.BaseClassData> mClassDataFindDictionary = new Dictionary<SytaVia.StageObjectKey, M2Client.BaseClassData>();
    Dictionary<SytaVia.StageObjectKey, string> mObjectNameFindDictionary = new Dictionary<SytaVia.StageObjectKey, string>();
    List<BreakInData> mBreakInPcSpawnDataList = new List<BreakInData>();
    HashSet<SytaVia.StageObjectKey> mBreakInEnemyPlayerIdList = new HashSet<SytaVia.StageObjectKey>();
    M2Float mNextAvailableBreakInNpcSpawn = (M2Float)0.0f;
    List<KeyValuePair<SytaVia.StageObjectKey, float>> mBreakInNpcSpawnDataList = new List<KeyValuePair<SytaVia.StageObjectKey, float>>();
    Dictionary<SummonData, IEnumerator> mSummonCoroutineDic = new Dictionary<SummonData, IEnumerator>();
    public float WingFxWait = 0.25f;
    public float FadeOutDuration = 1.0f;
    public float FadeOutWait = 0.25f;
    public float MaxWaitTime = 5.0f;

    // 비동기 대전덱을 위한 데이터
    void ResetAsyncDeckBattle()
    {
        // Empties both the waiting queue and the set of deck enemies currently on the field, so
        // the next match starts with no slots taken.
        mAsyncDeckBattleEnemyList.Clear();
        mUseAsyncDeckBattleEnemyList.Clear();
    }

    // 세팅해놓은 중에 쓰이니 있음, 현재 20명까지 로드하긴 하지만 서버데이터에 보내지는 않는중
    Queue<M2CombatCharacterBase> mAsyncDeckBattleEnemyList = new Queue<M2CombatCharacterBase>();
    /// <summary>
    /// Keys of deck enemies currently spawned. UpdateAsyncDeckBattleSpawnEnemyPlayer keeps this
    /// list at three entries or fewer, and RemoveAsyncDeckBattleDeckEnemy frees a slot.
    /// </summary>
    List<SytaVia.StageObjectKey> mUseAsyncDeckBattleEnemyList = new List<SytaVia.StageObjectKey>();

    /// <summary>
    /// Tops up the field from the queue until three deck enemies are active or the queue runs out.
    /// For example, with five queued and one active, two are spawned, leaving three queued and
    /// three active. Outside async deck-battle contents it does nothing.
    /// </summary>
    public void UpdateAsyncDeckBattleSpawnEnemyPlayer()
    {
        if(GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
        {
            while(mAsyncDeckBattleEnemyList.Count > 0 && mUseAsyncDeckBattleEnemyList.Count < 3)
            {
                // Peek followed by Dequeue takes the front enemy out of the queue, so each queued
                // enemy is spawned at most once.
                var enemy = mAsyncDeckBattleEnemyList.Peek();
                mAsyncDeckBattleEnemyList.Dequeue();
                SpawnCharacter(enemy, true, 0);
                // The spawned enemy's key is recorded so that it occupies one of the three slots
                // until it is removed.
                mUseAsyncDeckBattleEnemyList.Add(enemy.ObjectKey);
            }
        }
    }

    public bool IsAsyncDeckBattlePcMainCharDead()
    {        
        return GBattleZoneHelper.PlayerAllDead();
    }

    /// <summary>
    /// Returns true once mGoalClientIdList is empty, which includes the case where no goal ids were
    /// ever registered.
    /// </summary>
    public bool IsAsyncDeckBattleEnemyMainCharDead()
    {        
        return mGoalClientIdList.Count <= 0;
    }

    public bool IsAsyncDeckBattleGoalClientIdContain(SytaVia.StageObjectKey key)
    {
        return mGoalClientIdList.Contains(key);
    }

    /// <summary>
    /// Removing a key frees a slot, so the next top-up call spawns another queued enemy. A key that
    /// is not in the list is ignored, because List.Remove just returns false.
    /// </summary>
    public void RemoveAsyncDeckBattleDeckEnemy(StageObjectKey summonObjectKey)
    {
        mUseAsyncDeckBattleEnemyList.Remove(summonObjectKey);
    }

    #region Cutscene 관련
    /// <summary>
    /// Set to true when Co_PlayBossAnim starts, and cleared by the FinishBossCameraWalk delegate or
    /// by EndBossCameraWalk.
    /// </summary>
    public bool IsPlayingBossCamera
    {
        get { return mIsPlayingBossCamera; }
    }

    /// <summary> 출발 카메라 데이터 파일 이름 설정, 로딩 </summary>
    void InitBossCamera(string stageBossCamFileName)
    {
        // When the name fails the StringExt.IsNullOrEmtpyOrZero check, the default intro clip is
        // used instead. If loading the chosen path returns null, the default clip is loaded as a
        // second attempt.
        string path = stageBossCamFileName;

        // string default setting
        if (StringExt.IsNullOrEmtpyOrZero(path))
        {
            path = "BOSS_CAM_DATA@BOSS_INTRO_CAM_TEST01";
        }

        // load camera 
        mStageBossCameraAnimClip = ResourceMgr.Instance.LoadData<AnimationClip>(path);

        // file load error
        if (mStageBossCameraAnimClip == null)
        {
            mStageBossCameraAnimClip = ResourceMgr.Instance.LoadData<AnimationClip>("BOSS_CAM_DATA@BOSS_INTRO_CAM_TEST01");
        }
    }

    /// <summary> 출발 카메라 관련 데이터 클리어 </summary>
    void ClearBossCameraData()
    {
        mStageBossCameraAnimClip = null;
    }

    /// <summary> 일정 범위로 접어 들면 보스 등장 연출 시작 </summary>
    public bool UpdateGoalEffect()
    {
        // While AI is disabled, no goal is checked. Co_StartBossCameraWalk disables AI, so a
        // second goal cannot start a cutscene while an intro is running.
        if (!mEnableAI)
        {
            return false;
        }

        // A dictionary lookup under key 15. It throws KeyNotFoundException if that key was never
        // added to ActiveCharacterList.
        List<M2CombatCharacterBase> activeCharacters = ActiveCharacterList[15];

        //전역 타겟 체크
        float goalAreaDist = 100f;
        // At most one goal fires per call, because the method returns as soon as a cutscene is
        // queued; later goals are checked on later calls.
        for (int j = 0; j < mGoalObjectList.Count; ++j)
        {
            if (mGoalEffectPlayedList[j])
            {
                continue;
            }

            var obj = mGoalObjectList[j].Key;
            // An inactive goal is skipped without being marked as played, so it can still trigger
            // once it is activated.
            if (!obj.gameObject.activeSelf)
            {
                continue;
            }

            //진입완료조건
            bool entered = mGoalObjectList[j].Value;

            //진입체크
            if (!entered)
            {
                for (int i = 0; i < activeCharacters.Count; i++)
                {
                    float targetDist = (activeCharacters[i].Tm.position - mGoalObjectList[j].Key.Tm.position).sqrMagnitude;
                    if (targetDist <= goalAreaDist)
                    {
                        entered = true;
                        break;
                    }
                }
            }

            //진입시 목표지점 카메라 연출
            if (entered)
            {
                // The goal is marked as played before the cutscene is queued, so later calls skip
                // it even while the cutscene is still pending.
                mGoalEffectPlayedList[j] = true;

                if(OnAppearGoalObject != null)
                    OnAppearGoalObject(mGoalObjectList[j].Key);

                AnimationClip cutsceneAnimClip = null;
                string worldCameraFileName = null;

                if (mGoalCameraNameList.Count > j)
                {
                    cutsceneAnimClip = mGoalCameraNameList[j].Key;                    
                    worldCameraFileName = mGoalCameraNameList[j].Value;
                }

                if(OnAppearGoalUI3DViewVisible != null)
                {
                    OnAppearGoalUI3DViewVisible(false);
                }

                // The current display flag is captured here because Co_StartBossCameraWalk sets it
                // to false; the end callback passes the saved value to EndBossCameraWalk to
                // restore it.
                var backupDisplayMaxDistance = WorldMgr.Instance.bDisplayMaxDistance;

                // The end callback captures the loop variable j. It still refers to this goal when
                // invoked, because the method returns before the loop advances j. The callback
                // shows the 3D view again, runs EndBossCameraWalk, and then stops any skill
                // effects on the goal if it is a combat character.
                var data = new CutSceneEndFuncData(Co_StartBossCameraWalk(mGoalObjectList[j].Key, cutsceneAnimClip, worldCameraFileName), (bool skip)=> {
                    if(OnAppearGoalUI3DViewVisible != null)
                    {
                        OnAppearGoalUI3DViewVisible(true);
                    }

                    EndBossCameraWalk(skip, backupDisplayMaxDistance);

                    var characterbase = mGoalObjectList[j].Key as M2CombatCharacterBase;

                    if (characterbase != null)
                    {
                        characterbase.StopAllSkillFxs();
                    }
                }, PriorityType.CUTSCENE_FIRST_PRIORITY);

                // To disable cutscene skip, remove follows
                data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.RESTRIC_ESC, CutSceneBitFlag.JOYSTICk, CutSceneBitFlag.SKIP_UI).SetSkipButtonInterval(2.0f);
                // Registers the orbit camera as an object the cutscene system should restore when
                // the cutscene ends.
                data.AddRestoreObj(new CutSceneOrbitObject(OrbitGameObject.Instance));
                NotifyMgr.Instance.AddNotifyData(data);
                // Asks the notify manager to process the queue now instead of waiting for its own
                // update.
                NotifyMgr.Instance.UpdateImmedeately();

                return true;
            }
        }

        return false;
    }
    
    /// <summary> 플레이어의 동료들의 랜더러 비활성화 </summary>
    void HideFriendsRenderer()
    {
        // The friend list is copied so that RestoreFriendsRenderer resets exactly the characters
        // hidden here, even if the active friend list changes during the cutscene.
        mHideCharactersByBossCamera = new List<M2CombatCharacterBase>(GetActiveFriendList());
        for (int i = 0; i < mHideCharactersByBossCamera.Count; ++i)
        {
            mHideCharactersByBossCamera[i].PartsSystem.SetLayer((int)SceneLayer.HideInBossCamera);
        }
    }

    /// <summary> 플레이어의 동료들의 랜더러 활성화 </summary>
    void RestoreFriendsRenderer()
    {
        // The null check makes restoring a no-op when nothing was hidden. Clearing the list
        // afterwards stops a second call from resetting the layers again.
        if (mHideCharactersByBossCamera != null)
        {
            for (int i = 0; i < mHideCharactersByBossCamera.Count; ++i)
            {
                mHideCharactersByBossCamera[i].PartsSystem.ResetCharacterLayer();
            }
            mHideCharactersByBossCamera = null;
        }
    }

    /// <summary> 보스 등장 연출 끝나면 불리는 델리게이트 </summary>
    void EndBossCameraWalk(bool isSkip, bool displayMaxDistance)
    {
        // The delegate is invoked once and then cleared, so calling EndBossCameraWalk again does
        // not repeat the renderer and camera cleanup.
        if (FinishBossCameraWalk != null)
        {
            FinishBossCameraWalk();
            FinishBossCameraWalk = null;
        }

        // Puts back the bDisplayMaxDistance value that was captured before Co_StartBossCameraWalk
        // turned it off.
        WorldMgr.Instance.bDisplayMaxDistance = displayMaxDistance;

        mIsPlayingBossCamera = false;

        if (BattleUI != null)
        {
            BattleUI.ShowUI();
            BattleUI.BossNamePlateRoot.SafeSetActive(false);
        }

        // In the STAGE_COMP_RANKING stage type, AI is left disabled at this point.
        if(GBattleZoneHelper.StageType != StageType.STAGE_COMP_RANKING)        
            SetEnableAI(true);

        SetVisibleWallFx(true);

        // 다른 캐릭터 프레임 낮춤
        OptionData.Instance.Apply();

        if (!IsTutorialMode)
        {
            SoundMgr.Instance.PlayBGM(GM2Enum.BGM_WAR_01);
        }

        // The tutorial check is deferred to a coroutine so that it runs one frame after this end
        // callback returns.
        StartCoroutine(Co_EndBossCameraWalk());
    }

    IEnumerator Co_EndBossCameraWalk()
    {
        // Yielding null delays the tutorial check until the next frame.
        yield return null;
        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    //대상 겨냥, 대상 주위를 맴돔.
    IEnumerator Co_StartBossCameraWalk(M2Object target, AnimationClip forceCameraAnimClip, string worldCameraFileName, bool hideFriends = true)
    {
        // Turns off the max-distance display for the whole intro; EndBossCameraWalk restores the
        // value the caller saved.
        WorldMgr.Instance.bDisplayMaxDistance = false;

        if (!TestUtility.Testing)
        {
            M2.UI.HideAllToolTip();
        }

        // battle setting
        SetEnableAI(false);
        // Skill effects already running are stopped before the camera is taken over, so they do
        // not play through the intro.
        StopAllSkillFx(false); //기존 실행중이던 스킬이펙트 정지

        // Off battle ui
        BattleUI.HideUI();

        //Off option page
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_Option);

        // Visible Wall Fx
        SetVisibleWallFx(false);            

        // 60프레임 카메라가 첫 줌인 같은 시점이라 슬램 위압 오오라 등등이 목표물주변에 생명주기 다돌고 날아가는 경우가 있음.
        // 아이폰6이나 갤노트5 적정밸 이상에만 적용.
        if ((int) M2SystemInfo.DeviceTier >= 2)
        {
            // Only on device tier 2 or higher, and only when the target is a giant monster, the
            // options are raised to the temporary very-high setting. EndBossCameraWalk later calls
            // OptionData.Instance.Apply().
            var character = target as M2CombatCharacterBase;

            // 강제적으로 높히는 경우는 보스 몬스터밖에 없음
            bool isOverFrameOver = character != null ? character.IsGiantMonster : false;                                    
            if (isOverFrameOver == true)
            {
                // 개인설정에 상관 없이 영구지속
                OptionData.Instance.ApplyTemporaryVeryHigh(true);
            }
        }

        // get orbit camera
        var orbitObj = OrbitGameObject.Instance;

        // Pvp에서 돔
        if (GBattleZoneHelper.StageType == StageType.STAGE_COMP_RANKING)
        {
            // In the STAGE_COMP_RANKING stage type, the PvP intro camera plays to completion
            // first, and then the boss animation runs.
            yield return StartCoroutine(Co_StartPvpIntroCamera());
        }

        yield return StartCoroutine(Co_PlayBossAnim(target, orbitObj, forceCameraAnimClip, false, hideFriends));
    }

    IEnumerator Co_PlayBossAnim(M2Object target, OrbitGameObject orbitObj, AnimationClip forceCameraAnimClip, bool testMode = false, bool hideFriends = true)
    {
        testMode = false;
        // Set at the start so that IsPlayingBossCamera reports true for the whole animation,
        // including the wait for intro skill effects.
        mIsPlayingBossCamera = true;

        var character = target as M2CombatCharacterBase;
        bool showBossNamePlate = true;
        bool hasSkillFxCamera = false;
        Coroutine skillFxCoroutine = null;

        if (character != null)
        {
            // When the boss has intro skill effects, they are played in sequence and the name
            // plate is not shown. If any of them carries camera data, that camera replaces the
            // clip-driven camera below.
            var skillFxList = character.ActionSystem.GetBossIntroSkillFxList();
            if (skillFxList.Count > 0)
            {
                showBossNamePlate = false;

                // skillFx가 카메라 에니메이션을 가지고 있는 지 확인한다.
                for (int i = 0; i < skillFxList.Count; ++i)
                {
                    if (skillFxList[i].HasSkillFxCameraData())
                    {
                        hasSkillFxCamera = true;
                        break;
                    }
                }

                skillFxCoroutine = StartCoroutine(Co_PlayBossIntroSkillFxList(character, skillFxList));
            }
            else
            {
                // Without intro skill effects, a random combo attack motion is used as the appear
                // animation. If no skill effect is found, a null motion name is passed.
                var selectedSkillFx = character.ActionSystem.GetRandomComboAttackSkillFx();
                string selectedMotionName = null;

                if (selectedSkillFx != null)
                {
                    selectedMotionName = selectedSkillFx.Data.MotionName;
                }
                character.AnimSystem.SetBossAppearAnim(selectedMotionName);
            }
        }

        if (GBattleZoneHelper.StageType == StageType.STAGE_COMP_RANKING)
        {
            // RaidBoss is dereferenced here, so it has to be assigned before a ranking-stage intro
            // starts.
            RaidBoss.ForceInvisible = false;
            RaidBoss.ForceSetVisible = true;
        }

        // 다른 캐릭터 다 숨김
        if (!testMode)
        {            
            if (hideFriends)
            {                
                HideFriendsRenderer();
            }            
        }

        // Play sound
        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_33_STAGE_BOSS);

        // UI on
        if (!testMode)
        {
            if(showBossNamePlate)            
                BattleUI.ShowBossNameEffect(0.5f, 0.5f, 1.0f);
        }

        // Cleanup is stored rather than run here, and EndBossCameraWalk invokes it when the
        // cutscene ends. It restores friend renderers only if they were hidden, stops the camera
        // animation, re-enables the target's collider, and clears the playing flag.
        FinishBossCameraWalk = () =>
        {
            if (hideFriends)
            {
                RestoreFriendsRenderer();
            }

            orbitObj.StopCameraAnimation(true);
            
            if (character != null)
            {
                character.SetCollider(true);
            }

            mIsPlayingBossCamera = false;
        };

        // With a skill-effect camera, this coroutine simply waits for the skill-effect sequence to
        // finish; otherwise it drives the camera from an animation clip itself.
        if (hasSkillFxCamera)
        {
            yield return skillFxCoroutine;
        }
        else
        {
            // Take control camera            
            orbitObj.enabled = false;
            var camera = orbitObj.Cam;
            
            // A clip assigned to the goal takes precedence; otherwise the stage's boss intro clip
            // loaded by InitBossCamera is used.
            var clip = forceCameraAnimClip != null ? forceCameraAnimClip : mStageBossCameraAnimClip;
            float elapasedTime = 0;

            // 캐릭터 기준 위치 중심으로 연출            
            bool isValidAnimationClip = orbitObj.PlayCameraAnimation(clip, target.Tm);

            // If the clip cannot be played, the coroutine ends here without running the shake
            // loop.
            if (false == isValidAnimationClip)
            {
                yield break;
            }

            // Loop for camera for shaking        
            while (elapasedTime < clip.length)
            {
                // Each frame, the orbit object's shake offset is written into the camera's local
                // position while the clip plays. Time.deltaTime is scaled time, so a changed time
                // scale stretches or shortens this loop.
                camera.transform.localPosition = orbitObj.ShakeVal;

                yield return null;
                elapasedTime += Time.deltaTime;
            }
        }
    }

    IEnumerator Co_PlayBossIntroSkillFxList(M2CombatCharacterBase character, List<SkillFxDesc> list)
    {
        // 캐릭터 모션 실행 방지
        character.MoveSystem.Reset();

        // Fires the effects one after another, waiting each effect's CancelFrameTime before firing
        // the next. For example, effects with 0.5 and 0.8 give waits totalling 1.3 seconds.
        for (int i = 0; i < list.Count; ++i)
        {
            var skillFxDesc = list[i];
            character.FireSkillFx(skillFxDesc);

            yield return new WaitForSeconds(skillFxDesc.Data.CancelFrameTime);
        }
    }
    #endregion

    #region Cutscene Finish 카메라
    /// <summary>
    /// True from the start of Co_FinishCamera until EndFinishCamera runs.
    /// </summary>
    public bool IsPlayingFinishCamera { get; private set; }

    /// <summary>
    /// Set only when the target's death skill effect supplies its own camera; cleared at the start
    /// of each finish camera and again when it ends.
    /// </summary>
    public M2CombatCharacterBase FinishCameraOwner { get; private set; }
    
    /// <summary>
    /// 출발 카메라 데이터 파일 이름 설정, 로딩, 사용 예시
    /// InitBossDeathCamera은 PCmode 첫 로딩시, 인던으로 이동 등 최초 한번 사용
    /// StartFinishCamera()로 카메라 에니메이션 사용
    /// </summary>
    void InitBossDeathCamera(string stageBossDeathCamFileName)
    {
        // 설정 데이터 없으면 클리어
        if (StringExt.IsNullOrEmtpyOrZero(stageBossDeathCamFileName))
        {
            // A null clip makes Co_FinishCamera skip the clip branch and use the finish prefab
            // curve instead.
            mStageBossDeathCameraAnimClip = null;
            return;
        }

        // load camera 
        mStageBossDeathCameraAnimClip = ResourceMgr.Instance.LoadData<AnimationClip>(stageBossDeathCamFileName);
    }

    /// <summary> 설정된 보스 사망 연출 카메라 관련 데이터 클리어 </summary>
    void ClearBossDeathCameraData()
    {
        mStageBossDeathCameraAnimClip = null;
    }

    /// <summary> 사망 하면 일단 무조건 시간 홀드만하면서 시간 흐름 더 느리게 함 </summary>
    public void StartPlayerDeath()
    {        
		// In the abyssal hole battle stage type, no death cutscene is queued.
		if (GBattleZoneHelper.StageType == StageType.STAGE_ABYSSAL_HOLE_BATTLE)
        {
            return;
        }

        // The coroutine removes its own time scale after its wait, and EndPlayerDeath is also
        // registered as the end callback, so the removal can run twice.
        var data = new CutSceneEndFuncData(Co_PlayerDeath(), EndPlayerDeath, PriorityType.CUTSCENE_FIRST_PRIORITY);
        data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING);
        data.Show(true);

        M2.UI.ClearAdditivePage();
    }

    /// <summary> 사망 하면 일단 무조건 시간 홀드만하면서 슈퍼 슬로우 줌만 함 </summary>
    IEnumerator Co_PlayerDeath()
    {
        // The key is this object's hash code, the same key that Co_FinishCamera and
        // EndFinishCamera use.
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.25f);

        yield return new WaitForSeconds(0.75f);

        EndPlayerDeath(false);
    }

    /// <summary> 구 연출용 </summary>
    void EndPlayerDeath(bool isSkip)
    {
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
    }


    /// <summary> 마지막 공격으로 끝날때의 연출 </summary>
    public void StartFinishCamera(M2Object target)
    {
        // No finish camera is played in town battles.
        if (WorldMgr.Instance.IsTownBattle)
        {
            return;
        }

        M2.UI.ClearAdditivePage();
        M2.UI.ClearAdditivePage();

        var data = new CutSceneEndFuncData(Co_FinishCamera(target), EndFinishCamera, PriorityType.CUTSCENE_FIRST_PRIORITY);
        data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING);
        data.SetContinuousCutSceneImmedeately(true);
        data.Show(true);
    }

    /// <summary> 테스트용 특정 데이터 지정 연출 </summary>
    public void StartTestFinishCamera(M2Object target)
    {
        // Runs the coroutine directly instead of through the cutscene queue, so EndFinishCamera is
        // not attached as its end callback.
        StartCoroutine(Co_FinishCamera(target, TestUtility.FinishCameraDataName));
    }

    /// <summary> 게임의 기본 마지막 연출 </summary>
    IEnumerator Co_FinishCamera(M2Object target, string forceFileName = null)
    {
        // The playing flag is cleared only in EndFinishCamera, not when this coroutine finishes.
        IsPlayingFinishCamera = true;
        FinishCameraOwner = null;

        // off all tooltip
        if (!TestUtility.Testing)
        {
            M2.UI.HideAllToolTip();
        }

        // 마지막공격 스킬 연출스킬의 경우 좀 다름
        var character = target as M2CombatCharacterBase;
        if (character != null)
        {
            var deathSkillFx = character.GetDeathSkillFx();
            // When the death skill effect brings its own camera, the effect drives the shot. This
            // coroutine only waits the effect's cancellable time, deactivates a giant boss, and
            // ends.
            if (deathSkillFx != null && deathSkillFx.HasSkillFxCameraData())
            {
                FinishCameraOwner = character;
                // 죽는 모션이 이미 나오고 있는 상태에서 연출이 끼어드니까 원상복구 하지않고 둔다.
                yield return new WaitForSeconds(deathSkillFx.ActionCancellableTime);

                // 보스의 경우 죽는 모션을 강제로 뺀다.
                if (character.IsGiantMonster)
                {
                    character.gameObject.SetActive(false);
                }
                yield break;
            }
        }

        // 에니메이션이 세팅되있는 경우 = 킬 연출 없는 경우
        if (mStageBossDeathCameraAnimClip != null)
        {
            // The stage's death clip plays relative to the target, and the coroutine waits for the
            // clip's length.
            OrbitGameObject.Instance.PlayCameraAnimation(mStageBossDeathCameraAnimClip, target.Tm);
            yield return new WaitForSeconds(mStageBossDeathCameraAnimClip.length);

            yield break;
        }

        // 카메라 셈팅
        float halfHeight = 0.0f;
        // When the target is not a combat character, these defaults apply: no height offset, not
        // giant, and no death-motion wait at the end.
        bool isGiant = false;
        float deathAnimDuration = 0.0f;        

        if (character != null)
        {
            isGiant = character.IsGiantMonster;
            halfHeight = character.Height * 0.5f;            
            deathAnimDuration = character.AnimSystem.GetDeathMotionDuration();
        }

        // 파일 셈팅
        if (forceFileName == null)
        {
            int randomDataId;

            // Giant targets always use variant 01. Normal targets pick a random variant:
            // Random.Range(0, 3) returns 0 to 2, so the id is 1 to 3, and {0:00} pads it. For
            // example, 2 becomes "FINISH_NORMAL_03".
            if (isGiant)
            {
                randomDataId = 1;
                forceFileName = string.Format("DATA_PREFAB@FINISH_GIANT_{0:00}", randomDataId);
            }
            else
            {                
                randomDataId = UnityEngine.Random.Range(0, 3) + 1;
                forceFileName = string.Format("DATA_PREFAB@FINISH_NORMAL_{0:00}", randomDataId);
            }
        }

        // 데이터 연출용 클래스 로드
        // 사용할 파일은 3개 있으니 셋중 아무거나 실행되도록
        var obj = ResourceMgr.Instance.LoadData<GameObject>(forceFileName);

        // If the chosen prefab does not load, including a forced test name, variant 01 of the same
        // kind is tried before giving up.
        if (obj == null)
        {
            if (isGiant)
            {
                forceFileName = string.Format("DATA_PREFAB@FINISH_GIANT_{0:00}", 1);
            }
            else
            {
                forceFileName = string.Format("DATA_PREFAB@FINISH_NORMAL_{0:00}", 1);
            }

            obj = ResourceMgr.Instance.LoadData<GameObject>(forceFileName);
        }

        // 파일이 없으면 연출이 안나옴
        if (obj == null)
        {
            yield break;
        }
        
        var data = obj.GetComponent<FinishCamData>();

        if (!TestUtility.Testing)
        {
            // UI OFF
            UIMgr.Instance.SetVisible2DPanel(false);
        }

        // 주인공 캐릭터의 Death 모션 확인, 캐릭터가 이미 죽은 상태에서 체력이 100%가 되는 사고를 방지
        float startDelay = data.GetStartDelay();
        // Waits the prefab's start delay before the sound, slow motion and camera begin.
        if (0.0f < startDelay)
        {
            yield return new WaitForSeconds(startDelay);
        }

        // 사운드 플레이
        data.PlaySound(this);

        // 시간을 좀 느리게
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), data.SlowMotionSpeed);

        // 카메라 연출
        var orbit = OrbitGameObject.Instance;

        // 카메라 컨트롤
        orbit.enabled = false;

        // The camera is parented to the target and its local transform is reset, so the positions
        // set in the loop are relative to the target.
        var cameraTm = orbit.Cam.transform;

        // 단일 오브젝트에 depth 배경문제 해결용 스킬 타겟 - 카메라 계층화 처리
        cameraTm.parent = target.Tm;
        cameraTm.ResetLocal();

        // 셈플 보간
        float totalTime = AnimationCurveUtil.GetTotalTime(data.Curve);

        // Time advances by unscaled delta capped at Time.maximumDeltaTime, so the curve plays in
        // real time despite the slow motion, and one long frame moves it forward by at most
        // maximumDeltaTime.
        for (float time = 0.0f; time < totalTime; time += Mathf.Min(Time.unscaledDeltaTime, Time.maximumDeltaTime))
        {
            // One curve value blends three start/end pairs. For example, at value 0.5 with
            // StartDistance 4 and EndDistance 8, the camera sits 6 units back.
            float value = data.Curve.Evaluate(time);
            float forwardDegree = Mathf.Lerp(data.StartForwardDegree, data.EndForwardDegree, value);
            float degree = Mathf.Lerp(data.StartDegree, data.EndDegree, value);
            float distance = Mathf.Lerp(data.StartDistance, data.EndDistance, value);            

            cameraTm.localRotation = Quaternion.Euler(forwardDegree, degree, 0.0f);
            cameraTm.localPosition = Vector3.zero;
            // The camera is rotated first and then translated in its own space, so the half-height
            // lift and the backward distance follow its pitch and yaw.
            cameraTm.Translate(0.0f, halfHeight, -distance, Space.Self);

            // 쉐이크 처리
            float shakeStrength = data.GetShakeStrength(time);
            // When the shake strength is positive, a random world-space offset up to that strength
            // is added.
            if (0.0f < shakeStrength)
            {
                cameraTm.position += UnityEngine.Random.insideUnitSphere * shakeStrength;
            }

            yield return null;
        }

        // 원래대로
        if (0.0f < deathAnimDuration)
        {
            TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
            yield return new WaitForSeconds(deathAnimDuration - totalTime * data.SlowMotionSpeed);
        }
    }

    /// <summary> 기본연출 끝 </summary>
    void EndFinishCamera(bool isSkip)
    {
        // Clears both finish-camera properties, so IsPlayingFinishCamera and FinishCameraOwner
        // read false and null after any finish camera that was queued through StartFinishCamera.
        IsPlayingFinishCamera = false;
        FinishCameraOwner = null;

        // set visible UI
        UIMgr.Instance.SetVisible2DPanel(true);

        // 시간 원래대로
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());

        // 카메라 컨트롤 원래대로
        var orbit = OrbitGameObject.Instance;
        // Stops any camera clip started by the stage death clip and gives control back to the
        // orbit camera; Co_FinishCamera had disabled it and parented its camera to the target.
        orbit.StopCameraAnimation(true);
        orbit.enabled = true;

        //카메라 끝난 후, 잠시 멈춤 현상을 방지 위해 비활성 요청만 한다.
        StopAllSkillFx(false);

        // 이펙트로 나오므로 
        if (GBattleZoneHelper.IsSyncContents())
        {
            // In sync contents, the character list is deactivated after the finish camera.
            InActiveCharacterList();
        }
    }
    #endregion

    #region Pvp 카메라
    /// <summary>
    /// Prepares a realtime PvP match. It resets the level, connects to the battle server, stores
    /// the spawn data, keeps AI off, initializes the class-change and summon managers, and zeroes
    /// the timers. It then builds the characters one enumerator step per frame and puts the local
    /// player at the front of its layer list.
    /// </summary>
    public System.Collections.IEnumerator Co_PrePvpInit(SpawnData spawnData)
    {
        // 현재 체크로는 0이 맞음, 이전  로딩 캔슬 했다가 돌아오는 경우
        Reset();

        // WorldMgr init에서 미리 통신 캐슁시키려 하다가 Level init에서 실패해서 소켓 연결 이후 넣음
        GPvpBattleHelper.InitBattleServerConnect();

        mSpawnData = spawnData;
        mEnableAI = false;

        PcClassChangeManager.Init();
        SummonManager.Init();

        //시간 리셋
        mElapasedTime = (M2Float)0.0f;
        mRealElapasedTime = (M2Float)0.0f;
        mSpawnTags = new List<SpawnTag>();

        var enumerator = Co_BuildRealtimePvpBattleCharacter();
        // The nested enumerator is stepped by hand and this coroutine yields null on every step,
        // so any yield instructions it returns are discarded and each step takes exactly one
        // frame.
        while (enumerator.MoveNext())
        {
            yield return null;
        }

        // Reset / Add characters
        ActiveCharacterList[M2.Player.Instance.IntLayer].Insert(0, M2.Player.Instance);

        InitCameraSettings();
        OrbitGameObject.Instance.SetVerticalAxisAngleImmediately();

        // PvP matches start with manual play.
        AutoPlayLevel = global::AutoPlayLevel.MANUAL;

        // 연출 시작
        WorldMgr.Instance.bDisplayMaxDistance = false;
    }

    public void SyncElapsedTime(DateTime matchStartTime)
    {
        // Elapsed time becomes the seconds since the match start according to the current time.
        // For example, a match that began 12.5 seconds ago gives 12.5.
        mElapasedTime = (float) (TimeUtil.GetCurrentDateTime() - matchStartTime).TotalSeconds;
    }

    void UpdateRealtimeBattle()
    {
        GPvpBattleHelper.UpdateBattleServerConnectCheck();
    }

    void StartPvpReadyCamera()
    {
        // The handle is kept in mPvpCameraCoroutine so the ready-camera coroutine can be referred
        // to later.
        mPvpCameraCoroutine = StartCoroutine(Co_StartPvpReadyCamera());
    }

    public void StartPvpIntro()
    {
        // Only multiplay contents get the PvP intro.
        if (GBattleZoneHelper.IsMultiPlayContents() == false)
        {
            return;
        }

        var backupDisplayMaxDistance = WorldMgr.Instance.bDisplayMaxDistance;
        // When the intro ends or is skipped, this callback shows the 3D view and the battle UI
        // again, hides the skip button, makes the PvP players visible, reports that realtime
        // loading is done, and starts the ready camera.
        var data = new CutSceneEndFuncData(Co_StartPvpIntroCamera(), (isSkip) =>
        {
            if (OnAppearGoalUI3DViewVisible != null)
            {
                OnAppearGoalUI3DViewVisible(true);
            }

            if (BattleUI != null)
            {
                BattleUI.ShowUI();
            }

            PageSystem.Instance.SetVisibleCutsceneSkipButton(false);

            SetPvpPlayerVisible(true);

            GPvpBattleHelper.RealtimeLoadingDone();

            StartPvpReadyCamera();
        }, PriorityType.CUTSCENE_FIRST_PRIORITY);
        {
            // Unlike the boss intro, these flags also restrict input and do not include the skip
            // UI; the cutscene is tagged as the PvP intro.
            data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.JOYSTICk, CutSceneBitFlag.RESTRIC_ESC, CutSceneBitFlag.RESTRIC_INPUT)
                .SetTag(CutSceneTag.INTRO_PVP);

            data.AddRestoreObj(new CutSceneOrbitObject(OrbitGameObject.Instance));
            NotifyMgr.Instance.AddNotifyData(data);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }
    #endregion
}

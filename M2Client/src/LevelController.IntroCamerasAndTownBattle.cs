/*
 * Runs the staged openings of battle stages and the live logic of a town battle inside
 * LevelController. PvP and raid intros hide the players, play team spawn performances, and then
 * alternate a versus camera between the two sides. The stage fly cutscene plays once per map name
 * and is skipped on repeats. Its end routine restores the camera, UI, AI and player placement.
 * Town battle setup builds buildings, decorations and points, then runs Co_Init and registers
 * goals. Later calls drain a timed queue of enemy NPCs around a spawn center, and revive the enemy
 * player on a cooldown schedule indexed by how many times it has spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using SytaVia;
using M2Client;
using M2;

public partial class LevelController : IWorldController
{
    #region method

    /// <summary>
    /// Does nothing outside a union raid stage or without a raid boss. Otherwise it queues a
    /// cutscene that runs the boss camera walk, and the end callback receives whether the cutscene
    /// was skipped.
    /// </summary>
    public void StartBossIntro()
    {
        if (GBattleZoneHelper.StageType != SytaVia.StageType.UnionRaidBattle || RaidBoss == null)
        {
            return;
        }

        this.RaidBoss.InitBossIntroAnim();

        // The lambda closes over this local, so EndBossCameraWalk gets back the display-distance
        // value from before the intro started.
        bool backupDisplayMaxDistance = WorldMgr.Instance.bDisplayMaxDistance;
        CutSceneEndFuncData data = new CutSceneEndFuncData(Co_StartBossCameraWalk(this.RaidBoss, null, string.Empty, false),
            (bool skip) =>
            {
                // The end callback first ends the camera walk and clears the boss effects, then
                // shows the players again. It calls StartPvpReadyCamera and OnAppearGoalObject
                // last, so the versus camera starts only after the boss is visible.
                if (OnAppearGoalUI3DViewVisible != null)
                    OnAppearGoalUI3DViewVisible(true);

                // 인트로에서 끝날 때 Effect 삭제
                this.EndBossCameraWalk(skip, backupDisplayMaxDistance);
                RaidBoss.StopAllSkillFxs();

                PageSystem.Instance.SetVisibleCutsceneSkipButton(false);

                // 전투맵에서는 이펙트 숨겨질때 보스도 숨겨진 상태이기 때문에, 인트로 끝날 때 숨겨진 플레이어를 보여준다.
                this.SetPvpPlayerVisible(true);

                GPvpBattleHelper.RealtimeLoadingDone();

                StartPvpReadyCamera();
                OnAppearGoalObject(RaidBoss);
            },
            PriorityType.CUTSCENE_FIRST_PRIORITY);
        // SetFlag, SetTag and SetSkipButtonInterval each return the data object, which lets the
        // settings chain on the same cutscene entry.
        data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.JOYSTICk, CutSceneBitFlag.SKIP_UI, CutSceneBitFlag.RESTRIC_ESC)
            .SetTag(CutSceneTag.INTRO_PVP)
            .SetSkipButtonInterval(8f);
        data.AddRestoreObj(new CutSceneOrbitObject(OrbitGameObject.Instance));
        NotifyMgr.Instance.AddNotifyData(data);
        NotifyMgr.Instance.UpdateImmedeately();
    }

    /// <summary>
    /// Only multiplayer content is affected, and only Player and RemotePlayer objects. When hiding,
    /// a wing-off effect plays at each character. LIGHT characters get one effect and every other
    /// attribute gets the second.
    /// </summary>
    public void SetPvpPlayerWingVisible(bool visible)
    {
        if (!GBattleZoneHelper.IsMultiPlayContents())
            return;

        var characterList = GetAllBattleCharacterList();
        for (int i = 0; i < characterList.Count; ++i)
        {
            M2CombatCharacterBase character = characterList[i];
            if (character.Type != M2ObjectType.Player && character.Type != M2ObjectType.RemotePlayer)
                continue;

            character.PartsSystem.SetVisibleParts(PartsNameDef.WING, visible, 0.2f);
            if (!visible)
            {
                if (character.Attribute == ClassAttribute.LIGHT)
                    Fx.CreateAndPlay("ETC_FX@Wing_OFF2", character.Tm, FxUsage.StageEtc);
                else
                    Fx.CreateAndPlay("ETC_FX@Wing_OFF3", character.Tm, FxUsage.StageEtc);
            }
        }
    }

    /// <summary>
    /// Hides or shows players by setting ForceInvisible to the opposite of visible while keeping
    /// ForceSetVisible true. In a union raid the boss follows the same flag. The PvP intro calls
    /// this with false, and the boss intro end callback calls it with true.
    /// </summary>
    private void SetPvpPlayerVisible(bool visible)
    {
        if (!GBattleZoneHelper.IsMultiPlayContents())
            return;

        var characterList = GetAllBattleCharacterList();
        for (int i = 0; i < characterList.Count; ++i)
        {
            M2CombatCharacterBase character = characterList[i];
            if (character.Type != M2ObjectType.Player && character.Type != M2ObjectType.RemotePlayer)
                continue;

            character.ForceInvisible = !visible;
            character.ForceSetVisible = true;
        }

        if (GBattleZoneHelper.StageType == StageType.UnionRaidBattle && RaidBoss != null)
        {
            RaidBoss.ForceInvisible = !visible;
            RaidBoss.ForceSetVisible = true;
        }
    }

    /// <summary>
    /// Freezes AI, clears effects and UI, hides players with their wings shown, then waits a frame
    /// before playing each team's spawn in turn.
    /// </summary>
    private IEnumerator Co_StartPvpIntroCamera()
    {
        SetEnableAI(false);
        StopAllSkillFx(false);
        BattleUI.HideUI();// Hide battle UI
        SetPvpPlayerVisible(false); // PvP는 연출 끝나고 켜줌 Hide player
        SetPvpPlayerWingVisible(true);

        yield return null;

        // The loop walks every damage layer from Friend through Enemy (the layers SetTeam gives the
        // PvP characters), and that relies on the two layers sitting at the ends of a contiguous enum range.
        for (int damageLayer = (int)SceneLayer.Friend; damageLayer <= (int)SceneLayer.Enemy; ++damageLayer)
        {
            // These reset for every layer, so each team's stagger starts again at zero delay.
            SkillFx skillFx = null;
            float delay = 0f;
            float interval = 0f;
            var objectList = ActiveCharacterList[damageLayer];
            for (int i = 0; i < objectList.Count; ++i)
            {
                var obj = objectList[i];
                if (obj.Type != M2ObjectType.Player && obj.Type != M2ObjectType.RemotePlayer)
                    continue;

                // Only the first player found in a layer fires the team spawn performance, and its
                // type depends on the stage. For example, a PVP3 layer with three players starts
                // its individual intros at delays 0, 0.5 and 1.0 seconds. 1v1 types keep an
                // interval of 0, so every character starts at once.
                if (skillFx == null)
                {
                    switch (GBattleZoneHelper.StageType)
                    {
                        case StageType.PVP1:
                        case StageType.Pvp1_Warning:
                        case StageType.Pvp11:
                        case StageType.Pvp11Comp:
                        case StageType.BossBattle:
                            skillFx = obj.FirePerformanceSkillFx("SPAWN_1V1");
                            break;
                        case StageType.PVP3:
                        case StageType.Pvp3Comp:
                            skillFx = obj.FirePerformanceSkillFx("SPAWN_3V3");
                            interval = 0.5f;
                            break;
                        case StageType.UnionRaidBattle:
                        case StageType.Pvp4:
                            skillFx = obj.FirePerformanceSkillFx("SPAWN_4V4");
                            interval = 0.3f;
                            break;
                        default:
                            skillFx = obj.FirePerformanceSkillFx("SPAWN_1V1");
                            break;
                    }
                }

                obj.StartCoroutine(Co_StartCharacterPvpIntro(obj, delay));
                delay += interval;
            }

            // A layer with no players leaves skillFx null and is passed without waiting. Otherwise
            // the next team waits the team effect's CancelFrameTime in real time.
            if (skillFx != null)
            {
                yield return new WaitForSecondsRealtime(skillFx.Data.CancelFrameTime);
            }
        }

        yield return null;
    }

    /// <summary>
    /// The wait uses real time, so it is not stretched by a changed time scale. After firing the
    /// individual spawn effect, it waits one frame and then undoes the hiding done by
    /// SetPvpPlayerVisible(false).
    /// </summary>
    private IEnumerator Co_StartCharacterPvpIntro(M2CombatCharacterBase character, float delay)
    {
        yield return new WaitForSecondsRealtime(delay);

        character.FirePerformanceSkillFx("SPAWN_1V1", false);
        yield return null;

        character.ForceInvisible = false;
        character.ForceSetVisible = true;
    }

    /// <summary>
    /// In a union raid, input and ESC are restricted first. It then takes the first Friend and the
    /// first Enemy character, counting players and, in BossBattle, monsters. From there it loops
    /// without end, switching between their versus camera performances. The loop ends when a
    /// performance cannot be fired or when StopPvpReadyCamera stops it.
    /// </summary>
    private IEnumerator Co_StartPvpReadyCamera()
    {
        yield return null;
        if (GBattleZoneHelper.StageType == StageType.UnionRaidBattle)
        {
            M2.UI.OnRestrictInput();
            M2.UI.OnRestrictESC();
        }

        M2CombatCharacterBase friendOwner = null;
        M2CombatCharacterBase enemyOwner = null;
        var characterList = GetAllBattleCharacterList();
        for (int i = 0; i < characterList.Count; i++)
        {
            M2CombatCharacterBase character = characterList[i];

            if (character.Type != M2ObjectType.Player && character.Type != M2ObjectType.RemotePlayer
                && !(GBattleZoneHelper.StageType == StageType.BossBattle && character.Type == M2ObjectType.Monster))
                continue;

            if (friendOwner == null && character.Layer == SceneLayer.Friend)
                friendOwner = character;

            if (enemyOwner == null && character.Layer == SceneLayer.Enemy)
                enemyOwner = character;

            // 둘다 찾았다면 중지 (이외의 경우 아래 로직 사용 생각)
            if (friendOwner != null && enemyOwner != null)
                break;
        }

        // If neither side has a candidate there is nothing to film. If only one side has one, that
        // side's camera simply repeats, as traced at the swap below.
        if (friendOwner == null && enemyOwner == null)
            yield break;

        // Kept in a field rather than a local so StopPvpReadyCamera can stop the effect of
        // whichever character is on screen.
        mCurrentPvpCameraPlayer = friendOwner;
        while (true)
        {
            SkillFx skillFx = null;

            if (mCurrentPvpCameraPlayer != null)
            {
                skillFx = (mCurrentPvpCameraPlayer == friendOwner ?
                    mCurrentPvpCameraPlayer.FirePerformanceSkillFx("VS_CAM_ALLY")
                    : mCurrentPvpCameraPlayer.FirePerformanceSkillFx("VS_CAM_ENEMY"));
                if (skillFx == null) yield break;
                // This wait uses scaled time, unlike the real-time waits of the intro.
                yield return new WaitForSeconds(skillFx.ActionCancellableTime);

                mCurrentPvpCameraPlayer.StopCurSkillFx(true);
            }

            // The turn flips between the two sides. If enemyOwner is null, the null turn fails the
            // friendOwner test and flips straight back to the friend without yielding. The
            // friend's camera therefore plays again on every pass.
            if (mCurrentPvpCameraPlayer == friendOwner)
                mCurrentPvpCameraPlayer = enemyOwner;
            else
                mCurrentPvpCameraPlayer = friendOwner;
        }
    }

    /// <summary>
    /// Acts only while a ready-camera coroutine is stored. The shown character's current effect is
    /// stopped first, because stopping the coroutine alone would leave that camera performance
    /// playing.
    /// </summary>
    public void StopPvpReadyCamera()
    {
        if (mPvpCameraCoroutine != null)
        {
            if (mCurrentPvpCameraPlayer != null)
            {
                mCurrentPvpCameraPlayer.StopCurSkillFx(true);
                mCurrentPvpCameraPlayer = null;
            }
            StopCoroutine(mPvpCameraCoroutine);
            mPvpCameraCoroutine = null;
        }
    }

    /// <summary>
    /// Emoticons from the local player are shown every time. Those from other room objects are
    /// dropped when the emoticon option is off.
    /// </summary>
    public void ShowEmoticon(M2CombatCharacterBase obj, int roomObjId, int tableId)
    {
        bool enableEmoticon = OptionData.Instance.EnableEmoticon;

        if (WorldMgr.Instance.PlayerInstance.RoomObjId == roomObjId)
        {
            obj.ShowEmoticon(tableId);
        }
        else
        {
            // 다른 플레이어에게서 받은 이모티콘은 옵션에 따라 막는다.
            if (!enableEmoticon) return;

            obj.ShowEmoticon(tableId);
        }
    }

    /// <summary>
    /// The local player's own name is used for its messages, and the object's name for everyone
    /// else. Nothing is shown when StringExt reports the chosen name as null, empty or zero.
    /// </summary>
    public void SetTeamRadioMessage(M2CombatCharacterBase obj, int roomObjId, int tableId)
    {
        string objectName = string.Empty;
        if (WorldMgr.Instance.PlayerInstance.RoomObjId == roomObjId)
        {
            objectName = Player.Instance.Name;
        }
        else
        {
            objectName = obj.ObjectName;
        }

        if (!StringExt.IsNullOrEmtpyOrZero(objectName))
        {
            ShowTeamRadioMessage(objectName, tableId);
        }
    }

    /// <summary>
    /// Handles only CHARACTER objects that have a dead skill. Targets come from the active list of
    /// the dead character's own IntDamageLayer. The class table's BUFF_TARGET decides who is hit:
    /// DEATH_PLAYER hits only the killer's owner if it is alive in that list. ENEMY hits every
    /// living member of the list, each time with rate 100. Any other value only logs an error.
    /// </summary>
    public void OnDeadCharacterAsyncPvP(M2CombatCharacterBase character, ISkillCharacter killer)
    {
        if (character.ObjectKey.Kind != StageObjectKind.CHARACTER) return;

        // for PvP, find deadSkill in this method.
        M2Client.SkillData skillData = character.GetDeadSkillData();
        if (skillData == null) return;

        List<M2CombatCharacterBase> targetList = GetActiveCharacterList(character.IntDamageLayer);
        if (targetList == null)
        {
            Debug.LogErrorFormat("not valid damageLayer {0}/{1}/{2}", character.ObjectKey.Kind, character.ObjectKey.Id, character.ObjectKey.TableId);
            return;
        }

        // The death alarm is reserved and shown only when a killer is known.
        if (killer != null)
        {
            ReserveDeadAlarm(killer.Owner, character);
            ShowAlarm();
        }

        PC_Class_Data cData = M2TableDB.PC_Class.GetDataByID(character.ObjectKey.TableId);
        var target = M2EnumHelper.ToEnumFast<DeadSkillTargetType>(cData.BUFF_TARGET, DeadSkillTargetType.NONE);
        if (target == DeadSkillTargetType.DEATH_PLAYER || target == DeadSkillTargetType.ENEMY)
        {
            for (int i = 0; i < targetList.Count; ++i)
            {
                var tar = targetList[i];
                if (tar.IsDead) continue;

                if (target == DeadSkillTargetType.DEATH_PLAYER &&
                    (killer == null || killer.Owner != tar)) continue;

                SharedCombatCalculator.ExecuteSkill(character, tar, (int)skillData.SkillId, 100,
                    true, GBattleZoneHelper.GetCurrentBattleFieldType(), GetElapasedTick(), null, false, null, null);
            }
        }
        else
        {
            Debug.LogErrorFormat("BUFF_TARGET이 지정되지 않은 값 입니다. : {0}", cData.BUFF_TARGET);
        }
    }

    /// <summary>
    /// Building deaths in a union raid produce no alarm. All other deaths go to the damage meter.
    /// </summary>
    public void ReserveDeadAlarm(M2CombatCharacterBase attacker, M2CombatCharacterBase target)
    {
        if (target.ObjectKey.Kind == StageObjectKind.BUILDING && Player.Instance.CurrentStageType == StageType.UnionRaidBattle)
        {
            return;
        }

        BattleUI.DamageMeter.ReserveDeadAlarm(attacker, target);
    }

    public void ReserveSpawnAlarm(M2CombatCharacterBase spawn)
    {
        BattleUI.DamageMeter.ReserveSpawnAlarm(spawn);
    }

    public void ShowAlarm()
    {
        BattleUI.DamageMeter.ShowAlarm();
    }

    /// <summary>
    /// Looks up the radio row by table id and localizes its text. It is then formatted with the
    /// sender's name and shown as a normal system message with its effect enabled.
    /// </summary>
    private void ShowTeamRadioMessage(string objectName, int tableId)
    {
        Team_Radio_Data data = M2TableDB.Team_Radio.GetDataByID(tableId);

        string teamChatMsg = M2Util.OutputString(data.STRING, StringType.NORMAL);

        SystemMessageData.Create(
            M2Util.OutputStringFormat(M2StrID.PAGE_TEAMRADIO_MESSAGE, objectName, teamChatMsg),
            SystemMessageType.NORMAL)
            .SetEnableFx(true)
            .Show(false);
    }

    /// <summary>
    /// Clearing the name makes the next StartStageFlyCutScene treat any map as new and play the fly
    /// again.
    /// </summary>
    public void ResetLastPlayMapName()
    {
        mLastPlayMapName = null;
    }

    /// <summary>
    /// The fly plays only when the map name differs from the last one played. For example, maps A,
    /// A, B give play, skip, play. The cheat flag always skips. With no spawn data and no cheat it
    /// plays, and the remembered name is left unchanged.
    /// </summary>
    private void StartStageFlyCutScene()
    {
        bool isAlreadyPlayed = false;
        if (CheatSkipStageFly)
        {
            isAlreadyPlayed = true;
        }
        else if (mSpawnData != null)
        {
            if (mLastPlayMapName == mSpawnData.MapName)
            {
                isAlreadyPlayed = true;
            }
            else
            {
                mLastPlayMapName = mSpawnData.MapName;
            }
        }

        if (isAlreadyPlayed)
        {
            StartCoroutine(Co_SkipStageFly());
        }
        else
        {
            // 플라이 시작
            CutSceneEndFuncData data = new CutSceneEndFuncData(Co_StartStageCameraWalk(),
                                                               EndStageFlyCameraWalk,
                                                               PriorityType.CUTSCENE_FIRST_PRIORITY);

            // Orbit camera and fog settings are registered as restore objects, because the camera
            // walk changes fogEndDistance and moves the camera.
            data.AddRestoreObj(new CutSceneOrbitObject(OrbitGameObject.Instance, false));
            data.AddRestoreObj(new CutSceneRenderSetting_Fog());
            data.SetFlag(
                CutSceneBitFlag.DISABLE_CHATTING,
                CutSceneBitFlag.JOYSTICk,
                CutSceneBitFlag.DISABLE_CHATTING,
                CutSceneBitFlag.SKIP_UI, // <- 스테이지 플라이 중 다른 UI 클릭 못하게 막기위해 SKIP_UI 는 냅둔다.
                CutSceneBitFlag.RESTRIC_EVENT);
            data.SetContinuousCutSceneImmedeately();

            NotifyMgr.Instance.AddNotifyData(data);
        }
    }

    /// <summary>
    /// EndStageFlyCameraWalk shows the UI and runs StartStageInit only when BattleUI exists, so the
    /// skip path waits for it first. It passes isSkip true, which also stops effect sounds and this
    /// controller's coroutines.
    /// </summary>
    private IEnumerator Co_SkipStageFly()
    {
        while (BattleUI == null)
            yield return null;

        EndStageFlyCameraWalk(true);
    }

    /// <summary>
    /// Saves the real fog end distance and pulls it in to 150 for the flight. It forces the skill
    /// effect camera on, stops AI and hides wall effects. Then it places the player with wings
    /// shown at the start point and prepares the flying skill from that point's resource name.
    /// </summary>
    private IEnumerator Co_StartStageCameraWalk()
    {
        float finalFog = RenderSettings.fogEndDistance;
        RenderSettings.fogEndDistance = 150f;
        SkillFxCamera.ForceEnableSkillFxCamera = true;

        mEnableAI = false;
        SetVisibleWallFx(false);

        SpawnPointData startPoint;
        if (WorldMgr.Instance.IsTownBattle)
        {
            startPoint = SpawnDataUtil.GetTownBattlePCSpawnPointOfKind(mSpawnData, SpawnPointKind.START);
        }
        else
        {
            // Outside a town battle this takes the first START point, so the spawn data needs at
            // least one.
            startPoint = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.START)[0];
        }

        M2Player player = WorldMgr.Instance.PlayerInstance;
        player.PartsSystem.SetWingVisible(true, 0, false);

        // 스테이지 플라이 연출 시작위치에 스타트 포인트로 보냄
        player.PlaceOnStartPoint();

        // 플라이에 사용되는 스킬 초기화
        if (!StringExt.IsNullOrEmtpyOrZero(startPoint.ResourceName))
        {
            player.InitFlyingSkillFx(startPoint.ResourceName);
        }

        // The joystick, chat and quick PvP widgets are hidden only once BattleUI exists. The
        // battle UI itself is hidden one frame later, at the end of that frame.
        while (BattleUI == null)
            yield return null;

        PageSystem.Instance.JoystickRoot.SetActive(false);
        PageSystem.Instance.MiniChat.SafeSetActive(false);
        PageSystem.Instance.QuickPVP.SafeSetActive(false);
        yield return new WaitForEndOfFrame();

        BattleUI.HideUI();// Hide battle UI
        PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, true, 0.75f, 0.00f, 0.0f, true);

        // Fly skill
        var performanceSkill = player.GetFlyingSkillFx();
        if (performanceSkill != null)
        {
            player.FireSkillFx(performanceSkill, true);
            player.PartsSystem.HideWeapons();

            float duration = performanceSkill.ActionCancellableTime;
            // The fog eases from 150 back to the saved distance over the skill's cancellable time.
            // For example, with a saved value of 300 and a duration of 2, time 2 gives 150, and
            // time 1 gives 300 + (150 − 300) × 0.5 = 225.
            for (float time = duration; time > 0f; time -= Time.deltaTime)
            {
                RenderSettings.fogEndDistance = Mathf.Lerp(finalFog, 150f, time / duration);
                yield return null;
            }
        }
    }

    /// <summary>
    /// Serves as the cutscene end callback and as the skip path. canNotFly is read from the page
    /// shown at entry, before the UI is touched below. When it is true, the player is not
    /// re-enabled or re-placed.
    /// </summary>
    private void EndStageFlyCameraWalk(bool isSkip)
    {
        bool canNotFly = M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default;

        M2Player player = WorldMgr.Instance.PlayerInstance;

        SkillFxCamera.ForceEnableSkillFxCamera = false;

        if (player != null)
            player.StopAllSkillFxs();

        if (isSkip)
        {
            SoundMgr.Instance.StopAllEffectSound();
        }

        PageSystem.Instance.StopFade();

        if (BattleUI != null)
            BattleUI.ShowUI();

        OrbitGameObject.Instance.StopCameraAnimation(true);
        SetVisibleWallFx(true);
        // Removes the time scale entry keyed by this controller's hash code.
        TimeMgr.Instance.RemoveTimeScale(GetHashCode());

        if (isSkip)
        {
            if (player != null)
                player.AnimSystem.Rebind();

            // On skip, every coroutine on this controller stops, including a still-running stage
            // camera walk. The animator is rebound first so the player leaves the interrupted
            // flight pose.
            StopAllCoroutines();
        }

        if (canNotFly == false && player != null)
        {
            // The navigation agent is enabled again before placing the player and summoning its
            // companions at the start point.
            WorldMgr.Instance.PlayerInstance.MoveSystem.Agent.enabled = true;

            player.PlaceOnStartPoint();
            SummonManager.SummonAllCharacters(player);
        }

        mEnableAI = true;

        // Stage initialization starts only when a battle UI exists and ShowClearInfo returns
        // false.
        if (BattleUI != null && BattleUI.ShowClearInfo() == false)
        {
            StartStageInit();
        }
    }

    /// <summary>
    /// 타운 배틀 적 플레이어를 돌려준다.
    /// </summary>
    public M2CombatCharacterBase GetTownBattleEnemyPlayer()
    {
        return mTownBattleEnemyPlayer;
    }

    /// <summary>
    ///  타운 배틀 캐논 스킬 데이터를 스킬 ID로 찾아 돌려준다.
    /// </summary>
    public M2Client.SkillData GetCannonSkillData(int skillId)
    {
        M2Client.SkillData skillData = null;
        // TryGetValue leaves skillData null for an unknown id, so callers get null rather than an
        // exception.
        mTownBattleCannonSkillList.TryGetValue(skillId, out skillData);
        return skillData;
    }

    #endregion method
    
    #region private method

    /// <summary>
    /// Despawns the start point objects and the boss point, then clears the list and nulls the boss
    /// reference. A second call therefore does nothing.
    /// </summary>
    private void DespawnAllPoints()
    {
        for (int i = 0; i < mStartPointList.Count; i++)
        {
            WorldMgr.Instance.DespawnObject(mStartPointList[i]);
        }
        mStartPointList.Clear();

        if (mBossPoint != null)
        {
            WorldMgr.Instance.DespawnObject(mBossPoint);
            mBossPoint = null;
        }
    }

    /// <summary>
    /// Empties the pending enemy NPC queue and zeroes the boss spawn counter and NPC spawn clock.
    /// The enemy player reference is dropped, so the next battle starts its schedules from scratch.
    /// </summary>
    private void ResetTownBattle()
    {
        mTownBattleEnemyList.Clear();
        ResetAsyncDeckBattle();
        mTownBattleBossSpawnCount = 0;
        mTownBattleEnemyPlayer = null;
        mLastEnemyNpcSpawnTime = 0f;
    }

    /// <summary>
    /// 타운배틀 데이터 로드, 스폰시키고, 게임시작은 resume에 넘기기전까지의 과정
    /// </summary>
    public IEnumerator Co_PreTownBattleInit(SpawnData spawnData)
    {
        // Reset and the cleared map name apply even when spawnData is null and the coroutine ends
        // right away.
        Reset();
        ResetLastPlayMapName();
        if (spawnData == null)
        {
            yield break;
        }

        mSpawnData = spawnData;
        mEnableAI = false;

        // 시설 빌딩 빌드
        BuildCombatTownBuilding();
        // Each build step is followed by a yield, which spreads the setup work over separate
        // frames.
        yield return null;

        // 데코 빌딩 설치
        BuildTownDeco(spawnData);
        yield return null;

        BuildPlayerStartPoint();
        BuildBossPoint();
        yield return null;

        OrbitGameObject.Instance.SetCamData(OrbitGameObject.CameraType.PREVIEW, null);
        var player = WorldMgr.Instance.PlayerInstance;

		if (player != null)
		{
			player.SafeSetActive(false);
			// The player is deactivated and moved 10000 units out on every axis, keeping it out of
			// the preview camera until the battle resumes.
			player.Tm.position = Vector3.one * 10000f;
		}

        RenderSettings.fog = false;

        var townController = TownController.Instance;
        townController.TownBattleBakeAndSetTerrainShadow();

        yield return null;
    }

    /// <summary>
    /// 공성전에서 성벽, 시설물 부서지는 이벤트를 위한 스폰 데이터 입니다.
    /// </summary>
    public IEnumerator Co_InitTownBattleData(List<SytaVia.SpawnPoint> spawnInstances)
    {
        // Co_Init is stepped by hand and each step becomes one frame. Any value it yields, such as
        // a timed wait, is therefore not honored, only advanced on the next frame.
        var e = Co_Init(mSpawnData, spawnInstances, SpawnEventType.NONE, true);
        while (e.MoveNext())
        {
            yield return null;
        }

        SkillFxManager.ReserveAllFxs();

        yield return null;

        WorldMgr.Instance.bDisplayMaxDistance = false; // spawn 끝, base에서 활성화시킨 걸 비활성화 합니다.

        // 전쟁터, 시설, 성벽에 필요한 UI정보를 입력해줍니다. (UI renew, goal 리스트)
        for (int i = 0; i < mBattleCharacterList.Count; ++i)
        {
            var character = mBattleCharacterList[i];
            // Every town building that is a monster gets its battle UI renewed, but only
            // CombatTownBuilding keys are added as goals.
            if (GBuildingHelper.IsTownBuilding(character.Type))
            {
                if (character.Type == M2ObjectType.CombatTownBuilding)
                {
                    mGoalClientIdList.Add(character.ObjectKey);
                }

                var monster = character as M2Monster;
                if (monster != null)
                    monster.RenewUIforBattle();
            }
        }

        // The counters are reset before scheduling. UpdateTownBattleBossSpawnTime then sets the
        // first boss time from entry 0 and raises the count to 1.
        mTownBattleBossSpawnCount = 0;
        mLastEnemyNpcSpawnTime = 0.0f;
        UpdateTownBattleBossSpawnTime();

        if (GM2Enum.MAX_CACHE_REF_COUNT > 2)
        {
            // Five building-destroy UI effects are pooled in advance, only when
            // MAX_CACHE_REF_COUNT exceeds 2.
            ResourceMgr.Instance.ReserveObjectPool("UI_EFFECT@BUILDING_DESTROY", 5);
        }
    }

    /// <summary>
    /// The cooldown is picked by spawn count and held at the last entry once the count passes the
    /// list. For example, with [30, 20, 10], spawns 0, 1 and 2 wait 30, 20 and 10 seconds, and
    /// every later spawn waits 10. The list needs at least one entry.
    /// </summary>
    private void UpdateTownBattleBossSpawnTime()
    {
        List<M2Float> coolTimeList = M2SharedConfig.Instance.TOWNBATTLE_BOSS_SPAWNCOOLTIME;
        float coolTime = 0.0f;
        if (mTownBattleBossSpawnCount < coolTimeList.Count)
        {
            coolTime = coolTimeList[mTownBattleBossSpawnCount];
        }
        else
        {
            coolTime = coolTimeList[coolTimeList.Count - 1];
        }

        mNextTownBattleBossSpawnTime = ElapasedTime + coolTime;
        ++mTownBattleBossSpawnCount;
    }

    /// <summary>
    /// Runs only in a town battle with NPCs queued and a center that is an EnemyPlayer or
    /// CombatTownBuilding. It stops at a destroy rate of 100 or more.
    /// </summary>
    public void ProcessTownBattleSpawnEnemyNpc(M2CombatCharacterBase spawnCenter)
    {
        if (!WorldMgr.Instance.IsTownBattle || mTownBattleEnemyList.Count == 0)
        {
            return;
        }

        if (spawnCenter.Type != M2ObjectType.EnemyPlayer && spawnCenter.Type != M2ObjectType.CombatTownBuilding)
        {
            return;
        }

        // default 80% / 90 ~ 10% - unitStatData
        int destroyRate = GTownBattleHelper.GetCurrentDestroyRate();
        if (destroyRate >= 100)
        {
            return;
        }

        // Integer division counts whole tens of destroy rate. If the default were 100 and the
        // reduction 10, a rate of 47 gives 100 − 4 × 10 = 60, a factor of 0.6.
        int spawnTimePercent = (int)M2SharedConfig.Instance.TOWNBATTLE_SPAWNTIME_DEFAULT_PERCENT - (destroyRate / 10) * (int)M2SharedConfig.Instance.TOWNBATTLE_SPAWNTIME_REDUCE_PERCENT;
        float spawnTimeFactor = spawnTimePercent * 0.01f;

        // Each entry's key is its base delay, scaled by the factor and measured from the last
        // spawn mark. The mark advances by the delay instead of jumping to now, so overdue entries
        // all spawn in one call. With the mark at 0, now at 10, factor 0.5 and keys 4, 6, 8, the
        // scaled delays 2, 3 and 4 move the mark to 2, 5 and 9, and all three spawn.
        while (mTownBattleEnemyList.Count > 0)
        {
            float elapasedTime = ElapasedTime - mLastEnemyNpcSpawnTime;
            var top = mTownBattleEnemyList.Peek();
            float spawnTime = top.Key * spawnTimeFactor;
            if (spawnTime > elapasedTime)
                break;

            mTownBattleEnemyList.Dequeue();
            mLastEnemyNpcSpawnTime += spawnTime;

            // A random point is taken within the spawn range, truncated to an integer, around the
            // center on the ground plane.
            var pos = spawnCenter.Tm.position + (Vector2.zero + UnityEngine.Random.insideUnitCircle * (float)(int)M2SharedConfig.Instance.TOWNBATTLE_DEFENSE_SPAWNRANGE).ToVec3XZ(); // 원 안의 랜덤점)
            // 끼어서 못 올라간다면, 가깝게 접근 시도
            UnityEngine.AI.NavMeshHit hit;
            // Snaps the point to the nearest navmesh position at any distance, over all areas.
            if (UnityEngine.AI.NavMesh.SamplePosition(pos, out hit, Mathf.Infinity, -1))
            {
                pos = hit.position;
            }

            // end position이 nav에 갇혀서 sample position을 써도 갈 경로가 없다면 그래서 경로계산은 우선 하지말고, 그냥 해봅니다.
            var path = new UnityEngine.AI.NavMeshPath();
            // With a complete path, the path's last corner is used. Otherwise a navmesh raycast
            // from the center stops the point where the straight line is blocked.
            if (UnityEngine.AI.NavMesh.CalculatePath(spawnCenter.Tm.position, pos, -1, path) && path.status != UnityEngine.AI.NavMeshPathStatus.PathPartial)
            {
                pos = path.corners[path.corners.Length - 1];
            }
            else if (UnityEngine.AI.NavMesh.Raycast(spawnCenter.Tm.position, pos, out hit, -1)) // 원 모서리 밖을 클릭했다면?
            {
                pos = hit.position;
            }

            var character = top.Value;
            character.Tm.position = pos;
            SpawnCharacter(character);
        }
    }

    /// <summary>
    /// Keeps the enemy player and its spawn pose for later revivals, and schedules its first
    /// arrival using the cooldown list.
    /// </summary>
    private void SetTownBattleEnemyPlayer(M2CombatCharacterBase enemyPlayer, Vector3 spawnPosition, Quaternion spawnRotation)
    {
        mTownBattleEnemyPlayer = enemyPlayer;
        mTownBattleEnemyPlayerSpawnPosition = spawnPosition;
        mTownBattleEnemyPlayerSpawnRotation = spawnRotation;

        // init first
        UpdateTownBattleBossSpawnTime();
    }

    private void UpdateTownBattleSpawnEnemyPlayer()
    {
        if (!WorldMgr.Instance.IsTownBattle)
            return;

        if (ElapasedTime < mNextTownBattleBossSpawnTime)
            return;

        // Setting the next time to infinity makes later calls return early until the time is
        // scheduled again.
        mNextTownBattleBossSpawnTime = float.PositiveInfinity;

        // When the enemy has changeable forms, each dead form is revived at full MAX_HP. Otherwise
        // only the enemy player itself is revived if dead.
        var changeables = PcClassChangeManager.GetChangeableList(mTownBattleEnemyPlayer);
        if (changeables != null)
        {
            for (int i = 0; i < changeables.Count; ++i)
            {
                if (changeables[i].IsDead)
                    changeables[i].OnResurrect((int)changeables[i].Stat.MAX_HP);
            }
        }
        else if (mTownBattleEnemyPlayer.IsDead)
        {
            mTownBattleEnemyPlayer.OnResurrect((int)mTownBattleEnemyPlayer.Stat.MAX_HP);
        }
        mTownBattleEnemyPlayer.Tm.position = mTownBattleEnemyPlayerSpawnPosition;
        mTownBattleEnemyPlayer.Tm.rotation = mTownBattleEnemyPlayerSpawnRotation;
        mTownBattleEnemyPlayer.gameObject.SetActive(true);

        SpawnCharacter(mTownBattleEnemyPlayer, false);

        // After the enemy player is restored to its pose and spawned, a combat message page
        // announces its arrival and passes ShowBattleUI as the callback.
        PageBattleZoneCombatMessage.PageData data = new PageBattleZoneCombatMessage.PageData(BreakInType.TOWNBATTLE_BOSS_JOIN, mTownBattleEnemyPlayer.ObjectName, 1, ShowBattleUI);
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_CombatMessage, data);
    }

    public void UpdateTownBuildingHP()
    {
        // The stored value is the sum of each active building's MAX_HP, not its current HP.
        var buildings = GetActiveBuildingList();
        int hp = 0;
        for (int i = 0; i < buildings.Count; ++i)
        {
            hp += (int)buildings[i].Stat.MAX_HP;
        }

        TownBattleHPStat.CUR_HP = (M2Int)hp;
    }

    public void UpdateTownBattlePowerupStoneCount()
    {
        if (BattleUI != null)
            BattleUI.UpdateTownBattleBuildingDestroyRewardCount();
    }

    /// <summary>
    /// The building is deactivated first. Its plunder pays PIECE through AddRubit or POWER through
    /// AddMagicStone, and other categories pay nothing.
    /// </summary>
    public void OnBreakingCombatTownBuilding(M2CombatTownBuilding obj)
    {
        OnDeactiveObject(obj);

        var plunderInfo = obj.GetPlunderInfo();
        if (plunderInfo != null)
        {
            if (plunderInfo.ItemCategory == SytaVia.ItemCategory.PIECE)
            {
                this.AddRubit(obj, plunderInfo.Amount);
            }
            else if (plunderInfo.ItemCategory == SytaVia.ItemCategory.POWER)
            {
                this.AddMagicStone(obj, plunderInfo.Amount);
            }
        }

        UIGainGoodsEffect goodsEffect = null;
        if (BattleUI != null)
        {
            UIMgr.Instance.SpawnGoodsResult(ref goodsEffect, obj);

            // The destroy rate is read when the building breaks. The effect's end action shows
            // that value even if more buildings fall while the star is flying.
            int destroyRate = GTownBattleHelper.GetCurrentDestroyRate();
			GainGoodsEffectData data = new GainGoodsEffectData("IMG_UI@IMG_STAGE_STAR_002", obj.Tm.position, BattleUI.TownBattleDestroyRateLabel.transform.position, 0.8f, obj.DestroyRewardCount)
                .SetEndAction(() =>
                {
                    BattleUI.AddTownBattleReward(obj.DestroyRewardCount);
                    BattleUI.UpdateTownBattleDestroyRate(destroyRate);
                    BattleUI.UpdateTownBattleDestroyRateLabel(destroyRate);
                })
                .SetLastEndAction();
            goodsEffect.SetGainGoodsResult(data);
        }
    }

    /// <summary>
    /// A goods effect flies from the target to the PIECE counter. The amount is added only when the
    /// flight ends, and BattleUI is checked again at that point.
    /// </summary>
    public void AddRubit(M2Object target, int increase)
    {
        UIGainGoodsEffect goodsEffect = null;
        UIMgr.Instance.SpawnGoodsResult(ref goodsEffect, target);

        UIPoint point = BattleUI.Goods.GetPoint(SytaVia.ItemCategory.PIECE);
        if (point == null)
            return;

        Vector3 destPos = point.Texture.transform.position;
        GainGoodsEffectData data = new GainGoodsEffectData(SytaVia.ItemCategory.PIECE, target.Tm.position, destPos, 1.0f, increase).
            SetEndAction(() =>
            {
                if (BattleUI != null)
                    BattleUI.AddRubit(increase);
            });
        goodsEffect.SetGainGoodsResult(data);
    }

    /// <summary>
    /// Same flow as AddRubit, aimed at the POWER counter and adding magic stones when the flight
    /// ends.
    /// </summary>
    public void AddMagicStone(M2Object target, int increase)
    {
        UIGainGoodsEffect goodsEffect = null;
        UIMgr.Instance.SpawnGoodsResult(ref goodsEffect, target);

        UIPoint point = BattleUI.Goods.GetPoint(SytaVia.ItemCategory.POWER);
        if (point == null)
            return;

        Vector3 destPos = point.Texture.transform.position;
        GainGoodsEffectData data = new GainGoodsEffectData(SytaVia.ItemCategory.POWER, target.Tm.position, destPos, 1.0f, increase).
            SetEndAction(() =>
            {
                if (BattleUI != null)
                    BattleUI.AddMagicStone(increase);
            });
        goodsEffect.SetGainGoodsResult(data);
    }

    public void AddMagicStone()
    {
    }

    /// <summary>
    /// Decorations are placed only during a town battle.
    /// </summary>
    private void BuildTownDeco(SpawnData spawnData)
    {
        if (WorldMgr.Instance.IsTownBattle)
        {
            TownController.Instance.InitSpawnTownDeco(spawnData);
        }
    }

    #endregion private method
}

/*
 * Runs the level's timed spawns each frame and builds the stage's spawn-point objects. The two
 * update routines release break-in characters and NPCs once mElapasedTime passes their scheduled
 * time, and post spawn messages when their time, flag or kill condition holds. Both return at once
 * after the battle result packet has been sent. The spawn methods turn the stage's spawn point
 * data into areas, warps, navmesh-carving walls and rows of objects; conditional ones are hidden
 * or shown later through spawn tags. Spawned and summoned characters are kept in
 * ActiveCharacterList under their layer, and each summon runs its own coroutine until it despawns.
 */
using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;
using System.Collections.Generic;

using M2;
using SytaVia;
using M2Client;
using M2Share;

public partial class LevelController : IWorldController
{
    #region Update
    /// <summary>
    /// Handles at most one break-in PC and at most one break-in NPC per call, because each loop
    /// breaks after its first hit. NPC spawns are also throttled: once one is handled,
    /// mNextAvailableBreakInNpcSpawn is set one second ahead, so the next cannot be handled before
    /// then.
    /// </summary>
    private void UpdateBreakInSpawn()
    {
        if (GBattleZoneHelper.SentResultPacket)
        {
            return;
        }

        if (mBreakInPcSpawnDataList.Count > 0)
        {
            // The loop runs backwards so that RemoveAt only shifts entries that have already been
            // scanned.
            for (int idx = mBreakInPcSpawnDataList.Count - 1; idx >= 0; --idx)
            {
                BreakInData data = mBreakInPcSpawnDataList[idx];
                // Uses a strict comparison, so an entry fires on the first call after its
                // SpawnTime, not on the call where elapsed time equals it.
                if (data.SpawnTime < mElapasedTime)
                {
                    StartCoroutine(Routine_BreakInCharater(data));
                    mBreakInPcSpawnDataList.RemoveAt(idx);
                    break;
                }
            }
        }

        if (mNextAvailableBreakInNpcSpawn < mElapasedTime)
        {
            // Ends true if any entry in mGoalEffectPlayedList is true. An empty list leaves it
            // false.
            bool goalEffectPlaying = false;
            for (int idx = 0; idx < mGoalEffectPlayedList.Count; ++idx)
            {
                goalEffectPlaying = mGoalEffectPlayedList[idx];
                if (goalEffectPlaying)
                {
                    break;
                }
            }
            for (int idx = mBreakInNpcSpawnDataList.Count - 1; idx >= 0; --idx)
            {
                KeyValuePair<StageObjectKey, float> data = mBreakInNpcSpawnDataList[idx];
                // Once any goal effect has played, every pending NPC counts as due whatever its
                // scheduled time. The one-per-call and one-per-second limits still apply.
                if (data.Value < mElapasedTime || goalEffectPlaying)
                {
                    SummonData summon = SummonManager.GetSummonData(data.Key);
                    // A dead NPC is not summoned. The player gets a message that it will not
                    // appear, and its entry is dropped with the same one-second delay as a
                    // successful spawn.
                    if (summon.Character.IsDead)
                    {
                        SystemMessageData sysMsg = new SystemMessageData(StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.DEATH_BREAK_IN_NPC_NOT_SPAWNED, summon.Character.ObjectName)), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
                        NotifyMgr.Instance.AddNotifyData(sysMsg);
                        mBreakInNpcSpawnDataList.RemoveAt(idx);
                        mNextAvailableBreakInNpcSpawn = mElapasedTime + 1.0f;
                        break;
                    }
                    else if (SummonManager.SummonChararacter(data.Key))
                    {
                        mBreakInNpcSpawnDataList.RemoveAt(idx);
                        mNextAvailableBreakInNpcSpawn = mElapasedTime + 1.0f;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every pending message whose condition holds is shown in this call and then removed, so each
    /// message appears once. Entries whose condition fails stay in the list and are checked again
    /// next frame.
    /// </summary>
    private void UpdateSpawnMessage()
    {
        if (GBattleZoneHelper.SentResultPacket)
        {
            return;
        }

        for (int idx = 0; idx < mSpawnMessageList.Count; ++idx)
        {
            KeyValuePair<string, SpawnMessageData> data = mSpawnMessageList[idx];
            SpawnMessageData spawnMessageData = data.Value;
            bool bShow = false;
            switch (spawnMessageData.Condition)
            {
                case SpawnMessageCondition.TIME: // 경과 시간이 넘어서면
                    {
                        if (mElapasedTime > spawnMessageData.Value)
                        {
                            bShow = true;
                        }
                    }
                    break;

                case SpawnMessageCondition.FLAG: // 특정 flag id가 소환되면
                    {
                        if (mSpawnedFlagList.Contains(spawnMessageData.Value))
                        {
                            bShow = true;
                        }
                    }
                    break;

                case SpawnMessageCondition.KILL: // 특정 flag id를 가진 몬스터 그룹이 특정 숫자 죽으면
                    {
                        M2Int flagId = spawnMessageData.Value;
                        // An unknown flag id logs an error and skips this entry. The entry is not
                        // removed, so the error repeats every frame.
                        if (mFlagDeathList.ContainsKey(flagId) == false)
                        {
                            Debug.LogErrorFormat("{0}번 flag를 가진 개체가 존재하지 않습니다.", flagId);
                            continue;
                        }

                        // Fires once the group's death count reaches its total. For example, a
                        // flag group counted as 3 shows its message when the third member dies.
                        if (mFlagDeathList[flagId] >= mFlagCountList[flagId])
                        {
                            bShow = true;
                        }
                    }
                    break;
            }

            if (bShow)
            {
                // The message text is filled with mEnemyPcName, whatever the condition kind.
                SystemMessageData sysMsg = new SystemMessageData(M2Util.OutputStringFormat(spawnMessageData.StringNameId, StringType.NORMAL, mEnemyPcName), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
                NotifyMgr.Instance.AddNotifyData(sysMsg);

                // After RemoveAt, the next entry moves into idx. The --idx below makes the loop
                // check that entry next, rather than skipping it.
                mSpawnMessageList.RemoveAt(idx);
                // The list key names a UI sound, which plays only if StringExt.IsNullOrEmtpyOrZero
                // rejects the key.
                if (StringExt.IsNullOrEmtpyOrZero(data.Key) == false)
                {
                    SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, data.Key);
                }
                // Example: with three messages where the one at index 0 fires, idx goes to -1 and
                // the loop increment brings it back to 0, which now holds the former second
                // message.
                --idx;
            }
        }
    }
    #endregion

    /// <summary>
    /// Only disabling acts at once: every active enemy and friend stops moving. Enabling only
    /// stores the flag.
    /// </summary>
    public void SetEnableAI(bool enable)
    {
        mEnableAI = enable;
        if (!enable)
        {
            List<M2CombatCharacterBase> enemyList = ActiveCharacterList[(int)SceneLayer.Enemy];
            for (int i = 0; i < enemyList.Count; ++i)
            {
                enemyList[i].StopMove(true);
            }
            List<M2CombatCharacterBase> friendList = ActiveCharacterList[(int)SceneLayer.Friend];
            for (int i = 0; i < friendList.Count; ++i)
            {
                friendList[i].StopMove(true);
            }
        }
    }

    /// <summary>
    /// Does a linear search of the enemy layer first and then the friend layer, returning the first
    /// character whose ObjectKey equals key. Returns null if none matches.
    /// </summary>
    public M2CombatCharacterBase GetCharacterData(StageObjectKey key)
    {
        List<M2CombatCharacterBase> enemyList = ActiveCharacterList[(int)SceneLayer.Enemy];
        for(int i = 0; i < enemyList.Count; ++i)
        {
            if (enemyList[i].ObjectKey == key)
            {
                return enemyList[i];
            }
        }
        List<M2CombatCharacterBase> friendList = ActiveCharacterList[(int)SceneLayer.Friend];
        for (int i = 0; i < friendList.Count; ++i)
        {
            if (friendList[i].ObjectKey == key)
            {
                return friendList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up each layer with TryGetValue, so a missing layer or a null ActiveCharacterList is
    /// skipped instead of throwing. With withClearTask set, each character's task queue is also
    /// emptied after its effects stop.
    /// </summary>
    public void StopAllSkillFx(bool withClearTask = false)
    {
        if (ActiveCharacterList == null)
        {
            return;
        }

        List<M2CombatCharacterBase> list = null;

        if (ActiveCharacterList.TryGetValue((int)SceneLayer.Enemy, out list))
        {
            for (int idx = 0; idx < list.Count; ++idx)
            {
                list[idx].StopAllSkillFxs(true);
                if (withClearTask)
                {
                    list[idx].TaskSystem.ClearAllTask();
                }
            }
        }

        if (ActiveCharacterList.TryGetValue((int)SceneLayer.Friend, out list))
        {
            for (int idx = 0; idx < list.Count; ++idx)
            {
                list[idx].StopAllSkillFxs(true);
                if (withClearTask)
                {
                    list[idx].TaskSystem.ClearAllTask();
                }
            }
        }
    }

    /// <summary>
    /// Goes over mBattleCharacterList, not ActiveCharacterList, so it reaches whatever that list
    /// holds whether or not the character is active.
    /// </summary>
    public void RemoveAllAffectSkill()
    {
        if (mBattleCharacterList == null)
        {
            return;
        }

        for (int idx = 0; idx < mBattleCharacterList.Count; ++idx)
        {
            M2CombatCharacterBase character = mBattleCharacterList[idx];
            character.RemoveAllAffectSkills();
        }
    }

    /// <summary>
    /// The story dialog is shown only outside tutorial mode and town battles, and only if the stage
    /// is not yet cleared or PageStoryDialog.IgnoreCleared is set. When it is shown, the UI is
    /// hidden and the start effect, UI reveal and wing detach wait for the dialog's callback.
    /// Otherwise they run at once below, so exactly one of the two paths starts the effect.
    /// </summary>
    public void StartStageInit()
    {
        var showStoryDialog = false;

        if (!IsTutorialMode)
        {
            if (false == WorldMgr.Instance.IsTownBattle)
            {
                Stage_Data stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
                // stageData comes from the party's current stage id, and its ID is cast to int for
                // the clear check.
                showStoryDialog = (PageStoryDialog.IgnoreCleared || !GStageHelper.IsClearStage((int)stageData.ID));

                if (showStoryDialog)
                {
                    if(BattleUI != null)
                    {
                        BattleUI.HideUI();
                    }

                    GBattleZoneHelper.ShowStoryDialog(stageData, stageData.STAGEDIALOG_START, () =>
                        {
                            if(BattleUI != null)
                            {
                                StartCoroutine(BattleUI.Co_StartFx());
                                BattleUI.ShowUI();
                            }
                            DetachPlayerWingPart();
                        });
                }
            }
            // Runs for every non-tutorial stage, town battles included. When a dialog is shown,
            // this runs before the dialog closes.
            StageActionController.SyncStageStart();

        }
        if (!showStoryDialog)
        {
            if (BattleUI != null)
            {
                StartCoroutine(BattleUI.Co_StartFx());
            }
            DetachPlayerWingPart();
        }

        // The town battle setup runs after the start effect or dialog has been arranged. It
        // refreshes building HP and powerup stone counts and then the camera notice.
        if (WorldMgr.Instance.IsTownBattle)
        {
            if (BattleUI != null)
            {
                BattleUI.InitTownBattleUI();
            }

            if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.TUTORIAL)
            { // 마을 튜토리얼의 경우  NPC 위치를 넘겨준다.
                GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
            }
            UpdateTownBuildingHP();
            UpdateTownBattlePowerupStoneCount();
            BattleUI.ChangeCamNotify();
        }
    }

    private void ShowBattleUI()
    {
        if (BattleUI != null)
        {
            BattleUI.ShowUI();
        }
    }

    /// <summary>
    /// Does something only while the player's wing part is visible. It hides the wing and plays a
    /// wing-off effect on the player's transform, picking the effect by whether the player's
    /// faction is FRIEND.
    /// </summary>
    private void DetachPlayerWingPart()
    {
        if (WorldMgr.Instance.PlayerInstance.PartsSystem.IsVisibleParts(PartsNameDef.PARTS_WING))
        {
            WorldMgr.Instance.PlayerInstance.PartsSystem.SetWingVisible(false, 0.2f, false);
            if (Player.Instance.Faction == Faction.FRIEND)
            {
                Fx.CreateAndPlay("ETC_FX@Wing_OFF2", M2.Player.Instance.Tm, FxUsage.StageEtc);
            }
            else
            {
                Fx.CreateAndPlay("ETC_FX@Wing_OFF3", M2.Player.Instance.Tm, FxUsage.StageEtc);
            }
        }
    }

    /// <summary>
    /// Returns false at the first goal effect that has not played. An empty list returns true.
    /// </summary>
    public bool IsAllShowGoalEffect()
    {
        for (int idx = 0; idx < mGoalEffectPlayedList.Count; ++idx)
        {
            if (false == mGoalEffectPlayedList[idx])
            {
                return false;
            }
        }
        return true;
    }

    #region Spawn
    /// <summary>
    /// The object is activated before it is moved, then plays its spawn animation and is tracked in
    /// ActiveEnvironmentList. A default target leaves its current position and rotation as they
    /// are.
    /// </summary>
    public void SpawnEnvironment(M2Environment envObj, Transform target)
    {
        envObj.gameObject.SetActive(true);

        if (target != default(Transform))
        {
            envObj.Tm.position = target.position;
            envObj.Tm.rotation = target.rotation;
        }

        envObj.PlaySpawnAnimation();

        ActiveEnvironmentList.Add(envObj);
    }

    /// <summary>
    /// Activates the gathering point, sets up its effect and tracks it in ActiveGatheringList.
    /// </summary>
    public void SpawnGathering(M2Gathering gathering)
    {
        gathering.gameObject.SetActive(true);
        gathering.SetGatheringFX();

        ActiveGatheringList.Add(gathering);
    }

    /// <summary>
    /// Activates a prepared character, sets its AI state by type, plays its spawn presentation and
    /// adds it to the active list for its layer. A null instance is ignored. When resurrectHp is
    /// positive and the character is dead, it is revived with that HP first.
    /// </summary>
    public void SpawnCharacter(M2CombatCharacterBase instance, bool enableSpawnFx = false, int resurrectHp = 0)
    {
        if (instance == default(M2CombatCharacterBase))
        {
            return;
        }


        // A break-in NPC joining a BREAKING stage opens the combat message page. The abyssal story
        // dialog file is passed only the first time on this controller, since
        // mIsShowAbyssalInEnemyStoryDialog stays true after that.
        if (Player.Instance.CurrentStageType == StageType.BREAKING && instance.ObjectKey.Kind == StageObjectKind.BREAK_IN_NPC)
        {
            M2Client.StagePcData pcData = null;
            if (GBattleZoneHelper.BreakInEnemyList != null)
            {
                // The break-in PC whose stage object id matches the instance is wrapped for the
                // page. If BreakInEnemyList is null, pcData stays null.
                BreakInPcData breakInPcData = GBattleZoneHelper.BreakInEnemyList.Find((BreakInPcData x) => { return x.SimpleBattleObjInfo.StageObjectKey.Id == instance.ObjectKey.Id; });
                pcData = new M2Client.StagePcData(breakInPcData);
            }

            // The id is recorded only once, however many times the NPC spawns.
            if (!BreakInEnemyIdList.Contains(instance.ObjectKey.Id))
            {
                BreakInEnemyIdList.Add(instance.ObjectKey.Id);
            }

            string abyssalStoryDialogFilename = string.Empty;
            if (!mIsShowAbyssalInEnemyStoryDialog)
            {
                mIsShowAbyssalInEnemyStoryDialog = true;
                abyssalStoryDialogFilename = M2SharedConfig.Instance.BreakInEnemyStoryDialogFileName;
            }

            PageBattleZoneCombatMessage.PageData pageData = new PageBattleZoneCombatMessage.PageData(BreakInType.ENEMY_JOIN, instance.ObjectName, 1, abyssalStoryDialogFilename, pcData);

            M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_CombatMessage, pageData);
        }

        if (resurrectHp > 0 && instance.IsDead)
        {
            StageActionController.AddActionResurrectSkill(instance);
            GPvpBattleHelper.ResurrectCharacter(instance, resurrectHp);
        }

        instance.gameObject.SetActive(true);
        instance.Stop();

        // A remote player is put under MANUAL control. The local player's AI state is left alone.
        // Every other type goes to IDLE and plays its spawn presentation: PlaySpawnFx first, and
        // if that returns false, a spawn animation for monsters with an appearance, otherwise an
        // alpha fade-in.
        if (instance.Type == M2ObjectType.RemotePlayer)
        {
            instance.AISystem.ChangeState(CharacterAIState.MANUAL);
        }
        else if (instance.Type != M2ObjectType.Local)
        {
            instance.AISystem.ChangeState(CharacterAIState.IDLE);
            if (false == instance.PlaySpawnFx())
            {
                if (instance.Type == M2ObjectType.Monster && instance.IsMonsterAppearance == true)
                {
                    instance.PlaySpawnAnimation();
                }
                else
                {
                    instance.PlaySpawnAlphaBlend();
                }
            }
        }

        ActiveCharacterList[instance.IntLayer].Add(instance);
        instance.SkillSystem.InitSkillCooltime();

        // Visibility is recalculated before the check, so the pop effect plays only when
        // enableSpawnFx is set and the character is visible by distance.
        instance.UpdateVisible();
        if (instance.VisibilityByDistance)
        {
            if (enableSpawnFx)
            {
                Fx.CreateAndPlay("ETC_FX@SpawnPOP", instance.Tm.position, FxUsage.StageEtc);
            }
        }
    }

    /// <summary>
    /// Builds one GameObject per AREA spawn point. A point with WarpTargetIndex above 0 becomes an
    /// M2Warp, which is also registered in WarpDic by SlotIndex. Any other point becomes a plain
    /// M2Area. Both kinds go into mAreaList with their navmesh area index.
    /// </summary>
    public void SpawnAreas()
    {
        List<SpawnPointData> list = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.AREA);
        for (int i = 0; i < list.Count; ++i)
        {
            SpawnPointData data = list[i];
            if (data.WarpTargetIndex > 0)
            {
                GameObject obj = new GameObject("Area" + data.SlotIndex);

                M2Warp warp = obj.AddComponent<M2Warp>();
                warp.InitWarp(SpawnDataUtil.GetPosition(data), data.SlotIndex, data.WarpTargetIndex, data.ActivateFlag, data.BoundSize, data.ResourceName);
                mAreaList.Add(warp);
                warp.SetNavMeshAreaIndex(data.NavMeshArea);
                WarpDic.Add(data.SlotIndex, warp);
                // A warp is active right away only when its ActivateFlag is 0.
                warp.SetWarpActivate(data.ActivateFlag == 0);
                ResourceMgr.Instance.PreloadEffect("ETC_FX@PC_F_COM_WARP_ok");
            }
            else
            {
                GameObject obj = new GameObject("Area" + data.SlotIndex);
                M2Area area = obj.AddComponent<M2Area>();
                area.InitArea(SpawnDataUtil.GetPosition(data), data.SlotIndex, data.BoundSize, data.ResourceName);
                mAreaList.Add(area);
                area.SetNavMeshAreaIndex(data.NavMeshArea);
            }
        }
    }

    /// <summary>
    /// Points marked SHOW_BY_CONDITION or HIDE_BY_CONDITION are built only when they have event
    /// data for this eventType. Points with ConditionOption NONE pass the filter for any eventType,
    /// so each call builds them again.
    /// </summary>
    private void SpawnWalls(SpawnEventType eventType)
    {
        List<SpawnPointData> list = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.WALL);
        for (int i = 0; i < list.Count; ++i)
        {
            SpawnPointData data = list[i];
            SpawnEventData eventData = SpawnDataUtil.GetSpawnEventData(list[i], eventType);
            if (data.ConditionOption != SpawnPointConditionOption.NONE && eventData == null)
            {
                continue;
            }

            GameObject newWall = new GameObject("Wall");
            newWall.transform.position = SpawnDataUtil.GetPosition(data);
            newWall.transform.rotation = SpawnDataUtil.GetDirection(data);
            mTempObjectList.Add(newWall);

            // The obstacle carves the navmesh even while moving, with no move threshold and no
            // stationary delay, so the carve follows the wall at once. Its size is the spawn
            // point's scale.
            NavMeshObstacle obstacle = newWall.AddComponent<NavMeshObstacle>();
            obstacle.size = SpawnDataUtil.GetScale(data);
            obstacle.carveOnlyStationary = false;
            obstacle.carvingMoveThreshold = 0.0f;
            obstacle.carvingTimeToStationary = 0;
            obstacle.carving = true;

            // The optional visual resource is parented to the wall at zero local offset and unit
            // scale, and recorded in mSpawnedObjectList.
            if (string.IsNullOrEmpty(data.ResourceName) == false)
            {
                GameObject resourceInstance = ResourceMgr.Instance.SpawnObject(data.ResourceName, -1, false);
                if (resourceInstance != default(GameObject))
                {
                    mSpawnedObjectList.Add(resourceInstance);
                    resourceInstance.transform.parent = newWall.transform;
                    resourceInstance.transform.localPosition = Vector3.zero;
                    resourceInstance.transform.localScale = Vector3.one;

                    Quaternion quaternion = Quaternion.identity;
                    float decalSize = 0f;

                    FxDecal fxDecal = resourceInstance.GetComponent<FxDecal>();
                    if (fxDecal != default(FxDecal))
                    {                       
                        // A decal lies along the longer horizontal side. For example, ScaleX 4 and
                        // ScaleZ 1 rotate it 90 degrees about Y with size 4. If the two scales are
                        // equal, neither branch runs, so the rotation stays identity and the size
                        // 0.
                        if (data.ScaleX > data.ScaleZ)
                        {
                            quaternion = Quaternion.Euler(0f, 90f, 0f);
                            decalSize = data.ScaleX;
                        }
                        else if (data.ScaleZ > data.ScaleX)
                        {
                            quaternion = Quaternion.identity;
                            decalSize = data.ScaleZ;
                        }
                        resourceInstance.transform.localRotation = quaternion;

                        fxDecal.Size = decalSize;                                                
                    }

                    EffectHelper.InitXffect(resourceInstance, false);
                }
            }

            // SHOW_BY_CONDITION walls start inactive and appear when the tag fires.
            // HIDE_BY_CONDITION walls start active and vanish when it fires. Each lambda captures
            // its own newWall, because the variable is declared inside the loop.
            if (data.ConditionOption == SpawnPointConditionOption.SHOW_BY_CONDITION) ///< 조건에 따라서 나타남
            {
                newWall.SetActive(false);

                AddSpawnTag(eventData, () =>
                {
                    newWall.SetActive(true);

                }, SpawnTagType.SPAWNTAG_Default);
            }
            else if (data.ConditionOption == SpawnPointConditionOption.HIDE_BY_CONDITION)    ///< 조건에 따라서 사라짐
            {
                AddSpawnTag(eventData, () =>
                {
                    newWall.SetActive(false);

                }, SpawnTagType.SPAWNTAG_Default);
            }
        }
    }

    /// <summary>
    /// Uses the same condition filter as SpawnWalls and also skips points with no resource. It
    /// builds a root at the point's position and rotation, with one or more copies of the resource
    /// laid in a row along the longer horizontal side.
    /// </summary>
    private void SpawnObjects(SpawnEventType eventType)
    {
        List<SpawnPointData> list = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.OBJECTS);
        for (int i = 0; i < list.Count; ++i)
        {
            SpawnPointData data = list[i];
            SpawnEventData eventData = SpawnDataUtil.GetSpawnEventData(list[i], eventType);
            if (data.ConditionOption != SpawnPointConditionOption.NONE && eventData == null)
            {
                continue;
            }
            if (string.IsNullOrEmpty(data.ResourceName) == true)
            {
                continue;
            }

            GameObject objectRoot = new GameObject("Objects");
            objectRoot.transform.position = SpawnDataUtil.GetPosition(data);
            objectRoot.transform.rotation = SpawnDataUtil.GetDirection(data);
            mTempObjectList.Add(objectRoot);

            // The copy count is floor(longer scale / ResourceInterval), but at least 1. For
            // example, ScaleX 10 with interval 3 gives 3 copies. An interval of 0 or less keeps a
            // single copy, and equal scales use ScaleZ.
            int objCount = 1;
            if (data.ResourceInterval > 0.0f)
            {
                if (data.ScaleX > data.ScaleZ)
                {
                    objCount = Mathf.Max(1, Mathf.FloorToInt(data.ScaleX / data.ResourceInterval));
                }
                else
                {
                    objCount = Mathf.Max(1, Mathf.FloorToInt(data.ScaleZ / data.ResourceInterval));
                }
            }

            // The copies are centred on the root: the first sits half the count (whole copies) of
            // intervals back. Three copies at interval 3 sit at -3, 0 and 3. For an even count the
            // offset is shifted by half an interval: four copies at interval 2 start at -3.
            float startPos = -(objCount / 2) * data.ResourceInterval;
            if (objCount % 2 == 0)
            {
                startPos += data.ResourceInterval * 0.5f;
            }

            for (int idx = 0; idx < objCount; ++idx)
            {
                GameObject resourceInstance = ResourceMgr.Instance.SpawnObject(data.ResourceName, -1, false);
                if (resourceInstance != default(GameObject))
                {
                    mSpawnedObjectList.Add(resourceInstance);
                    resourceInstance.transform.parent = objectRoot.transform;
                    resourceInstance.transform.localScale = Vector3.one;
                    resourceInstance.transform.localRotation = Quaternion.identity;
                    
                    // Copies are spaced along local X when ScaleX is larger and along local Z
                    // otherwise, the same axis the count was taken from.
                    if (data.ScaleX > data.ScaleZ)
                    {
                        resourceInstance.transform.localPosition = new Vector3(startPos + idx * data.ResourceInterval, 0, 0);
                    }
                    else
                    {
                        resourceInstance.transform.localPosition = new Vector3(0, 0, startPos + idx * data.ResourceInterval);
                    }
                }
            }

            // Shown or hidden by spawn tag in the same way as walls. Deactivating the root affects
            // every copy under it.
            if (data.ConditionOption == SpawnPointConditionOption.SHOW_BY_CONDITION) ///< 조건에 따라서 나타남
            {
                objectRoot.SetActive(false);

                AddSpawnTag(eventData, () =>
                {
                    objectRoot.SetActive(true);

                }, SpawnTagType.SPAWNTAG_Default);
            }
            else if (data.ConditionOption == SpawnPointConditionOption.HIDE_BY_CONDITION)    ///< 조건에 따라서 사라짐
            {
                AddSpawnTag(eventData, () =>
                {
                    objectRoot.SetActive(false);

                }, SpawnTagType.SPAWNTAG_Default);
            }
        }
    }


    /// <summary>
    /// Skipped in the Town type. Otherwise one random EXIT spawn point, if any exists, is handed to
    /// WorldMgr to place the exit.
    /// </summary>
    private void SpawnExit()
    {
        if (WorldMgr.Instance.CurrentTownType == TownType.Town)
        {
            return;
        }

        SpawnPointData spawnData = SpawnDataUtil.GetRandomSpawnPointOfKind(mSpawnData, SpawnPointKind.EXIT);
        if (spawnData != null)
        {
            WorldMgr.Instance.SpawnExit(SpawnDataUtil.GetPosition(spawnData));
        }
    }

    /// <summary>
    /// Fills mPathPointList with each PATHPOINT position, with BoundSize stored in w, and fills
    /// mPathPointNavAreaList with the matching navmesh areas at the same indices. A random EXIT
    /// point is then appended to the position list only, so the final entry has no nav-area
    /// counterpart.
    /// </summary>
    private void LoadPathPointList()
    {
        List<SpawnPointData> pathPointList = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.PATHPOINT);

        for (int idx = 0; idx < pathPointList.Count; ++idx)
        {
            Vector4 pos = SpawnDataUtil.GetPosition(pathPointList[idx]);
            pos.w = pathPointList[idx].BoundSize;
            mPathPointList.Add(pos);
            mPathPointNavAreaList.Add(pathPointList[idx].NavMeshArea);
        }

        {
            // This is a separate random pick from the one in SpawnExit.
            SpawnPointData spawnData = SpawnDataUtil.GetRandomSpawnPointOfKind(mSpawnData, SpawnPointKind.EXIT);
            if (spawnData != null)
            {
                Vector4 pos = SpawnDataUtil.GetPosition(spawnData);

                mPathPointList.Add(pos);
            }
        }
    }

    /// <summary>
    /// Returns the list field itself, so callers see and share later changes to it.
    /// </summary>
    public List<Vector4> GetPathPointList()
    {
        return mPathPointList;
    }

    /// <summary>
    /// Stores the manual destination and empties the local player's task queue. GetManualPathPoint
    /// returns null until this has been called.
    /// </summary>
    public void SetManualPathPoint(Vector3 position)
    {
        mManualPathPoint = position;

        M2.Player.Instance.TaskSystem.ClearAllTask();
    }

    public Vector3? GetManualPathPoint()
    {
        return mManualPathPoint;
    }

    /// <summary>
    /// Keys of kind LOCAL or BREAK_IN_NPC are converted with GetObjectKeyByKindAndId before the
    /// lookup. Keys of any other kind are looked up exactly as given.
    /// </summary>
    public bool IsGoalObject(StageObjectKey key)
    {
        if (key.Kind == StageObjectKind.LOCAL || key.Kind == StageObjectKind.BREAK_IN_NPC)
        {
            return mGoalClientIdList.Contains(M2Object.GetObjectKeyByKindAndId(key));
        }
        return mGoalClientIdList.Contains(key);
    }

    public bool HasGoalObject()
    {
        return (mGoalClientIdList.Count > 0) ? true : false;
    }

    /// <summary>
    /// Also returns true when no goal objects remain, not only when one is left.
    /// </summary>
    public bool IsLastGoalObject()
    {
        return (mGoalClientIdList.Count <= 1) ? true : false;
    }

    /// <summary>
    /// Returns null when groupId has no entry, because TryGetValue leaves the out value at its
    /// default.
    /// </summary>
    public List<M2CombatCharacterBase> GetCharacterListByGroupId(M2Int groupId)
    {
        List<M2CombatCharacterBase> list = null;
        mCharacterListByGroupId.TryGetValue(groupId, out list);
        return list;
    }

    /// <summary>
    /// Switches every changeable PC of the player between IDLE (auto) and MANUAL. Characters under
    /// CONTROL_CONFUSION are skipped and keep their current state.
    /// </summary>
    public void SetAutoPlay(bool auto)
    {
        List<M2CombatCharacterBase> pcList = PcClassChangeManager.GetMyPcChangeableList();
        for (int idx = 0; idx < pcList.Count; ++idx)
        {
            M2CombatCharacterBase character = pcList[idx];
            if (character.IsCced(CcType.CONTROL_CONFUSION))
            {
                continue;
            }

            if (auto)
            {
                character.AISystem.ChangeState(CharacterAIState.IDLE);
            }
            else
            {
                character.AISystem.ChangeState(CharacterAIState.MANUAL);
            }
        }
    }

    public void SetEnableAssembleCommand(bool enable)
    {
        EnableAssembleCommand = enable;
    }

    /// <summary>
    /// Creates every PC class the player can switch between. The first becomes the active player
    /// and the rest start inactive. Each one is registered with PcClassChangeManager and the damage
    /// meter. Tutorial mode builds them from the tutorial character table; other modes build them
    /// from PcClassResultDataList. Landing skill effects are set up last, on whichever instance is
    /// then the player.
    /// </summary>
    private void PreSpawnPcClass()
    {
        if (IsTutorialMode)
        {
            List<string> nameList = GBattleZoneHelper.TutorialPcClassNameList;

            for (int idx = 0; idx < nameList.Count; ++idx)
            {
                Tutorial_Character_Data tutorialCharData = M2TableDB.Tutorial_Character.GetDataByNAME(nameList[idx]);
                PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByCLASS(tutorialCharData.PC_CLASS);

                M2Player player = WorldMgr.Instance.SpawnTutorialPlayer(tutorialCharData, (int)pcClassData.ID);
                if (idx == 0)
                {
                    WorldMgr.Instance.SetPlayerInstance(player, true);
                }
                else
                {
                    player.gameObject.SetActive(false);
                }
                player.TableId = tutorialCharData.ID;

                // Tutorial characters get a PC object key made from the player's PcDbId and the
                // class id.
                player.SetObjectKey(StageObjectKind.PC, Player.Instance.PcDbId, (int)pcClassData.ID);
                player.AISystem.SetPcData(pcClassData);

                PcClassChangeManager.AddCharacter(player);

                GBattleZoneHelper.InitDamageMeter(player);
            }
        }
        else
        {
            bool playerSet = true;

            // A town battle with no class results falls back to the deck's main PC class, so at
            // least one class is attempted.
            if (WorldMgr.Instance.IsTownBattle && GBattleZoneHelper.PcClassResultDataList.Count == 0)
            {
                GBattleZoneHelper.PcClassResultDataList.Add(Player.Instance.GetDeckMainPcClassId());
            }

            for (int idx = 0; idx < GBattleZoneHelper.PcClassResultDataList.Count; ++idx)
            {
                int pcClassId = GBattleZoneHelper.PcClassResultDataList[idx];

                M2Player player = WorldMgr.Instance.SpawnPlayer(pcClassId);
                if (player == default(M2Player))
                {
                    Debug.LogError("Spawn Player Fail.");
                    continue;
                }

                // playerSet goes to whichever spawn succeeds first. For example, with classes a, b
                // and c where a fails to spawn, b becomes the player and c starts hidden.
                if (playerSet)
                {
                    WorldMgr.Instance.SetPlayerInstance(player, true);
                    playerSet = false;
                }
                else
                {
                    player.gameObject.SetActive(false);
                }

                player.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);

                player.AnimSystem.InitHarvestAnim(GatheringMotionList);

                PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(pcClassId);
                player.AISystem.SetPcData(pcClassData);

                PcClassChangeManager.AddCharacter(player);

                GBattleZoneHelper.InitDamageMeter(player);
            }
        }

        WorldMgr.Instance.PlayerInstance.InitLandingSkillFx();
    }

    /// <summary>
    /// Swaps in the new class at the old one's position and facing. The new one takes the old one's
    /// AI state, while the old one is hidden and set to MANUAL. The swap happens in the active list
    /// of prev's layer.
    /// </summary>
    public void ChangePcClass(M2CombatCharacterBase prev, M2CombatCharacterBase next)
    {
        // A dead prev is deactivated through StageActionController before its tasks and movement
        // are cleared.
        if (prev.IsDead)
        {
            StageActionController.OnDeactiveObject(prev);
        }

        prev.TaskSystem.ClearAllTask();
        prev.Stop();
        prev.DeactivateTrail();

        Vector3 prevPos = prev.Tm.position;

        prev.IsHidden = true;
        next.IsHidden = false;
        next.gameObject.SetActive(true);

        WorldMgr.PlaceOnGround(next.gameObject, prevPos, 1f, true);
        next.Tm.forward = prev.Tm.forward;

        next.Stop();
        next.SkillSystem.Invalidate();

        // next copies prev's state before prev is set to MANUAL. Doing these the other way round
        // would hand MANUAL to next.
        next.AISystem.ChangeState(prev.AISystem.GetCurrentState());
        prev.AISystem.ChangeState(CharacterAIState.MANUAL);

        ActiveCharacterList[prev.IntLayer].Remove(prev);
        ActiveCharacterList[prev.IntLayer].Add(next);
        next.OnChangeClass(prev);

        Fx.CreateAndPlay("ETC_FX@JobChange01", prevPos, FxUsage.StageEtc);

        // The world's player instance changes only when the replaced character was the local
        // player.
        if (prev.Type == M2ObjectType.Local)
        {
            WorldMgr.Instance.SetPlayerInstance(next as M2Player, false);
        }
    }

    /// <summary>
    /// Returns false if the character is already active or dead. Otherwise it activates the
    /// character and starts its summon coroutine.
    /// </summary>
    public bool SummonCharacter(SummonData data)
    {
        M2CombatCharacterBase character = data.Character;
        if (character.gameObject.activeSelf)
        {
            return false;
        }
        else if (character.IsDead)
        {
            return false;
        }

        if (WorldMgr.Instance.IsTownBattle && character.Type == M2ObjectType.BreakInNpc)
        {
            SystemMessageData sysMsg = new SystemMessageData(StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.SPAWN_BREAK_IN_NPC, character.ObjectName)), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(sysMsg);
        }

        character.AnimSystem.ResetLastAnimState();
        character.gameObject.SetActive(true);

        IEnumerator v;
        // If this SummonData already has a running coroutine, that coroutine is stopped and the
        // character is removed from the active list. Co_SummonChar adds it again, so this avoids a
        // second entry in the list.
        if (mSummonCoroutineDic.TryGetValue(data, out v))
        {
            StopCoroutine(v);
            ActiveCharacterList[data.Character.IntLayer].Remove(data.Character);
        }

        v = Co_SummonChar(data);
        StartCoroutine(v);
        mSummonCoroutineDic[data] = v;

        return true;
    }

    /// <summary>
    /// Places the summon, adds it to its layer's active list and puts it in SPAWN. It then counts
    /// down the summon duration frame by frame and despawns it when the time runs out or the summon
    /// is ended earlier.
    /// </summary>
    private IEnumerator Co_SummonChar(SummonData data)
    {
        SummonManager.OnSpawnCharacter(data.Character);

        // #33170 이슈로 인해, 던전 파티 플레이에서는 소환 시 위치 이동 로직을 없앰
        if (GBattleZoneHelper.IsAsyncDeckBattleContents() == false)
        {
            if (data.RemoteSummon)
            {
                data.TryRemoteSummon();
            }
            else
            {
                Vector3 followerPosition = Vector3.zero;
                // The follower position starts at the spot SummonManager picks for this summon.
                SummonManager.GetFollowerPosition(data.Character, out followerPosition);

                Vector3 leaderPosition = Vector3.zero;
                SummonManager.GetLeaderPosition(data.Character, out leaderPosition);
                {
                    NavMeshPath path = new NavMeshPath();
                    // If a path from the leader to the follower spot is found, the summon is
                    // placed at the path's last corner. That corner is where the navmesh path from
                    // the leader actually ends.
                    if (NavMesh.CalculatePath(leaderPosition, followerPosition, -1, path))
                    {
                        Vector3 endPoint = path.corners[path.corners.Length - 1];
                        followerPosition = endPoint;
                    }
                }

                Quaternion leaderRotation = Quaternion.identity;
                SummonManager.GetLeaderRotation(data.Character, out leaderRotation);

                WorldMgr.PlaceOnGround(data.Character.gameObject, followerPosition, leaderRotation, 1f, true);
            }
        }

        ActiveCharacterList[data.Character.IntLayer].Add(data.Character);

        data.Character.AISystem.ChangeState(CharacterAIState.SPAWN);

        // Pets register a spawn-pet action. A friendly summon whose harvest bonus is at least the
        // player's takes over the player's current gathering target: the player's tasks are
        // cleared and the summon gets the harvest task.
        if (data.SummonKind == SummonKind.PET)
        {
            StageActionController.AddActionSpawnPet(data.LeaderCharacter, data.Character, true);
        }
        else if (data.Character.Layer == SceneLayer.Friend)
        {
            M2Player player = M2.Player.Instance;
            M2Gathering gathering = TaskHelper.GetGatheringTarget(player);
            if (gathering != null && gathering.GetHarvestBonusStat(data.Character) >= gathering.GetHarvestBonusStat(player))
            {
                player.TaskSystem.ClearAllTask();
                TaskHelper.AddHarvestTask(data.Character, gathering);
            }
        }

        // The duration drops by GamePlayDeltaTime each frame and is clamped at 0. For example, 1.0
        // seconds at 0.016 per frame lasts 63 frames. A duration of 0 or less skips the loop and
        // despawns at once.
        while (data.SummonDuration > 0.0f)
        {
            data.SummonDuration = Mathf.Max(0.0f, data.SummonDuration - GamePlayDeltaTime);
            yield return null;

            // 보통 다른 위치로 이동할 때, 소환수를 모두 다시 spawn 시키므로 ChangeState(CharacterAIState.SPAWN); 로 처리될 수 있음
            if (data.Character.AISystem.GetCurrentState() == (int)CharacterAIState.DESPAWN)
            {
                break; ///< 누군가가 강제로 Despawn 시갰다면
            }

            // Outside multiplayer content, a summon with no leader is despawned when the local
            // player dies.
            if (GBattleZoneHelper.IsMultiPlayContents() == false && data.LeaderCharacter == default(M2CombatCharacterBase) && M2.Player.Instance.IsDead)
            {
                data.Character.AISystem.ChangeState(CharacterAIState.DESPAWN);
                break; ///< 소환자가 죽었다면
            }

            if(data.Character.IsDead)
            {
                data.Character.AISystem.ChangeState(CharacterAIState.DESPAWN);
                break; ///< 소환수가 죽었다면
            }
        }

        //통합라운지 AI 일시정지 등으로 후처리 오류 방지
        while (data.Character.AISystem.GetCurrentState() == (int)CharacterAIState.NONE)
        {
            yield return null;
        }

        // Every exit from the loops reaches this call.
        DespawnSummonCharacter(data);
    }

    /// <summary>
    /// Sets the character to DESPAWN, notifies SummonManager and removes it from its layer's active
    /// list. The character's own DespawnCharacter runs only when immediately is true.
    /// </summary>
    public void DespawnSummonCharacter(SummonData data, bool immediately = false)
    {
        data.Character.AISystem.ChangeState(CharacterAIState.DESPAWN);
        SummonManager.OnDespawnCharacter(data.Character);

        ActiveCharacterList[data.Character.IntLayer].Remove(data.Character);
        if (immediately)
        {
            data.Character.DespawnCharacter();
        }
    }

    /// <summary>
    /// Deactivates the GameObject of every active enemy and every active friend except the local
    /// player. The lists themselves are not cleared.
    /// </summary>
    public void InActiveCharacterList()
    {
        List<M2CombatCharacterBase> enemyList = GetActiveEnemyList();
        for (int idx = 0; idx < enemyList.Count; ++idx)
        {
            enemyList[idx].gameObject.SetActive(false);
        }

        List<M2CombatCharacterBase> friendCharacterList = GetActiveFriendList();
        for (int idx = 0; idx < friendCharacterList.Count; ++idx)
        {
            if (friendCharacterList[idx].Type == M2ObjectType.Local)
            {
                continue;
            }

            friendCharacterList[idx].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Acts only on the first active boss found. The finish camera is started on it before it is
    /// force-killed.
    /// </summary>
    public void ForceBossKill()
    {
        List<M2CombatCharacterBase> enemyList = GetActiveEnemyList();
        for (int idx = 0; idx < enemyList.Count; ++idx)
        {
            M2CombatCharacterBase character = enemyList[idx];
            if (character.IsBoss)
            {
                StartFinishCamera(character);

                character.ForceKill();

                return;
            }
        }
    }

    /// <summary>
    /// Records the character's key without checking its layer, unlike AddDeathEnemyList. A key
    /// already in the list is not added again.
    /// </summary>
    public void AddForceDeathEnemyList(M2CombatCharacterBase character, bool bPreGame=true)
    {
        if (false == mDeathEnemyList.Contains(character.ObjectKey))
        {
            mDeathEnemyList.Add(character.ObjectKey);
        }
    }

    /// <summary>
    /// Only characters on the Enemy layer are recorded, and each key only once.
    /// </summary>
    public void AddDeathEnemyList(M2CombatCharacterBase character)
    {
        if (character.Layer == SceneLayer.Enemy && false == mDeathEnemyList.Contains(character.ObjectKey))
        {
            mDeathEnemyList.Add(character.ObjectKey);
        }
    }
    #endregion
}

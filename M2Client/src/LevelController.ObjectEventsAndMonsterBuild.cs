/*
 * Handles what happens to stage objects during play: character deaths, gathering harvests,
 * environment breaks, and entering areas and warps. It also builds the monsters, ally mobs and
 * realtime-PvP characters for a stage. Death, harvest and break handlers all end in
 * OnDeactiveObject. That method counts deaths per spawn flag to open warps and, until the result
 * packet is sent, decides for each stage type whether the stage is cleared or lost. Several lists
 * are shared across these paths: ActiveCharacterList per layer, mDeathEnemyList, the goal id lists
 * and the flag counters. The build coroutines create characters inactive and spread the work over
 * frames.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public partial class LevelController : IWorldController
{
    /// <summary>
    /// Removes a dead character from its layer's active list and runs the stage reactions to that
    /// death. OnDeactiveObject is only called when the character was still in the list, so a
    /// repeated call for the same character does not count its spawn-flag death twice or re-run the
    /// goal checks.
    /// </summary>
    public void OnDeadCharacter(M2CombatCharacterBase character)
    {
        List<M2CombatCharacterBase> activeList = null;
        // The play timer is told about the death only when the character's layer has an entry at
        // all.
        if (ActiveCharacterList.TryGetValue(character.IntLayer, out activeList) == true)
        {
            if (activeList.Contains(character) == true)
            {
                activeList.Remove(character);
                OnDeactiveObject(character);
            }

            if (BattleUI != null)
            {
                BattleUI.PlayTimer.OnDeadCharacter(character);
            }
        }

        // Town-battle handling runs for every dead character, whatever its layer or type.
        OnDeadCharacterTownBattle(character);

        // A boss death can change which goal objects should appear, so they are checked again
        // here.
        if (character.IsBoss == true)
        {
            UpdateGoalObject();
        }

        if (character.Layer == SceneLayer.Enemy)
        {
            // mDeathEnemyList keeps each object key once, however many death events arrive for it.
            if (mDeathEnemyList.Contains(character.ObjectKey) == false)
            {
                mDeathEnemyList.Add(character.ObjectKey);
            }

            if (character.Type != M2ObjectType.CombatTownBuilding
                && !GBattleZoneHelper.IsMultiPlayContents())
            {
                // The integer Random.Range excludes its upper bound, so a boss drops 10 to 15
                // coins and any other enemy drops 3 to 7.
                int rubyObjectNumber = character.IsBoss ? UnityEngine.Random.Range(10, 16) : UnityEngine.Random.Range(3, 8);
                var dropFx = Fx.CreateAndPlay("ETC_FX@STAGE_DROP_RUBIT_BOSS", character.Tm.position, FxUsage.StageEtc);
                var rubitDropFx = dropFx.SafeGetComponent<RubitDropFx>();
                rubitDropFx.SetCoinCount(rubyObjectNumber);
            }

            // Remove is the last condition, so an id is taken from mBreakInEnemyPlayerIdList only
            // when the dialog flag is set and the enemy is an EnemyPlayer. The key is passed
            // through GetObjectKeyByKindAndId so it matches the stored ids. The clear message is
            // pushed only when this removal empties the list.
            if (mIsShowBreakInEnemyStoryDialog == true
                && character.Type == M2ObjectType.EnemyPlayer
                && mBreakInEnemyPlayerIdList.Count > 0
                && mBreakInEnemyPlayerIdList.Remove(M2Object.GetObjectKeyByKindAndId(character.ObjectKey)))
            {
                if(mBreakInEnemyPlayerIdList.Count <= 0)
                {
                    PageBattleZoneCombatMessage.PageData info = new PageBattleZoneCombatMessage.PageData(BreakInType.ENEMY_CLEAR
                                                                                                        , character.ObjectName
                                                                                                        , GBattleZoneHelper.BreakInEnemyList.Count
                                                                                                        , null);

                    M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_CombatMessage, info);
                }
            }
        }
        else if (character.Type == M2ObjectType.Pc)
        {
            // The combat UI hides only once every player is dead, and only BATTLE_FIELD_1 offers a
            // resurrection timer.
            if (this.BattleUI != null && GBattleZoneHelper.PlayerAllDead() == true)
            {
                BattleUI.HideCombatUI();

                if (GBattleZoneHelper.StageType == StageType.BATTLE_FIELD_1)
                {
                    BattleUI.ShowResurrectionTimer();
                }
            }
        }
        else if(character.Type == M2ObjectType.CombatTownBuilding
            && mDeathEnemyList.Contains(character.ObjectKey) == false)
        {
            // A town building on a non-enemy layer is only recorded as dead; it gets no drop
            // effect and no break-in check.
            mDeathEnemyList.Add(character.ObjectKey);
        }
    }

    /// <summary>
    /// For each active enemy, finds the first goal object with the same key whose entry in
    /// mGoalEffectPlayedList is true, and calls OnAppearGoalObject once for it.
    /// mGoalEffectPlayedList is read by the same index j as mGoalObjectList, so the two lists must
    /// stay the same length and order.
    /// </summary>
    public void UpdateGoalObject()
    {
        var activeList = ActiveCharacterList[(int)SceneLayer.Enemy];
        if (activeList == null)
            return;

        for (int i = 0; i < activeList.Count; ++i)
        {
            for (int j = 0; j < mGoalObjectList.Count; ++j)
            {
                if (activeList[i].ObjectKey == mGoalObjectList[j].Key.ObjectKey
                    && mGoalEffectPlayedList[j] == true)
                {
                    OnAppearGoalObject(activeList[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Force-kills every active enemy. The loop runs from the end so the remaining indices stay
    /// valid if a kill removes its entry from this same list.
    /// </summary>
    public void DeadEnemyList()
    {
        var list = GetActiveEnemyList();
        if (list != null)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                list[i].ForceKill();
            }
        }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers see later additions and removals.
    /// </summary>
    public List<M2CombatCharacterBase> GetActiveEnemyList()
    {
        return ActiveCharacterList[(int)SceneLayer.Enemy];
    }

    /// <summary>
    /// Collects the still-living CombatTownBuilding objects from the enemy layer into a new list.
    /// The `building &amp;&amp;` test uses Unity's object bool conversion, which is false for a
    /// null reference and for a destroyed object alike.
    /// </summary>
    public List<M2CombatTownBuilding> GetActiveBuildingList()
    {
        List<M2CombatCharacterBase> enemyList = ActiveCharacterList[(int)SceneLayer.Enemy];
        List<M2CombatTownBuilding> timeBombList = new List<M2CombatTownBuilding>();

        for (int i = 0; i < enemyList.Count; i++)
        {
            M2CombatCharacterBase obj = enemyList[i];
            if (obj.Type == M2ObjectType.CombatTownBuilding)
            {
                M2CombatTownBuilding building = obj as M2CombatTownBuilding;
                if (building && !building.IsDead)
                {
                    timeBombList.Add(building);
                }
            }
        }

        return timeBombList;
    }

    /// <summary>
    /// Returns null when the layer has no entry, so callers must check the result.
    /// </summary>
    public List<M2CombatCharacterBase> GetActiveCharacterList(int layer)
    {
        List<M2CombatCharacterBase> activeCharacterList = null;
        ActiveCharacterList.TryGetValue(layer, out activeCharacterList);
        return activeCharacterList;
    }

    public List<M2CombatCharacterBase> GetActiveFriendList()
    {
        return ActiveCharacterList[(int)SceneLayer.Friend];
    }

    /// <summary>
    /// Acts only on gatherings still in ActiveGatheringList, so a gathering already completed and
    /// removed gives nothing more. The gain is the resource value raised by the character's percent
    /// stat, rounded up. For example, a value of 25 with a +15 food stat gives 25*115/100.0 =
    /// 28.75, which rounds up to 29. A category other than FOOD or RESOURCES gives 0.
    /// </summary>
    public void OnHarvestGathering(M2CombatCharacterBase character, M2Gathering gathering, bool complete)
    {
        if (ActiveGatheringList.Contains(gathering) == true)
        {
            character.OnHarvestComplete();

            int value = 0;
            if (gathering.GatheringItemCategory == ItemCategory.FOOD)
            {
                value = Mathf.CeilToInt((int)gathering.ResourceValue * (100 + character.Stat.INCREASE_FOOD_GATHERING) / 100.0f);
            }
            else if (gathering.GatheringItemCategory == ItemCategory.RESOURCES)
            {
                value = Mathf.CeilToInt((int)gathering.ResourceValue * (100 + character.Stat.INCREASE_RESOURCE_GATHERING) / 100.0f);
            }

            // The harvest is recorded with the stage action controller before any UI runs, using
            // the computed value.
            StageActionController.AddActionHarvestEnd(character, gathering, value);

            UIGatheringResult result = null;
            // The category and table id are copied into locals so the callbacks below use these
            // values when they run later.
            ItemCategory itemCategory = gathering.GatheringItemCategory;
            UIMgr.Instance.SpawnGatheringResult(ref result, gathering);
            int itemId = gathering.GatheringItemTableId;
            // After the result popup has shown, an icon flies from the popup to the matching goods
            // counter. The counter is only increased in the effect's end action, so the shown
            // total changes when the icon arrives.
            result.ShowResult(gathering, value, () =>
            {
                Gathering_Item_Data itemData = M2TableDB.Gathering_Item.GetDataByID(itemId);

                UIGainGoodsEffect goodsEffect = null;
                UIMgr.Instance.SpawnGoodsResult(ref goodsEffect, gathering);

                UIPoint point = BattleUI.Goods.GetPoint(itemCategory);
                // With no goods point for this category, the callback stops here, and no flight
                // effect is set and nothing is added to the counter.
                if (point == null)
                {
                    return;
                }

                Vector3 endPoint = point.Texture.transform.position;

                GainGoodsEffectData effectData = new GainGoodsEffectData(itemData.ICON, result.Tm.position, endPoint, 0.3f, value).SetScreenPoint(true).SetEndAction(() =>
                {
                    // BattleUI is checked again because the end action runs after the effect
                    // finishes, when the battle UI may be gone.
                    if (BattleUI != null)
                    {
                        if (itemCategory == ItemCategory.FOOD)
                            BattleUI.AddFood(value);
                        else if (itemCategory == ItemCategory.RESOURCES)
                            BattleUI.AddResources(value);
                    }
                }).SetLastEndAction(false).SetFx(Fx.CreateAndPlay("UI_EFFECT@LEVEL_UP_00", result.Tm, 0.0f, FxUsage.StageEtc)).SetMultiplyScale(1.5f);

                goodsEffect.SetGainGoodsResult(effectData);
            });

            // Only a completed harvest rolls for a treasure chest, may start the finish camera,
            // and removes the gathering; a partial harvest leaves it active for more harvests.
            if (complete == true)
            {
                M2Environment environment = GetEnvironmentDataByClientId(gathering.ObjectKey);
                if (environment != null)
                {
                    OnTeasureChest(character, environment, gathering);
                }

                // The finish camera plays only when this gathering is the last goal object, and
                // never in async deck battles.
                if (IsGoalObject(gathering.ObjectKey) == true && IsLastGoalObject() == true
                    && GBattleZoneHelper.IsAsyncDeckBattleContents() == false)
                {
                    StartFinishCamera(gathering);
                }

                // Deactivation runs before the removal from ActiveGatheringList, so the stage-end
                // checks in OnDeactiveObject see the gathering still listed.
                OnDeactiveObject(gathering);
                ActiveGatheringList.Remove(gathering);
            }
        }
    }

    public void OnTeasureChest(M2CombatCharacterBase character, M2Environment environment, M2Gathering gathering)
    {
        // Random.Range(0, 100) yields 0 to 99, so a TREASURE_CHEST stat of 30 spawns a chest on 30
        // of the 100 values, and any value of 100 or more always spawns one.
        if (character.Stat.TREASURE_CHEST > 0 && UnityEngine.Random.Range(0, 100) < character.Stat.TREASURE_CHEST)
        {
            SpawnEnvironment(environment, gathering.Tm);
        }
    }

    /// <summary>
    /// Handles a broken environment object: it shows the chest message only when a reward object is
    /// attached, runs the shared deactivation, records the key as dead once, and drops the object
    /// from the active list.
    /// </summary>
    public void OnBreakingEnvironment(M2Environment environment)
    {
        if (environment.RewardObject != null)
        {
            SystemMessageData.Create(M2StrID.ACQUIRE_TREASURE_CHEST, SystemMessageType.NORMAL).Show(true);
        }
        OnDeactiveObject(environment);

        if (mDeathEnemyList.Contains(environment.ObjectKey) == false)
        {
            mDeathEnemyList.Add(environment.ObjectKey);
        }

        ActiveEnvironmentList.Remove(environment);
    }

    /// <summary>
    /// Shared end point for any object that leaves play. Player-type objects are re-keyed through
    /// GetObjectKeyByKindAndId so they match the goal lists, and every other type uses its own key.
    /// </summary>
    void OnDeactiveObject(M2Object obj)
    {
        StageObjectKey key = (obj.Type == M2ObjectType.EnemyPlayer || obj.Type == M2ObjectType.RemotePlayer) ? 
            M2Object.GetObjectKeyByKindAndId(obj.ObjectKey) : obj.ObjectKey;

        int spawnFlagId = obj.SpawnFlagId;

        // Deaths are only counted for spawn flags registered in mFlagDeathList. When the count
        // reaches mFlagCountList for that flag, every warp with that ActivateFlag is turned on.
        // With a target of 3, the third death opens the warps, and later deaths keep the count at
        // or above the target and set them active again.
        if (mFlagDeathList.ContainsKey(spawnFlagId) == true)
        {
            ++mFlagDeathList[spawnFlagId];
            if (mFlagDeathList[spawnFlagId] >= mFlagCountList[spawnFlagId])
            {
                var list = WarpDic.List;
                for (int i = 0; i < list.Count; ++i)
                {
                    var warp = list[i];
                    if (warp.ActivateFlag == spawnFlagId)
                    {
                        warp.SetWarpActivate(true);
                    }
                }
            }
        }

        // Flag counting happens before this check, so warps still open after the stage result has
        // been sent. Everything below, including the clear and defeat sends, stops once the result
        // packet is out.
        if (GBattleZoneHelper.SentResultPacket == true)
        {
            return;
        }

        StageActionController.OnDeactiveObject(obj);

        // In async deck battles, the stage ends as soon as either side's main character is dead,
        // and both cases send the same clear call.
        if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
        {
            if (mGoalClientIdList.Contains(obj.ObjectKey) == true)
            {
                mGoalClientIdList.Remove(obj.ObjectKey);
            }

            bool isPlayerDead = IsAsyncDeckBattlePcMainCharDead();
            bool isEnemyDead = IsAsyncDeckBattleEnemyMainCharDead();
            if (isEnemyDead == true || isPlayerDead == true)
            {
                GBattleZoneHelper.SendClearStage(0, false);
            }
        }
        else if (GBattleZoneHelper.StageType == StageType.ASYNC_PVP_TOURNAMENT
            || GBattleZoneHelper.StageType == StageType.ASYNC_PVP_TEST)
        {
            // Pets are skipped when checking the teams. A team counts as all dead when it has no
            // living non-pet member, which also covers an empty list.
            bool isEnemyTeamAllDead = true;
            bool isFriendTeamAllDead = true;

            List<M2CombatCharacterBase> enemyList = GetActiveEnemyList();
            for (int i = 0; i < enemyList.Count; i++)
            {
                M2CombatCharacterBase enemy = enemyList[i];
                if (enemy.Type == M2ObjectType.Pet)
                    continue;

                if (enemy.IsAlive == true)
                {
                    isEnemyTeamAllDead = false;
                    break;
                }
            }

            List<M2CombatCharacterBase> friendList = GetActiveFriendList();
            for (int i = 0; i < friendList.Count; i++)
            {
                M2CombatCharacterBase friend = friendList[i];
                if (friend.Type == M2ObjectType.Pet)
                    continue;

                if (friend.IsAlive == true)
                {
                    isFriendTeamAllDead = false;
                    break;
                }
            }

            if (isEnemyTeamAllDead || isFriendTeamAllDead)
            {
                GBattleZoneHelper.SendClearStage(0, false);
            }
        }
        else if (mGoalClientIdList.Remove(key) == true && mGoalClientIdList.Count <= 0)
        {
            if (GBattleZoneHelper.IsSyncContents() == false)
            {
                GBattleZoneHelper.SendClearStage(0, false);
                DeadEnemyList();
            }
        }
        else if (mFriendGoalClientIdList.Remove(key) == true && mFriendGoalClientIdList.Count <= 0
            && GBattleZoneHelper.IsSyncContents() == false)
        {
            GBattleZoneHelper.SendDefeatStage(false);
        }
    }

    public bool OnEnterArea(M2Area area)
    {
        // The set's Add reports true only for an area index not yet recorded, so callers learn
        // whether this is the first entry into the area.
        bool result = mEnterAreaIndexList.Add(area.AreaIndex);

        return result;
    }

    public bool OnEnterWarp(M2Warp warp)
    {
        // A warp moves the player only when it has a target index above 0 and has been activated.
        // Its area index is recorded whether or not a warp happens.
        if (warp.WarpTargetIndex > 0 && warp.WarpActivate == true)
        {
            var list = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.WARP);
            for (int i = 0; i < list.Count; ++i)
            {
                // The target is the WARP-kind spawn point whose SlotIndex equals the warp's target
                // index, and only the first match is used.
                if (list[i].SlotIndex == warp.WarpTargetIndex)
                {
                    StartWarpCutScene(warp.AreaIndex, SpawnDataUtil.GetPosition(list[i]), SpawnDataUtil.GetDirection(list[i]));
                    break;
                }
            }
        }

        return mEnterAreaIndexList.Add(warp.AreaIndex);
    }

    public bool OnEnterDefenseSpotArea(M2DefenseSpotArea area)
    {
        return mEnterDefenseSpotAreaIndexList.Add(area.AreaIndex);
    }
    
    void StartWarpCutScene(int index, Vector3 pos, Quaternion rot)
    {
        // No warp cut scene starts while a global FX animation speed caster is set.
        if (M2CombatCharacterBase.GlobalFxAnimationSpeedCaster != null)
        {
            return;
        }

        // The warp runs as a first-priority cut scene with chat disabled and input restricted.
        // UpdateImmedeately is called so the queued scene is handled now rather than on a later
        // update.
        CutSceneBaseData data = new CutSceneBaseData(Co_Warp(index, pos, rot), PriorityType.CUTSCENE_FIRST_PRIORITY);
        data.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.RESTRIC_INPUT);

        NotifyMgr.Instance.AddNotifyData(data);
        NotifyMgr.Instance.UpdateImmedeately();
    }

    /// <summary>
    /// Runs the warp sequence: it hides the UI and stops AI, plays the wing effect, plays the warp
    /// animation behind a fade to black, moves the player, then lands and restores everything. All
    /// waits use real time, so they are not affected by Time.timeScale.
    /// </summary>
    IEnumerator Co_Warp(int index, Vector3 pos, Quaternion rot)
    {
        BattleUI.HideUI();
        M2.UI.OnRestrictInput();
        mEnableAI = false;

        M2Player player = M2.Player.Instance;
        Transform playerTm = player.Tm;

        Transform wingTransform = player.PartsSystem.BoneMap["Wing_Root"];
        UnityEngine.AI.NavMeshAgent agent = player.MoveSystem.Agent;

        // The nav agent is disabled while the transform is set directly, and re-enabled only after
        // the move at the end of the sequence.
        agent.enabled = false;
        player.PartsSystem.SetWingVisible(true, WingFxWait, false);
        Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_end", wingTransform, FxUsage.StageEtc);

        yield return new WaitForSecondsRealtime(WingFxWait);

        Animator anim = player.AnimSystem.Animator;

        // Calling Update(0) right after the trigger lets the current state info reflect the warp
        // state, so its length can be read at once.
        anim.SetTrigger("Warp");
        anim.Update(0.0f);
        float warpLength = anim.GetCurrentAnimatorStateInfo(0).length;

        // An infinite state length would make the wait below endless, so it is capped at
        // MaxWaitTime.
        if (float.IsInfinity(warpLength))
        {
            warpLength = MaxWaitTime;
        }

        PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, true, FadeOutDuration, warpLength, FadeOutWait, false);
        // The wait covers the animation, the fade-out and the hold on black, so the teleport
        // happens while the screen is fully dark.
        yield return new WaitForSecondsRealtime(warpLength + FadeOutDuration + FadeOutWait);

        playerTm.localPosition = pos;
        playerTm.localRotation = rot;
        OrbitGameObject.Instance.ResetCurrentStageCamData();

        player.PlayLandingAnimation();

        // The fade back in lasts exactly as long as the landing motion.
        float landingDuration = player.AnimSystem.GetLandingMotionDuration();

        PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, true, landingDuration, 0.0f, 0.0f, true);
        yield return new WaitForSecondsRealtime(landingDuration);

        BattleUI.ShowUI();
        M2.UI.OffRestrictInput();

        mEnableAI = true;
        // Pending tasks are cleared, and summons are moved to the same position and rotation so
        // they arrive together with the player.
        player.TaskSystem.ClearAllTask();
        SummonManager.WarpAllSummonCharacters(player, pos, rot, 3.0f);

        agent.enabled = true;
        player.PartsSystem.SetWingVisible(false);
        Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_end", wingTransform, FxUsage.StageEtc);
    }

    public SpawnEventType GetCurrentSpawnEventType()
    {
        return mSpawnEventType;
    }

    /// <summary>
    /// Spawns the NORMAL-kind monsters for an event type. With server instances, a point is skipped
    /// unless an instance has a PointIndex equal to the point's Index. Without them, a random
    /// instance name is picked and a MONSTER key is built from the loop index. Monsters are created
    /// inactive and given their spawn data and the enemy stage buffs.
    /// </summary>
    IEnumerator Co_BuildMonster(List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType eventType)
    {
        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.NORMAL);
        for (int i = 0; i < spawnPoints.Count; ++i)
        {
            SpawnPointData data = spawnPoints[i];
            SpawnEventData eventData = SpawnDataUtil.GetSpawnEventData(data, eventType);

            SpawnInstance instanceData = null;

            if (spawnInstances != null)
            {
                var index = spawnInstances.FindIndex(inst => inst.PointIndex == data.Index);
                if (index == -1)
                    continue;

                instanceData = spawnInstances[index].SpawnInstance;
            }
            else
            {
                instanceData = new SpawnInstance();
                instanceData.InstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(eventData);
                instanceData.ObjectKey = new StageObjectKey(StageObjectKind.MONSTER, i, 0);
            }

            if (instanceData == null)
                continue;

            M2Monster instance = WorldMgr.Instance.SpawnMonster(
                instanceData,
                SpawnDataUtil.GetPosition(data),
                SpawnDataUtil.GetDirection(data),
                eventData);

            if (instance == null)
                continue;

            instance.gameObject.SetActive(false);
            instance.SetObjectKey(instanceData.ObjectKey, StageObjectKind.NONE);
            SetCharacterSpawnData(instance, data, eventData);
            instance.SetStageBuff(GBattleZoneHelper.EnemyStageSkillList);

            // The coroutine yields after the points at i = 0, 10, 20 and so on, so 25 points take
            // up to three frame breaks. A point skipped by continue never reaches this yield.
            if (i % 10 == 0)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Works like the monster build, but for ALLIANCE_ATTACK points. It makes ALLY_MOB keys,
    /// applies the friend stage buffs, and passes false to SetCharacterSpawnData.
    /// </summary>
    IEnumerator Co_BuildAllyMob(List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType eventType)
    {
        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.ALLIANCE_ATTACK);
        for (int i = 0; i < spawnPoints.Count; ++i)
        {
            SpawnPointData data = spawnPoints[i];
            SpawnEventData eventData = SpawnDataUtil.GetSpawnEventData(data, eventType);

            SpawnInstance instanceData = null;

            if (spawnInstances != null)
            {
                var index = spawnInstances.FindIndex(inst => inst.PointIndex == data.Index);
                if (index == -1)
                    continue;

                instanceData = spawnInstances[index].SpawnInstance;
            }
            else
            {
                instanceData = new SpawnInstance();
                instanceData.InstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(eventData);
                instanceData.ObjectKey = new StageObjectKey(StageObjectKind.ALLY_MOB, i, 0);
            }

            if (instanceData == null)
                continue;

            M2Monster instance = WorldMgr.Instance.SpawnAllyMob(
                instanceData,
                SpawnDataUtil.GetPosition(data),
                SpawnDataUtil.GetDirection(data),
                eventData);

            if (instance == null)
                continue;

            instance.gameObject.SetActive(false);
            instance.SetObjectKey(instanceData.ObjectKey, StageObjectKind.NONE);
            SetCharacterSpawnData(instance, data, eventData, false);
            instance.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);

            if (i % 10 == 0)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Looks up the spawn point for a player by team and index, logging an error when none is
    /// found. It returns null so callers can skip that player.
    /// </summary>
    SpawnPointData GetRealtimePvpSpawnPoint(M2Client.BattlePlayerInfo playerInfo, int index)
    {
        SpawnPointData spawnData = GPvpBattleHelper.GetSpawnPointData(playerInfo.Team, index, GPvpBattleHelper.GetTeamACount());
        if (spawnData == null)
        {
            if (playerInfo.SimplePcData != null)
            {
                Debug.LogErrorFormat("{0}의 spawnData 찾기 실패. 팀:{1}/인덱스:{2}",
                    playerInfo.SimplePcData.Name, playerInfo.Team, index);
            }
            else
            {
                Debug.LogErrorFormat("{0}팀의 {1}오브젝트 spawnData 검색 실패.", playerInfo.Team, index);
            }
        }

        return spawnData;
    }

    /// <summary>
    /// Clears the result lists, spawns the local player in a first pass and every remote player in
    /// a second, yielding after each entry. The index passed for the spawn point is the position in
    /// the full player list, not a per-team count. Extra battle objects then become async deck
    /// monsters, or raid or battlefield monsters in other modes.
    /// </summary>
    IEnumerator Co_BuildRealtimePvpBattleCharacter()
    {
        GBattleZoneHelper.PcClassResultDataList.Clear();
        GBattleZoneHelper.NpcResultDataList.Clear();
        GBattleZoneHelper.GuildShareNpcOwnerPcIdList.Clear();

        BattleTeamType friendTeamType = GPvpBattleHelper.GetMyTeamType();

        List<M2Client.BattlePlayerInfo> playerInfoList = GPvpBattleHelper.GetClientBattlePlayerList();

        for (int i = 0; i < playerInfoList.Count; ++i)
        {
            M2Client.BattlePlayerInfo playerInfo = playerInfoList[i];
            if (playerInfo.IsMine() == true)
            {
                SpawnPointData spawnData = GetRealtimePvpSpawnPoint(playerInfo, i);
                if (spawnData == null)
                    continue;

                SpawnRealtimePvpBattleHostPlayer(playerInfo, spawnData, i);
            }

            yield return null;
        }

        for (int i = 0; i < playerInfoList.Count; ++i)
        {
            M2Client.BattlePlayerInfo playerInfo = playerInfoList[i];
            if (playerInfo.IsMine() == false)
            {
                SpawnPointData spawnData = GetRealtimePvpSpawnPoint(playerInfo, i);
                if (spawnData == null)
                    continue;

                SpawnRealtimePvpBattleRemotePlayer(playerInfo, spawnData, i, friendTeamType);
            }

            yield return null;
        }

        if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
        {
            List<BattleObjectInfo> list = GPvpBattleHelper.GetEtcBattleObjectList();
            if(list.Count > 0)
            {
                SpawnAsyncDeckBattleMonster(list);
            } 
        }
        else
        {
            StageType stageType = Player.Instance.CurrentStageType;
            List<BattleObjectInfo> list = GPvpBattleHelper.GetEtcBattleObjectList();
            // Only MONSTER-kind objects are built here, and only for the RAID and BATTLE_FIELD_1
            // stage types.
            for (int i = 0; i < list.Count; ++i)
            {
                BattleObjectInfo battleObjInfo = list[i];
                if (battleObjInfo.ObjectKey.Kind != StageObjectKind.MONSTER)
                    continue;

                if (stageType == StageType.RAID)
                {
                    SpawnRaidMonster(battleObjInfo);
                }
                else if (stageType == StageType.BATTLE_FIELD_1)
                {
                    PreSpawnBattleFieldMonster(battleObjInfo);
                }
            }
        }

        yield break;
    }

    /// <summary>
    /// Spawns a raid monster only when a MONSTER spawn point matches the object's id and the table
    /// row has an ID above 0. The monster is put on team A with manual AI and added to the active
    /// list.
    /// </summary>
    void SpawnRaidMonster(BattleObjectInfo battleObjInfo)
    {
        SpawnData spawnData = WorldMgr.Instance.SpawnData;
        SpawnPointData spawnPointData = SpawnDataUtil.GetSpawnPointData(spawnData, SpawnPointKind.MONSTER, (int)battleObjInfo.ObjectKey.Id);
        if (spawnPointData == null)
        {
            return; // spawnPoint가 없다면 몬스터를 생성하지 않는다.
        }
        
        Monster_Data monsterData = M2TableDB.Monster.GetDataByID(battleObjInfo.ObjectKey.TableId);
        if (monsterData.ID > 0)
        {
            SpawnEventData spawnEventData = SpawnDataUtil.GetSpawnEventData(spawnPointData, SpawnEventType.CONTENTS_START);
            M2Monster monster = WorldMgr.Instance.SpawnMonster(monsterData.NAME, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData), spawnEventData);
            if (monster == null)
                return;

            monster.SetObjectKey(battleObjInfo.ObjectKey, StageObjectKind.NONE);
            monster.InitCharacterNetwork();
            monster.CharacterNetwork.RepSpawnSlotId = battleObjInfo.RoomObjId;
            SetRealtimePVPSpawnedData(monster, BattleTeamType.PvPTeamA, battleObjInfo.RoomObjId, false);
            monster.InitDeadSkillData(battleObjInfo.DeadSkillId);

            monster.AISystem.ChangeState(CharacterAIState.MANUAL);
            ActiveCharacterList[monster.IntLayer].Add(monster);

            // The monster whose spawn event is a stage goal becomes RaidBoss.
            if (spawnEventData.StageGoal == true)
            {
                RaidBoss = monster;
            }
        }
    }

    /// <summary>
    /// Unlike the raid path, a missing spawn point still spawns the monster, at the origin with no
    /// event data. The monster starts hidden, on team B, and is not added to the active list here.
    /// </summary>
    void PreSpawnBattleFieldMonster(BattleObjectInfo battleObjInfo)
    {
        SpawnData spawnData = WorldMgr.Instance.SpawnData;
        SpawnPointData spawnPointData = SpawnDataUtil.GetSpawnPointData(spawnData, SpawnPointKind.MONSTER, (int)battleObjInfo.ObjectKey.Id);

        Monster_Data monsterData = M2TableDB.Monster.GetDataByID(battleObjInfo.ObjectKey.TableId);
        if (monsterData.ID > 0)
        {
            M2Monster monster = null;
            if (spawnPointData != null)
            {
                SpawnEventData spawnEventData = SpawnDataUtil.GetSpawnEventData(spawnPointData, SpawnEventType.CONTENTS_START);
                monster = WorldMgr.Instance.SpawnMonster(monsterData.NAME, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData), spawnEventData);
            }
            else
            {
                SpawnEventData noEventData = null;
                monster = WorldMgr.Instance.SpawnMonster(monsterData.NAME, Vector3.zero, Quaternion.identity, noEventData);
            }

            if (monster == null)
                return;

            monster.SetObjectKey(battleObjInfo.ObjectKey, StageObjectKind.NONE);
            monster.InitCharacterNetwork();
            monster.CharacterNetwork.RepSpawnSlotId = battleObjInfo.RoomObjId;
            monster.InitDeadSkillData(battleObjInfo.DeadSkillId);

            monster.AISystem.ChangeState(CharacterAIState.MANUAL);
            monster.gameObject.SetActive(false);
            SetRealtimePVPSpawnedData(monster, BattleTeamType.PvPTeamB, battleObjInfo.RoomObjId, false);
        }
    }

    void SpawnAsyncDeckBattleMonster(List<BattleObjectInfo> list)
    {
        // Every async deck monster uses the single team-A spawn point found by passing the team-A
        // count as the index.
        SpawnPointData spawnPointData = GPvpBattleHelper.GetSpawnPointData(BattleTeamType.PvPTeamA, GPvpBattleHelper.GetTeamACount(), GPvpBattleHelper.GetTeamACount());
        if (spawnPointData == null)
        {
            return;
        }

        // The first entry is the main monster and the rest are ordinary ones. Of those, the first
        // three start visible and active, and the others wait hidden in a queue.
        BattleObjectInfo battleObjInfo = list[0];

        List<BattleObjectInfo> monsterList = new List<BattleObjectInfo>();
        for (int i = 1; i < list.Count; ++i)
        {
            monsterList.Add(list[i]);
        }

        SpawnAsyncDeckBattleMonster(spawnPointData, battleObjInfo, true, true);
        for (int i = 0; i < monsterList.Count; ++i)
        {
            SpawnAsyncDeckBattleMonster(spawnPointData, monsterList[i], false, i < 3);
        }
    }

    /// <summary>
    /// Spawns one async deck monster with rank-rob AI in the IDLE state. The main monster joins the
    /// goal list, so its removal in OnDeactiveObject's async path can end the stage.
    /// </summary>
    void SpawnAsyncDeckBattleMonster(SpawnPointData spawnPointData, BattleObjectInfo battleObjInfo, bool pcMonster, bool view)
    {
        Monster_Data monsterData = M2TableDB.Monster.GetDataByID(battleObjInfo.ObjectKey.TableId);
        if (monsterData.ID > 0)
        {
            SpawnEventData spawnEventData = SpawnDataUtil.GetSpawnEventData(spawnPointData, SpawnEventType.CONTENTS_START);
            M2Monster monster = WorldMgr.Instance.SpawnMonster(monsterData.NAME, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData), spawnEventData);
            if (monster == null)
                return;

            monster.SetObjectKey(battleObjInfo.ObjectKey, StageObjectKind.NONE);
            monster.AISystem.SettingForRankRobMonster();
            monster.AISystem.ChangeState(CharacterAIState.IDLE);

            if (pcMonster == true)
            {
                ActiveCharacterList[monster.IntLayer].Add(monster);
                mGoalClientIdList.Add(battleObjInfo.ObjectKey);
            }
            else
            {
                if (view == true)
                {
                    ActiveCharacterList[monster.IntLayer].Add(monster);
                    mUseAsyncDeckBattleEnemyList.Add(battleObjInfo.ObjectKey);
                }
                else
                {
                    // Queued monsters are not in the active list, so the stage-end checks do not
                    // see them until they are taken from the queue.
                    mAsyncDeckBattleEnemyList.Enqueue(monster);
                }

                monster.gameObject.SetActive(view);
            }
        }
    }
}

/*
 * Creates the level's characters and objects from server battle data and from the level's spawn
 * data. The realtime PvP host and remote paths spawn each class entry of a player. The first
 * successful entry is the visible, placed character and the rest stay hidden. The player's NPCs
 * are then placed through SummonManager follower positions, and every result is registered into
 * ActiveCharacterList layers and battle room slots through SetRealtimePVPSpawnedData. The Build
 * methods pre-create enemy players, enemy NPCs, break-in characters, gathering objects and
 * environments as inactive objects, and queue their later appearance with AddSpawnTag callbacks.
 * They also fill shared state: the goal key lists, mCharacterListByGroupId, the break-in lists,
 * mEnvironmentDic and GatheringMotionList, which BuildGathering fills and BuildBreakInFriend
 * passes to InitHarvestAnim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using TableInt = M2.M2Int;
using PlaceString = M2.M2String;
using GroupId = M2.M2Int;
using FlagId = M2.M2Int;
using InstanceId = M2.M2Int;
using TableIndex = M2.M2Int;
using M2;

public partial class LevelController : IWorldController
{
    #region [PrivateMemberFunction] 멤버 함수
    /// <summary>
    /// Spawns the local player's class characters, then the player's NPCs. The first class entry
    /// that spawns successfully becomes WorldMgr's player instance and is placed on spawnPointData.
    /// Later entries are hidden but still registered. NPCs are positioned relative to that player
    /// instance, so the class loop must run first.
    /// </summary>
    private void SpawnRealtimePvpBattleHostPlayer(M2Client.BattlePlayerInfo playerInfo, SpawnPointData spawnPointData, int playerInfoIndex)
    {
        GBattleZoneHelper.SetupPvpPartyPassive(playerInfo);

        M2Client.StagePcData stagePcData = playerInfo.GetStagePcData();
        // With no stage data nothing is spawned, not even the NPCs, because the method returns
        // before the NPC loop.
        if (stagePcData == null)
        {
            return;
        }

        // [스폰 포인트는 한개임.!!!!] 리스폰 스폰포인트와 구분되어야 함. - 리스폰가능한 스폰 포인트에 넣어 놔야 함.?? 그렇다면 2모듈 스타일에 여기서도 클래스별 스폰포인트를 넣어도 된다?? 안됨. ^^;
        bool isFirstMainCharacter = true;

        var portPcClassDataList = stagePcData.PpcClassDataList;
        for (int portPcClassDataIndex = 0; portPcClassDataIndex < portPcClassDataList.Count; portPcClassDataIndex++)
        {
            var stagePpcClassData = portPcClassDataList[portPcClassDataIndex];
            // Looked up before the spawn call but only used after a successful spawn, where it is
            // handed to AISystem.SetPcData.
            PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(stagePpcClassData.ClassId);
            M2Player spawnedPlayerInstance = WorldMgr.Instance.SpawnPlayerPvP(
                stagePcData,
                stagePpcClassData,
                playerInfo.BattlePcDbId,
                playerInfo.GetGuildSkillLevelList(),
                playerInfo.GetPartyBuffData()
            );

            // A failed entry is logged and skipped before isFirstMainCharacter is touched. With
            // classes A, B, C where A fails, B becomes the main character and C is hidden.
            if (spawnedPlayerInstance == null)
            {
                Debug.LogError($"Spawn Player Fail.");
                continue;
            }
            // Runs before CharacterNetwork is used on the following lines for RepSpawnSlotId.
            spawnedPlayerInstance.InitCharacterNetwork();

            // [결과 캐릭 등록]
            GBattleZoneHelper.PcClassResultDataList.Add(stagePpcClassData.ClassId);
            // [보이는 네트워크 Pc용 슬롯아이디 처리]
            spawnedPlayerInstance.CharacterNetwork.RepSpawnSlotId = (byte)stagePpcClassData.RoomObjId;

            // [스폰 항목중에서 주인공 캐릭터] - 주인공 캐릭터외 다른 캐릭터들은 숨기고 최초의 캐릭터로 곁에서 동일한 스폰 데이터의 스폰 포인트에 놔 준다.
            if (isFirstMainCharacter == true)
            {
                // Cleared only inside this branch, so exactly one successful entry per call is
                // made the player instance and placed with PlaceOnStartPointRealtimePVP.
                isFirstMainCharacter = false;

                // [주인공 캐릭터]
                WorldMgr.Instance.SetPlayerInstance(spawnedPlayerInstance, true);
                // [서버 스폰 처리. 포지션 설정 및 상시 사용]
                WorldMgr.Instance.PlayerInstance.PlaceOnStartPointRealtimePVP(spawnPointData);
            }
            else
            {
                // [보이지 않는 다른 플레이어] - 보이지 않더라도 위치는 설정해 줘야 하는 타차원 플레이어 상태. 타차원이니까 볼 수 직업변경 가능한 상태.
                spawnedPlayerInstance.IsHidden = true;
            }

            // [AISystem] 다중스폰의 경우 감지 범위를 무한으로 한다. - 액션파트 클리어때까지...??
            spawnedPlayerInstance.AISystem.SetPcData(classData);
            // An infinite sight range means the AI's detection range check never excludes a target
            // by distance.
            spawnedPlayerInstance.AISystem.SetSightRange(float.PositiveInfinity);

            // [DamageMeter 초기화]
            GBattleZoneHelper.InitDamageMeter(spawnedPlayerInstance);

            // Passes isPcClass true, so the class character is also registered with
            // PcClassChangeManager. Hidden entries get the same team and slot registration as the
            // visible one.
            SetRealtimePVPSpawnedData(spawnedPlayerInstance, playerInfo.Team, playerInfoIndex, true);
        }

        // [현 방에서 사용된 NPC]
        List<M2Client.StageNpcData> npcDataList = playerInfo.GetStageNpcDataList();
        // Without an NPC list the method ends after the class characters; the deck list reset
        // below is also skipped in that case.
        if (npcDataList == null)
        {
            return;
        }

        // [Note] Realtime PVP는 npcDataList 에서 주인공을 제외한 Npc Spawn만 해준다.
        // [Note] 주인공은 위에 PortablePc를 통해서 소환된다.
        this.SummonManager.ResetAsyncDeckBattleDeckList();
        // The deck list was reset just before this loop, so AddAsyncDeckBattleDeckList below
        // collects only the NPCs spawned in this call.
        for (var index = 0; index < npcDataList.Count; index++)
        {
            M2Client.StageNpcData stageNpcData = npcDataList[index];

            // No position is given here; the NPC is placed afterwards with PlaceOnGround once its
            // summon data exists.
            M2Npc spawnedNpcInstance = WorldMgr.Instance.SpawnNpcPvP(
                stageNpcData, playerInfo.GetGuildSkillLevelList(),
                playerInfo.GetPartyBuffData()
            );

            // A failed NPC spawn is skipped without a log. index still advances, so the index >= 3
            // rule below counts list positions, not successful spawns.
            if (spawnedNpcInstance != null)
            {
                spawnedNpcInstance.InitCharacterNetwork();

                // [DamageMeter 초기화]
                GBattleZoneHelper.InitDamageMeter(spawnedNpcInstance);

                // [DamageMeter 결과용. 시작-끝으로 배틀스테이지가 생성되기때문에 초기화 메소드만을 거치면 된다.]
                GBattleZoneHelper.NpcResultDataList.Add(stageNpcData.DbId);

                // [보이는 네트워크 Npc용 슬롯아이디 처리]
                spawnedNpcInstance.CharacterNetwork.RepSpawnSlotId = (byte)stageNpcData.RoomObjId;

                // [AISystem] 다중스폰의 경우 감지 범위를 무한으로 한다. - 액션파트 클리어때까지...??
                spawnedNpcInstance.AISystem.SetSightRange(float.PositiveInfinity);

                // [결투장일 경우 Add Summon Data] - target 없이 넣어준다.
                this.SummonManager.AddNpcSummonData(spawnedNpcInstance, null);
                // Called after AddNpcSummonData, which registers the NPC with a null owner, so the
                // summon manager already knows the NPC when it is told of the spawn.
                this.SummonManager.OnSpawnCharacter(spawnedNpcInstance);

                // [주인공 캐릭터로 옆에 놔주고 결투장은 3번 Index(실전의 스폰슬롯 항목)의 Npc는 01 번과 동일한 Spawn Point에서 이벤트를 기다린다.]
                Vector3 position;
                Quaternion quaternion;
                // In an async deck battle, list positions 0 to 2 use follower placement, while
                // positions 3 and later are parked on the player's position with identity
                // rotation. For a list of five NPCs, indices 3 and 4 are parked.
                if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true && index >= 3)
                {
                    position = WorldMgr.Instance.PlayerInstance.Tm.position;
                    quaternion = Quaternion.identity;
                }
                else if (SummonManager.GetFollowerSummonPosition(spawnedNpcInstance, out position, out quaternion) == false)
                {
                    // Only the position falls back to the player's. quaternion keeps whatever
                    // GetFollowerSummonPosition wrote to its out parameter, which C# requires the
                    // callee to assign.
                    position = WorldMgr.Instance.PlayerInstance.Tm.position;
                }

                WorldMgr.PlaceOnGround(spawnedNpcInstance.gameObject, position, quaternion, 1f, true);

                // [결투장] 숨기고 스폰은 실행해야 한다.
                if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true && index >= 3)
                {
                    // Parked deck battle NPCs are deactivated and get no team, slot id or
                    // ActiveCharacterList entry here. They still go into the deck list below.
                    spawnedNpcInstance.gameObject.SetActive(false);
                }
                else
                {
                    // isPcClass false keeps NPCs out of PcClassChangeManager. The call still sets
                    // team, battle room slot and the spawn slot mapping.
                    SetRealtimePVPSpawnedData(spawnedNpcInstance, playerInfo.Team, playerInfoIndex, false);

                    // Only active NPCs join the layer list for the player's IntLayer.
                    ActiveCharacterList[M2.Player.Instance.IntLayer].Add(spawnedNpcInstance);

                    // 결투장 예약 Kills
                    if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
                    {
                        // Only NPCs that are active at spawn are offered as available deck battle
                        // entries.
                        this.SummonManager.AddAvailableAsyncDeckBattleInfoList(spawnedNpcInstance);
                    }
                }

                // 결투장 정보 삽입
                if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
                {
                    // Every successfully spawned NPC enters the deck list in an async deck battle,
                    // whether parked or active, in list order.
                    this.SummonManager.AddAsyncDeckBattleDeckList(spawnedNpcInstance);
                }
            }
        }
    }
    /// <summary>
    /// Spawns another player's class characters and NPCs using the spawn point and its BATTLE event
    /// data. friendTeamType decides whether they go to the friendly IntLayer list or the
    /// IntDamageLayer list. Only the first successful class entry is placed and put into an active
    /// list; the others are hidden.
    /// </summary>
    private void SpawnRealtimePvpBattleRemotePlayer(M2Client.BattlePlayerInfo playerInfo, SpawnPointData spawnPointData, int playerInfoIndex, BattleTeamType friendTeamType)
    {
        if (playerInfo == null)
        {
            return;
        }

        M2Client.StagePcData stagePcData = playerInfo.GetStagePcData();
        if (stagePcData == null)
        {
            return;
        }

        // May be null. SetCharacterSpawnData returns at once on null event data, so classes then
        // get no flag, group or spawn tag.
        SpawnEventData spawnEventData = SpawnDataUtil.GetSpawnEventData(spawnPointData, SpawnEventType.BATTLE);

        if (stagePcData.PpcClassDataList == null)
        {
            return;
        }

        // Set to the first successfully spawned class character and later passed as the owner to
        // AddNpcSummonData for the NPCs; it stays null if every class spawn failed.
        M2CombatCharacterBase firstSpawnedPlayer = null;

        bool isFirstMainCharacter = true;

        var portPcClassDataList = stagePcData.PpcClassDataList;
        for (var portPcClassDataIndex = 0; portPcClassDataIndex < portPcClassDataList.Count; portPcClassDataIndex++)
        {
            var stagePpcClassData = portPcClassDataList[portPcClassDataIndex];

            M2CombatCharacterBase spawnedPlayerInstance = WorldMgr.Instance.SpawnRemotePlayer(
                stagePcData,
                stagePpcClassData,
                spawnPointData,
                spawnEventData,
                playerInfo.GetGuildSkillLevelList(),
                playerInfo.GetPartyBuffData()
            );

            if (spawnedPlayerInstance == null)
            {
                Debug.LogError($"Spawn RemotePlayer Fail.");
                continue;
            }

            // [테이머 ObjectKey 설정]
            spawnedPlayerInstance.SetObjectKey(StageObjectKind.TAMER, playerInfo.BattlePcDbId, stagePpcClassData.ClassId);

            // Runs after SetObjectKey gives the character its TAMER key built from BattlePcDbId
            // and ClassId, and before CharacterNetwork is written below.
            spawnedPlayerInstance.InitCharacterNetwork();

            // [AISystem] 다중스폰의 경우 감지 범위를 무한으로 한다. - 액션파트 클리어때까지...??
            // [이 부분은 보스에게도 적용??]
            spawnedPlayerInstance.AISystem.SetSightRange(float.PositiveInfinity);

            // [보이는 네트워크 Pc용 슬롯아이디 처리]
            spawnedPlayerInstance.CharacterNetwork.RepSpawnSlotId = (byte)stagePpcClassData.RoomObjId;

            // [AISystem] 다중스폰의 경우 감지 범위를 무한으로 한다. - 액션파트 클리어때까지...??
            spawnedPlayerInstance.AISystem.SetSightRange(float.PositiveInfinity);

            // [Enemy]
            SetCharacterSpawnData(spawnedPlayerInstance, spawnPointData, spawnEventData, true, true); // 스폰 포인트 이펙트 처리[이벤트 타입에 따라서 다름. 보스면 보스 몬스터 사양. 캐시파트면 캐시파트 몬스터 사양으로 처리.]

            // [Goal]
            if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
            {
                // Only the last position of the class list becomes a goal. With three class
                // entries, index 2 is added; if that entry failed to spawn, the continue above
                // means nothing is added here.
                if (portPcClassDataList.Count - 1 == portPcClassDataIndex)
                {
                    // [목표] - 마지막 이벤트를 넣어준다.
                    mGoalClientIdList.Add(spawnedPlayerInstance.ObjectKey);
                }
            }

            // When the server says this player has no AI, any character whose AI state is above
            // INVALID is switched to MANUAL. Characters at INVALID or below are left alone.
            if (playerInfo.EnableAI == false)
            {
                if (spawnedPlayerInstance.AISystem.GetCurrentState() > (int)CharacterAIState.INVALID)
                {
                    spawnedPlayerInstance.AISystem.ChangeState(CharacterAIState.MANUAL);
                }
            }

            if (isFirstMainCharacter == true)
            {
                isFirstMainCharacter = false;

                // Team comparison decides the layer: same team as friendTeamType goes to IntLayer,
                // otherwise IntDamageLayer. Only the first class is added; hidden classes stay out
                // of both lists.
                if (friendTeamType == playerInfo.Team)
                {
                    // [내 팀 클래스], [2모듈 스타일] ActiveCharacterList[16]에서 리스폰을 대기중인 클래스. 나중에 리스폰이 되었을 때, 한번 더 Add되지 않도록 처리.
                    if (ActiveCharacterList[16].Contains(spawnedPlayerInstance) == true)
                    {
                        ActiveCharacterList[16].Remove(spawnedPlayerInstance);
                    }
                    ActiveCharacterList[M2.Player.Instance.IntLayer].Add(spawnedPlayerInstance);
                }
                else
                {
                    // [상대 팀 클래스]
                    ActiveCharacterList[M2.Player.Instance.IntDamageLayer].Add(spawnedPlayerInstance);
                }

                // [스폰 항목중에서 주인공 캐릭터] - 주인공 캐릭터외 다른 캐릭터들은 숨기고 최초의 캐릭터로 곁에서 동일한 스폰 데이터의 스폰 포인트에 놔 준다.
                // 가시화된 유저는 액션 스폰폼의 (차원 이동)연출 시점에서 활성화 시켜 준다.

                // [스폰 포인트 스폰 개체의 위치 및 각도 처리] - 스폰 이벤트 연출은 Level Controller으로 넘겨줄 것(연출 이벤트중에 위치변경을 어떻게 하나!?).
                WorldMgr.PlaceOnGround(
                    spawnedPlayerInstance.gameObject,
                    SpawnDataUtil.GetPosition(spawnPointData, 0.01f), // 약간의 오프셋 처리 - 이벤트 끝난 지점에서 땅을 뚫는 현상을 방지함.
                    SpawnDataUtil.GetDirection(spawnPointData),
                    1f,
                    true
                );

                // [최초에 출현한 캐릭터]
                firstSpawnedPlayer = spawnedPlayerInstance;
            }
            else
            {
                // [보이지 않는 다른 플레이어] - 보이지 않더라도 위치는 설정해 줘야 하는 타차원 플레이어 상태. 타차원이니까 볼 수 직업변경 가능한 상태.
                spawnedPlayerInstance.IsHidden = true;
            }

            // Every successfully spawned class, hidden or not, gets team, slot and class change
            // registration.
            SetRealtimePVPSpawnedData(spawnedPlayerInstance, playerInfo.Team, playerInfoIndex, true);
        }

        //---------------------------------
        // [다중로드] 서버용 pc + pc_class를 분리하는 작업이 되어야 다중로드에 적법하다. 클래스 숫자별 unique한 id구분이 안됨.
        // [연결된 Npc] - 바로 위에서 스폰시킨 npc를 연결시켜 준다.

        // [보스와 연결된 Npc]
        List<M2Client.StageNpcData> npcDataList = playerInfo.GetStageNpcDataList();

        if (npcDataList == null)
        {
            return;
        }

        // A shallow copy of the server list; the loop below reads the copy by index.
        List<M2Client.StageNpcData> modifyNpcList = new List<M2Client.StageNpcData>();
        for (var index = 0; index < npcDataList.Count; ++index)
        {
            modifyNpcList.Add(npcDataList[index]);
        }

        // Every NPC is registered with the first class character as its summon owner, or null when
        // none spawned.
        M2CombatCharacterBase lastNpc = firstSpawnedPlayer;
        for (var index = 0; index < modifyNpcList.Count; index++)
        {
            M2Client.StageNpcData stageNpcData = modifyNpcList[index];

            // The NPC first appears at the spawn point, lifted by 0.01, and is moved again by
            // PlaceOnGround once its final position is known.
            M2EnemyNpc spawnedNpcInstance = WorldMgr.Instance.SpawnEnemyNpc(
                stageNpcData,
                SpawnDataUtil.GetPosition(spawnPointData, 0.01f), // 약간의 오프셋 처리 - 이벤트 끝난 지점에서 땅을 뚫는 현상을 방지함.
                SpawnDataUtil.GetDirection(spawnPointData),
                playerInfo.GetGuildSkillLevelList(),
                playerInfo.GetPartyBuffData()
            );

            if (spawnedNpcInstance != null)
            {
                spawnedNpcInstance.InitCharacterNetwork();

                // [AISystem] 다중스폰의 경우 감지 범위를 무한으로 한다. - 액션파트 클리어때까지...??
                spawnedNpcInstance.AISystem.SetSightRange(float.PositiveInfinity);

                // [결투장일 경우 Add Summon Data] - target 없이 넣어준다.
                this.SummonManager.AddNpcSummonData(spawnedNpcInstance, lastNpc);
                this.SummonManager.OnSpawnCharacter(spawnedNpcInstance);

                // [보이는 네트워크 Npc용 슬롯아이디 처리]
                spawnedNpcInstance.CharacterNetwork.RepSpawnSlotId = (byte)stageNpcData.RoomObjId;

                // [보스로 옆에 놔주고 Npc들은 보스와 동일한 Spawn Point에서 이벤트를 기다린다.]
                Vector3 position;
                Quaternion quaternion;

                // In an async deck battle, positions 3 and later stay on the spawn point with its
                // direction. Earlier ones use follower placement, falling back to the local
                // player's position.
                if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true && index >= 3)
                {
                    // [결투장]
                    position = SpawnDataUtil.GetPosition(spawnPointData, 0.01f);
                    quaternion = SpawnDataUtil.GetDirection(spawnPointData);
                }
                else if (this.SummonManager.GetFollowerSummonPosition(spawnedNpcInstance, out position, out quaternion) == false)
                {
                    // [실시간 pvp, 던전]
                    // [그 외의 잘못된 경우에는 주인공 옆으로 스폰되니 해당 위치가 잘못되었는지 확인해보자.]
                    position = WorldMgr.Instance.PlayerInstance.Tm.position;
                }

                // [스폰 포인트 스폰 개체의 위치 및 각도 처리] - 스폰 이벤트 연출은 Level Controller으로 넘겨줄 것(연출 이벤트중에 위치변경을 어떻게 하나!?).
                WorldMgr.PlaceOnGround(spawnedNpcInstance.gameObject, position, quaternion, 1f, true);

                // Friendly NPCs are moved out of list 16 and into IntLayer so they are not held
                // twice. They do not get the EnableAI MANUAL switch that enemy NPCs get below.
                if (friendTeamType == playerInfo.Team)
                {
                    // [내 팀 Npc] 여기 경로도 추후에 Spawn System으로 체크해야 함.
                    if (ActiveCharacterList[16].Contains(spawnedNpcInstance) == true)
                    {
                        ActiveCharacterList[16].Remove(spawnedNpcInstance);
                    }
                    ActiveCharacterList[M2.Player.Instance.IntLayer].Add(spawnedNpcInstance);

                    SetRealtimePVPSpawnedData(spawnedNpcInstance, playerInfo.Team, playerInfoIndex, false);
                }
                else
                {
                    // [상대 팀] : 결투장일 경우 상대팀은 모두 풀어야 하고, 나중에 왼쪽 오른쪽으로 구분해서 넣어준다.
                    if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true && index >= 3)
                    {
                        // Reserve enemy NPCs are queued for later use, given the team directly and
                        // deactivated. The continue skips the rest of the iteration, so they get
                        // no slot registration.
                        mAsyncDeckBattleEnemyList.Enqueue(spawnedNpcInstance);
                        spawnedNpcInstance.CharacterNetwork.Team = playerInfo.Team;
                        spawnedNpcInstance.gameObject.SetActive(false);
                        continue;
                    }
                    else
                    {
                        if (GBattleZoneHelper.IsAsyncDeckBattleContents() == true)
                        {
                            // Active enemy NPCs in a deck battle are recorded by object key as
                            // already in use.
                            mUseAsyncDeckBattleEnemyList.Add(spawnedNpcInstance.ObjectKey);
                        }

                        ActiveCharacterList[M2.Player.Instance.IntDamageLayer].Add(spawnedNpcInstance);

                        SetRealtimePVPSpawnedData(spawnedNpcInstance, playerInfo.Team, playerInfoIndex, false);

                        if (playerInfo.EnableAI == false)
                        {
                            if (spawnedNpcInstance.AISystem.GetCurrentState() > (int)CharacterAIState.INVALID)
                            {
                                spawnedNpcInstance.AISystem.ChangeState(CharacterAIState.MANUAL);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// [2모듈,던전,실시간pvp용] 실시간PVP 스폰된 클라이언트용 Player와 Npc들에게 추가로 정보를 셋팅해 준다.
    /// </summary>
    private void SetRealtimePVPSpawnedData(M2CombatCharacterBase spawnCharacter, BattleTeamType teamType, int playerInfoIndex, bool isPcClass)
    {
        // A null character is ignored.
        if (spawnCharacter != null)
        {
            if (isPcClass == true)
            {
                this.PcClassChangeManager.AddCharacter(spawnCharacter);
            }

            spawnCharacter.SetTeam(teamType);
            // playerInfoIndex is cast to short. In C#'s default unchecked context, values above
            // 32767 wrap; similarly, callers' byte casts of RoomObjId keep only the low 8 bits.
            spawnCharacter.CharacterNetwork.BattleRoomSlotId = (short)playerInfoIndex;
            // Every caller in this file sets RepSpawnSlotId before calling here, so the slot
            // registration that follows uses the server's slot id rather than a default.
            this.SummonManager.SummonAllCharacters(spawnCharacter);

            // [실시간PVP/던전 - 서버가 할당한 슬롯아이디에 따른 캐릭터 Ref 할당] 
            GPvpBattleHelper.AddBattleRoomSpawnSlotChar(spawnCharacter.CharacterNetwork.RepSpawnSlotId, spawnCharacter);
        }
    }
    /// <summary>
    /// Builds enemy players for each ENEMY spawn point of the event that has a matching cached
    /// instance, matched by PointIndex. It returns PcId mapped to the first class character, or
    /// null when spawnInstances is null. ALLIANCE_NPC instances are skipped, and other non-ENEMY
    /// kinds go to BuildEnemyMonster.
    /// </summary>
    private Dictionary<M2Int64, M2EnemyPlayer> BuildEnemyPlayer(SpawnEventType eventType, List<SytaVia.SpawnPoint> spawnInstances)
    {
        if (spawnInstances == null)
        {
            return null;
        }

        Dictionary<M2Int64, M2EnemyPlayer> ret = new Dictionary<M2Int64, M2EnemyPlayer>();

        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.ENEMY);
        for (int spawnPointIndex = 0; spawnPointIndex < spawnPoints.Count; spawnPointIndex++)
        {
            var spawnPoint = spawnPoints[spawnPointIndex];
            // List.Find returns the first instance with this point index, or null when none
            // matches, in which case the point is skipped.
            var cacheSpawnInstance = spawnInstances.Find(inst => inst.PointIndex == spawnPoint.Index);
            if (cacheSpawnInstance == null)
            {
                continue;
            }

            var spawnInstance = cacheSpawnInstance.SpawnInstance;
            var eventData = SpawnDataUtil.GetSpawnEventData(spawnPoint, eventType);
            var kind = spawnInstance.ObjectKey.Kind;

            // 스폰 인스턴스 생성
            if (kind == StageObjectKind.ENEMY)
            {
                var enemyInstance = spawnInstance as SpawnEnemyInstance;

                M2Client.StagePcData stagePcData = null;
                if (GBattleZoneHelper.EnemyDataDict != null)
                {
                    // The stage data stays null if the dictionary is missing or has no entry for
                    // this PcId; both cases are logged and skipped below.
                    GBattleZoneHelper.EnemyDataDict.TryGetValue(enemyInstance.PcId, out stagePcData);
                }

                if (stagePcData == null)
                {
                    Debug.LogErrorFormat("BuildEnymPlayer Fail PcId : {0}", enemyInstance.PcId);
                    continue;
                }
                // Overwritten for each enemy point that resolves, so the last one processed wins.
                mEnemyPcName = stagePcData.Name;

                // [서버 데이터에 따른 다중 스폰.]
                for (int index = 0; index < stagePcData.PpcClassDataList.Count; index++)
                {
                    // 마지막 인스턴스가 Spawn Point 에 도착하면 등장 모션이 실행된다.
                    var portablePc = stagePcData.PpcClassDataList[index];

                    var enemyPlayer = WorldMgr.Instance.SpawnEnemyPlayer(
                        stagePcData,
                        portablePc,
                        SpawnDataUtil.GetPosition(spawnPoint, 0.01f), // 약간의 오프셋 처리 - 이벤트 끝난 지점에서 땅을 뚫는 현상을 방지함.
                        SpawnDataUtil.GetDirection(spawnPoint),
                        spawnPoint.Index,
                        eventData
                    );

                    if (enemyPlayer == null)
                    {
                        continue;
                    }

                    // Enemy players are built inactive; spawn tags or the town battle setup bring
                    // them in later.
                    enemyPlayer.gameObject.SetActive(false);

                    // [타운배틀의 경우 이벤트 감시기능으로 대입!]
                    if (WorldMgr.Instance.IsTownBattle == true)
                    {
                        // In a town battle only the first class is handed to
                        // SetTownBattleEnemyPlayer, and SetCharacterSpawnData is not called, so no
                        // spawn tag or group entry is made.
                        if (index == 0)
                        {
                            this.SetTownBattleEnemyPlayer(enemyPlayer, SpawnDataUtil.GetPosition(spawnPoint, 0.01f), SpawnDataUtil.GetDirection(spawnPoint));
                        }
                        // [더미 호스트 AI설정] - AI가 꺼진 경우 소리가 과도하게 들려 콜백에 영향을 미치므로 넣어준다.
                        enemyPlayer.AISystem.SetSightRange(float.PositiveInfinity);
                    }
                    else
                    {
                        // enableSpawn is true only for class 0, so only the first class gets a
                        // spawn tag and goal data. Every class still gets flag data and a group
                        // entry.
                        this.SetCharacterSpawnData(enemyPlayer, spawnPoint, eventData, true, (index == 0));
                    }

                    this.PcClassChangeManager.AddCharacter(enemyPlayer);

                    if (index == 0)
                    {
                        // Dictionary.Add throws if two enemy points resolve to the same PcId. If
                        // class 0 failed to spawn, this PcId is missing from the result.
                        ret.Add(enemyInstance.PcId, enemyPlayer);
                    }
                    // For class 0 outside a town battle, SetCharacterSpawnData above may already
                    // have set IsBoss through SetGoalPointData from the event's StageGoal.
                    if (enemyPlayer.IsBoss == true && IsEnemyPcBossBurst == true)
                    {
                        enemyPlayer.InitBurstMode(stagePcData, stagePcData.PpcClassDataList[index]);
                    }

                    // [상대 버프]
                    if (WorldMgr.Instance.IsTownBattle == false)
                    {
                        // Stage buffs are applied to every enemy class except in town battles.
                        enemyPlayer.SetStageBuff(GBattleZoneHelper.EnemyStageSkillList);
                    }
                }
            }
            // [Network] CreateNpcInstance 로...직접 클라이언트에....
            else
            {
                if (kind == StageObjectKind.ALLIANCE_NPC)
                {
                    continue;
                }

                // Any non-ENEMY, non-ALLIANCE_NPC instance at an enemy point is built as a
                // monster.
                BuildEnemyMonster(spawnInstance, spawnPoint, eventData);
            }
        }

        return ret;
    }
    /// <summary>
    /// Spawns GBattleZoneHelper.EnemyNpcList at the first ENEMY point of the event, but only when
    /// EnemyDataDict is null and such a point exists. The result is whether EnemyNpcList is
    /// non-empty, whether or not anything was spawned in this call.
    /// </summary>
    private bool BuildEnemyNpcs(SpawnEventType eventType)
    {
        if (GBattleZoneHelper.EnemyDataDict == null)
        {
            var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.ENEMY);
            if (spawnPoints.Count > 0)
            {
                SpawnPointData spawnPoint = spawnPoints[0];
                SpawnEventData eventData = SpawnDataUtil.GetSpawnEventData(spawnPoint, eventType);

                Vector3 position = SpawnDataUtil.GetPosition(spawnPoint, 0.01f);
                // Rotating Vector3.forward by the spawn rotation gives the facing. Crossing
                // Vector3.up with it gives the horizontal right side; for a facing of +Z that is
                // +X.
                Vector3 direction = SpawnDataUtil.GetDirection(spawnPoint) * Vector3.forward;
                Vector3 orgX = Vector3.Cross(Vector3.up, direction).normalized;

                for (var npcDataIndex = 0; npcDataIndex < GBattleZoneHelper.EnemyNpcList.Count; npcDataIndex++)
                {
                    M2Client.StageNpcData modifyStageNpcData = GBattleZoneHelper.EnemyNpcList[npcDataIndex];

                    Vector3 offsetPosition = position;
                    if (npcDataIndex > 0)
                    {
                        // NPCs fan out sideways from the point, alternating sides and growing one
                        // unit per pair. Index 1 goes 1 left, index 2 goes 1 right, index 3 goes 2
                        // left, index 4 goes 2 right.
                        var spawnIndex = (npcDataIndex + 1) / 2;
                        if (npcDataIndex % 2 == 0)
                        {
                            offsetPosition += orgX * spawnIndex;
                        }
                        else
                        {
                            offsetPosition -= orgX * spawnIndex;
                        }
                    }

                    var enemyNpc = WorldMgr.Instance.SpawnEnemyNpc(
                        modifyStageNpcData,
                       offsetPosition,
                       SpawnDataUtil.GetDirection(spawnPoint),
                       null,
                       null
                   );
                    if (enemyNpc != null)
                    {
                        enemyNpc.gameObject.SetActive(false);
                        // Every NPC gets a spawn tag, but only index 0 gets the boss effect if its
                        // event is a stage goal.
                        SetCharacterSpawnData(enemyNpc, spawnPoint, eventData, npcDataIndex == 0, true);

                        enemyNpc.SetStageBuff(GBattleZoneHelper.EnemyStageSkillList);
                    }
                }
            }
        }
        return GBattleZoneHelper.EnemyNpcList.Count > 0;
    }
    /// <summary>
    /// Spawns break-in friends at the first BREAKIN_FRIEND point of the event, using the same
    /// alternating sideways spread. Each friend's first class is queued with NEAREST_PLAYER
    /// spawning. Then break-in NPCs and guild NPCs are recorded as key and time pairs for later
    /// spawning.
    /// </summary>
    private void BuildBreakInFriend(SpawnEventType eventType)
    {
        if (GBattleZoneHelper.BreakInFriendList != null)
        {
            // Without a BREAKIN_FRIEND point, friends line up from the world origin facing +Z.
            Vector3 position = Vector3.zero;
            Vector3 direction = Vector3.forward;

            var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.BREAKIN_FRIEND);
            SpawnPointData spawnPoint;
            if (spawnPoints.Count > 0)
            {
                spawnPoint = spawnPoints[0];

                position = SpawnDataUtil.GetPosition(spawnPoint, 0.01f);
                direction = SpawnDataUtil.GetDirection(spawnPoint) * Vector3.forward;
            }

            Vector3 orgX = Vector3.Cross(Vector3.up, direction).normalized;

            for (int portablePcIndex = 0; portablePcIndex < GBattleZoneHelper.BreakInFriendList.Count; portablePcIndex++)
            {
                BreakInPcData portablePc = GBattleZoneHelper.BreakInFriendList[portablePcIndex];

                Vector3 offsetPosition = position;

                if (portablePcIndex > 0)
                {
                    var spawnIndex = (portablePcIndex + 1) / 2;
                    if (portablePcIndex % 2 == 0)
                    {
                        offsetPosition += orgX * spawnIndex;
                    }
                    else
                    {
                        offsetPosition -= orgX * spawnIndex;
                    }
                }

                // Converts the break-in data so its classes can be iterated like server stage
                // data.
                M2Client.StagePcData stagePcData = new M2Client.StagePcData(portablePc);

                for (int index = 0; index < stagePcData.PpcClassDataList.Count; ++index)
                {
                    var spawnFriend = WorldMgr.Instance.SpawnBreakInFriend(
                        stagePcData,
                        stagePcData.PpcClassDataList[index],
                        offsetPosition,
                        direction,
                        portablePcIndex
                    );

                    if (spawnFriend != null)
                    {
                        spawnFriend.gameObject.SetActive(false);
                        // Receives the motion names BuildGathering collected.
                        spawnFriend.AnimSystem.InitHarvestAnim(GatheringMotionList);

                        this.PcClassChangeManager.AddCharacter(spawnFriend);
                        if (index == 0)
                        {
                            // Only the first class is queued as a break-in; the other classes stay
                            // inactive and are only registered for class changes.
                            SetBreakInCharacter(spawnFriend, portablePc.BreakInTimeSec, portablePc.SpawnDurationSec, BreakInSpawnType.NEAREST_PLAYER);
                        }
                    }
                }
            }
        }

        //-------------------------------------
        // [BreakIn Npc] - 오류 - 유저가 아닌데 초기화를 거쳤다.
        if (GBattleZoneHelper.BreakInMyNpcList != null)
        {
            for (int i = 0; i < GBattleZoneHelper.BreakInMyNpcList.Count; ++i)
            {
                BreakInNpcData data = GBattleZoneHelper.BreakInMyNpcList[i];

                // The key is built from the NPC class data's Id and ClassId with kind NPC.
                StageObjectKey key = new StageObjectKey(StageObjectKind.NPC, data.NpcCacheData.NpcClassData.Id, data.NpcCacheData.NpcClassData.ClassId);

                mBreakInNpcSpawnDataList.Add(new KeyValuePair<StageObjectKey, float>(key, data.BreakInTimeSec));
            }
        }

        // [길드원 Npc]
        if (GBattleZoneHelper.GuildNpcList != null)
        {
            for (int i = 0; i < GBattleZoneHelper.GuildNpcList.Count; ++i)
            {
                GuildNpcCacheData data = GBattleZoneHelper.GuildNpcList[i];

                StageObjectKey key = new StageObjectKey(StageObjectKind.NPC, data.NpcCacheData.NpcClassData.Id, data.NpcCacheData.NpcClassData.ClassId);

                // Guild NPCs are queued with a break-in time of 0, while break-in NPCs use their
                // own BreakInTimeSec.
                mBreakInNpcSpawnDataList.Add(new KeyValuePair<StageObjectKey, float>(key, 0));
            }
        }
    }
    /// <summary>
    /// Spawns break-in enemy players at the first ENEMY point with the same sideways spread, each
    /// class inactive with infinite sight range. The first class is recorded by key and queued with
    /// NEAREST_PLAYER_REAR spawning.
    /// </summary>
    private void BuildBreakInEnemy(SpawnEventType eventType)
    {
        if (GBattleZoneHelper.BreakInEnemyList != null)
        {
            Vector3 position = Vector3.zero;
            Vector3 direction = Vector3.forward;

            var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.ENEMY);

            SpawnPointData spawnPoint = null;
            SpawnEventData eventData = null;

            // Without an ENEMY point, spawnPoint and eventData stay null. SetFlagData is then
            // skipped, and SetCharacterSpawnData returns before it would read the null spawn
            // point.
            if (spawnPoints.Count > 0)
            {
                spawnPoint = spawnPoints[0];

                position = SpawnDataUtil.GetPosition(spawnPoint, 0.01f);
                direction = SpawnDataUtil.GetDirection(spawnPoint) * Vector3.forward;

                eventData = SpawnDataUtil.GetSpawnEventData(spawnPoint, eventType);
            }

            for (int portablePcIndex = 0; portablePcIndex < GBattleZoneHelper.BreakInEnemyList.Count; portablePcIndex++)
            {
                BreakInPcData portablePc = GBattleZoneHelper.BreakInEnemyList[portablePcIndex];

                Vector3 offsetPosition = position;

                // The direction does not change inside the loop, so this gives the same side
                // vector on every iteration.
                Vector3 orgX = Vector3.Cross(Vector3.up, direction).normalized;

                if (portablePcIndex > 0)
                {
                    var spawnIndex = (portablePcIndex + 1) / 2;
                    if (portablePcIndex % 2 == 0)
                    {
                        offsetPosition += orgX * spawnIndex;
                    }
                    else
                    {
                        offsetPosition -= orgX * spawnIndex;
                    }
                }

                M2Client.StagePcData stagePcData = new M2Client.StagePcData(portablePc);

                for (int index = 0; index < stagePcData.PpcClassDataList.Count; index++)
                {
                    var enemyPlayer = WorldMgr.Instance.SpawnBreakInEnemyPlayer(
                           stagePcData,
                           stagePcData.PpcClassDataList[index],
                           offsetPosition,
                           direction,
                           portablePcIndex,
                           eventData
                    );

                    if (enemyPlayer != null)
                    {
                        enemyPlayer.gameObject.SetActive(false);
                        enemyPlayer.AISystem.SetSightRange(float.PositiveInfinity);

                        this.PcClassChangeManager.AddCharacter(enemyPlayer);

                        if (eventData != null)
                        {
                            SetFlagData(enemyPlayer, eventData);
                        }
                        if (index == 0)
                        {
                            // Only the first class's kind-and-id key is recorded.
                            mBreakInEnemyPlayerIdList.Add(enemyPlayer.GetObjectKeyByKindAndId());
                            this.SetBreakInCharacter(enemyPlayer, portablePc.BreakInTimeSec, portablePc.SpawnDurationSec, BreakInSpawnType.NEAREST_PLAYER_REAR);
                        }
                        // enableSpawn is true only for class 0, so later classes get flag data and
                        // a group entry but no spawn tag or goal data.
                        this.SetCharacterSpawnData(enemyPlayer, spawnPoint, eventData, true, (index == 0));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Break in에 넣어줄 클라 캐릭터를 세팅한다.
    /// </summary>
    private void SetBreakInCharacter(M2CombatCharacterBase instance, int spawnTime, int spawnDuration, BreakInSpawnType spawnType)
    {
        // Appends without checking for duplicates; the same character queued twice appears twice.
        BreakInData breakInPcSpawnData = new BreakInData(instance, spawnTime, spawnDuration, spawnType);
        mBreakInPcSpawnDataList.Add(breakInPcSpawnData);
    }
    /// <summary>
    /// 스폰 메시지 데이터를 빌드한다.
    /// </summary>
    private void BuildSpawnMessageData(SpawnEventType eventType)
    {
        // Rebuilt from scratch on each call, so messages from a previous event type do not remain.
        mSpawnMessageList.Clear();
        // This overload selects by point kind, so the event type is filtered inside the loop
        // instead.
        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.MESSAGE);
        for (int spawnPointIndex = 0; spawnPointIndex < spawnPoints.Count; spawnPointIndex++)
        {
            var spawnPoint = spawnPoints[spawnPointIndex];

            if (spawnPoint.MessageEventType != eventType)
            {
                continue;
            }

            if (spawnPoint.MessageDatas == null)
            {
                continue;
            }

            for (int messageDataIndex = 0; messageDataIndex < spawnPoint.MessageDatas.Count; messageDataIndex++)
            {
                // Each message of a point is added under that point's ResourceName.
                mSpawnMessageList.Add(spawnPoint.ResourceName, spawnPoint.MessageDatas[messageDataIndex]);
            }
        }
    }
    /// <summary>
    /// Creates gathering objects at the event's GATHERING points. With cached instances, points
    /// lacking one are skipped; with none, each point gets a new SpawnInstance with a random name
    /// from its event data. Each object starts inactive and appears through its spawn tag.
    /// </summary>
    private void BuildGathering(List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType eventType)
    {
        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, SpawnEventKind.GATHERING);
        // [Balance] 채집 오브젝트 생성 (Gathering object)
        for (var spawnPointIndex = 0; spawnPointIndex < spawnPoints.Count; ++spawnPointIndex)
        {
            var spawnPoint = spawnPoints[spawnPointIndex];
            var eventData = SpawnDataUtil.GetSpawnEventData(spawnPoint, eventType);

            SytaVia.SpawnPoint cacheSpawnInstance = null;
            SpawnInstance spawnInstance = null;

            if (spawnInstances != null)
            {
                cacheSpawnInstance = spawnInstances == null ? null : spawnInstances.Find(inst => inst.PointIndex == spawnPoint.Index);
                if (cacheSpawnInstance == null)
                {
                    continue;
                }
                spawnInstance = cacheSpawnInstance.SpawnInstance;
            }
            else
            {
                spawnInstance = new SpawnInstance();
                spawnInstance.InstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(eventData);
            }
            if (spawnInstance == null)
            {
                continue;
            }

            var instance = WorldMgr.Instance.SpawnGathering(
                spawnInstance,
                SpawnDataUtil.GetPosition(spawnPoint, 0.01f), // 약간의 오프셋 처리 - 이벤트 끝난 지점에서 땅을 뚫는 현상을 방지함.
                SpawnDataUtil.GetDirection(spawnPoint)
            );

            if (instance == null)
            {
                continue;
            }

            instance.gameObject.SetActive(false);
            instance.SetObjectKey(spawnInstance.ObjectKey, StageObjectKind.INVALID);
            instance.SpawnFlagId = eventData.Flag;
            instance.SetNavMeshAreaIndex(spawnPoint.NavMeshArea);
            // Collects each distinct non-empty motion name; BuildBreakInFriend passes this list to
            // InitHarvestAnim.
            if (string.IsNullOrEmpty(instance.MotionName) == false && this.GatheringMotionList.Contains(instance.MotionName) == false)
            {
                this.GatheringMotionList.Add(instance.MotionName);
            }

            // instance is declared inside the loop, so each callback captures its own object
            // rather than the last one.
            AddSpawnTag(eventData, () => { this.SpawnGathering(instance); });
            // Gathering objects always pass true for the boss effect; whether they become a goal
            // still depends on the event's StageGoal.
            SetGoalPointData(instance, eventData, true);
            SetFlagData(instance, eventData);
            if (spawnInstances != null)
            {
                // An ENVIRONMENT instance at the same point index is spawned alongside the
                // gathering object, but only when cached instances were given.
                var environmentPoint = SpawnDataUtil.GetSpawnPoint(spawnInstances, spawnPoint.Index, SpawnEventKind.ENVIRONMENT);
                if (environmentPoint != null)
                {
                    M2Environment environment = WorldMgr.Instance.SpawnEnvironment(
                        environmentPoint.SpawnInstance,
                        SpawnDataUtil.GetPosition(spawnPoint, 0.01f), // 약간의 오프셋 처리 - 이벤트 끝난 지점에서 땅을 뚫는 현상을 방지함.
                        SpawnDataUtil.GetDirection(spawnPoint)
                    );

                    if (environment == null)
                    {
                        continue;
                    }

                    environment.gameObject.SetActive(false);
                    environment.SetNavMeshAreaIndex(spawnPoint.NavMeshArea);

                    // The indexer replaces any earlier environment with the same source key
                    // instead of throwing; GetEnvironmentDataByClientId reads this dictionary.
                    this.mEnvironmentDic[environment.SourceObjectKey] = environment;
                }
            }
        }
    }
    /// <summary>
    /// Creates environments for ENVIRONMENT or ALLY_ENVIRONMENT points only; any other kind returns
    /// at once. Cached instances are matched by point index, or a random instance name is picked
    /// when none are given.
    /// </summary>
    private void BuildEnvironment(List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType eventType, SpawnEventKind eventKind)
    {
        if (eventKind != SpawnEventKind.ENVIRONMENT && eventKind != SpawnEventKind.ALLY_ENVIRONMENT)
        {
            return;
        }

        // [Balance] environment 파라미터
        var spawnPoints = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, eventType, eventKind);
        // [Balance] 기본 환경을 등장시킨다.
        for (var spawnPointIndex = 0; spawnPointIndex < spawnPoints.Count; spawnPointIndex++)
        {
            var spawnPoint = spawnPoints[spawnPointIndex];
            var eventData = SpawnDataUtil.GetSpawnEventData(spawnPoint, eventType);

            SytaVia.SpawnPoint cacheSpawnInstance = null;
            SpawnInstance spawnInstance = null;

            if (spawnInstances != null)
            {
                cacheSpawnInstance = spawnInstances.Find(inst => inst.PointIndex == spawnPoint.Index);

                if (cacheSpawnInstance == null)
                {
                    continue;
                }

                spawnInstance = cacheSpawnInstance.SpawnInstance;
            }
            else
            {
                spawnInstance = new SpawnInstance();
                spawnInstance.InstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(eventData);
            }

            if (spawnInstance == null)
            {
                continue;
            }

            M2Environment instance = null;

            if (eventKind == SpawnEventKind.ENVIRONMENT)
            {
                instance = WorldMgr.Instance.SpawnEnvironment(spawnInstance, SpawnDataUtil.GetPosition(spawnPoint, 0.01f), SpawnDataUtil.GetDirection(spawnPoint));
            }
            else
            {
                instance = WorldMgr.Instance.SpawnAllyEnvironment(spawnInstance, SpawnDataUtil.GetPosition(spawnPoint, 0.01f), SpawnDataUtil.GetDirection(spawnPoint));
            }

            if (instance == null)
            {
                continue;
            }

            instance.gameObject.SetActive(false);

            // Reuses the object's own key, unlike BuildGathering, which takes the key from the
            // spawn instance.
            instance.SetObjectKey(instance.ObjectKey, StageObjectKind.INVALID);
            instance.SpawnFlagId = eventData.Flag;
            instance.SetNavMeshAreaIndex(spawnPoint.NavMeshArea);

            // The environment stays inactive until the tag for its event fires SpawnEnvironment.
            AddSpawnTag(eventData, delegate ()
            {
                this.SpawnEnvironment(instance, null);
            });

            // ALLY_ENVIRONMENT objects never get the boss effect. SetGoalPointData chooses the
            // friend or enemy goal list from eventData.Kind, not from this parameter.
            var isGoal = eventKind == SpawnEventKind.ENVIRONMENT;

            SetGoalPointData(instance, eventData, isGoal);
            SetFlagData(instance, eventData);
        }

    }
    /// <summary>
    /// Returns null when no environment was stored under the key.
    /// </summary>
    private M2Environment GetEnvironmentDataByClientId(StageObjectKey key)
    {
        M2Environment ret = null;
        this.mEnvironmentDic.TryGetValue(key, out ret);
        return ret;
    }
    /// <summary>
    /// Attaches a character to its spawn event. It copies flag, group and nav mesh area, optionally
    /// queues a spawn tag with goal data, then records flag data and appends the character to its
    /// group list. Null event data makes it do nothing, not even the group entry.
    /// </summary>
    public void SetCharacterSpawnData(M2CombatCharacterBase instance, SpawnPointData spawnPointData, SpawnEventData eventData, bool enableBossEffect = true, bool enableSpawn = true)
    {
        if (eventData == null)
        {
            return;
        }

        instance.SpawnFlagId = eventData.Flag;
        instance.SpawnGroupId = eventData.Group;
        instance.SetNavMeshAreaIndex(spawnPointData.NavMeshArea);

        if (enableSpawn)
        {
            // Computed now and captured by the callback. A DEFAULT condition with TimeValue 0
            // spawns without effects, while DEFAULT with TimeValue 5, or any other condition type,
            // spawns with them.
            var enableSpawnFx = eventData.ConditionType != SpawnConditionType.DEFAULT || eventData.TimeValue > 0;

            AddSpawnTag(eventData, delegate ()
            {
                this.SpawnCharacter(instance, enableSpawnFx, 0);
            });
            SetGoalPointData(instance, eventData, enableBossEffect);
        }

        SetFlagData(instance, eventData);

        // The group list is created on first use. Calling this twice for one character adds it
        // twice.
        if (mCharacterListByGroupId.ContainsKey(eventData.Group) == false)
        {
            mCharacterListByGroupId[eventData.Group] = new List<M2CombatCharacterBase>();
        }
        mCharacterListByGroupId[eventData.Group].Add(instance);
    }
    /// <summary>
    /// Records goal keys and boss intro data for an object. Enemy and remote players use the
    /// kind-and-id key, and other objects their ObjectKey. Remote players on another team are added
    /// to the goal list even when their event is not a stage goal.
    /// </summary>
    private void SetGoalPointData(M2Object instance, SpawnEventData eventData, bool enableBossEffect)
    {
        // [Network 처리] - 내 팀의 목표지점이 잘못되면 보이는 상대 클라이언트가 엉망
        var key = instance.Type == M2ObjectType.EnemyPlayer || instance.Type == M2ObjectType.RemotePlayer ? instance.GetObjectKeyByKindAndId() : instance.ObjectKey;
        if (instance.Type == M2ObjectType.RemotePlayer)
        {
            M2CombatCharacterBase dst = (M2CombatCharacterBase)instance;

            // [상대방 캐릭터를 연출시작하기전에  보여야 되는 활성화 항목으로 넣어준다.]
            if (dst.GetTeamType() != M2.Player.Instance.GetTeamType())
            {
                mGoalClientIdList.Add(key);
            }
        }

        if (eventData.StageGoal)
        {
            // Stage goals from STAY or ALLY_ENVIRONMENT events go to the friend goal list and get
            // no boss effect; every other stage goal goes to the goal list.
            if (eventData.Kind == SpawnEventKind.STAY || eventData.Kind == SpawnEventKind.ALLY_ENVIRONMENT)
            {
                mFriendGoalClientIdList.Add(key);
            }
            else
            {
                mGoalClientIdList.Add(key);

                if (enableBossEffect)
                {
                    // With the boss effect, one entry each is added for the object, its camera
                    // clip and world camera name, and a played flag that starts false.
                    this.mGoalObjectList.Add(instance, eventData.PlaySpawnAnimationIgnoreDistance);

                    AnimationClip clip = null;
                    // The clip stays null when the event has no usable camera file name.
                    if (eventData.CameraFileName.IsNullOrEmtpyOrZero() == false)
                    {
                        clip = ResourceMgr.Instance.LoadData<AnimationClip>(eventData.CameraFileName);
                    }

                    this.mGoalCameraNameList.Add(clip, eventData.WorldCameraName);
                    this.mGoalEffectPlayedList.Add(false);

                    M2CombatCharacterBase character = instance as M2CombatCharacterBase;
                    if (character != null)
                    {
                        // Characters shown with a boss intro start with their collider off and the
                        // intro animation prepared.
                        character.SetCollider(false);
                        character.InitBossIntroAnim();
                    }
                }
            }
        }

        // Set on every call, so an event without StageGoal clears IsBoss as well as setting it.
        instance.IsBoss = eventData.StageGoal;
    }

    #endregion [PrivateMemberFunction]
}

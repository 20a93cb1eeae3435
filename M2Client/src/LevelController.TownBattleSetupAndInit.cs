/*
 * Sets up and runs a stage battle on the client, with extra steps for town battles. Co_Init resets
 * state, stores the spawn data, then over several frames builds monsters, allies, gathering,
 * environment, break-in forces, enemy players, areas, walls, objects and exits, and finally adds
 * the player and picks a camera group. Town-battle helpers spawn start markers, a boss point,
 * buildings and guard towers, and queue pre-spawned enemies with cooldowns, all read from
 * GBattleZoneHelper. Each frame Update advances play time and, once AI is on and time has started,
 * runs conditional spawns and the per-frame town, deck, break-in and message updates. Reset
 * empties the shared lists and dictionaries so the controller can be used again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using SytaVia;
using M2Client;
using M2Share;
using M2Share.Packet;
using M2;
using CBPacket = M2Share.Packet.CBPacket;
using CGPacket = M2Share.Packet.CGPacket;
using StageNpcData = M2Client.StageNpcData;
using NpcClassData = SytaVia.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public partial class LevelController : IWorldController
{
	/// <summary>
	/// Rebuilds the selectable start markers from CHARACTER spawn points, skipping points whose
	/// SlotIndex is zero or below. The first marker that spawns becomes the selected one and its
	/// slot is written to GBattleZoneHelper.TownBattlePCStartSlot, so a default start slot exists
	/// before any click.
	/// </summary>
	void BuildPlayerStartPoint()
	{
		if (WorldMgr.Instance.IsTownBattle)
		{
			List<SpawnPointData> pcSpawnData = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnPointKind.CHARACTER);

			// Clearing first keeps the Count == 0 test below true only for the first marker of
			// this build.
			mStartPointList.Clear();

			for (int i = 0; i < pcSpawnData.Count; ++i)
			{
				var data = pcSpawnData[i];
				int pointIndex = data.SlotIndex;

				if (pointIndex <= 0)
				{
					continue;
				}

				M2StartPoint spawnedObject = WorldMgr.Instance.SpawnStartPoint(data);

				if (spawnedObject)
				{
					// The lambda captures pointIndex, a local declared inside the loop body, so
					// each marker reports its own slot to OnClickPlayerStart.
					spawnedObject.Init(pointIndex, (GameObject obj) => { OnClickPlayerStart(pointIndex); });
					UIEventListener listener = spawnedObject.GetListener();
					if (listener != null)
					{
						UIFocusInfo.SetFocusInfo(listener, UIFocusKind.TOWNBATTLE_PREVIEW_START_POINT, pointIndex);
					}

					// Example: SlotIndex values 0, 2, 3 give slot 0 skipped, slot 2 selected as
					// the default, slot 3 deselected.
					if (mStartPointList.Count == 0)
					{
						GBattleZoneHelper.TownBattlePCStartSlot = pointIndex;

						spawnedObject.Select();
					}
					else
					{
						spawnedObject.Deselect();
					}

					mStartPointList.Add(spawnedObject);
				}
			}
		}
	}

	/// <summary>
	/// Uses only the first PLAYER_BOSS spawn point; with none, mBossPoint stays null after being
	/// cleared.
	/// </summary>
	void BuildBossPoint()
	{
		if (WorldMgr.Instance.IsTownBattle)
		{
			mBossPoint = null;
			List<SpawnPointData> pcSpawnData = SpawnDataUtil.GetSpawnPointsOfKind(mSpawnData, SpawnEventType.PLAYER, SpawnEventKind.PLAYER_BOSS);

			if (pcSpawnData.Count <= 0)
			{
				return;
			}

			mBossPoint = WorldMgr.Instance.SpawnBossPoint(pcSpawnData[0]);
		}
	}

	/// <summary>
	/// Selects every marker whose PointIndex equals index and deselects the others. The slot is
	/// stored even when no marker matches, in which case all markers end up deselected.
	/// </summary>
	protected void OnClickPlayerStart(int index)
	{
		for (int i = 0; i < mStartPointList.Count; ++i)
		{
			if (mStartPointList[i].PointIndex == index)
			{
				mStartPointList[i].Select();
			}
			else
			{
				mStartPointList[i].Deselect();
			}
		}

		GBattleZoneHelper.TownBattlePCStartSlot = index;
	}

	/// <summary>
	/// Spawns main buildings and guard-tower sub buildings at their site spawn points, lights each
	/// with the map light rotation and adds it to ActiveCharacterList under its own layer.
	/// Buildings with no matching site spawn point, or whose spawn returns null, are skipped.
	/// </summary>
	void BuildCombatTownBuilding()
	{
		// Stays 0 when the scene's interaction objects contain no town root.
		float mapLightRotY = 0.0f;

		InteractionObject townRoot = WorldMgr.Instance.FindTownRoot(SceneInfo.GetInteractionObjectList());
		if (townRoot != null)
		{
			mapLightRotY = townRoot.GetMapLightRotY();
		}

		List<TownBattleObjectBuilding> buildingList = GBattleZoneHelper.TownBattleMainBuildings;
		if (buildingList != null)
		{
			for (int i = 0; i < buildingList.Count; ++i)
			{
				TownBattleObjectBuilding townBattleObjectBuilding = buildingList[i];

				SpawnPointData data = SpawnDataUtil.GetBuildingSpawPointByIndex(mSpawnData, townBattleObjectBuilding.BuildingData.SiteIndex);
				if (data == null)
				{
					continue;
				}

				M2CombatTownBuilding spawnedObject = WorldMgr.Instance.SpawnCombatTownBuilding(townBattleObjectBuilding, data, GBattleZoneHelper.TownBattleBuildingsBuffList);

				if (spawnedObject == null)
				{
					continue;
				}

				ObjectLightmap.Setup(spawnedObject.gameObject, mapLightRotY);

				ActiveCharacterList[spawnedObject.IntLayer].Add(spawnedObject);
			}
		}
		
		List<TownBattleObjectBuilding> subBuildingList = GBattleZoneHelper.TownBattleSubBuildings;
		if (subBuildingList != null)
		{
			for (int i = 0; i < subBuildingList.Count; ++i)
			{
				TownBattleObjectBuilding subBuilding = subBuildingList[i];

				SpawnPointData spawnData = SpawnDataUtil.GetBuildingSpawPointByIndex(mSpawnData, subBuilding.BuildingData.SiteIndex);
				if (spawnData == null)
				{
					continue;
				}

				BuildingCategory category = subBuilding.BuildingData.Category;
				// Categories other than TOWN_BATTLE_GUARD_TOWER match no case and spawn nothing.
				switch (category)
				{
				case BuildingCategory.TOWN_BATTLE_GUARD_TOWER:
					{
						Vector3 spawnPosition = new Vector3(spawnData.X, spawnData.Y, spawnData.Z);
						// Only yaw is set, taken from spawnData.Direction in degrees.
						Quaternion spawnRotation = Quaternion.Euler(0.0f, (float)spawnData.Direction, 0.0f);

						M2CombatGuardTower spawnedObject = WorldMgr.Instance.SpawnCombatGuardTower(subBuilding, spawnPosition, spawnRotation, GBattleZoneHelper.TownBattleBuildingsBuffList);
						if (spawnedObject == null)
						{
							// Inside the switch, continue moves on to the next sub building.
							continue;
						}

						ObjectLightmap.Setup(spawnedObject.gameObject, mapLightRotY);

						ActiveCharacterList[spawnedObject.IntLayer].Add(spawnedObject);
						break;
					}
				}
			}
		}

		// InitTownBattle reads the Enemy layer list, so it has to run after the buildings above
		// have been added.
		if (WorldMgr.Instance.IsTownBattle == true)
		{
			InitTownBattle();
		}
	}
	
	/// <summary>
	/// Sums MAX_HP of every CombatTownBuilding with stats in the Enemy layer into the shared town
	/// HP gauge and starts it full. Example: buildings with 500 and 300 give MAX_HP 800 and CUR_HP
	/// 800. With no main buildings the gauge keeps its previous values.
	/// </summary>
	void InitTownBattle()
	{
		int maxHp = 0;
		int curHp = 0;

		List<TownBattleObjectBuilding> mainBuildings = GBattleZoneHelper.TownBattleMainBuildings;
		if (mainBuildings == null || mainBuildings.Count <= 0)
		{
			return;
		}

		// Only buildings that were added to the Enemy layer are counted; other types in that list
		// are skipped.
		List<M2CombatCharacterBase> buildingList = ActiveCharacterList[(int)SceneLayer.Enemy];
		for (int i = 0; i < buildingList.Count; ++i)
		{
			M2CombatCharacterBase building = buildingList[i];
			if (building.Type != M2ObjectType.CombatTownBuilding)
			{
				continue;
			}
			if (building.Stat == null)
			{
				continue;
			}

			maxHp += (int)building.Stat.MAX_HP;
			curHp = maxHp;
		}

		// Mathf.Max keeps MAX_HP at least 1, so finding no buildings gives MAX_HP 1 with CUR_HP 0.
		TownBattleHPStat.MAX_HP = Mathf.Max(1, maxHp);
		TownBattleHPStat.CUR_HP = curHp;
	}

	/// <summary>
	/// Spawns each town-battle enemy in advance at the origin, hides it, and enqueues it in
	/// mTownBattleEnemyList with a cooldown based on its grade. The tutorial path spawns tutorial
	/// monsters; otherwise only NPC-kind entries become enemy NPCs. The source lists are nulled at
	/// the end.
	/// </summary>
	void SetTownBattleCombatEnemies()
	{
		if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.TUTORIAL)
		{
			if (GBattleZoneHelper.TownBattleTutorialCombatEnemies != null)
			{
				for (int i = 0; i < GBattleZoneHelper.TownBattleTutorialCombatEnemies.Count; ++i)
				{
					TownBattleObjectBase townBattleObj = GBattleZoneHelper.TownBattleTutorialCombatEnemies[i];

					TownBattleObjectTutorialMonster tutorialMonsterObj = townBattleObj as TownBattleObjectTutorialMonster;


					M2Monster monster = WorldMgr.Instance.SpawnMonster(tutorialMonsterObj.InstanceName, Vector3.zero, Quaternion.identity, null);
					if (monster == null)
					{
						continue;
					}

					monster.SetObjectKeyAuto(StageObjectKind.ENEMY_AI);

					float cooltime = GTownBattleHelper.GetDeckSpawnCoolTime(tutorialMonsterObj.Grade);
					// Only an entry enqueued while the queue is empty has its cooldown scaled;
					// e.g. 10 s with a ratio of 0.5 becomes 5 s.
					if (mTownBattleEnemyList.Count <= 0)
					{
						cooltime *= M2SharedConfig.Instance.TOWNBATTLE_FIRST_SPAWN_COOLTIME_RATIO;
					}

					mTownBattleEnemyList.Enqueue(cooltime, monster);

					// Infinite sight range removes the distance limit on the AI's view; the object
					// itself is left inactive here.
					monster.AISystem.SetSightRange(float.PositiveInfinity);
					monster.gameObject.SetActive(false);
				}
			}
		}
		else if (GBattleZoneHelper.TownBattleCombatEnemies != null)
		{
			for (int i = 0; i < GBattleZoneHelper.TownBattleCombatEnemies.Count; ++i)
			{
				SimpleBattleObjInfo battleObj = GBattleZoneHelper.TownBattleCombatEnemies[i];

				// Entries of any other kind are skipped.
				if (battleObj.StageObjectKey.Kind == StageObjectKind.NPC)
				{
					NpcClassData npcClassData = new NpcClassData
					{
						ClassId = battleObj.StageObjectKey.TableId,
						Level = (short)battleObj.Level,
						Grade = battleObj.Grade,
						Id = battleObj.StageObjectKey.Id
					};
					// Wraps the class data with the battle entry and the town battle target's Id
					// and Name.
					var enemyNpcClassData = new StageNpcData(npcClassData, battleObj, GBattleZoneHelper.TownBattleTarget.Id, GBattleZoneHelper.TownBattleTarget.Name);
					M2EnemyNpc npc = WorldMgr.Instance.SpawnEnemyNpc(enemyNpcClassData, Vector3.zero, Quaternion.identity, null, null);

					if (npc == null)
					{
						continue;
					}

					// Keeps the entry's own StageObjectKey, whereas the tutorial path assigns a
					// key with SetObjectKeyAuto.
					npc.SetObjectKey(battleObj.StageObjectKey, StageObjectKind.ENEMY_MONSTER);

					float cooltime = GTownBattleHelper.GetDeckSpawnCoolTime(enemyNpcClassData.BaseGrade);
					if (mTownBattleEnemyList.Count <= 0)
					{
						cooltime *= M2SharedConfig.Instance.TOWNBATTLE_FIRST_SPAWN_COOLTIME_RATIO;
					}

					mTownBattleEnemyList.Enqueue(cooltime, npc);

					npc.AISystem.SetSightRange(float.PositiveInfinity);
					npc.gameObject.SetActive(false);
				}
			}
		}

		SetTownBattleSpotNpc();

		// Nulling the sources stops a later call from spawning the same entries again.
		GBattleZoneHelper.TownBattleTutorialCombatEnemies = null;
		GBattleZoneHelper.TownBattleCombatEnemies = null;
	}

	void SetTownBattleSpotNpc()
	{
		Dictionary<int, List<M2CombatCharacterBase>> _startPointToNpcs = new Dictionary<int, List<M2CombatCharacterBase>>();
		
		foreach(KeyValuePair<int, List<M2CombatCharacterBase>> iter in _startPointToNpcs)
		{
			List<M2CombatCharacterBase> npcList = iter.Value;
			if (npcList.Count > 0)
			{
				int count = npcList.Count;
				int i = 0;
				foreach (M2CombatCharacterBase npcObj in npcList)
				{
					float adv = 1.0f;
					float angle = (float)i / (float)count * Mathf.PI * 2.0f;
					Vector3 offset = new Vector3(Mathf.Cos(angle), 0.0f, Mathf.Sin(angle) * adv);

					bool active = npcObj.gameObject.activeSelf;
					if (!active)
					{
						npcObj.gameObject.SetActive(true);
					}

					WorldMgr.PlaceOnGround(npcObj.gameObject, npcObj.Tm.position + offset, npcObj.Tm.rotation);

					npcObj.gameObject.SetActive(active);

					++i;
				}
			}
		}
		
	}

	/// <summary>
	/// Returns the live list, not a copy; Reset clears it.
	/// </summary>
	public List<StageObjectKey> GetDeadEnemyList()
	{
		return mDeathEnemyList;
	}

	/// <summary>
	/// Sets the last enemy NPC spawn time to -10000 seconds, far before any elapsed play time.
	/// </summary>
	public void CHEAT_AllSpawnDefenceSpot()
	{
		mLastEnemyNpcSpawnTime = -10000.0f;
	}

	public void SetTownBattleTownSetId(int townSetId)
	{
		TownBattleTownSetId = (M2Int)townSetId;
	}

	/// <summary>
	/// When the tracked enemy player or any EnemyPlayer-type character dies in a town battle, the
	/// enemy player is set again at the stored spawn position and rotation. A living character in
	/// the changeable list from PcClassChangeManager ends the method first; a null list counts as
	/// all dead.
	/// </summary>
	void OnDeadCharacterTownBattle(M2CombatCharacterBase character)
	{
		if (!WorldMgr.Instance.IsTownBattle)
		{
			return;
		}

		if ((mTownBattleEnemyPlayer == character) ||
			(character.Type == M2ObjectType.EnemyPlayer))
		{
			List<M2CombatCharacterBase> changeAbleList = this.PcClassChangeManager.GetChangeableList(character);
			if (changeAbleList != null)
			{
				for (int i = 0; i < changeAbleList.Count; i++)
				{
					M2CombatCharacterBase changeAbleCharacter = changeAbleList[i];
					if (!changeAbleCharacter.IsDead)
					{
						return;
					}
				}
			}

			SetTownBattleEnemyPlayer(character, mTownBattleEnemyPlayerSpawnPosition, mTownBattleEnemyPlayerSpawnRotation);
		}
	}
	
	/// <summary>
	/// Null when no WorldMgr instance exists.
	/// </summary>
	public static LevelController Instance
	{
		get
		{
			if (WorldMgr.Instance != null)
			{
				return WorldMgr.Instance.GetLevelController();
			}
			return null;
		}
	}

	public override WorldControllerType Type
	{
		get { return WorldControllerType.STAGE; }
	}

	public M2Float RealElapasedTime
	{
		get { return mRealElapasedTime; }
	}

	public M2Float ElapasedTime
	{
		get { return mElapasedTime; }
	}

	/// <summary>
	/// Example: 2.5 s of elapsed time gives 2500; the cast drops any fraction of a millisecond.
	/// </summary>
	public int GetElapasedTick()
	{
		return (int)((float)mElapasedTime * 1000);
	}

	public M2Float GamePlayDeltaTime { get; private set; }

	public StageActionController StageActionController { get; private set; }
	public SummonManager SummonManager { get; private set; }
	public PcClassChangeManager PcClassChangeManager { get; private set; }
	public InactiveSkillFxUpdater InactiveSkillFxUpdater { get; private set; }

	public bool EnemyPcBurstMode { get; private set; }
	/// <summary>
	/// AI counts as enabled only once play time has started to advance.
	/// </summary>
	public M2Bool EnableAI
	{
		get { return mEnableAI && mElapasedTime > 0; }
	}
	public M2Bool IsTutorialMode { get; private set; }


	public M2Int PcInvincibleHpPercent { get; private set; }
	public M2Int NpcInvincibleHpPercent { get; private set; }
	public bool IsEnemyPcBossBurst { get; private set; }

	public M2Bool EnableAssembleCommand { get; private set; }

	public List<M2CombatCharacterBase> GetAllBattleCharacterList()
	{
		return mBattleCharacterList;
	}

	/// <summary>
	/// Duplicates are ignored by a linear Contains check.
	/// </summary>
	public void AddBattleCharacter(M2CombatCharacterBase character)
	{
		if (mBattleCharacterList.Contains(character) == false)
		{
			mBattleCharacterList.Add(character);
		}
	}

	/// <summary>
	/// Indexer assignment overwrites any earlier entry for the same key in both dictionaries.
	/// </summary>
	public void AddBattleClassData(StageObjectKey key, BaseClassData classData, string objectName)
	{
		mClassDataFindDictionary[key] = classData;
		mObjectNameFindDictionary[key] = objectName;
	}

	/// <summary>
	/// Returns null for an unknown key.
	/// </summary>
	public BaseClassData FindBattleClassData(StageObjectKey key)
	{
		BaseClassData data = null;
		mClassDataFindDictionary.TryGetValue(key, out data);
		return data;
	}

	/// <summary>
	/// Returns an empty string for an unknown key.
	/// </summary>
	public string FindBattleObjectName(StageObjectKey key)
	{
		if (mObjectNameFindDictionary.ContainsKey(key))
		{
			return mObjectNameFindDictionary[key];
		}
		return string.Empty;
	}

	public List<M2Area> GetAreaList()
	{
		return mAreaList;
	}

	/// <summary>
	/// Membership is tested by AreaIndex, so any area object with a listed index matches.
	/// </summary>
	public bool IsSpawnTriggerArea(M2Area area)
	{
		return mTriggerAreaIndexList.Contains(area.AreaIndex);
	}

	public bool IsActivatedArea(M2Area area)
	{
		return mEnterAreaIndexList.Contains(area.AreaIndex);
	}

	public bool IsActivatedArea(int areaIndex)
	{
		return mEnterAreaIndexList.Contains(areaIndex);
	}

	public bool IsActivatedDefenseSpotArea(M2DefenseSpotArea area)
	{
		return mEnterDefenseSpotAreaIndexList.Contains(area.AreaIndex);
	}

	public bool IsActivatedDefenseSpotArea(int areaIndex)
	{
		return mEnterDefenseSpotAreaIndexList.Contains(areaIndex);
	}
	
	/// <summary>
	/// Creates the helper managers bound to this controller and registers handlers for the
	/// finish-stage answer, loading-done and reconnect-data packets.
	/// </summary>
	void Awake()
	{
		StageActionController = new StageActionController(this);
		SummonManager = new SummonManager(this);
		PcClassChangeManager = new PcClassChangeManager(this);
		InactiveSkillFxUpdater = new InactiveSkillFxUpdater();

		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_FinishStageAnsPacketId, FinishStageAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CBPacket.CBPacketId.BC_LoadingDonePacketId, BC_LoadingDonePacketHandler);
		PacketHandler.SetPacketHandler(this, CBPacket.CBPacketId.BC_SendReconnectDataPacketId, BC_SendReconnectDataPacketHandler);
	}

	void FinishStageAnsPacketHandler(PacketBase recvedPacket)
	{
		CGPacket.GCFinishStageAnsPacket packet = recvedPacket as CGPacket.GCFinishStageAnsPacket;
		// A successful finish answer turns AI off, which stops elapsed time in UpdatePlayTime and
		// makes Update return before any spawning.
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			mEnableAI = false;
		}
	}

	void BC_LoadingDonePacketHandler(PacketBase recvedPacket)
	{
		CBPacket.BCLoadingDonePacket packet = recvedPacket as CBPacket.BCLoadingDonePacket;
		// Loading done and reconnect data both only store the server's start time.
		mStartTime = packet.StartTime;
	}

	void BC_SendReconnectDataPacketHandler(PacketBase recvedPacket)
	{
		CBPacket.BCSendReconnectDataPacket packet = recvedPacket as CBPacket.BCSendReconnectDataPacket;
		mStartTime = packet.StartTime;
	}

	public override void Initialize()
	{
		mNextAvailableBreakInNpcSpawn = 0f;
	}

	/// <summary>
	/// Effects and coroutines are stopped before Reset clears the lists they may reference.
	/// </summary>
	public override void Release()
	{
		StopAllSkillFx(false);
		
		StopAllCoroutines();

		Reset();

		mStageBossCameraAnimClip = null;
	}

	public override void CleanUp()
	{

	}

	/// <summary>
	/// Clears every battle list and dictionary, resets helper managers, despawns pooled objects,
	/// destroys area and temporary objects, and turns AI back on. Co_Init calls this unless told to
	/// skip it.
	/// </summary>
	public void Reset()
	{
		ResetTownBattle();
		ResetAsyncDeckBattle();

		WorldMgr.Instance.bDisplayMaxDistance = true;
		mManualPathPoint = null;
		EnableAssembleCommand = false;
		RaidBoss = null;

		mEnemyPcName = string.Empty;
		mIsPlayingBossCamera = false;
		mIsShowBreakInFriendStoryDialog = false;
		mIsShowBreakInEnemyStoryDialog = false;
		mIsShowAbyssalInEnemyStoryDialog = false;
		IsTutorialMode = false;

		StopAllCoroutines();

		mSpawnData = null;
		mSpawnTags = null;

		EnemyPcBurstMode = false;

		mEnableAI = true;

		BattleUI = null;

		ClearBossCameraData();
		ClearBossDeathCameraData();
		SkillFxCamera.ResetCameraOwner();

		this.InactiveSkillFxUpdater.Reset();

		M2Object.ResetObjectKeyId();

		this.StageActionController.Reset();
		this.PcClassChangeManager.Reset();
		this.SummonManager.Reset();

		mTownBattleCannonSkillList.Clear();

		mBattleCharacterList.Clear();
		mClassDataFindDictionary.Clear();
		mObjectNameFindDictionary.Clear();
		mGoalClientIdList.Clear();
		mGoalEffectPlayedList.Clear();
		mGoalObjectList.Clear();
		mGoalCameraNameList.Clear();
		mSpawnedFlagList.Clear();
		mFlagCountList.Clear();
		mFlagDeathList.Clear();
		mFlagRepresentCharacter.Clear();
		mCharacterListByGroupId.Clear();
		mPathPointList.Clear();
		mPathPointNavAreaList.Clear();
		mEnvironmentDic.Clear();
		mBreakInEnemyPlayerIdList.Clear();
		mDeathEnemyList.Clear();
		ActiveGatheringList.Clear();
		GatheringMotionList.Clear();
		ActiveEnvironmentList.Clear();
		mEnterAreaIndexList.Clear();
		mEnterDefenseSpotAreaIndexList.Clear();
		mTriggerAreaIndexList.Clear();
		mSpawnMessageList.Clear();
		WarpDic.Clear();
		mBreakInPcSpawnDataList.Clear();
		mBreakInNpcSpawnDataList.Clear();
		BreakInEnemyIdList.Clear();

		mBossPoint = null;
		mStartPointList.Clear();

		mSummonCoroutineDic.Clear();

		// New lists are assigned rather than cleared, so a list handed out earlier keeps its old
		// contents.
		ActiveCharacterList[(int)M2ObjectType.CombatGuardTower] = new List<M2CombatCharacterBase>();
		ActiveCharacterList[(int)M2ObjectType.CombatTownBuilding] = new List<M2CombatCharacterBase>();
		ActiveCharacterList[(int)SceneLayer.Player] = new List<M2CombatCharacterBase>();
		ActiveCharacterList[(int)SceneLayer.Friend] = new List<M2CombatCharacterBase>();
		ActiveCharacterList[(int)SceneLayer.Enemy] = new List<M2CombatCharacterBase>();

		// Each spawned object is passed to DespawnObject in reverse order before the list itself
		// is cleared.
		for (int i = mSpawnedObjectList.Count - 1; i >= 0 ; i--)
		{
			ResourceMgr.Instance.DespawnObject(mSpawnedObjectList[i]);
		}
		mSpawnedObjectList.Clear();

		for (int i = 0; i < mAreaList.Count; ++i)
		{
			mAreaList[i].OnDespawn();
			Destroy(mAreaList[i].gameObject);
		}
		mAreaList.Clear();

		for (int i = 0; i < mTempObjectList.Count; ++i)
		{
			Destroy(mTempObjectList[i]);
		}
		mTempObjectList.Clear();
	}

	/// <summary>
	/// Resets unless ignoreReset is set and ends at once when spawnData is null. Tutorial mode
	/// means a PLAYER event with no spawn instances, never in a town battle. AI is switched off
	/// here, so elapsed time stays 0 and Update does nothing but UpdatePlayTime after this runs.
	/// </summary>
	public IEnumerator Co_Init(SpawnData spawnData, List<SytaVia.SpawnPoint> spawnInstances, SpawnEventType eventType, bool ignoreReset = false)
	{
		if (ignoreReset == false)
		{
			Reset();
		}

		if (spawnData == null)
		{
			yield break;	
		}

		// Boss camera data and the burst flag come from the stage table only for a positive party
		// stage id; town battles then force the burst flag on.
		if (Player.Instance.CurrentPartyStageId > 0)
		{
			Stage_Data stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
			if (stageData != null)
			{
				InitBossCamera(stageData.BOSS_CAM_DATA);
				InitBossDeathCamera(stageData.BOSS_DEATH_CAM_DATA);
				IsEnemyPcBossBurst = StringExt.ToBool(stageData.ABYSSAL_PC_BOSS_BURST);
			}
		}

		if (WorldMgr.Instance.IsTownBattle)
		{
			IsEnemyPcBossBurst = true;
		}

		mEnableAI = false;

		PcInvincibleHpPercent = 0;
		NpcInvincibleHpPercent = 0;

		IsTutorialMode = (eventType == SpawnEventType.PLAYER && spawnInstances == null);
		if (WorldMgr.Instance.IsTownBattle)
		{
			IsTutorialMode = false;
		}

		this.AutoPlayLevel = AutoPlayLevel.MANUAL;

		mSpawnData = spawnData;
		mSpawnEventType = eventType;
		mElapasedTime = 0f;
		mRealElapasedTime = 0f;

		this.PcClassChangeManager.Init();
		this.SummonManager.Init();

		mSpawnTags = new List<SpawnTag>();
		
		BuildSpawnMessageData(eventType);

		if (WorldMgr.Instance.IsTownBattle)
		{
			// Town battle enemies are queued before DespawnAllPoints and before the general
			// builders run.
			SetTownBattleCombatEnemies();
			
			DespawnAllPoints();
		}

		// The nested coroutine is driven by hand, yielding one frame for each of its steps.
		IEnumerator enumurator = Co_BuildMonster(spawnInstances, eventType);
		while (enumurator.MoveNext()) yield return null;

		enumurator = Co_BuildAllyMob(spawnInstances, eventType);
		while (enumurator.MoveNext()) yield return null;

		BuildGathering(spawnInstances, eventType);

		BuildEnvironment(spawnInstances, eventType, SpawnEventKind.BATTLE_START_ENVIRONMENT);
		BuildEnvironment(spawnInstances, eventType, SpawnEventKind.CONSTRAINT_ENVIRONMENT);

		yield return null;

		BuildBreakInFriend(eventType);
		BuildBreakInEnemy(eventType);

		PreSpawnPcClass();

		// The enemy player dictionary feeds summon prespawning, so enemy players must be built
		// first.
		var enemyPlayerDict = BuildEnemyPlayer(eventType, spawnInstances);
		
		this.SummonManager.PrespawnSummonCharacters(GatheringMotionList, enemyPlayerDict);

		SpawnAreas();
		SpawnWalls(eventType);
		SpawnObjects(eventType);
		SpawnExit();

		LoadPathPointList();
		
		// The player is added last, into the layer list that Reset recreated.
		ActiveCharacterList[M2.Player.Instance.IntLayer].Add(M2.Player.Instance);

		InitCameraSettings();

		StartStageFlyCutScene();
	}

	private void InitCameraSettings()
	{
		// Town battles use the fixed TOWNBATTLE camera group; other stages look theirs up by party
		// stage id.
		if (WorldMgr.Instance.IsTownBattle == true)
		{
			OrbitGameObject.Instance.SetCameraGroupData("TOWNBATTLE");
		}
		else
		{
			string cameraGroup = GStageHelper.GetStageCameraGroup(Player.Instance.CurrentPartyStageId);
			OrbitGameObject.Instance.SetCameraGroupData(cameraGroup);
		}
	}

	public void SetPcInvincibleHp(int hpPercent)
	{
		PcInvincibleHpPercent = hpPercent;
	}

	public void SetNpcInvincibleHp(int hpPercent)
	{
		NpcInvincibleHpPercent = hpPercent;
	}

	/// <summary>
	/// Spawns a monster hidden and keys it as ENEMY_MONSTER. In a town battle it is registered as
	/// the enemy player at its spawn position with unlimited sight, and in the tutorial it also
	/// takes the target faction's wing and attribute; elsewhere normal spawn data is applied. Enemy
	/// stage buffs are applied in both cases.
	/// </summary>
	public void BuildEnemyMonster(SpawnInstance spawnInstance, SpawnPointData spawnData, SpawnEventData eventData)
	{
		if (spawnInstance == null)
		{
			return;
		}

		M2Monster monster = WorldMgr.Instance.SpawnMonster(spawnInstance, SpawnDataUtil.GetPosition(spawnData, 0.01f), SpawnDataUtil.GetDirection(spawnData), eventData);
		if (monster == null)
		{
			return;
		}

		monster.gameObject.SetActive(false);

		monster.SetObjectKey(spawnInstance.ObjectKey, StageObjectKind.ENEMY_MONSTER);
		if (WorldMgr.Instance.IsTownBattle)
		{
			SetTownBattleEnemyPlayer(monster, SpawnDataUtil.GetPosition(spawnData, 0.01f), SpawnDataUtil.GetDirection(spawnData));

			monster.AISystem.SetSightRange(float.PositiveInfinity);

			if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.TUTORIAL)
			{
				monster.EquipWing(GBattleZoneHelper.TownBattleTarget.Faction, null, false);

				monster.SetAttribute(GBattleZoneHelper.TownBattleTarget.Faction);
			}
		}
		else
		{
			SetCharacterSpawnData(monster, spawnData, eventData, true, true);
		}

		monster.SetStageBuff(GBattleZoneHelper.EnemyStageSkillList);
	}

	/// <summary>
	/// Play time is updated even while AI is off; spawning waits for AI and positive elapsed time.
	/// Conditional spawns run only outside sync contents, and a true result from UpdateGoalEffect
	/// skips the rest of the frame.
	/// </summary>
	void Update()
	{
		if (mSpawnData == null)
		{
			return;
		}

		UpdatePlayTime();

		if (mEnableAI == false)
		{
			return;
		}

		if (mElapasedTime <= 0.0f)
		{
			return;
		}

		if (GBattleZoneHelper.IsSyncContents() == false)
		{
			UpdateConditionalSpawn();
		}
		
		if (UpdateGoalEffect())
		{
			return;
		}

		UpdateTownBattleSpawnEnemyPlayer();
		UpdateAsyncDeckBattleSpawnEnemyPlayer();

		UpdateBreakInSpawn();
		UpdateSpawnMessage();
		UpdateRealtimeBattle();
	}

	private void LateUpdate()
	{
		if (this.InactiveSkillFxUpdater != null)
		{
			this.InactiveSkillFxUpdater.LateUpdate();
		}
	}

	/// <summary>
	/// GamePlayDeltaTime is zeroed each frame, so it stays 0 after the result packet is sent or
	/// while AI is off. Example: deltaTime 0.02 with GlobalFxAnimationSpeed 0.5 adds 0.01 to
	/// elapsed time, while real elapsed time adds the full 0.02 once game time has started.
	/// </summary>
	private void UpdatePlayTime()
	{
		GamePlayDeltaTime = 0.0f;

		if (GBattleZoneHelper.SentResultPacket)
		{
			// 이미 전투가 종료된 이후
			return;
		}

		// Before play time starts, a paused time scale leaves both clocks unchanged, including for
		// sync contents that would otherwise read unscaled time.
		if (Time.timeScale == 0.0f && mElapasedTime == 0.0f)
		{
			return;
		}

		float deltaTime = 0.0f;
		if (GBattleZoneHelper.IsSyncContents())
		{
			deltaTime = Time.unscaledDeltaTime;
		}
		else
		{
			deltaTime = Time.deltaTime;
		}

		if (mEnableAI)
		{
			GamePlayDeltaTime = (deltaTime * M2CombatCharacterBase.GlobalFxAnimationSpeed);
			mElapasedTime += GamePlayDeltaTime;
		}

		if (mElapasedTime > 0.0f)
		{
			mRealElapasedTime += deltaTime;
		}
	}

	/// <summary>
	/// A met condition with a positive TimeValue turns the tag into a timed one: its condition
	/// becomes NONE and TimeValue becomes an absolute time. Example: met at 30 s with TimeValue 5,
	/// it fires at 35 s through the NONE branch. Otherwise SpawnFunc runs now.
	/// </summary>
	void CheckDelaySpawn(SpawnTag tag)
	{
		if (tag.Spawned == true)
		{
			return;
		}

		if (tag.Data.ConditionType == SpawnConditionType.NONE)
		{
			return;
		}

		if (tag.Data.TimeValue > 0.0f)
		{
			tag.Data.ConditionType = SpawnConditionType.NONE;

			tag.Data.TimeValue += mElapasedTime;
		}
		else
		{
			tag.SpawnFunc();
		}
	}

	void UpdateConditionalSpawn()
	{
		if (GBattleZoneHelper.SentResultPacket)
		{
			// 이미 전투가 종료된 이후
			return;
		}

		if (mSpawnTags == null)
		{
			return;
		}

		for (int i = 0; i < mSpawnTags.Count; ++i)
		{
			var tag = mSpawnTags[i];

			if (tag.Spawned)
			{
				continue;
			}

			var spawnData = tag.Data;

			// Timed tags fire once elapsed play time reaches TimeValue.
			if (spawnData.ConditionType == SpawnConditionType.NONE)
			{
				if (spawnData.TimeValue <= mElapasedTime)
				{
					tag.SpawnFunc();
				}
			}
			else if (spawnData.ConditionType == SpawnConditionType.DEATH)
			{
				M2Int flagID = spawnData.TargetFlag;

				// An unknown flag is logged and the tag is marked spawned without spawning, so it
				// is not checked again.
				if (!mFlagDeathList.ContainsKey(flagID))
				{
					Debug.LogErrorFormat("{0}번 flag를 가진 개체가 존재하지 않습니다.", flagID);
					tag.Spawned = true;
					continue;
				}

				// A TargetCount of 0 or below waits for every object with the flag to die.
				// Example: three flagged objects need three deaths; a TargetCount of 2 needs two.
				if (spawnData.TargetCount <= 0)
				{
					if (mFlagDeathList[flagID] >= mFlagCountList[flagID])
					{
						CheckDelaySpawn(tag);
					}
				}
				else
				{
					if (mFlagDeathList[flagID] >= spawnData.TargetCount)
					{
						CheckDelaySpawn(tag);
					}
				}
			}
			else if (spawnData.ConditionType == SpawnConditionType.BOSS)
			{
				M2Int flagID = spawnData.TargetFlag;
				ICombatable cc;
				// Fires when the flag's representative character is at or below TargetHp percent;
				// e.g. 450 of 1000 HP is 45. A flag with no representative never fires.
				if (mFlagRepresentCharacter.TryGetValue(flagID, out cc) &&
					cc.Stat.CUR_HP * 100 / cc.Stat.MAX_HP <= spawnData.TargetHp)
				{
					CheckDelaySpawn(tag);
				}
			}
			else if (spawnData.ConditionType == SpawnConditionType.AREA)
			{
				// Defense-spot tags check the defense-spot entry list; all other tags check the
				// normal area entry list.
				if (tag.SpawnTagType == SpawnTagType.SPAWNTAG_DEFENSESPOT)
				{
					if (mEnterDefenseSpotAreaIndexList.Contains(spawnData.AreaIndex))
					{
						CheckDelaySpawn(tag);
					}
				}
				else
				{
					if (mEnterAreaIndexList.Contains(spawnData.AreaIndex))
					{
						CheckDelaySpawn(tag);
					}
				}
			}
		}
	}
}

/*
 * Builds, updates and tears down the town scene for the local player, or for the host player while
 * visiting. It handles building meshes and their UI slots per site index, NPCs tied to buildings,
 * follower NPCs, lobby deck NPCs, faction NPCs from the town-level table, wandering friends and
 * the host avatar. Co_Initialize fills the per-kind dictionaries from spawn data and site data
 * over several frames, Reset despawns everything they hold, and the server packet handlers
 * registered in Start update single sites or NPCs in place. Update picks the nearest interactable
 * character each frame and drives the lobby state (Normal, Lobby_Init, Lobby) and the idle timer
 * that fades the town UI. The construction, town map and flying cut scenes are queued through the
 * notify manager, and their end callbacks restore the camera, flags and building positions they
 * changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARRITIX;
using UnityEngine;
using UnityEngine.AI;
using SytaVia;
using M2Client;
using M2Share;
using M2Share.Packet.CGPacket;
using M2;
using NpcClassData = M2Client.NpcClassData;
using SiteData = M2Client.SiteData;

/// <summary>
/// 마을 월드 컨트롤러.
/// </summary>
public class TownController : IWorldController
{
	/// <summary>
	/// Building objects keyed by site index. This is null until Co_Initialize creates it with one
	/// empty entry per main and sub site, so the building methods need that call to have run first.
	/// </summary>
	private ListableDictionary<int, M2TownBuilding> mTownBuildingDic = null;
	/// <summary>
	/// UI slot per site index, created alongside mTownBuildingDic with the same keys.
	/// SpawnTownBuilding reuses an existing slot instead of spawning a second one.
	/// </summary>
	private ListableDictionary<int, UISiteSlot> UISiteSlotDic = null;
	/// <summary>
	/// Follower NPCs keyed by a StageObjectKey built from the NPC database id. GetTarget,
	/// SetTownNpcActive and UpdateLobby walk its list.
	/// </summary>
	private ListableDictionary<StageObjectKey, M2TownCharacterBase> mTownNpcDic = new ListableDictionary<StageObjectKey, M2TownCharacterBase>();
	/// <summary>
	/// NPCs standing at main building sites, keyed by site index. MoveTownBuildingNpc re-keys them
	/// when two buildings swap places.
	/// </summary>
	private ListableDictionary<int, M2TownCharacterBase> mTownBuildingNpcDic = new ListableDictionary<int, M2TownCharacterBase>();
	/// <summary>
	/// Deck NPCs shown in the lobby, keyed by a TOWN_LOBBY_NPC key from the NPC database id.
	/// RefreshTownLobbyNpc compares these entries with the current deck order.
	/// </summary>
	private ListableDictionary<StageObjectKey, M2TownLobbyNpc> mTownLobbyNpcDic = new ListableDictionary<StageObjectKey, M2TownLobbyNpc>();
	/// <summary>
	/// Faction NPCs spawned from the names in the NPC Town table row chosen by town level.
	/// </summary>
	private ListableDictionary<StageObjectKey, M2TownFactionNpc> mTownFactionNpcDic = new ListableDictionary<StageObjectKey, M2TownFactionNpc>();
	/// <summary>
	/// Wandering friends keyed by friend PC id. A second friend with an id already present is
	/// despawned instead of added.
	/// </summary>
	private ListableDictionary<long, M2TownFriend> mTownFriendDic = new ListableDictionary<long, M2TownFriend>();
	/// <summary>
	/// Avatar of the host player, spawned only by Co_Initialize while visiting.
	/// </summary>
	private M2TownHostPlayer mHostPlayer = null;

	/// <summary>
	/// TryGetTownNpcRandomPoint takes points out of this pool, and DeleteNpcAnsPacketHandler puts a
	/// deleted follower's position back into it.
	/// </summary>
	private List<SpawnPointData> mSpawnPointDataList = new List<SpawnPointData>();	// 마을에서 NPC 스폰 가능 위치 리스트.
	/// <summary>
	/// Path points of kind NPC_TOWN_PATH_SPAWN, split by TownPathInfo.IsMainPath. InitTownPath
	/// rebuilds both lists and Reset clears them.
	/// </summary>
	private List<TownPathInfo> mMainPathList = new List<TownPathInfo>();
	private List<TownPathInfo> mSubPathList = new List<TownPathInfo>();

	private SpawnPointData mLobbyAreaSpawnPointData = null;	// 마을 로비 구간. CheckTownLobbyArea()에서만 사용.

	/// <summary>
	/// Row id used by the last faction NPC spawn. RefreshAllFactionNpc respawns only when the id
	/// computed from the current town level differs from it.
	/// </summary>
	private int mLastNpcTownTableId = 0;

	/// <summary>
	/// Targeting effect that follows mTarget. It is stopped and nulled whenever the target is lost.
	/// </summary>
	private Fx mTargetFx = null;
	private M2TownCharacterBase mTarget = null;

	/// <summary>
	/// Town root object. It is found lazily from the scene's interaction objects and held until
	/// Release.
	/// </summary>
	private InteractionObject mTownRoot = null;

	/// <summary>
	/// Lobby state. CheckTownLobbyArea moves it from Normal to Lobby_Init on entering the lobby
	/// area, EndLobbyInitMode moves it to Lobby, and leaving the area sets Normal again.
	/// </summary>
	private TownAreaType mCurrentTownAreaType = TownAreaType.Lobby_Init;

	/// <summary>
	/// Main PC whose equipment refresh waits for the next UpdateLobby; 0 means nothing is pending.
	/// </summary>
	private long mReservedRefreshEquipPcDbId = 0;
	/// <summary>
	/// NPC database ids whose parts are re-applied by the next UpdateLobby, after which the set is
	/// emptied.
	/// </summary>
	private HashSet<long> mReservedRefreshEquipNpcDbIdList = new HashSet<long>();

	/// <summary>
	/// Local position of the building under construction. StartBuildEffect saves it before the
	/// camera walk sinks the building, and ResetBuildingPosition writes it back.
	/// </summary>
	private Vector3 mOriginBuildingPos;

	/// <summary>
	/// True while an end-of-map-mode cut scene is queued, so EndTownMapMode cannot queue a second
	/// one.
	/// </summary>
	private bool mIsEndTownMapMode;
	/// <summary>
	/// Camera type the town map mode returns to when it ends.
	/// </summary>
	private OrbitGameObject.CameraType mPreCameraType;

	/// <summary>
	/// Seconds of fade to black in Co_StartLobbyMode before input is restricted.
	/// </summary>
	public float StartLobbyFadeOutDuration = 0.5f;
	/// <summary>
	/// Extra seconds Co_StartLobbyMode waits after the fade before the lobby NPCs, follower NPCs
	/// and camera are switched.
	/// </summary>
	public float LobbyWaitingDuration = 0.1f;

	#region Getter/Setter

	/// <summary>
	/// 싱글톤 인스턴스.
	/// </summary>
	public static TownController Instance
	{
		// Delegates to the world manager, so this returns whichever town controller the manager
		// currently holds.
		get
		{
			return WorldMgr.Instance.GetTownController();
		}
	}

	/// <summary>
	/// 월드 컨트롤러의 종류를 반환한다.
	/// </summary>
	/// <value>The type.</value>
	public override WorldControllerType Type
	{
		get
		{
			return WorldControllerType.TOWN;
		}
	}

	#endregion

	/// <summary>
	/// 조명 관련 object를 끄고 켠다.
	/// </summary>
	public void SetCharacterLightActive(bool active)
	{
		// Without a found town root the call changes nothing.
		if (mTownRoot != null)
		{
			// Passing true includes lights on inactive children, so lights can be switched back on
			// after being turned off.
			Light[] components = mTownRoot.GetComponentsInChildren<Light>(true);
			foreach (Light light in components)
			{
				// Only lights whose culling mask shares at least one bit with this fixed mask are
				// switched; all other lights keep their state.
				if ((light.cullingMask & 33558528) != 0)
				{
					light.gameObject.SetActive(active);
				}
			}
		}
	}

	/// <summary>
	/// 현재 건물 데이터를 가져옴
	/// </summary>
	public ListableDictionary<int, UISiteSlot> GetSiteSlots()
	{
		// Returns the live dictionary, not a copy, and null before Co_Initialize has run.
		return UISiteSlotDic;
	}

	/// <summary>
	/// Registers the handlers for the server answers and notices this controller reacts to. Each
	/// handler below casts the packet to its expected type.
	/// </summary>
	private void Start()
	{
		// 건설 시작 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_StartBuildingAnsPacketId, StartBuildingAnsPacketHandler);
		// 건설 종료 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndBuildingAnsPacketId, EndBuildingAnsPacketHandler);
		// 마을 레벨 변경 알림. NPC Town 테이블 내 NPC 변경을 위해 사용한다.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_TownLevelInfoNotifyPacketId, TownLevelInfoNotifyPacketHandler);
		// NPC 갱신 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateNpcAnsPacketId, UpdateNpcAnsPacketHandler);
		// NPC 삭제 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_DeleteNpcAnsPacketId, DeleteNpcAnsPacketHandler);
		// 건물파괴상태에서 복구 완료
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndRestoreBuildingAnsPacketId, EndRestoreBuildingAnsPacketHandler);
		// 다른 유저 마을에 입장했을때 해당마을 정보 <마을파괴이펙트분류정보>
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_SyncTownNotifyPacketId, SyncTownNotifyPacketHandler);
		// 건설,배치 등의 건물 정보 최신화
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
		// 건물정보 통보
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_BuildingNotifyPacketId, BuildingNotifyPacketHandler);
		// 장착 모두 해제 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UnequipItemAllAnsPacketId, UnequipItemAllAnsPacketHandler);
		// 덱 업데이트 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateDeckAnsPacketId, UpdateDeckAnsPacketHandler);
		// 건물 판매 응답
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellBuildingAnsPacketId, SellBuildingAnsPacketHandler);
	}
	
	/// <summary>
	/// Hides the world map and, when spawn data exists, clears whatever the previous town left
	/// behind; the spawning itself happens in Co_Initialize.
	/// </summary>
	public override void Initialize()
	{
		// 마을에 도착했으므로 월드맵을 꺼준다.
		WorldMapController.Instance.SetWorldMapActive(false);

		var spawnData = mWorldMgr.SpawnData;
		if (spawnData == null)
		{
			// Without spawn data nothing is reset.
			return;
		}

		// 마을 세팅
		Reset();
	}

	/// <summary>
	/// 마을 Initialize()를 처리한다.
	/// </summary>
	public IEnumerator Co_Initialize()
	{
		// Starts in Lobby_Init so the lobby state begins from its intro value.
		SetTownAreaType(TownAreaType.Lobby_Init);

		var spawnData = mWorldMgr.SpawnData;
		if (spawnData == null)
		{
			yield break;
		}

		// While visiting, sites, NPCs and deck come from the host player and the host avatar is
		// spawned. Otherwise they come from the local player.
		BasePlayer playerData = null;
		ListableDictionary<int, SiteData> siteDic;

		// Visit/Normal
		if (User.Instance.IsVisit)
		{
			// Visit.
			playerData = HostPlayer.Instance;
			siteDic = HostPlayer.Instance.SiteDic;

			SpawnTownHostPlayer(playerData, spawnData);
		}
		else
		{
			// Normal.
			siteDic = Player.Instance.SiteDic;
			playerData = Player.Instance;
		}

		// Both dictionaries get one empty entry per main site and per sub site, keyed the same way
		// as the server site indices.
		UISiteSlotDic = GBuildingHelper.CreateEmptySiteDataList<UISiteSlot>(playerData.GetMaxSiteCount(), playerData.GetMaxSubSiteCount());
		mTownBuildingDic = GBuildingHelper.CreateEmptySiteDataList<M2TownBuilding>(playerData.GetMaxSiteCount(), playerData.GetMaxSubSiteCount());

		// 경로 초기화.
		InitTownPath(spawnData);

		// 스폰 가능 위치 초기화.
		mSpawnPointDataList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.TOWN_NPC_SPAWN);

		// 마을 바닥 관련.
		bool townRootActive = true;
		// The root is forced active while spawning, and its earlier active state is put back at
		// the end of the coroutine.
		if (mTownRoot != null)
		{
			townRootActive = mTownRoot.gameObject.activeSelf;
			mTownRoot.gameObject.SetActive(true);
		}
		else
		{
			mTownRoot = WorldMgr.Instance.FindTownRoot(SceneInfo.GetInteractionObjectList());
			townRootActive = mTownRoot.gameObject.activeSelf;
			mTownRoot.gameObject.SetActive(true);
		}

		// Units are forced visible during spawning, and their earlier visibility is restored once
		// the lobby area data is set.
		bool beUnitShow = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowUnit(true);

		// Each yield null hands control back for a frame, which spreads the spawning over several
		// frames.
		yield return null;
		// 건물 배치.
		for (short i = 0; i < siteDic.Count; i++)
		{
			// The loop counter walks dictionary positions, but sub sites use server indices from
			// 128 up. With 10 main sites, i = 12 maps to 12 - 10 + 128 = 130.
			var siteIndex = (i >= playerData.GetMaxSiteCount())
				? i - playerData.GetMaxSiteCount() + 128
				: i;

			// Clears any building still standing at that index before the new ones are spawned.
			DespawnTownBuilding(siteIndex);
		}

		//가로젤 테그가 떨어져있거나 -1 인건 없을거라고 기획에 확인했음
		List<SiteData> siteList = siteDic.List;
		// SpawnTownBuilding replaces any object still at the index. SpawnTownBuildingNpc returns
		// early for empty sites, level 0 and sub sites.
		for (int i = 0; i < siteList.Count; i++)
		{
			SpawnTownBuilding(siteList[i]);
			SpawnTownBuildingNpc(siteList[i].Building, siteList[i].Index);
		}

		yield return null;
		yield return null;

		//마을 생성 시 추종자 스폰
		Dictionary<M2Int64,NpcClassData>.Enumerator enumeratorNpc = playerData.NpcDic.GetEnumerator();
		while(enumeratorNpc.MoveNext())
		{
			NpcClassData npcData = enumeratorNpc.Current.Value;
			Vector3 pos;
			Quaternion rot;
			if (TryGetTownNpcRandomPoint(out pos, out rot))
			{
				SpawnTownNpc(npcData, pos, rot);
				yield return null;
			}
			else
			{
				break;
			}
		}

		// 정파/사파 NPC(특수 NPC).
		SpawnTownFactionNpc();

		yield return null;

		// Friends are only placed in the player's own town.
		if (!User.Instance.IsVisit)
		{
			// 스폰포인트 영역에 친구(방랑자)들을 배치한다.
			SpawnTownFriend(spawnData);
		}

		yield return null;

		// 로비 관련.
		SpawnTownLobbyNpc(spawnData, playerData);

		yield return null;

		// 마을 배경 관련
		InitSpawnTownDeco(spawnData);

		yield return null;

		// 로비 구간.
		SetTownLobbyAreaSpawnPointData(spawnData);
		
		// Restores the unit visibility captured before spawning began.
		WorldMgr.Instance.ShowUnit(beUnitShow);

		// 굽이고 지형에 그림자 설정.
		BakeAndSetTerrainShadow();

		// 마을 건물들에 라이트맵 세팅
		SetupAllBuildingLightmaps();

		yield return null;

		// Returns the root to the active state it had before initialization.
		if (mTownRoot != null)
		{
			mTownRoot.gameObject.SetActive(townRootActive);
		}
	}

	// 건물 위치 변경.
	public void MoveTownBuilding(int from, int to)
	{
		// Swaps the building NPCs first so they are keyed by their new sites. Both sites are then
		// rebuilt from the local player's site data, which must already hold the buildings in
		// their new places.
		MoveTownBuildingNpc(from, to);

		DespawnTownBuilding(from);
		DespawnTownBuilding(to);

		SpawnTownBuilding(Player.Instance.SiteDic[from]);
		SpawnTownBuilding(Player.Instance.SiteDic[to]);

		// Shadows and lightmaps are recomputed because building positions changed.
		BakeAndSetTerrainShadow();
		
		SetupAllBuildingLightmaps();
	}

	/// <summary>
	/// Picks a random point from the pool and removes it, so later NPCs land elsewhere. With 3
	/// points left, Range(0, 3) yields 0, 1 or 2, because the int overload excludes the upper
	/// bound. Once the pool is empty it returns false with zero position and identity rotation.
	/// </summary>
	bool TryGetTownNpcRandomPoint(out Vector3 pos, out Quaternion rot)
	{
		if (mSpawnPointDataList == null || mSpawnPointDataList.Count == 0)
		{
			pos = Vector3.zero;
			rot = Quaternion.identity;
			return false;
		}

		int range = UnityEngine.Random.Range(0, mSpawnPointDataList.Count);

		pos = SpawnDataUtil.GetPosition(mSpawnPointDataList[range]);
		rot = SpawnDataUtil.GetDirection(mSpawnPointDataList[range]);
		mSpawnPointDataList.RemoveAt(range);	// NPC가 겹칠 때도 있지만 가급적 겹치지 않도록 하기 위하여 사용한 위치는 모두 제거
		return true;
	}

	/// <summary>
	/// 해제.
	/// </summary>
	public override void Release()
	{
		// Despawns everything through Reset and drops the root reference, so the next shadow or
		// lightmap call looks the root up again.
		Reset();

		if (mTownRoot != null)
		{
			mTownRoot = null;
		}
	}

	/// <summary>
	/// 정리.
	/// </summary>
	public override void CleanUp()
	{
		// GBattleWorldMap 컨트롤러와는 달리 정말로 사용하지 않는 정보라면 Release()에서 모두 정리하도록 하자.
	}

	/// <summary>
	/// 리셋.
	/// </summary>
	private void Reset()
	{
		// Sets the lobby state back to its intro value so the next town starts from Lobby_Init.
		SetTownAreaType(TownAreaType.Lobby_Init);

		// Spawn points and paths are emptied here; Co_Initialize refills them from spawn data.
		mSpawnPointDataList.Clear();
		mMainPathList.Clear();
		mSubPathList.Clear();

		// 건물 제거.
		if (UISiteSlotDic != null)
		{
			// Building removal walks the UI slot list, so buildings are removed only once slots
			// exist. Each slot's Index gives the site to despawn.
			var list = UISiteSlotDic.List;
			for (short i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					DespawnTownBuilding(list[i].Index);
				}
			}
		}

		// 배경 장식 제거.
		ResetTownDecoPoint();

		// NPC 제거.
		var npcList = mTownNpcDic.List;
		for (int i = 0; i < npcList.Count; i++)
		{
			M2TownCharacterBase cachedCharacter = npcList[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownNpcDic.Clear();

		var buildingNpcList = mTownBuildingNpcDic.List;
		for (int i = 0; i < buildingNpcList.Count; i++)
		{
			M2TownCharacterBase cachedCharacter = buildingNpcList[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownBuildingNpcDic.Clear();


		// 대기 NPC 제거.
		var lobbyNpcList = mTownLobbyNpcDic.List;
		for (int i = 0; i < lobbyNpcList.Count; i++)
		{
			M2TownLobbyNpc cachedCharacter = lobbyNpcList[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownLobbyNpcDic.Clear();

		// 정파/사파 NPC 제거.
		var factionNpc = mTownFactionNpcDic.List;
		for (int i = 0; i < factionNpc.Count; i++)
		{
			M2TownFactionNpc cachedCharacter = factionNpc[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownFactionNpcDic.Clear();

		// 친구(방랑자).
		var townFriend = mTownFriendDic.List;
		for (int i = 0; i < townFriend.Count; i++)
		{
			M2TownFriend cachedCharacter = townFriend[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownFriendDic.Clear();

		// Drops the target and stops its effect so Update starts from no target.
		mTarget = null;
		Fx.StopImmediately(ref mTargetFx);

		// 호스트 플레이어 제거.
		WorldMgr.Instance.DespawnObject(mHostPlayer);
	}

	public void SetTownAreaType(TownAreaType townAreaType)
	{
		mCurrentTownAreaType = townAreaType;
	}

	public TownAreaType GetTownAreaType()
	{
		return mCurrentTownAreaType;
	}

	/// <summary>
	/// 마을 건물을 해당 자리에 설치한다.
	/// </summary>
	private void SpawnTownBuilding(SiteData data)
	{
		// Looks up the building spawn point for this site index in the current spawn data.
		var spawnPoint = SpawnDataUtil.GetBuildingSpawPointByIndex(WorldMgr.Instance.SpawnData, data.Index);
		// An object already at the site is despawned and its slot notified, so a respawn never
		// leaves two objects at one site.
		if (mTownBuildingDic[data.Index] != null)	//기존거 삭제
		{
			WorldMgr.Instance.DespawnObject(mTownBuildingDic[data.Index]);
			if (UISiteSlotDic[data.Index] != null)
			{
				UISiteSlotDic[data.Index].OnDespawn();
			}
		}
		//소환 타임라인 임시 기획 변경 사항
		if (data.Building.Category == BuildingCategory.SPAWN)
		{
			// Buildings of the SPAWN category use the animated spawn; all other categories use the
			// plain one.
			mTownBuildingDic[data.Index] = WorldMgr.Instance.SpawnTownBuildingAnimated(data, spawnPoint);
		}
		else
		{
			mTownBuildingDic[data.Index] = WorldMgr.Instance.SpawnTownBuilding(data, spawnPoint);
		}
		// If spawning returned null, no slot, click handler or color is set for the site.
		if (mTownBuildingDic[data.Index] != null)
		{
			if (UISiteSlotDic[data.Index] == null)
			{
				UISiteSlotDic[data.Index] = UIMgr.Instance.SpawnUISiteSlot();
				UISiteSlotDic[data.Index].Init(mTownBuildingDic[data.Index]);
			}
			else
			{
				UISiteSlotDic[data.Index].Init(mTownBuildingDic[data.Index]);
			}
			// A click on the building is forwarded to its UI slot.
			mTownBuildingDic[data.Index].OnClickFunc = UISiteSlotDic[data.Index].OnClickSite;
			// Applies slot data, colors and the destruction effect right after spawning.
			UpdateTownBuilding(data);
		}
	}

	/// <summary>
	/// 마을 건물을 업데이트 한다.
	/// </summary>
	/// <param name="data"></param>
	private void UpdateTownBuilding(SiteData data)
	{
		// Only sites with a spawned building are updated, and SpawnTownBuilding has made sure such
		// sites also have a slot.
		if (mTownBuildingDic[data.Index] != null)
		{
			UISiteSlotDic[data.Index].SetData(data);
			// A table id of 0 or below means no building, so no color is applied.
			if (data.Building.BuildingTableId > 0)
			{
				SetBuildingColor(data.Building);//건물 Color 설정
			}
				
			mTownBuildingDic[data.Index].SetDestructionEffect(data.Building.State);	//건물 상태 이펙트 설정
		}
	}

	/// <summary>
	/// 마을 건물을 철거한다.
	/// </summary>
	private void DespawnTownBuilding(int index)
	{
		// Works on empty sites too: the entry is set to null either way, and the slot is notified
		// only if one exists.
		if (mTownBuildingDic[index] != null)
		{
			WorldMgr.Instance.DespawnObject(mTownBuildingDic[index]);
		}
		mTownBuildingDic[index] = null;

		if (UISiteSlotDic[index] != null)
		{
			UISiteSlotDic[index].OnDespawn();
		}
	}

	// 건물을 이동한다.
	private void MoveTownBuildingNpc(int fromSiteIndex, int toSiteIndex)
	{
		// Units are shown during the move, and their earlier visibility is restored at the end.
		bool beUnitShow = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowUnit(true);

		// Both keys are removed before either NPC is re-added, so Add cannot meet a key still held
		// by the other NPC when the two swap.
		M2TownCharacterBase fromNpc = null;
		M2TownCharacterBase toNpc = null;

		// Npc 찾기
		if (mTownBuildingNpcDic.ContainsKey(fromSiteIndex))
		{
			fromNpc = mTownBuildingNpcDic[fromSiteIndex];
		}
		if (mTownBuildingNpcDic.ContainsKey(toSiteIndex))
		{
			toNpc = mTownBuildingNpcDic[toSiteIndex];
		}

		// 해당 자리 Npc 제거.
		mTownBuildingNpcDic.Remove(fromSiteIndex);
		mTownBuildingNpcDic.Remove(toSiteIndex);

		// Npc 위치 변경.
		if (fromNpc != null)
		{
			var toPoint = SpawnDataUtil.GetTownBuildingNpcSpawnPointByIndex(WorldMgr.Instance.SpawnData, toSiteIndex);

			// 위치 보정.
			bool active = fromNpc.gameObject.activeSelf;
			fromNpc.gameObject.SetActive(true);

			WorldMgr.PlaceOnGround(fromNpc.gameObject, SpawnDataUtil.GetPosition(toPoint), SpawnDataUtil.GetDirection(toPoint));

			fromNpc.gameObject.SetActive(active);
			// Only the site part of the object key changes; the table id is kept.
			fromNpc.SetObjectKey(StageObjectKind.TOWN_NPC, toSiteIndex, fromNpc.ObjectKey.TableId);
			
			// 위치 변경된 Npc 등록.
			mTownBuildingNpcDic.Add(toSiteIndex, fromNpc);
		}

		if (toNpc != null)
		{
			var fromPoint = SpawnDataUtil.GetTownBuildingNpcSpawnPointByIndex(WorldMgr.Instance.SpawnData, fromSiteIndex);

			// 위치 보정.
			bool active = toNpc.gameObject.activeSelf;
			toNpc.gameObject.SetActive(true);

			WorldMgr.PlaceOnGround(toNpc.gameObject, SpawnDataUtil.GetPosition(fromPoint), SpawnDataUtil.GetDirection(fromPoint));

			toNpc.gameObject.SetActive(active);
			toNpc.SetObjectKey(StageObjectKind.TOWN_NPC, fromSiteIndex, toNpc.ObjectKey.TableId);
			
			// 위치 변경된 Npc 등록.
			mTownBuildingNpcDic.Add(fromSiteIndex, toNpc);
		}

		WorldMgr.Instance.ShowUnit(beUnitShow);
	}

	/// <summary>
	/// 마을 건물에 해당하는 NPC를 스폰한다.
	/// </summary>
	private void SpawnTownBuildingNpc(BuildingData buildingData, int siteIndex)
	{
		// Skips empty sites (table id 0 or less) and buildings at level 0.
		if ((buildingData.BuildingTableId <= 0) || (buildingData.Level <= 0))
		{
			return;
		}

		// Sub sites never get a building NPC.
		if (GBuildingHelper.GetBuildSpotTypeByServerIndex(siteIndex) == BuildSpotType.SUB)
		{	// 보조 건물이면 대상이 아니다.
			return;
		}

		bool beUnitShow = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowUnit(true);

		M2TownCharacterBase buildingNpc = null;
		// An NPC already at the site is only re-placed and re-keyed with the spawn table id for
		// the building's current level. Otherwise a new one is spawned from that level's NPC_SPAWN
		// name.
		if (mTownBuildingNpcDic.TryGetValue(siteIndex, out buildingNpc))
		{
			var spawnPoint = SpawnDataUtil.GetTownBuildingNpcSpawnPointByIndex(WorldMgr.Instance.SpawnData, siteIndex);

			// 위치 보정.
			bool active = buildingNpc.gameObject.activeSelf;
			buildingNpc.gameObject.SetActive(true);

			WorldMgr.PlaceOnGround(buildingNpc.gameObject, SpawnDataUtil.GetPosition(spawnPoint),
				SpawnDataUtil.GetDirection(spawnPoint));

			buildingNpc.gameObject.SetActive(active);

			// ObjectKey 갱신.
			Building_Level_Data buildingLevelData = GBuildingHelper.GetBuildingLevelTableData(buildingData);
			NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(buildingLevelData.NPC_SPAWN);
			buildingNpc.ObjectKey.SetStageObjectKey(StageObjectKind.TOWN_NPC, siteIndex, (int)(npcSpawnData.ID));
		}
		else
		{
			Building_Level_Data buildingLevelData = GBuildingHelper.GetBuildingLevelTableData(buildingData);
			var spawnPoint = SpawnDataUtil.GetTownBuildingNpcSpawnPointByIndex(WorldMgr.Instance.SpawnData, siteIndex);

			buildingNpc = WorldMgr.Instance.SpawnTownBuildingNpc(buildingLevelData.NPC_SPAWN, siteIndex, SpawnDataUtil.GetPosition(spawnPoint), SpawnDataUtil.GetDirection(spawnPoint));
			NPC_Spawn_Data npcSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(buildingLevelData.NPC_SPAWN);
			// A failed spawn leaves no dictionary entry for the site.
			if (buildingNpc != null)
			{
				buildingNpc.ObjectKey.SetStageObjectKey(StageObjectKind.TOWN_NPC, siteIndex, (int)(npcSpawnData.ID));
				mTownBuildingNpcDic.Add(siteIndex, buildingNpc);
			}
		}

		WorldMgr.Instance.ShowUnit(beUnitShow);
	}


	/// <summary>
	/// 마을 대기 NPC를 스폰한다.
	/// </summary>
	private void SpawnTownLobbyNpc(SpawnData spawnData, BasePlayer playerData)
	{
		// Only empties the dictionary; objects it held are not despawned here, which
		// RefreshTownLobbyNpc does before calling.
		mTownLobbyNpcDic.Clear();

		var spawnPointList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.TOWN_LOBBY_NPC_SPAWN);
		// With no lobby points, no lobby NPC is spawned.
		if (spawnPointList.Count == 0)
		{
			return;
		}

		// Deck slot i uses lobby point i. Deck entries without class data, or beyond the number of
		// points, are skipped: with 4 deck NPCs and 3 points, slot 3 is skipped.
		var deckNpcList = playerData.DeckData.GetDeckNpcList();
		for (int i = 0; i < deckNpcList.Count; i++)
		{
			NpcClassData npcClassData = playerData.GetNpcClassData(deckNpcList[i]);
			if (npcClassData == null)
			{
				continue;
			}

			if (i >= spawnPointList.Count)
			{
				continue;
			}

			var spawnPoint = spawnPointList[i];
			SpawnTownLobbyNpc(npcClassData, SpawnDataUtil.GetPosition(spawnPoint), SpawnDataUtil.GetDirection(spawnPoint), i);
		}
	}

	/// <summary>
	/// showIndex records the deck position, which RefreshTownLobbyNpc later compares with the deck.
	/// </summary>
	private void SpawnTownLobbyNpc(NpcClassData npcClassData, Vector3 pos, Quaternion rot, int showIndex)
	{
		M2TownLobbyNpc cachedCharacter = null;

		StageObjectKey stageObjectKey = new StageObjectKey(StageObjectKind.TOWN_LOBBY_NPC, npcClassData.DbId);
		if (mTownLobbyNpcDic.TryGetValue(stageObjectKey, out cachedCharacter))
		{
			var tableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
			cachedCharacter.SetShowIndex(showIndex);
			cachedCharacter.SetGaugeUpper((int)tableData.GAUGE_UPPER);
			ShowTownNpc(cachedCharacter.gameObject, pos, rot);
			
		}
		else
		{
			cachedCharacter = GetSpawnTownNpc<M2TownLobbyNpc>(npcClassData, M2ObjectType.TownLobbyNpc, pos, rot);
			if (cachedCharacter != null)
			{
				// 로비 구간이 아니면 대기 NPC 비활성화
				if (GetTownAreaType() != TownAreaType.Lobby)
				{
					// New lobby NPCs start hidden unless the town is already in the Lobby state.
					cachedCharacter.SafeSetActive(false);
				}
				var tableData = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
				cachedCharacter.SetShowIndex(showIndex);
				cachedCharacter.SetGaugeUpper((int)tableData.GAUGE_UPPER);
				mTownLobbyNpcDic.Add(cachedCharacter.ObjectKey, cachedCharacter);
			}
		}
	}

	/// <summary>
	/// 마을 NPC(추종자)를 스폰한다.
	/// </summary>
	private void SpawnTownNpc(NpcClassData npcClassData, Vector3 pos, Quaternion rot)
	{
		// A follower already in the dictionary is only moved to the new point. A new one is
		// spawned and added under its own object key.
		M2TownCharacterBase cachedCharacter = null;

		StageObjectKey stageObjectKey = new StageObjectKey(StageObjectKind.TOWN_LOBBY_NPC, npcClassData.DbId);
		if (mTownNpcDic.TryGetValue(stageObjectKey, out cachedCharacter))
		{
			ShowTownNpc(cachedCharacter.gameObject, pos, rot);
		}
		else
		{
			// While this constant is below 3, no new follower is spawned.
			if (GM2Enum.MAX_CACHE_REF_COUNT < 3)
				return;

			cachedCharacter = GetSpawnTownNpc<M2TownNpc>(npcClassData, M2ObjectType.TownNpc, pos, rot);
			if (cachedCharacter != null)
			{
				mTownNpcDic.Add(cachedCharacter.ObjectKey, cachedCharacter);
			}
		}
	}

	/// <summary>
	/// Places the object with the world shown, then puts back both the world and unit visibility
	/// flags captured beforehand.
	/// </summary>
	private void ShowTownNpc(GameObject obj, Vector3 pos, Quaternion rot)
	{
		bool world = WorldMgr.Instance.IsShowWorld;
		bool unit = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowWorld(true);

		WorldMgr.PlaceOnGround(obj, pos, rot);

		WorldMgr.Instance.ShowWorld(world);
		WorldMgr.Instance.ShowUnit(unit);
	}

	/// <summary>
	/// Wraps the spawn in the same show-and-restore of visibility flags. A null result is logged
	/// with class and character ids and still returned to the caller.
	/// </summary>
	private T GetSpawnTownNpc<T>(NpcClassData npcClassData, M2ObjectType type, Vector3 pos, Quaternion rot) where T : M2TownNpc
	{
		bool world = WorldMgr.Instance.IsShowWorld;
		bool unit = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowWorld(true);

		var cachedCharacter = WorldMgr.Instance.SpawnTownNpc<T>(npcClassData, type, pos, rot);

		WorldMgr.Instance.ShowWorld(world);
		WorldMgr.Instance.ShowUnit(unit);

		if (cachedCharacter == null)
		{
			Debug.LogErrorFormat("추종자 스폰 중 오류. 추종자 클래스 ID : {0}, 캐릭터 테이블 ID : {1}", npcClassData.ClassId, npcClassData.CharacterTableId);
		}

		return cachedCharacter;
	}

	/// <summary>
	/// 마을 정파/사파 NPC를 스폰한다.
	/// </summary>
	private void SpawnTownFactionNpc()
	{
		// Drains the coroutine synchronously: each MoveNext runs to the next yield, so all faction
		// NPCs are spawned within this call and the yields never wait for a frame.
		IEnumerator spawnEnum = Co_SpawnTownFactionNpc();
		while (spawnEnum.MoveNext())
		{
		}
	}

	private IEnumerator Co_SpawnTownFactionNpc()
	{
		// Records the row id used, so RefreshAllFactionNpc can detect a change later.
		mLastNpcTownTableId = GetCurrentNpcTownTableId();

		bool beUnitShow = WorldMgr.Instance.IsShowUnit;
		WorldMgr.Instance.ShowUnit(true);

		List<string> nameList = new List<string>();

		NPC_Town_Data data = M2TableDB.NPC_Town.GetDataByID(mLastNpcTownTableId);
		// Empty or zero names are skipped, so the i-th remaining name goes to faction point i.
		for (int i = 0; i < data.TOWN_NPC_.Length; i++)
		{
			if (!data.TOWN_NPC_[i].IsNullOrEmtpyOrZero())
			{
				nameList.Add(data.TOWN_NPC_[i]);
			}
		}

		mTownFactionNpcDic.Clear();
		for (int i = 0; i < nameList.Count; i++)
		{
			var spawnPointData = SpawnDataUtil.GetTownFactionNpcSpawnPointByIndex(WorldMgr.Instance.SpawnData, i);
			// Names with no matching faction point are not spawned.
			if (spawnPointData == null)
			{
				continue;
			}

			M2TownFactionNpc factionNpc = WorldMgr.Instance.SpawnTownFactionNpc(nameList[i], i, SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));
			mTownFactionNpcDic.Add(factionNpc.ObjectKey, factionNpc);

			yield return null;
		}

		// Unit visibility is restored only once the coroutine runs to its end, which
		// SpawnTownFactionNpc ensures by draining it.
		WorldMgr.Instance.ShowUnit(beUnitShow);
	}

	private void SpawnTownHostPlayer(BasePlayer host, SpawnData spawnData)
	{
		// The host avatar stands on slot 0 of the PC spawn points.
		var slotIndexSpawnPoint = SpawnDataUtil.GetSlotIndexSpawnPointOfKind(spawnData, SpawnPointKind.PC_SPAWN, 0);
		mHostPlayer = WorldMgr.Instance.SpawnTownHostPlayer(host, SpawnDataUtil.GetPosition(slotIndexSpawnPoint), SpawnDataUtil.GetDirection(slotIndexSpawnPoint));
	}

	private void SpawnTownFriend(SpawnData spawnData)
    {
        // Friends are spread over random TOWN_FRIEND points, each point used at most once. When
        // points run out, the remaining friends are not spawned.
        mTownFriendDic.Clear();


		List<SpawnPointData> spawnPointList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.TOWN_FRIEND);
        if (spawnPointList.Count == 0)
        {
            return;
        }
        var townFriendList = Player.Instance.GetTownFriendList();

        for (int i = 0; i < townFriendList.Count; i++)
        {
            if (spawnPointList.Count <= 0)
            {
                break;
            }

	        int range = UnityEngine.Random.Range(0, spawnPointList.Count);

			SpawnPointData spawnPointData = spawnPointList[range];

			// Friends without cache data are logged and skipped, and the point picked for them
			// stays in the pool.
			if (townFriendList[i].PcCacheData == null)
            {
                Debug.LogErrorFormat("Pc Cache Data가 null 인 친구(방랑자)가 있습니다. 캐릭터 이름 : {0}", townFriendList[i].Name);
                continue;
            }
			
            M2TownFriend townFriend = WorldMgr.Instance.SpawnTownFriend(townFriendList[i], SpawnDataUtil.GetPosition(spawnPointData), SpawnDataUtil.GetDirection(spawnPointData));

            if (townFriend != null)
            {
                townFriend.TownFriendPcId = townFriendList[i].Id;
                // A second friend with the same id is despawned, and its point stays available.
                if (mTownFriendDic.ContainsKey(townFriend.TownFriendPcId))
                {
                    Debug.LogErrorFormat("SpawnTownFriend Func Error : already contain Key - {0}", townFriend.TownFriendPcId);
                    WorldMgr.Instance.DespawnObject(townFriend);
                    continue;
                }
                mTownFriendDic.Add(townFriend.TownFriendPcId, townFriend);
            }
            // The point is removed after any spawn attempt that passed the checks above, even when
            // the spawn returned null.
            spawnPointList.RemoveAt(range); // NPC가 겹칠 때도 있지만 가급적 겹치지 않도록 하기 위하여 사용한 위치는 모두 제거
        }
    }

	/// <summary>
	/// Clears the mesh combine buffers and then re-bakes or hides the terrain shadows.
	/// </summary>
	public void ChangeTownDeco()
	{
		Faction faction = Player.Instance.Faction;

		MeshCombineUtility.ClearBuffers();

		// 굽이고 지형에 그림자 설정.
		BakeAndSetTerrainShadow();
	}

	/// <summary>
	/// 마을 로비구간 체크에 필요한 데이터를 설정한다.
	/// </summary>
	/// <param name="spawnData">스폰 데이터</param>
	public void SetTownLobbyAreaSpawnPointData(SpawnData spawnData)
	{
		// Takes the TOWN_LOBBY_AREA point with slot index 99. If several match, the last wins; if
		// none match, the field keeps its previous value.
		List<SpawnPointData> spawnPointDataList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.TOWN_LOBBY_AREA);
		for (int i = 0; i < spawnPointDataList.Count; i++)
		{
			if (spawnPointDataList[i].SlotIndex == 99)
			{
				mLobbyAreaSpawnPointData = spawnPointDataList[i];
			}
		}
	}

	/// <summary>
	/// 마을 배경 장식을 설정한다.
	/// </summary>
	public void InitSpawnTownDeco(SpawnData spawnData)
	{
		MeshCombineUtility.ClearBuffers();
	}

	/// <summary>
	/// Returns silently when the manager or its decoration root is missing.
	/// </summary>
	public void ResetTownDecoPoint()
	{
		// 기존 배경 장식 제거.
		if (WorldMgr.Instance == null ||
			WorldMgr.Instance.TownDecoRoot == null)
		{
			return;
		}

		// Always removes child 0 with DestroyImmediate, which detaches the child at once so
		// childCount drops each pass. A deferred Destroy would leave the count unchanged within
		// the frame.
		while (WorldMgr.Instance.TownDecoRoot.transform.childCount != 0)
		{
			UnityEngine.Object.DestroyImmediate(WorldMgr.Instance.TownDecoRoot.transform.GetChild(0).gameObject);
		}
	}

	public void TownBattleBakeAndSetTerrainShadow()
	{
		BakeAndSetTerrainShadow();
		SetupAllBuildingLightmaps();
	}

	/// <summary>
	/// With the default true, shadows are processed whatever the root's state. With false, only
	/// while the root is active and the world is shown. VERYLOW shadow quality hides terrain
	/// shadows instead of baking them.
	/// </summary>
	public void BakeAndSetTerrainShadow(bool setWhenInactive = true)
	{
		if (mTownRoot == null)
		{
			mTownRoot = WorldMgr.Instance.FindTownRoot(SceneInfo.GetInteractionObjectList());
		}

		if (mTownRoot != null)
		{
			bool shadowActive = setWhenInactive || (mTownRoot.gameObject.activeSelf && WorldMgr.Instance.IsShowWorld);
			if (shadowActive)
			{
				bool isVeryLow = (OptionData.Instance.ShadowQuality == ShadowQuality.VERYLOW);
				if (!isVeryLow)
				{
					WorldMgr.Instance.BakeAndSetTerrainShadow(mTownRoot.TerrainShadows);
				}
				else
				{
					WorldMgr.Instance.HideTerrainShadow(mTownRoot.TerrainShadows);
				}
			}
		}
	}

	/// <summary>
	/// 마을 건물 라이트맵 설정.
	/// </summary>
	private void SetupAllBuildingLightmaps()
	{
		// Skips the call before Co_Initialize has created the building dictionary.
		if (mTownBuildingDic == null)
		{
			return;
		}

		if (mTownRoot == null)
		{
			mTownRoot = WorldMgr.Instance.FindTownRoot(SceneInfo.GetInteractionObjectList());
		}

		// Every spawned building gets a lightmap set up for the map light's Y rotation; empty
		// sites are skipped.
		float lightRotY = mTownRoot.GetMapLightRotY();

		List<M2TownBuilding> buildingList = mTownBuildingDic.List;
		for (int i = 0; i < buildingList.Count; i++)
		{
			M2TownBuilding building = buildingList[i];
			if (building == null)
			{
				continue;
			}

			ObjectLightmap.Setup(building.gameObject, lightRotY);
		}
	}

	/// <summary>
	/// Runs only in the plain town type and when a player instance exists. While the screenshot
	/// maker is active, the target and its effect are cleared.
	/// </summary>
	private void Update()
	{
		// 마을 안에 있을 때만 타겟을 찾는다.
		if (WorldMgr.Instance.CurrentTownType != TownType.Town)
		{
			return;
		}

		if (WorldMgr.Instance.PlayerInstance == null)
		{
			return;
		}

		if (PageSystem.Instance.ScreenShotMaker.gameObject.activeSelf)
		{
			mTarget = null;
			Fx.StopImmediately(ref mTargetFx);
			return;
		}


		// Lobby checks, the idle UI timer and targeting run only on the town main page; any other
		// page clears the target.
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			// 마을 로비 구간 체크
			CheckTownLobbyArea();

			// 로비 머리위 UI
			UpdateLobbyTime();

			M2TownCharacterBase target = GetTarget( WorldMgr.Instance.PlayerInstance.Tm);
			if (target != null)
			{
				// The effect and balloon are refreshed only when the nearest character changes,
				// not every frame. The effect object is created once and then re-pointed.
				if (mTarget == null || mTarget.ObjectKey != target.ObjectKey)
				{
					mTarget = target;
					if (mTargetFx == null)
					{
						mTargetFx = Fx.CreateAndPlay("ETC_FX@NPC_Targeting01", mTarget.Tm, FxUsage.Indicator);
					}
					else
					{
						mTargetFx.TargetTm = mTarget.Tm;
						mTargetFx.UpdateTransform();
						mTargetFx.Play();
					}

					// The restore variant of the balloon is chosen when the shown town has a
					// building to restore.
					BasePlayer visitData = (User.Instance.IsVisit) ? HostPlayer.Instance : Player.Instance;
					bool hasRestoreBuilding = visitData.HasRestoreBuilding();

					if (mTarget.Type == M2ObjectType.TownFriend)
					{
						// For a friend, the balloon is shown only if friend data is still found
						// for its id.
						var data = Player.Instance.GetTownFriendData((mTarget as M2TownFriend).TownFriendPcId);
						if (data != null)
						{
							UIBalloonDialog.ShowBalloonDialog(mTarget.BalloonDialog, UIBalloonDialog.EventType.Town_Friend);
						}
					}
					else
					{
						UIBalloonDialog.ShowBalloonDialog(mTarget.BalloonDialog, (hasRestoreBuilding) ? UIBalloonDialog.EventType.Town_Interactive_Restore : UIBalloonDialog.EventType.Town_Interactive_Normal);								
					}
				}
			}
			else
			{
				mTarget = null;
				Fx.StopImmediately(ref mTargetFx);
			}
		}
		else
		{
			mTarget = null;
			Fx.StopImmediately(ref mTargetFx);
		}
	}

	// 타겟 NPC (추종자)를 가져온다.
	public M2TownCharacterBase GetTarget(Transform pcTrans, float radius = 2.0f)
	{
		// The same minDistance is passed by ref through all four scans, so IsNearest compares each
		// character against the best found in any earlier list. The result is null when every list
		// is empty.
		M2TownCharacterBase retNpc = null;
		float minDistance = float.PositiveInfinity;

		// 정파/사파 NPC(특수 NPC) 먼저 검색
		var factionNpc = mTownFactionNpcDic.List;
		for (int i = 0; i < factionNpc.Count; i++)
		{
			var pair = factionNpc[i];
			if (InteractionSystem.Instance.IsNearest(pcTrans, pair.Tm, ref minDistance))
			{
				retNpc = pair;
			}
		}

		var npcList = mTownNpcDic.List;
		for (int i = 0; i < npcList.Count; i++)
		{
			var character = npcList[i];
			if (InteractionSystem.Instance.IsNearest(pcTrans, character.Tm, ref minDistance))
			{
				retNpc = character;
			}
		}
		
		var buildingNpcList = mTownBuildingNpcDic.List;
		for (int i = 0; i < buildingNpcList.Count; i++)
		{
			var character = buildingNpcList[i];
			if (InteractionSystem.Instance.IsNearest(pcTrans, character.Tm, ref minDistance))
			{
				retNpc = character;
			}
		}
		
		var townFriend = mTownFriendDic.List;
		for (int i = 0; i < townFriend.Count; i++)
		{
			var pair = townFriend[i];
			if (InteractionSystem.Instance.IsNearest(pcTrans, pair.Tm, ref minDistance))
			{
				retNpc = pair;
			}
		}

		return retNpc;
	}

	/// <summary>
	/// Interaction happens only in the player's own town. Without a target, or while visiting, it
	/// returns false and does nothing; CanInteraction applies the same test without acting.
	/// </summary>
	public bool TryInteraction()
	{
		if (mTarget != null)
		{
			if (!User.Instance.IsVisit)
			{
				mTarget.TryInteraction(WorldMgr.Instance.PlayerInstance);
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// 마을에서 상호작용 가능한지 여부를 반환한다.
	/// </summary>
	/// <returns>가능 여부</returns>
	public bool CanInteraction()
	{
		if (mTarget != null)
		{
			if (!User.Instance.IsVisit)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 현재 마을 레벨에 맞는 NPC Town 테이블의 아이디를 반환한다.
	/// </summary>
	private int GetCurrentNpcTownTableId()
	{
		int playerTownLevel = 0;

		if (User.Instance.IsVisit)
		{
			playerTownLevel = HostPlayer.Instance.TownLevel;
		}
		else
		{
			playerTownLevel = Player.Instance.TownLevel;
		}

		int retMatchLevelId = 0;

		// Walks rows in the table's enumeration order and keeps the last row whose TOWN_LEVEL is
		// at most the player's, stopping at the first higher row, so rows must come in ascending
		// level order. With levels 1, 5 and 10 and town level 7, the row for 5 is chosen; a level
		// below the first row gives 0.
		foreach (KeyValuePair<M2Int, NPC_Town_Data> npcTownData in M2TableDB.NPC_Town.rowsByID)
		{
			if (playerTownLevel >= (int)npcTownData.Value.TOWN_LEVEL)
			{
				retMatchLevelId = (int)npcTownData.Key;
			}
			else
			{
				break;
			}
		}

		return retMatchLevelId;
	}
	
	/// <summary>
	/// NPC Town 테이블이 갱신되었는지 확인 후, 필요한 경우 정파/사파 NPC(특수 NPC)를 갱신한다.
	/// </summary>
	private void RefreshAllFactionNpc()
	{
		int currentNpcTownTableId = GetCurrentNpcTownTableId();

		// Faction NPCs are despawned and respawned only when the town level moves into a different
		// table row.
		if (currentNpcTownTableId != mLastNpcTownTableId)
		{
			WorldMgr.Instance.DespawnAllObjectsOfType(M2ObjectType.TownFactionNpc);
			SpawnTownFactionNpc();
		}
	}
	
	public void HomeReturn(TownType townType)
	{
		// Only acts while visiting; otherwise nothing happens.
		if (!User.Instance.IsVisit)
		{
			return;
		}

		// On confirmation the visit flag is cleared before the player's own town is loaded.
		Action endDialog = null;
		endDialog = delegate()
		{
			// 탈주.
			User.Instance.IsVisit = false;
			WorldMapController.Instance.SetWorldMapActive(false);
			WorldMgr.Instance.LoadTownByTownType(townType, new PageTown.PageTownPlayerData(null));
		};

		// The dialog is queued with the notify manager, and endDialog runs only from its OK
		// callback.
		SystemDialogData backNotifyData = new SystemDialogData(M2Util.OutputString(M2StrID.ESC_FRIEND_ENDVISIT, StringType.UI), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, delegate(GameObject param)
		{
			// OK
			endDialog();
		});

		NotifyMgr.Instance.AddNotifyData(backNotifyData);
	}

	/// <summary>
	/// 경로 정보 초기화.
	/// </summary>
	/// <param name="spawnData"></param>
	private void InitTownPath(SpawnData spawnData)
	{
		// Both path lists are rebuilt from scratch on each call.
		mMainPathList.Clear();
		mSubPathList.Clear();

		List<SpawnPointData> posList = SpawnDataUtil.GetSpawnPointsOfKind(spawnData, SpawnPointKind.NPC_TOWN_PATH_SPAWN);
		for (int i = 0; i < posList.Count; i++)
		{
			TownPathInfo newInfo = new TownPathInfo(posList[i]);

			if (newInfo.IsMainPath)
			{
				mMainPathList.Add(newInfo);
			}
			else
			{
				mSubPathList.Add(newInfo);
			}
		}
	}

	public void ResetBuildingPosition(int site)
	{
		// Stops every coroutine this component started, including camera and building lerps still
		// running, before the building is snapped back to mOriginBuildingPos.
		StopAllCoroutines();

		SoundMgr.Instance.StopGUIEffectSound();

		mTownBuildingDic[site].transform.localPosition = mOriginBuildingPos;

		ListableDictionary<int, SiteData> siteDic;
		if (User.Instance.IsVisit)
		{
			siteDic = HostPlayer.Instance.SiteDic;
		}
		else
		{
			siteDic = Player.Instance.SiteDic;
		}

		SiteData data = siteDic[site];
		M2TownCharacterBase buildingNpc = null;
		// On main sites, the NPC that the camera walk made transparent gets its alpha reset.
		BuildSpotType buildType = GBuildingHelper.GetBuildSpotTypeByServerIndex((byte)data.Index);
		if (buildType == BuildSpotType.MAIN && mTownBuildingNpcDic.TryGetValue((int)data.Index, out buildingNpc))
		{
			buildingNpc.PartsSystem.ResetAlpha();
		}
	}
	public void StartBuildEffect(System.Action<bool> effectEnd, int site)
	{
		// Moves the player out of the building footprint before the origin position is saved and
		// the cut scene starts.
		CheckPlayerPos(site);

		mOriginBuildingPos = mTownBuildingDic[site].transform.localPosition;

		// Both distance flags are saved and overridden for the cut scene, then restored in its end
		// callback.
		bool skipDispaly = LevelController.Instance.bSkipDisaplyMaxDistance;
		LevelController.Instance.bSkipDisaplyMaxDistance = true;

		bool display = WorldMgr.Instance.bDisplayMaxDistance;
		WorldMgr.Instance.bDisplayMaxDistance = false;
		CutSceneEndFuncData buildEffectFunc = new CutSceneEndFuncData(
			StartBuilldingCamerWalk(site),
			delegate(bool isSkip)
			{
				LevelController.Instance.bSkipDisaplyMaxDistance = skipDispaly;
				WorldMgr.Instance.bDisplayMaxDistance = display;

				// End callback: units are hidden, the building and NPC are reset, and the caller
				// is told whether the scene was skipped.
				WorldMgr.Instance.ShowUnit(false);
				ResetBuildingPosition(site);
				effectEnd(isSkip);
			},
			PriorityType.CUTSCENE_FIRST_PRIORITY
		);
		// Registers the orbit camera as an object the cut scene restores after the walk.
		buildEffectFunc.AddRestoreObj(new CutSceneOrbitObject(OrbitGameObject.Instance, false));
		buildEffectFunc.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_TOPBAR, CutSceneBitFlag.DISABLE_CHATTING);

		NotifyMgr.Instance.AddNotifyData(buildEffectFunc);
	}

	/// <summary>
	/// 句前プレイヤーの画面の Transform を取得する
	/// </summary>
	/// <returns></returns>
	public Transform GetHostPlayerTm()
	{
		//HostPlayer 가 null 일 경우
		if (mHostPlayer == null)
		{
			// Without a spawned host avatar, an error is logged and the local player's transform
			// is returned, even while visiting.
			Debug.LogError("HostPlayer가 스폰되지 않았습니다.");
			return M2.Player.Instance.transform;
		}
		 
		//Visit 시 HostPlayer 대기실
		if (User.Instance.IsVisit)
		{
			return mHostPlayer.transform;
		}
		//일반 상태 시 Player Instance 대기실
		return M2.Player.Instance.transform;
	}


	/// <summary>
	/// Toggles followers, building NPCs, faction NPCs and friends, but not lobby NPCs, which
	/// SetTownLobbyNpcActive handles. Friends restart their lobby animation when shown.
	/// </summary>
	public void SetTownNpcActive(bool isActive)
	{
		var npcList = mTownNpcDic.List;
		for (int i = 0; i < npcList.Count; i++)
		{
			var character = npcList[i];
			character.SafeSetActive(isActive);
		}

		var buildingNpcList = mTownBuildingNpcDic.List;
		for (int i = 0; i < buildingNpcList.Count; i++)
		{
			var character = buildingNpcList[i];
			character.SafeSetActive(isActive);
		}

		var factionNpc = mTownFactionNpcDic.List;
		for (int i = 0; i < factionNpc.Count; i++)
		{
			var pair = factionNpc[i];
			pair.SafeSetActive(isActive);
		}

		var townFriend = mTownFriendDic.List;
		for (int i = 0; i < townFriend.Count; i++)
		{
			var pair = townFriend[i];
			pair.SafeSetActive(isActive);

			if (isActive)
			{
				pair.StartLobbyAnimation();
			}
		}
	}

	/// <summary>
	/// If the player stands inside the building's obstacle footprint, widened by two agent radii on
	/// each side, the player is moved in front of the site's building NPC. The building transform
	/// is temporarily cleared and fully restored at the end.
	/// </summary>
	private void CheckPlayerPos(int site)
	{
		Transform buildingTransform = mTownBuildingDic[site].transform;
		NavMeshObstacle obs = buildingTransform.GetComponentInChildren<NavMeshObstacle>(true);
		if (obs == null)
		{
			return;
		}

		NavMeshAgent agent = M2.Player.Instance.GetComponent<NavMeshAgent>();
		Vector3 originPos = buildingTransform.localPosition;
		Quaternion originRot = buildingTransform.localRotation;
		Vector3 originLocalScale = buildingTransform.localScale;
		Quaternion invRotate = Quaternion.Inverse(buildingTransform.localRotation);
		//건물의 중점으로 obstaclse 계산
		buildingTransform.localPosition = Vector3.zero;
		buildingTransform.localRotation *= invRotate;
		//obstacle의 길이는 size, 로컬 스케일, 캐릭터 반지름(충돌 판정 방지)
		Vector3 min = Vector3.zero;
		// Half extents scaled by the building's scale, plus two agent radii. With size.x 4, scale
		// 1 and radius 0.5 this gives 2 + 1 = 3, so x must lie strictly between -3 and 3.
		min.x = (obs.size.x * originLocalScale.x * 0.5f) + (agent.radius * 2);
		min.y = (obs.size.y * originLocalScale.y * 0.5f) + (agent.radius * 2);
		min.z = (obs.size.z * originLocalScale.z * 0.5f) + (agent.radius * 2);

		// Offset of the player from the building origin and the obstacle center, in the parent's
		// local space.
		Vector3 playerPos = M2.Player.Instance.transform.localPosition;
		playerPos -= originPos;
		playerPos -= obs.center;
		//월드 좌표상의 위치를 계산.
		Matrix4x4 trs = Matrix4x4.TRS(playerPos, invRotate, Vector3.one);
		// Column 3 of a TRS matrix holds its translation.
		playerPos = VectorUtil.ToVec3(trs.GetColumn(3));
		bool xMin = playerPos.x > -min.x;
		bool xMax = playerPos.x < min.x;
		bool zMin = playerPos.z > -min.z;
		bool zMax = playerPos.z < min.z;
		// Only x and z are tested; height is ignored.
		if( xMin && xMax && zMin && zMax )
		{
			M2TownCharacterBase buildingNpc = null;
			//건물 포착
			if (mTownBuildingNpcDic.TryGetValue(site, out buildingNpc))
			{
				// Puts the player two units along the NPC's forward, starting from the NPC's local
				// position. Without an NPC at the site the player stays where it is.
				M2.Player.Instance.transform.localPosition = buildingNpc.transform.localPosition + (buildingNpc.transform.forward * 2);
			}
		}
		buildingTransform.localPosition = originPos;
		buildingTransform.localRotation = originRot;
		buildingTransform.localScale = originLocalScale;
	}

	private IEnumerator StartBuilldingCamerWalk(int site)
	{
		// With IGNORE_CUTSCENE set, the walk ends at once.
		if (GM2Enum.IGNORE_CUTSCENE)
			yield break;

		// Hides the town map, search result and construction pages and turns off orbit control for
		// the scene.
		M2.UI.SetPageAlpha(UIPageKind.Page_TownMap_Main, false);
		M2.UI.SetAdditivePageAlpha(UIPageKind.Page_SearchResult, false);
		M2.UI.SetAdditivePageAlpha(UIPageKind.Page_BuildingConstruct, false);
		OrbitGameObject orbitObj = OrbitGameObject.Instance;
		M2TownCharacterBase buildingNpc = null;

		orbitObj.enabled = false;
		WorldMgr.Instance.ShowUnit(true);
		bool showDisableArea = PageSystem.Instance.DisableArea.gameObject.activeSelf;
		PageSystem.Instance.DisableArea.gameObject.SetActive(false);

		BuildSpotType buildType = GBuildingHelper.GetBuildSpotTypeByServerIndex(site);
		// The main site's NPC is made fully transparent here and faded back in by
		// Co_startCharectorAlpha.
		if (buildType == BuildSpotType.MAIN && mTownBuildingNpcDic.TryGetValue(site, out buildingNpc))
		{
			buildingNpc.PartsSystem.SetAlpha(0);
		}
		Camera mainCam = orbitObj.Cam;
		BuildingCameraParams buildingCameraParams = mWorldMgr.BuildingCameraParams;
		SpawnPointData data = SpawnDataUtil.GetBuildingSpawPointByIndex(WorldMgr.Instance.SpawnData, site);

		float distance = buildingCameraParams.cameraDistance;
		float moveDistance = buildingCameraParams.cameraMoveDistance;
		// Per-point distances replace the defaults only when both are nonzero. moveDistance then
		// becomes the fraction of the start distance to cover: start 20 and end 5 give 1 - 5/20 =
		// 0.75.
		if (data.CameraStartDistance != 0 &&
			data.CameraEndDistance != 0)
		{
			distance = data.CameraStartDistance;
			moveDistance = 1 - (data.CameraEndDistance / distance);
		}

		// The camera starts distance units in front of the building, raised by the start height.
		Vector3 cameraStartPos = mTownBuildingDic[site].transform.position;
		cameraStartPos += mTownBuildingDic[site].transform.forward * distance;
		cameraStartPos.y += buildingCameraParams.cameraStartHeight;
		mainCam.transform.position = cameraStartPos;

		// The building is sunk by its height, then lerped back up to mOriginBuildingPos.
		Vector3 buildingStartPos = mTownBuildingDic[site].transform.localPosition;
		buildingStartPos.y -= mTownBuildingDic[site].Hight;
		mTownBuildingDic[site].transform.localPosition = buildingStartPos;

		Vector3 cameraDestPos = SpawnDataUtil.GetPosition(data);
		cameraDestPos.y += buildingCameraParams.cameraEndHeight;
		Fx buildingEffect = null;
		// Sub sites (index 128 and up) use SubFxName and main sites use FxName; an empty name
		// means no effect.
		if (site >= 128)
		{
			if (!string.IsNullOrEmpty(buildingCameraParams.SubFxName))
			{
				buildingEffect = Fx.CreateAndPlay(buildingCameraParams.SubFxName, mOriginBuildingPos, mTownBuildingDic[site].transform.localRotation, FxUsage.TownEtc);
			}
		}
		else
		{
			if (!string.IsNullOrEmpty(buildingCameraParams.FxName))
			{
				buildingEffect = Fx.CreateAndPlay(buildingCameraParams.FxName, mOriginBuildingPos, mTownBuildingDic[site].transform.localRotation, FxUsage.TownEtc);
			}
		}

		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_14_SPAWN_01);

		float duration = buildingCameraParams.CameraMoveTime;
		StartCoroutine(GTransUtil.Co_CircleLerp(mainCam.transform, cameraStartPos, cameraDestPos, moveDistance, buildingCameraParams.CameraAngle, duration));
		StartCoroutine(GTransUtil.Co_LookAt(mainCam.transform, SpawnDataUtil.GetPosition(data), duration));

		StartCoroutine(GTransUtil.Co_PositionLerp(mTownBuildingDic[site].transform, buildingStartPos, mOriginBuildingPos, buildingCameraParams.BuildingMoveTime));
		StartCoroutine(GTransUtil.Co_MaskLerp(mTownBuildingDic[site].gameObject, 1.0f, 0.0f, buildingCameraParams.BuildingDissolveTime, buildingCameraParams.BuildingDissolveDelay));
		if (buildingNpc != null)
		{
			Fx.CreateAndPlay(buildingCameraParams.NpcFxName, buildingNpc.transform, buildingCameraParams.NPCFxDelayTime, FxUsage.TownEtc);
			StartCoroutine(Co_startCharectorAlpha(buildingNpc.PartsSystem, buildingCameraParams.NPCAlphaDelayTime, buildingCameraParams.NPCAlphaTime));
		}

		// Real-time waits ignore time scale. The effect stops after the camera move, and the
		// disable area is restored WaitingTime seconds later.
		yield return new WaitForSecondsRealtime(duration);
		if (buildingEffect != null)
		{
			buildingEffect.Stop(false);
		}

		yield return new WaitForSecondsRealtime(buildingCameraParams.WaitingTime);
		PageSystem.Instance.DisableArea.gameObject.SetActive(showDisableArea);
	}
	
	private IEnumerator Co_startCharectorAlpha(CharacterPartsSystem parts, float delay, float time)
	{
		// Mathf.Lerp clamps t to 0..1, so alpha stays 0 until delay has passed and then rises
		// linearly over time seconds. With delay 0.5 and time 1, alpha is 0.5 after 1.0 s. At 1
		// the full alpha is reset and the loop ends.
		float alpha = 0f;
		float delta = 0f;
		
		while (alpha >= 0)
		{
			delta += TimeUtil.DeltaTime;
			alpha = Mathf.Lerp(0, 1, (delta - delay) / time);

			if (alpha >= 1)
			{
				parts.ResetAlpha();
				break;
			}
			else
			{
				parts.SetAlpha(alpha);
			}
			
			yield return null;
		}
	}

	public void StartTownMapMode(bool skipCamera)
	{
		mIsEndTownMapMode = false;

		//함대전, 적 마을 카메라 무시
		if (skipCamera ||
		 	IsEnemyTown())
		{
			// Skipping, or an enemy town, jumps straight to the map camera with no cut scene and
			// without saving mPreCameraType.
			ForceTownMap();
		}
		else
		{
			// The current page's panel is hidden during the lerp and set back to full alpha in the
			// end callback.
			UIPanel currentpanel = M2.UI.GetCurrentPageComponent<UIPanel>();
			CutSceneEndFuncData exitFunc = new CutSceneEndFuncData(
				Co_StartTownMapMode(currentpanel),
				delegate(bool isSkip)
				{
					currentpanel.alpha = 1f;
					OrbitGameObject.Instance.enabled = true;

					// 마을 맵에 남은 시간 텍스트 갱신.
					PageTownMap townMapPage = M2.UI.GetCurrentPageComponent<PageTownMap>();
					if (townMapPage != null)
					{
						townMapPage.SetRemainExpire();
					}
				},
				PriorityType.CUTSCENE_FIRST_PRIORITY
			);
			exitFunc.SetFlag(CutSceneBitFlag.NONE);

			NotifyMgr.Instance.AddNotifyData(exitFunc);
		}
	}

	private IEnumerator Co_StartTownMapMode(UIPanel currentpanel)
	{
		// 하우징 장식 기획자 의도 : 연출시작과함께 꺼준다.
		M2.UI.SetPageAlpha(UIPageKind.Page_Town_Main, false);
		PageSystem.Instance.MiniChat.SafeSetActive(false);
		PageSystem.Instance.QuickPVP.SafeSetActive(false);
		WorldMgr.Instance.ShowUnit(false);
		currentpanel.alpha = 0f;

		// Saves the camera type before lerping to MAP, so Co_EndTownMapMode and
		// ForceEndTownMapMode can return to it.
		mPreCameraType = OrbitGameObject.Instance.GetCameraType();
		yield return StartCoroutine(OrbitGameObject.Instance.Co_Lerp(OrbitGameObject.CameraType.MAP, 0.5f, true, false));
	}

	public void ForcePreTownCameraLobbyType()
	{
		// Replaces the saved camera, so ending map mode returns to the lobby camera for the
		// player's gender.
		mPreCameraType = OrbitGameObject.Instance.GetLobbyCameraType(Player.Instance.Gender);
	}

	public void EndTownMapMode()
	{
		// Ignored while an end is already queued. The end callback clears the flag, pops the page
		// and checks tutorials.
		if (mIsEndTownMapMode)
		{
			return;
		}

		mIsEndTownMapMode = true;

		CutSceneEndFuncData exitFunc = new CutSceneEndFuncData(
			Co_EndTownMapMode(),
			delegate(bool isSkip)
			{
				M2.UI.SetPageAlpha(UIPageKind.Page_Town_Main, true);

				mIsEndTownMapMode = false;
				M2.UI.PopPage();

				GameManager.Instance.TutorialSystem.CheckTutorial(true);
			},
			PriorityType.CUTSCENE_FIRST_PRIORITY
		);
		exitFunc.SetFlag(CutSceneBitFlag.NONE);

		NotifyMgr.Instance.AddNotifyData(exitFunc);
	}

	private IEnumerator Co_EndTownMapMode()
	{
		// On the town main page no camera lerp happens, but the end callback still runs.
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			yield break;
		}

		OrbitGameObject orbitObj = OrbitGameObject.Instance;
		// 마을맵이랑 마을 늘 화살표 정렬이 안맞아서
		WorldMgr.Instance.ShowUnit(false);
		yield return StartCoroutine(orbitObj.Co_Lerp(mPreCameraType, 0.5f, true, false));
		WorldMgr.Instance.ShowUnit(true);
	}

	public void ForceEndTownMapMode()
	{
		OrbitGameObject orbitObj = OrbitGameObject.Instance;
		// Immediate form of ending map mode: applies the saved camera type without a lerp and
		// re-enables orbit control.
		orbitObj.SetCamData(mPreCameraType);
		orbitObj.SetVerticalAxisAngleImmediately();
		orbitObj.enabled = true;
	}

	public void ForceTownMap()
	{
		WorldMgr.Instance.ShowUnit(false);
		OrbitGameObject.Instance.SetCamData(OrbitGameObject.CameraType.MAP);
		OrbitGameObject.Instance.ForceUpdate();
	}

	public bool IsEnemyTown()
	{
		// An enemy town means visiting a host of a different faction.
		return (User.Instance.IsVisit && Player.Instance.Faction != HostPlayer.Instance.Faction);
	}

	public void SetBuildingColor(BuildingData buildingData)
	{
		// The building is looked up by the data's own SiteIndex; an empty site is left untouched.
		M2TownBuilding building = mTownBuildingDic[buildingData.SiteIndex];
		if (building != null)
		{
			Building_Data tableData = buildingData.GetTableData();
			Color colorA, colorB;

			// Table mesh colors win when the table says to use them. Otherwise the colors come
			// from the building data's dye parts A and B.
			if (GBuildingHelper.UseBuildingMeshColor(tableData))
			{
				colorA = GBuildingHelper.GetBuildingMeshColorR(tableData);
				colorB = GBuildingHelper.GetBuildingMeshColorG(tableData);
			}
			else
			{
				colorA = GBuildingHelper.GetColor(buildingData, PageBuildingDyeing.BuildingColorPart.A);
				colorB = GBuildingHelper.GetColor(buildingData, PageBuildingDyeing.BuildingColorPart.B);
			}
			building.SetColor(colorA, colorB);
		}
	}

	public Transform GetBuildingTm(int siteIndex)
	{
		// Returns null for a site with no spawned building.
		M2TownBuilding building = mTownBuildingDic[siteIndex];
		if (building != null)
		{
			return building.transform;
		}

		return null;
	}

	#region		#### Lobby 전용 함수들 ####

	// 마을 로비 시간 제어를 위한 변수
	private float mLobbyTime = 0.0f;


	// UI Enable 체크
	private bool mIsEnableUI = false;

	// 마을 비행 연출 중인지 여부
	public bool IsTownFlying;

	/// <summary>
	/// UI 체크 함수
	/// </summary>
	private void UpdateLobbyTime()
	{
		// Optimizing Cheak Logic
		if (CutSceneMgr.Instance.IsShowCutScene)
		{
			return;
		}

		// 추가 UI가 실행되면 오픈된 상태 유지.
		if (M2.UI.GetAdditivePageCount() > 0)
		{
			// Cut scenes and open additive pages pause the timer without resetting it.
			return;
		}

		// Any touch resets the idle timer and shows the UI, so the timer advances only on frames
		// without touches.
		if (IsTouchInput())
		{
			return;
		}

		// In the lobby the timer adds frame time and hides the UI once it passes 20 seconds.
		// Outside the lobby the UI is always shown.
		if (GetTownAreaType() == TownAreaType.Lobby)
		{
			mLobbyTime += Time.deltaTime;
			if (mLobbyTime > 20.0f && mIsEnableUI)
			{
				CloseUI();
			}
		}
		else
		{
			ShowUI();
		}
	}

	private bool IsTouchInput()
	{
		if (UnityEngine.Input.touchCount > 0)
		{
			InitLobbyTime();
			ShowUI();
			return true;
		}

		return false;
	}

	public void InitLobbyTime()
	{
		mLobbyTime = 0;
	}

	public void ShowUI()
	{
		// Does nothing under the cheat flag or when the UI is already shown. Otherwise it resets
		// the timer and fades the main page's hideable UI in over 0.5 seconds.
		if (GM2Enum.CHEAT_STOP_LOBBYALPHA)
			return;

		if (mIsEnableUI)
			return;

		InitLobbyTime();
		mIsEnableUI = true;

		IPageView page = M2.UI.GetPage(UIPageKind.Page_Town_Main);
		if (page != null)
		{
			PageTown mainPage = M2UIDefine.GetPageView<PageTown>(page);
			mainPage.HideableObjectRootUI(true, 0.5f);
		}
	}

	public void CloseUI()
	{
		// Mirror of ShowUI: fades the hideable UI out only when it is currently shown.
		if (GM2Enum.CHEAT_STOP_LOBBYALPHA)
			return;

		if (!mIsEnableUI)
			return;

		mIsEnableUI = false;
		IPageView page = M2.UI.GetPage(UIPageKind.Page_Town_Main);
		if (page != null)
		{
			PageTown mainPage = M2UIDefine.GetPageView<PageTown>(page);
			mainPage.HideableObjectRootUI(false, 0.5f);
		}
	}

	/// <summary>
	/// 로비 모드 진입 연출.
	/// </summary>
	public IEnumerator Co_StartLobbyMode()
	{
		// Fades to black, waits out the fade and blocks input, then swaps the town into lobby view
		// while the screen is dark.
		PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, false, StartLobbyFadeOutDuration, 0f, LobbyWaitingDuration);
		yield return new WaitForSeconds(StartLobbyFadeOutDuration);

		M2.UI.OnRestrictInput();
		UICamera.ReleaseTouch();

		yield return new WaitForSeconds(LobbyWaitingDuration);

		// Lobby NPCs appear with the warp effect and the other town characters hide before the
		// lobby camera and animations start.
		SetTownLobbyNpcActive(true, true);
		SetTownNpcActive(false);
		StartTownLobby();

		PageSystem.Instance.StopFade();

		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			IPageView page = M2.UI.GetPage(UIPageKind.Page_Town_Main);
			if (page != null)
			{
				PageTown mainPage = M2UIDefine.GetPageView<PageTown>(page);
				mainPage.ShowTownInfo();
			}
		}

		// Input is released only after the main page has shown the town info.
		M2.UI.OffRestrictInput();
	}

	/// <summary>
	/// 로비 시작 처리.
	/// </summary>
	public void StartTownLobby()
	{
		// Marks the UI as shown and resets the timer, so the idle fade counts from zero.
		Gender gender;
		mIsEnableUI = true;
		InitLobbyTime();

		if (!User.Instance.IsVisit)
		{
			gender = Player.Instance.Gender;
		}
		else
		{
			gender = HostPlayer.Instance.Gender;
		}

		// The camera comes from the gender of whichever player owns the town.
		OrbitGameObject.Instance.SetCamData(OrbitGameObject.Instance.GetLobbyCameraType(gender));

		if (User.Instance.IsVisit)
		{
			OrbitGameObject.Instance.SetVerticalAxisAngleImmediately();
			mHostPlayer.StartLobbyAnimation();
			mHostPlayer.ShowEmotion();
			WorldMgr.Instance.PlayerInstance.StartHostLobbyAnimation();
		}
		else
		{
			WorldMgr.Instance.PlayerInstance.PlaceOnStartPoint();
			WorldMgr.Instance.PlayerInstance.StartLobbyAnimation();
		}

		// Restarts the lobby animation on each lobby NPC.
		var lobbyNpcEnum = mTownLobbyNpcDic.GetEnumerator();
		while (lobbyNpcEnum.MoveNext())
		{
			lobbyNpcEnum.Current.Value.StartLobbyAnimation();
		}
	}

	/// <summary>
	/// 로비 초기 연출 종료 처리.
	/// </summary>
	public void EndLobbyInitMode()
	{
		// Completes the move from Lobby_Init to Lobby and shows town NPCs again. In the player's
		// own town, lobby NPCs are hidden with the warp effect.
		SetTownAreaType(TownAreaType.Lobby);
		WorldMgr.Instance.PlayerInstance.PartsSystem.ShowWeapons();
		WorldMgr.Instance.PlayerInstance.AnimSystem.ResetAnimation();
		SetTownNpcActive(true);

		if (!User.Instance.IsVisit)
		{
			SetTownLobbyNpcActive(false, true);
		}
	}

	/// <summary>
	/// 대기 NPC를 끄고 켠다.
	/// </summary>
	public void SetTownLobbyNpcActive(bool isActive, bool showFx = true)
	{
		// When showFx is set, the warp effect plays at every lobby NPC, whether they are being
		// shown or hidden.
		var lobbyNpcEnum = mTownLobbyNpcDic.GetEnumerator();
		while (lobbyNpcEnum.MoveNext())
		{
			M2TownLobbyNpc lobbyNpc = lobbyNpcEnum.Current.Value;
			lobbyNpc.SafeSetActive(isActive);

			if (isActive)
			{
				lobbyNpc.StartLobbyAnimation();
			}

			if (showFx)
			{
				Fx.CreateAndPlay("ETC_FX@PC_F_COM_WARP_end", lobbyNpc.Tm.position, FxUsage.TownEtc);
			}
		}
	}

	/// <summary>
	/// 로비 갱신 (예약된 장비 갱신 및 로비 애니메이션).
	/// </summary>
	public void UpdateLobby(bool updatePlayer)
	{
		// The timer is reset and the UI marked shown before the pending equipment refreshes run.
		InitLobbyTime();
		mIsEnableUI = true;

		if (!User.Instance.IsVisit)
		{
			// Pending NPC refreshes are applied to lobby and follower NPCs, then the whole set is
			// cleared, including ids that matched no NPC.
			if (mReservedRefreshEquipNpcDbIdList.Count > 0)
			{
				var lobbyNpcList = mTownLobbyNpcDic.List;
				for (int i = 0; i < lobbyNpcList.Count; i++)
				{
					RefreshNpcPart(lobbyNpcList[i]);
				}

				var npcList = mTownNpcDic.List;
				for (int i = 0; i < npcList.Count; i++)
				{
					RefreshNpcPart(npcList[i]);
				}

				mReservedRefreshEquipNpcDbIdList.Clear();
			}

			if (mReservedRefreshEquipPcDbId > 0)
			{
				RefreshPcPart(mReservedRefreshEquipPcDbId);
				mReservedRefreshEquipPcDbId = 0;
			}

			// Pending refreshes above run in any state, but the player's animation is restarted
			// only in the Lobby state.
			if (GetTownAreaType() != TownAreaType.Lobby)
			{
				return;
			}

			M2Player playerInstance = WorldMgr.Instance.PlayerInstance;
			// A running skill effect blocks the restart. A player showing an emotion has it
			// cancelled instead of restarted.
			if (updatePlayer && playerInstance.CurSkillFx == null)
			{
				if (playerInstance.ActionSystem.State != ActionState.Emotion)
				{
					playerInstance.StartLobbyAnimation();
				}
				else
				{
					playerInstance.ActionSystem.CancelAction(ActionState.Emotion);
				}
			}
		}
		else if (updatePlayer)
		{
			// While visiting, the host avatar always restarts, but the local player's host lobby
			// animation restarts only in the Lobby state.
			mHostPlayer.StartLobbyAnimation();
			if (GetTownAreaType() == TownAreaType.Lobby)
			{
				WorldMgr.Instance.PlayerInstance.StartHostLobbyAnimation();
			}
		}

		var lobbyNpcEnum = mTownLobbyNpcDic.GetEnumerator();
		while (lobbyNpcEnum.MoveNext())
		{
			M2TownLobbyNpc lobbyNpc = lobbyNpcEnum.Current.Value;
			lobbyNpc.StartLobbyAnimation();
		}
	}

	/// <summary>
	/// 마을 로비 구간 진입/이탈을 체크한다.
	/// </summary>
	private void CheckTownLobbyArea()
	{
		// Requires lobby area data, no running cut scene and the player's own town.
		if (mLobbyAreaSpawnPointData == null)
		{
			return;
		}

		if (CutSceneMgr.Instance.IsShowCutScene)
		{
			return;
		}

		if (User.Instance.IsVisit)
		{
			return;
		}

		// Compares squared distances, which avoids a square root. BoundSize 10 gives 100, and a
		// player 8 units away gives 64, which counts as inside.
		float sqrBoundSize = mLobbyAreaSpawnPointData.BoundSize * mLobbyAreaSpawnPointData.BoundSize;
		float distance = Vector3.SqrMagnitude(WorldMgr.Instance.PlayerInstance.Tm.position - SpawnDataUtil.GetPosition(mLobbyAreaSpawnPointData));

		if (distance < sqrBoundSize)
		{
			// Entering from Normal sets Lobby_Init and starts the intro. Nothing restarts it while
			// the state is Lobby_Init or Lobby.
			if (GetTownAreaType() == TownAreaType.Normal)
			{
				SetTownAreaType(TownAreaType.Lobby_Init);
				StartCoroutine(Co_StartLobbyMode());
			}
		}
		else
		{
			// Leaving the area sets Normal from either lobby state.
			if (GetTownAreaType() != TownAreaType.Normal)
			{
				SetTownAreaType(TownAreaType.Normal);
			}
		}
	}


	/// <summary>
	/// 로비 조건 체크
	/// </summary>
	/// <returns></returns>
	public bool CheckLobby()
	{
		// The lobby is allowed only with a single page, no additive pages, the town controller
		// active, lobby area data present and the player in their own town.
		if (M2.UI.GetPageCount() > 1)
			return false;

		if (M2.UI.GetAdditivePageCount() > 0)
			return false;

		if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.TOWN)
			return false;

		if (mLobbyAreaSpawnPointData == null)
			return false;

		if (User.Instance.IsVisit)
			return false;

		return true;
	}

	/// <summary>
	/// 로비 갱신
	/// </summary>
	public void RefreshTownLobby()
	{
		// NPCs are refreshed first, then the player.
		RefreshTownLobbyNpc();
		RefreshTownLobbyPlayer();
	}

	/// <summary>
	/// 로비 시작 Player 갱신
	/// </summary>
	public void RefreshTownLobbyPlayer()
	{
		// 로비 시작 캐릭 갱신.
		if (!User.Instance.IsVisit)
		{
			// The player instance is respawned when its table id no longer matches the deck's main
			// PC class, keeping its position and rotation.
			int mainClassId = Player.Instance.GetDeckMainPcClassId();
			if (WorldMgr.Instance.PlayerInstance.ObjectKey.TableId != mainClassId)
			{
				Vector3 pos = WorldMgr.Instance.PlayerInstance.transform.position;
				Quaternion rot = WorldMgr.Instance.PlayerInstance.transform.rotation;
				WorldMgr.Instance.SpawnAndSetPlayerInstance(false);
				WorldMgr.Instance.PlayerInstance.SetObjectKey(StageObjectKind.PLAYER, Player.Instance.PcDbId, mainClassId);
				WorldMgr.Instance.PlayerInstance.transform.position = pos;
				WorldMgr.Instance.PlayerInstance.transform.rotation = rot;
			}
		}
	}

	/// <summary>
	/// 로비 시작 NPC 갱신
	/// </summary>
	public void RefreshTownLobbyNpc()
	{
		// 로비 시작 NPC 갱신이 필요한지 확인.
		BasePlayer visitData = (User.Instance.IsVisit) ? HostPlayer.Instance : Player.Instance;

		// A respawn is needed when a deck NPC expected at position i is missing or has another
		// show index. Positions at or past the current lobby NPC count are not checked.
		bool needUpdate = false;

		var deckNpcList = visitData.DeckData.GetDeckNpcList();
		for (int i = 0; i < deckNpcList.Count; i++)
		{
			if (i >= mTownLobbyNpcDic.Count)
			{
				continue;
			}

			StageObjectKey key = new StageObjectKey(StageObjectKind.TOWN_LOBBY_NPC, deckNpcList[i]);
			if (!mTownLobbyNpcDic.ContainsKey(key))
			{
				needUpdate = true;
				break;
			}

			M2TownLobbyNpc npc = mTownLobbyNpcDic[key];
			if (npc.ShowIndex != i)
			{
				needUpdate = true;
				break;
			}
		}

		// The count rules add more triggers. With 4 deck NPCs and 3 lobby NPCs, neither fires: 4
		// exceeds 3, and the lobby count is not below 3.
		if (deckNpcList.Count <= 3 && deckNpcList.Count != mTownLobbyNpcDic.Count)
		{
			needUpdate = true;
		}
		else if( mTownLobbyNpcDic.Count < 3 )
		{
			needUpdate = true;
		}
		if (!needUpdate)
		{
			return;
		}

		// 로비 시작 NPC 갱신이 필요하다면 리스폰.
		var lobbyNpcList = mTownLobbyNpcDic.List;
		for (int i = 0; i < lobbyNpcList.Count; i++)
		{
			M2TownLobbyNpc cachedCharacter = lobbyNpcList[i];
			WorldMgr.Instance.DespawnObject(cachedCharacter);
		}
		mTownLobbyNpcDic.Clear();

		SpawnData spawnData = mWorldMgr.SpawnData;
		SpawnTownLobbyNpc(spawnData, visitData);
	}
	#endregion		#### Lobby 전용 함수들 ####

	/// <summary>
	/// Starts with an instant black fade, so the repositioning below is not seen.
	/// </summary>
	public void TownFlying()
	{
		// 다른 컨텐츠의 마을 Initialize()/Release()에서 원치 않는 보이기/숨기기 연출이 포함된 연출을 방어.
		PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, false, 0f, 0f, 0f);

		// 시스템 설정.
		OrbitGameObject.Instance.SetCamData(OrbitGameObject.Instance.GetLobbyCameraType(Player.Instance.Gender));
		// The player is placed on the start point and the camera updated before the scene is
		// queued.
		WorldMgr.Instance.PlayerInstance.PlaceOnStartPoint();
		OrbitGameObject.Instance.ForceUpdate();

		// In an outpost, remote players and outpost NPCs are hidden; in a town, lobby and follower
		// NPCs are hidden without effects.
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			OutpostController.Instance.SetRemotePlayerVisible(false);
			OutpostController.Instance.SetOutpostNpcVisible(false);
		}
		else
		{
			SetTownLobbyNpcActive(false, false);
			SetTownNpcActive(false);
		}
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			IPageView page = M2.UI.GetPage(UIPageKind.Page_Town_Main);
			if (page != null)
			{
				PageTown mainPage = M2UIDefine.GetPageView<PageTown>(page);
				mainPage.HideUI();
			}
		}
		PageSystem.Instance.TopBar.SetAlpha(0f, false);

		CutSceneEndFuncData exitFunc = new CutSceneEndFuncData(
			Co_TownFlying(),
			EndTownFlying,
			PriorityType.CUTSCENE_FIRST_PRIORITY
		);
		exitFunc.SetFlag(CutSceneBitFlag.DISABLE_CHATTING, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA, 
			CutSceneBitFlag.JOYSTICk, CutSceneBitFlag.SKIP_UI, CutSceneBitFlag.RESTRIC_EVENT);
		exitFunc.SetContinuousCutSceneImmedeately(true);

		NotifyMgr.Instance.AddNotifyData(exitFunc);
		NotifyMgr.Instance.UpdateImmedeately();
	}

	private IEnumerator Co_TownFlying()
	{
		// IsTownFlying stays true until EndTownFlying clears it.
		IsTownFlying = true;

		// Waits for the end of the frame before fading back in.
		yield return new WaitForEndOfFrame();

		PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, true, 0.75f, 0f, 0f);
		SkillFxCamera.ForceEnableSkillFxCamera = true;

		// The first PC spawn point supplies the flying effect resource name. An empty or zero name
		// keeps the effect the player already has.
		SpawnPointData startPoint = SpawnDataUtil.GetSpawnPointsOfKind(mWorldMgr.SpawnData, SpawnPointKind.PC_SPAWN)[0];
		M2Player playerInstance = WorldMgr.Instance.PlayerInstance;

		// 날개 표시.
		playerInstance.PartsSystem.SetWingVisible(true, 0f, false);
		// 위치 보정.
		playerInstance.PlaceOnStartPoint();

		if (!startPoint.ResourceName.IsNullOrEmtpyOrZero())
		{
			playerInstance.InitFlyingSkillFx(startPoint.ResourceName);
		}

		SkillFxDesc skillFxDesc = playerInstance.GetFlyingSkillFx();
		// Without a flying effect the coroutine ends right after placement, and the end callback
		// follows.
		if (skillFxDesc != null)
		{
			PageSystem.Instance.MiniChat.SafeSetActive(false);
			PageSystem.Instance.QuickPVP.SafeSetActive(false);
			// 조이스틱 강제로 숨기기.
			PageSystem.Instance.JoystickRoot.SetActive(false);

			playerInstance.FireSkillFx(skillFxDesc, true, false);

			// 스킬이펙트 중에는 마을 무기를 숨긴다.
			playerInstance.PartsSystem.HideWeapons();

			// 중간에 끝나지는 않는다.
			yield return new WaitForSecondsRealtime(skillFxDesc.Data.CancelFrameTime);
		}
	}

	private void EndTownFlying(bool isSkip)
	{
		// Forces the skill effect camera off and stops effects and sounds, then returns to
		// Lobby_Init and restarts the lobby.
		SkillFxCamera.ForceEnableSkillFxCamera = false;	// 스킬이펙트카메라 강제종료
		WorldMgr.Instance.PlayerInstance.StopAllSkillFxs(true);		// 스킬이펙트야 모두 종료되어라!
		SoundMgr.Instance.StopAllEffectSound();	// 매직무공의 사운드도 날려버리자

		SetTownAreaType(TownAreaType.Lobby_Init);
		if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
		{
			OutpostController.Instance.SetRemotePlayerVisible(true);
			OutpostController.Instance.SetOutpostNpcVisible(true);
		}
		else
		{
			SetTownLobbyNpcActive(true, true);
			SetTownNpcActive(false);
		}
		// 날개 숨김.
		WorldMgr.Instance.PlayerInstance.PartsSystem.SetWingVisible(false, 0f, false); 
		
		// 이펙트 출력.
		if (WorldMgr.Instance.PlayerInstance.Attribute == ClassAttribute.MAGIC)
		{
			// The MAGIC class attribute gets Wing_OFF2; every other attribute gets Wing_OFF3.
			Fx.CreateAndPlay("ETC_FX@Wing_OFF2", M2.Player.Instance.Tm, FxUsage.TownEtc);
		}
		else
		{
			Fx.CreateAndPlay("ETC_FX@Wing_OFF3", M2.Player.Instance.Tm, FxUsage.TownEtc);
		}
		StartTownLobby();
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
		{
			IPageView page = M2.UI.GetPage(UIPageKind.Page_Town_Main);
			if (page != null)
			{
				PageTown mainPage = M2UIDefine.GetPageView<PageTown>(page);
				mainPage.StopHideUI(true);
			}
		}
		// The flag is cleared and the top bar restored only after the lobby has started.
		IsTownFlying = false;
		PageSystem.Instance.TopBar.SetAlpha(1f);
	}	

	public void AddRefreshParts(long ownerId, EquipOwnerType ownerType)
	{
		// Only the deck's main PC is reserved, replacing any earlier id; other PCs are ignored.
		// Pet ids collect in a set, so duplicates collapse.
		if (ownerType == EquipOwnerType.PC)
		{
			long mainPcId = Player.Instance.GetDeckMainPcDbId();
			if (ownerId == mainPcId)
			{
				mReservedRefreshEquipPcDbId = ownerId;
			}
		}
		else if (ownerType == EquipOwnerType.PET)
		{
			mReservedRefreshEquipNpcDbIdList.Add(ownerId);
		}
	}

	/// <summary>
	/// 캐릭터 장비 갱신이 필요하면 갱신한다.
	/// </summary>
	private void RefreshPcPart(long id)
	{
		// Parts, outpost wing and action animations are re-applied only if the id is still the
		// deck's main PC.
		long mainPcId = Player.Instance.GetDeckMainPcDbId();
		if (mainPcId == id)
		{
			M2.Player.Instance.SetPartsByPcDbId(mainPcId);
			M2.Player.Instance.SetOutpostWingVisible();
			M2.Player.Instance.InitActionAnim();
		}
	}

	/// <summary>
	/// 추종자 장비 갱신이 필요하면 갱신한다.
	/// </summary>
	private void RefreshNpcPart(M2TownCharacterBase data)
	{
		// Only follower and lobby NPCs are refreshed; ids that are not pending are skipped.
		if (data.Type != M2ObjectType.TownNpc && data.Type != M2ObjectType.TownLobbyNpc)
		{
			return;
		}

		if (mReservedRefreshEquipNpcDbIdList.Contains(data.ObjectKey.Id))
		{
			NpcClassData npcClassData = Player.Instance.GetNpcClassData(data.ObjectKey.Id);

			if (npcClassData == null)
			{
				return;
			}

			Character_Data tableData = M2TableDB.Character.GetDataByID((int)npcClassData.CharacterTableId);

			// Monster NPCs keep their current parts.
			if (!npcClassData.IsMonsterNpc())
			{
				data.SetCustomizeData(new CharacterCustomizeData(tableData));
				data.SetPartsByNpcData(npcClassData, User.Instance.GetCurrentPlayer());
			}
		}
	}

	#region Internal Methods

	/// <summary>
	/// 마을 건물 건설 시작 응답 처리.
	/// </summary>
	private void StartBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		// On success a building is spawned only while the site level is 0 or below; higher levels
		// are handled when construction ends.
		GCStartBuildingAnsPacket packet = recvedPacket as GCStartBuildingAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			int siteIndex = packet.BuildingData.SiteIndex;
			SiteData siteData = Player.Instance.SiteDic[siteIndex];

			if (siteData.Building.Level <= 0)
			{
				SpawnTownBuilding(siteData);

				// 화물선 문제점 개선 - 건물0짓기 후 0 -> 1로 레벨업 시 화물선이 6시 방향 보이는 문제.
				bool world = WorldMgr.Instance.IsShowWorld;
				bool unit = WorldMgr.Instance.IsShowUnit;
				WorldMgr.Instance.ShowWorld(true);
				WorldMgr.Instance.ShowWorld(world);
				WorldMgr.Instance.ShowUnit(unit);
				//화물선 처리 끝
				
				// 굽이고 지형에 그림자 설정.
				BakeAndSetTerrainShadow();

				// 마을 건물들에 라이트맵 세팅
				SetupAllBuildingLightmaps();
			}
		}
	}

	/// <summary>
	/// 마을 건물 건설 종료 응답 처리.
	/// </summary>
	private void EndBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEndBuildingAnsPacket packet = recvedPacket as GCEndBuildingAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// Only handled in the plain town type.
			if (WorldMgr.Instance.CurrentTownType == TownType.Town)
			{
				int siteIndex = packet.BuildingData.SiteIndex;
				bool needSpawnBuilding = true;
				bool needSpawnNpc = true;
				SiteData siteData = Player.Instance.SiteDic[siteIndex];

				// For upgrades, the building and NPC are respawned only when the mesh or NPC spawn
				// name differs between the previous and new level; level 3 compares level 2 with
				// 3. At level 0 both are always respawned.
				if (siteData.Building.Level > 0)
				{
					Building_Data buildingData = M2TableDB.Building.GetDataByID((int)siteData.Building.BuildingTableId);
					int beforeLevel = (siteData.Building.Level - 1);
					int afterLevel = (siteData.Building.Level - 0);
					needSpawnBuilding = GBuildingHelper.IsDiffBuildingMeshName(buildingData, beforeLevel, afterLevel);
					needSpawnNpc = GBuildingHelper.IsDiffNpcSpawnName(buildingData, beforeLevel, afterLevel);
				}

				if (needSpawnBuilding)
				{
					SpawnTownBuilding(siteData);

					// 화물선 문제점 개선 - 마을 건설 중 대장간 레벨업 시 화물선이 6시 방향 보이는 문제.
					bool world = WorldMgr.Instance.IsShowWorld;
					bool unit = WorldMgr.Instance.IsShowUnit;
					WorldMgr.Instance.ShowWorld(true);
					WorldMgr.Instance.ShowWorld(world);
					WorldMgr.Instance.ShowUnit(unit);
					//화물선 처리 끝

					// 굽이고 지형에 그림자 설정.
					BakeAndSetTerrainShadow();

					// 마을 건물들에 라이트맵 세팅
					SetupAllBuildingLightmaps();
				}

				if (needSpawnNpc)
				{
					SpawnTownBuildingNpc(siteData.Building, siteIndex);
				}
			}
		}
	}

	/// <summary>
	/// 마을 레벨 변경 알림 처리.
	/// </summary>
	private void TownLevelInfoNotifyPacketHandler(PacketBase recvedPacket)
	{
		RefreshAllFactionNpc();
	}

	/// <summary>
	/// NPC 갱신 응답 처리.
	/// </summary>
	private void UpdateNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpdateNpcAnsPacket packet = recvedPacket as GCUpdateNpcAnsPacket;

		Vector3 spawnPointPos;
		Quaternion spawnPointRot;

		// A follower is spawned only in the player's own town and while a free point remains. In
		// the Lobby state all followers are then hidden again.
		if (!User.Instance.IsVisit && TryGetTownNpcRandomPoint(out spawnPointPos, out spawnPointRot))
		{
			SpawnTownNpc(Player.Instance.NpcDic[packet.NpcClassData.Id], spawnPointPos, spawnPointRot);
		}
		if (GetTownAreaType() == TownAreaType.Lobby)
		{
			SetTownNpcActive(false);
		}
	}

	/// <summary>
	/// NPC 삭제 응답 처리.
	/// </summary>
	private void DeleteNpcAnsPacketHandler(PacketBase receviedPacket)
	{
		GCDeleteNpcAnsPacket packet = receviedPacket as GCDeleteNpcAnsPacket;

		// Each deleted NPC is removed from both the follower and lobby dictionaries, and a
		// follower's position and rotation go back into the spawn pool.
		for (int i = 0; i < packet.NpcIdList.Count; ++i)
		{
			StageObjectKey stageObjectKey = new StageObjectKey(StageObjectKind.TOWN_LOBBY_NPC, packet.NpcIdList[i]);
			M2TownCharacterBase cachedCharacter;

			if (mTownNpcDic.TryGetValue(stageObjectKey, out cachedCharacter))
			{
				SpawnPointData spawnPointData = new SpawnPointData(cachedCharacter.transform.position, cachedCharacter.transform.rotation);
				mSpawnPointDataList.Add(spawnPointData);

				WorldMgr.Instance.DespawnObject(cachedCharacter);
				mTownNpcDic.Remove(stageObjectKey);
			}

			M2TownLobbyNpc lobbyNpc;

			if (mTownLobbyNpcDic.TryGetValue(stageObjectKey, out lobbyNpc))
			{
				WorldMgr.Instance.DespawnObject(lobbyNpc);
				mTownLobbyNpcDic.Remove(stageObjectKey);
			}
		}
	}

	/// <summary>
	/// 건물 파괴상태에서 복구 완료 응답 처리
	/// </summary>
	private void EndRestoreBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEndRestoreBuildingAnsPacket packet = recvedPacket as GCEndRestoreBuildingAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.BuildingDatas != null)
		{
			//파괴된 건물 복원
			for (int i = 0; i < packet.BuildingDatas.Count; i++)
			{
				int siteIndex = packet.BuildingDatas[i].SiteIndex;
				// An existing building gets its new destruction effect; an empty site is spawned
				// from the local player's site data.
				if (mTownBuildingDic[siteIndex] != null)
				{
					mTownBuildingDic[siteIndex].SetDestructionEffect(packet.BuildingDatas[i].State);//건물 이펙트 처리
				}
				else
				{
					// 건물이 아직 없는 자리라면 새로 설치한다.
					SiteData siteData = Player.Instance.SiteDic[siteIndex];
					SpawnTownBuilding(siteData);
				}
			}
		}
	}

	private void SyncTownNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCSyncTownNotifyPacket packet = recvedPacket as GCSyncTownNotifyPacket;
		// Only spawned buildings with an entry in the received map get the effect; all others are
		// untouched.
		if (packet.TownData != null && packet.TownData.BuildingMap != null)
		{
			var buildingEnum = mTownBuildingDic.GetEnumerator();
			while (buildingEnum.MoveNext())
			{
				var pair = buildingEnum.Current;
				if (pair.Value != null)
				{
					BuildingDataBase buildingData;
					if (packet.TownData.BuildingMap.TryGetValue(buildingEnum.Current.Key, out buildingData))
					{
						buildingEnum.Current.Value.SetDestructionEffect(buildingData.State);
					}
				}
			}
		}
	}

	private void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
	{
		GCRefreashBuildingDataAnsPacket packet = recvedPacket as GCRefreashBuildingDataAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			ListableDictionary<int, SiteData> siteDataDic;
			// Sites are resolved from host data while visiting.
			if (User.Instance.IsVisit)
			{
				siteDataDic = HostPlayer.Instance.SiteDic;
			}
			else
			{
				siteDataDic = Player.Instance.SiteDic;
			}

			if (packet.BuildingList != null)
			{
				// UpdateTownBuilding ignores sites without a spawned building.
				for (int i = 0; i < packet.BuildingList.Count; i++)
				{
					SiteData data = siteDataDic[packet.BuildingList[i].SiteIndex];
					UpdateTownBuilding(data);
				}
			}
		}
	}

	private void BuildingNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCBuildingNotifyPacket packet = recvedPacket as GCBuildingNotifyPacket;
		if (packet.BuildingDataBase == null)
		{
			return;
		}

		ListableDictionary<int, SiteData> siteDataDic;
		if (User.Instance.IsVisit)
		{
			siteDataDic = HostPlayer.Instance.SiteDic;
		}
		else
		{
			siteDataDic = Player.Instance.SiteDic;
		}

		SiteData data = siteDataDic[packet.BuildingDataBase.SiteIndex];
		UpdateTownBuilding(data);
	}

	/// <summary>
	/// 장착 모두 해제 응답 처리.
	/// </summary>
	private void UnequipItemAllAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUnequipItemAllAnsPacket packet = recvedPacket as GCUnequipItemAllAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			AddRefreshParts(packet.EquipOwner, packet.EquipType);
		}
	}

	/// <summary>
	/// 덱 업데이트 응답 처리.
	/// </summary>
	private void UpdateDeckAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpdateDeckAnsPacket packet = recvedPacket as GCUpdateDeckAnsPacket;

		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// A successful deck update re-checks both the lobby NPCs and the player.
			RefreshTownLobby();
		}
	}

	/// <summary>
	/// 마을 건물 판매 응답 처리.
	/// </summary>
	private void SellBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSellBuildingAnsPacket packet = recvedPacket as GCSellBuildingAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// The sold site is respawned from its current site data.
			int siteIndex = packet.SiteIndex;
			DespawnTownBuilding(siteIndex);
			SpawnTownBuilding(Player.Instance.SiteDic[siteIndex]);

			// 굽이고 지형에 그림자 설정.
			BakeAndSetTerrainShadow();

			// 마을 건물들에 라이트맵 세팅
			SetupAllBuildingLightmaps();
		}
	}
	#endregion
}

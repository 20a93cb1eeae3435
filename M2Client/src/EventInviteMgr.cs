/*
 * Holds pending invitation popups and shows them one at a time when the current UI allows it. Each
 * EventInviteData subclass fills a UIEventInviteMessageSlot in OnInit and handles confirm and
 * cancel: land event invites warp the player, while realtime team match invites send accept or
 * refuse packets. EventInviteMgr polls every frame from a coroutine started in OnEnable. CanShow
 * gates the queue on restriction flags (which CutSceneMgr toggles through OnRestrict/OffRestrict),
 * input lock, page kinds and tutorials. Invites that implement IRealtimeRejectable are checked on
 * arrival and may be refused with a packet instead of being queued.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;

/// <summary>
/// Contract for one queued invitation: its popup type, how long it waits, how it fills the slot,
/// and what its confirm and cancel buttons do.
/// </summary>
public abstract class EventInviteData {
	public abstract EVENT_INVITE_TYPE EventInviteType { get; }	
	public abstract float GetWaitSeconds();

	public abstract void OnInit(UIEventInviteMessageSlot slot);
	public abstract void OnClickConfirm(System.Action action);
	public abstract void OnClickCancel();

	/// <summary>
	/// Optional per-wait hook; the default does nothing.
	/// </summary>
	public virtual void OnWait(UIEventInviteMessageSlot slot, float waitSeconds) {}
}

public class EventInviteLandEventData : EventInviteData {
	public long LandEventOwnerId;
	public int LandEventLevel;
	public int LandTableId;
	public int LandEventStageId;
	public SpawnEventType LandEventSpawnEventType = SpawnEventType.LandEvent;
	public long LandEventSequence;

	// Plus Data
	public string OwnerName = string.Empty;
	public LandEventBroadcastType BctType = LandEventBroadcastType.Friend;

	// Constructor
	public EventInviteLandEventData(long ownerId, int landTableId, int landEventLevel, SpawnEventType landEventSpawnEventType, long landEventSequence) {
		LandEventOwnerId = ownerId;
		LandTableId = landTableId;
		LandEventLevel = landEventLevel;
		LandEventSpawnEventType = landEventSpawnEventType;
		LandEventSequence = landEventSequence;

		var landData = M2TableDB.Land.GetDataByID(LandTableId);
		var stageData = M2TableDB.Stage.GetDataByNAME(landData.STAGE);
		LandEventStageId = (int)stageData.ID;
	}

	public override EVENT_INVITE_TYPE EventInviteType {
		get {
			return EVENT_INVITE_TYPE.LandEvent;
		}
	}

	public override float GetWaitSeconds() {
		return 10f;
	}

	/// <summary>
	/// Slots[0] shows the boss or gathering target and Slots[1] the reward item; both are activated
	/// before being filled.
	/// </summary>
	public override void OnInit(UIEventInviteMessageSlot slot) {
		// 아이템 세팅 (보스몬스터, 보상아이템)
		var eventInviteBossSlot = slot.Slots[0];
		GameObjectExt.SafeSetActive(eventInviteBossSlot, true);

		var eventInviteRewardSlot = slot.Slots[1];
		GameObjectExt.SafeSetActive(eventInviteRewardSlot, true);

		// 길드멤버가 영역 몬스터 출현 알림
		slot.EventInviteUserName.text = string.Empty;

		// 영역 몬스터 출현 타이틀 설정.
		string landEventTitle = M2StrID.EVENTINVITE_TYPE_LANDEVENT.OutputString(StringType.UI);
		string landEventDesc = M2StrID.EVENTINVITE_DESC_LANDEVENT.OutputString(StringType.UI);
		slot.EventInviteDesc.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_DESC, new object[] { landEventTitle, landEventDesc });

		slot.EventInviteConfirmLabel.text = M2StrID.EVENTINVITE_CONFIRM_ENTER.OutputString(StringType.UI);

		// The inviter line stays empty when the local player owns the event. Otherwise it shows a
		// friend label only for BctType Friend, and a guild member label for every other broadcast
		// type.
		if (LandEventOwnerId != Player.Instance.GetPcData().DbId) {
			if (BctType == LandEventBroadcastType.Friend) {
				slot.EventInviteUserName.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_USER_NAME, new object[] {
					M2StrID.EVENTINVITE_FRIEND.OutputString(StringType.UI),
					OwnerName });
			} else {
				slot.EventInviteUserName.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_USER_NAME, new object[] {
					M2StrID.EVENTINVITE_GUILD_MEMBER.OutputString(StringType.UI),
					OwnerName });
			}
		}

		// 데이터 세팅.
		SpawnData spawnData = GetLandEventSpawnData();
		Stage_Data stageData = GetLandEventStageData();
		string bossMonsterName = GetLandEventStageBossName();
		// The target is treated as a monster only when spawn data and its boss spawn event both
		// exist and the event kind is Monster; in every other case the name is looked up in the
		// gathering table.
		bool isBossMonster = false;
		if (spawnData != null) {
			SpawnEventData spawnEventData = GetLandEventSpawnEventData();
			if (spawnEventData != null) {
				isBossMonster = spawnEventData.Kind == SpawnEventKind.Monster;
			}
		}

		// An empty or zero boss name falls back to a fixed class icon and logs an error, leaving
		// level, grade and the other slot fields unset.
		if (bossMonsterName.IsNullOrEmtpyOrZero() == false) {
			if (isBossMonster == true) {
				Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(bossMonsterName);
				if (monsterData != null) {
					eventInviteBossSlot.SetIconWithoutMask(monsterData.ICON);
					eventInviteBossSlot.SetLabelLevel((int)monsterData.LEVEL, true);
					eventInviteBossSlot.SetGrade((int)monsterData.GRADE);
					string attributeName = monsterData.ATTRIBUTE;
					// A monster with no attribute set shows ClassAttribute.NONE; an attribute type
					// that does not parse also falls back to NONE.
					if(attributeName.IsNullOrEmtpyOrZero()) { // attribute가 안셋된 몬스터.
						eventInviteBossSlot.SetAttribute(ClassAttribute.NONE);
					}else {
						var tempAttributeData = M2TableDB.Attribute.GetDataByNAME(attributeName);
						eventInviteBossSlot.SetAttribute(tempAttributeData.ATTRIBUTE_TYPE.ToEnumFast(ClassAttribute.NONE));
					}
					eventInviteBossSlot.SetRole(M2Util.GetClassRole(monsterData.CLASS_TYPE));
				}
			} else {
				var gatheringData = M2TableDB.Gathering.GetDataByNAME(bossMonsterName);
				if (gatheringData != null) {
					eventInviteBossSlot.SetIconWithoutMask(gatheringData.ICON);
					eventInviteBossSlot.SetGrade((int)gatheringData.GRADE);
				}
			}
		} else {
			eventInviteBossSlot.SetIconWithoutMask("ICON_CLASS@KNIGHT_01");
			Debug.LogError("Boss Name is Null");
		}

		Item_Data itemRewardData = GetLandEventRewardItemData();
		eventInviteRewardSlot.SetItemByItemTableData(itemRewardData);
	}

	/// <summary>
	/// Starts the warp first and only then runs the caller's callback; a null callback is skipped.
	/// </summary>
	public override void OnClickConfirm(System.Action action) {
		// 보스몬스터가 있는 레이어로 자연스럽게 워프(보스몬스터 스폰 + 플레이어 조작가능)
		GStageHelper.QuickMoveLandEventStage(LandEventOwnerId, LandTableId, LandEventLevel, LandEventSpawnEventType, LandEventSequence);

		if (action != null) {
			action();
		}
	}

	public override void OnClickCancel() {
	}

	/// <summary>
	/// Sets the inviter name and broadcast type after construction; OnInit reads both to build the
	/// inviter line.
	/// </summary>
	public void SetPlusData(string name, LandEventBroadcastType bctType) {
		OwnerName = name;
		BctType = bctType;
	}

	public Stage_Data GetLandEventStageData() {
		return M2TableDB.Stage.GetDataByID(LandEventStageId);
	}

	public string GetLandEventStageBossName() {
		return GStageHelper.GetLandEventBossMonsterTableNameId(LandEventSpawnEventType, LandTableId, LandEventLevel);
	}

	/// <summary>
	/// Loads the spawn data named by the stage row; GetLandEventSpawnEventData returns null when
	/// this yields null.
	/// </summary>
	public SpawnData GetLandEventSpawnData() {
		Stage_Data stageData = GetLandEventStageData();
		return ResourceMgr.LoadSpawnData(stageData.SPAWN, false);
	}

	public SpawnEventData GetLandEventSpawnEventData() {
		SpawnData spawnData = GetLandEventSpawnData();
		if (spawnData == null) {
			return null;
		}

		return spawnData.GetBossSpawnEventData(LandEventSpawnEventType);
	}

	/// <summary>
	/// The reward row is keyed by event level together with the spawn event type's enum name, and
	/// its ITEM_REWARD name is then resolved in the item table.
	/// </summary>
	public Item_Data GetLandEventRewardItemData() {
		Land_Event_Data landEventData = M2TableDB.Land_Event.GetDataByLEVELTYPEPair(LandEventLevel, LandEventSpawnEventType.ToString());
		Item_Data itemData = M2TableDB.Item.GetDataByNAME(landEventData.ITEM_REWARD);

		return itemData;
	}
}

/// <summary>
/// Invitation to join another player's party room for a realtime match; the owner's PC id is what
/// the accept and refuse packets identify.
/// </summary>
public class EventInviteTeamPVPData : EventInviteData, IRealtimeRejectable {
	private RealtimeMatchType mInvitePartyMatchType;
	public int StageTableId { get; private set; }
	private bool mFriend;

	// Party Owner의 PC ID
	private long mInviteOwnerPcId;
	// Party Owner의 이름
	private string mInviteOwnerName;

	public EventInviteTeamPVPData(RealtimeMatchType matchType, int stageTableId, bool friend, long ownerPcId, string ownerName) {
		mInvitePartyMatchType = matchType;
		StageTableId = stageTableId;
		mFriend = friend;
		mInviteOwnerPcId = ownerPcId;
		mInviteOwnerName = ownerName;
	}

	/// <summary>
	/// Maps the three supported match types to popup types; any other match type gives None.
	/// </summary>
	public override EVENT_INVITE_TYPE EventInviteType {
		get {
			switch (mInvitePartyMatchType) {
				case RealtimeMatchType.Pvp3VS3:
					return EVENT_INVITE_TYPE.Pvp3VS3;
				case RealtimeMatchType.PvE:
					return EVENT_INVITE_TYPE.Pve;
				case RealtimeMatchType.Battlefield:
					return EVENT_INVITE_TYPE.BattleField;
			}

			return EVENT_INVITE_TYPE.None;
		}
	}

	public override float GetWaitSeconds() {
		return 10f;
	}
	
	/// <summary>
	/// Only the 3vs3 invite shows a reward item, taken from the shared config; PvE and Battlefield
	/// fill the description only.
	/// </summary>
	public override void OnInit(UIEventInviteMessageSlot slot) {
		switch (mInvitePartyMatchType) {
			case RealtimeMatchType.Pvp3VS3:
				string pvpTitle = M2StrID.EVENTINVITE_TYPE_PVP_CONFIRM.OutputString(StringType.UI);
				string pvpDesc = M2StrID.EVENTINVITE_DESC_TEAM_PVP.OutputString(StringType.UI);
				slot.EventInviteDesc.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_DESC, new object[] { pvpTitle, pvpDesc });

				Item_Data itemData = M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.REALTIME_3VS3_REWARD);
				UISlot rewardItemSlot = slot.Slots[1];
				GameObjectExt.SafeSetActive(rewardItemSlot, true);
				rewardItemSlot.SetItemByItemTableData(itemData);
			break;
			case RealtimeMatchType.PvE:
				string pveTitle = M2StrID.EVENTINVITE_TYPE_PVE.OutputString(StringType.UI);
				string pveDesc = M2StrID.EVENTINVITE_DESC_PVE.OutputString(StringType.UI);
				slot.EventInviteDesc.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_DESC, new object[] { pveTitle, pveDesc });
			break;
			case RealtimeMatchType.Battlefield:
				string battleTitle = M2StrID.EVENTINVITE_TYPE_BATTLEFIELD.OutputString(StringType.UI);
				string battleDesc = M2StrID.EVENTINVITE_DESC_BATTLEFIELD.OutputString(StringType.UI);
				slot.EventInviteDesc.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_DESC, new object[] { battleTitle, battleDesc });
			break;
		}

		slot.EventInviteConfirmLabel.text = M2StrID.EVENTINVITE_CONFIRM_JOIN.OutputString(StringType.UI);

		// mFriend chooses between the friend label and the guild member label in front of the
		// owner's name.
		if (mFriend) {
			slot.EventInviteUserName.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_USER_NAME, new object[] {
				M2StrID.EVENTINVITE_FRIEND.OutputString(StringType.UI),
				mInviteOwnerName });
		} else {
			slot.EventInviteUserName.text = M2Util.OutputStringFormat(M2StrID.EVENTINVITE_USER_NAME, new object[] {
				M2StrID.EVENTINVITE_GUILD_MEMBER.OutputString(StringType.UI),
				mInviteOwnerName });
		}
	}

	/// <summary>
	/// Accepting sends the stage id, match type and owner PC id. The callback passed in is not
	/// invoked here.
	/// </summary>
	public override void OnClickConfirm(System.Action action) {
		CGRealtimeMatchAcceptPartyRoomReqPacket packet = new CGRealtimeMatchAcceptPartyRoomReqPacket();
		packet.StageId = StageTableId;
		packet.RealtimeMatchType = mInvitePartyMatchType;
		packet.RequestorPcId = mInviteOwnerPcId;
		M2Network.GGameServer.Instance.Send(packet);
	}

	/// <summary>
	/// Declining sends a Normal refusal to the inviting owner.
	/// </summary>
	public override void OnClickCancel() {
		CGRealtimeMatchRefusePartyInviteReqPacket packet = new CGRealtimeMatchRefusePartyInviteReqPacket();
		packet.RequestorPcId = mInviteOwnerPcId;
		packet.RefuseType = RefusePartyPvpInviteType.Normal;
		M2Network.GGameServer.Instance.Send(packet);
	}

	public long GetInviteOwnerPcId() {
		return mInviteOwnerPcId;
	}
}

public class EventInviteMgr : MonoBehaviour {
	private bool mRestrict = false;
	
	private Queue<EventInviteData> mEventInviteQueue = new Queue<EventInviteData>();

	/// <summary>
	/// Resolved through GameManager on every access; returns null while no GameManager exists.
	/// </summary>
	public static EventInviteMgr Instance {
		get {
			if (GameManager.Instance) {
				return GameManager.Instance.EventInviteManager;
			}
			
			return null;
		}
	}

	// 초기화
	public void Init() {
		mEventInviteQueue.Clear();
		OffRestrict();
	}

	/// <summary>
	/// Unity stops coroutines when the object is disabled, so polling is restarted each time it is
	/// enabled.
	/// </summary>
	void OnEnable() {
		StartCoroutine(Co_UpdateImmedeately());
	}

	IEnumerator Co_UpdateImmedeately() {
		while (true) {
			UpdateImmediately();
			yield return null;
		}
	}

	/// <summary>
	/// Called every frame. It does nothing until the page system and its invite widget exist and
	/// CanShow allows a popup, so waiting invites simply stay queued.
	/// </summary>
	public void UpdateImmediately() {
		if (PageSystem.Instance == null) {
			return;
		}

		if (PageSystem.Instance.EventInviteMessage == null) {
			return;
		}

		// 화면 띄우기가 불가능 하다면 다음 프레임을 기약하자.
		if (CanShow() == false) {
			return;
		}

		UpdateInviteSystem();
	}

	/// <summary>
	/// Dequeue cannot hit an empty queue here because CanShow returned false when the count was
	/// zero.
	/// </summary>
	void UpdateInviteSystem() {
		Show(mEventInviteQueue.Dequeue());
	}

	/// <summary>
	/// Checks run in order: cutscene restriction, input lock, empty queue, blocked page kinds, a
	/// battle zone in synced contents, web view or artifact summon overlays, tutorial start point,
	/// running tutorial. The first blocking check returns false.
	/// </summary>
	public bool CanShow() {
		// Invite를 사용하지 못하는 컷씬
		if (mRestrict == true) {
			return false;
		}

		if (M2.UI.IsRestrictInput() == true) {
			return false;
		}

		// 보여줄 초대가 있는가
		if (mEventInviteQueue.Count <= 0) {
			return false;
		}
		
		// Cutscene 외에 강제로 막아야 하는 page가 있는가
		UIPageKind pageKind = M2.UI.GetCurrentPageKind();
		if (pageKind.IsRestrictNotifyPage() == true || pageKind.IsRestrictSystemMessageNotifyPage() == true) {
			return false;
		}
		else if (pageKind == UIPageKind.Page_BattleZone_Battle && GBattleZoneHelper.IsSyncContents()) {
			return false;
		}

		// Webview도 막자
		if (M2.UI.IsExistsAdditivePageKinds(UIPageKind.Main_WebView, UIPageKind.CutScene_ArtifactSummon)) {
			return false;
		}

		// 튜토리얼 Point가 작동중 인가
		if (NotifyMgr.Instance.IsShowStartPointAction()) {
			return false;
		}

		if (GameManager.Instance.TutorialSystem.IsPlayingTutorial() == true) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// A null entry is ignored, so it is dropped without showing anything.
	/// </summary>
	public void Show(EventInviteData data) {
		if (data == null) {
			return;
		}

		PageSystem.Instance.EventInviteMessage.ShowEventInviteMessage(data);
	}

	public void Hide() {
		PageSystem.Instance.HideEventInviteMessage();
	}

	public void OnRestrict() {
		mRestrict = true;
	}

	public void OffRestrict() {
		mRestrict = false;
	}

	public bool IsShow() {
		return PageSystem.Instance.EventInviteMessage.IsShowEventInviteSlot();
	}

	/// <summary>
	/// Null is ignored. Only IRealtimeRejectable invites can be refused on arrival; every other
	/// invite is queued as is.
	/// </summary>
	public void AddInviteData(EventInviteData data) {
		if (data != null) {
			RefusePartyPvpInviteType refuseType = RefusePartyPvpInviteType.None;

			// Invite Queue에 넣기 전에 초대를 거절될 요소가 있는지 체크한다.
			if (data is IRealtimeRejectable) {
				// Loading 처리
				if (M2.UI.IsExistsPageKind(UIPageKind.Page_Loading_Default)) {
					refuseType = RefusePartyPvpInviteType.BusyStatus;
				}
				else if (data.EventInviteType == EVENT_INVITE_TYPE.Pvp3VS3 || data.EventInviteType == EVENT_INVITE_TYPE.Pve || data.EventInviteType == EVENT_INVITE_TYPE.BattleField) {
					// PC 상태 체크
					int teamPvpStageId = (data as EventInviteTeamPVPData).StageTableId;
					Stage_Data stageData = M2TableDB.Stage.GetDataByID(teamPvpStageId);
					// Refusal reasons are tried in order: battle zone multiplay, active matching
					// queue, required stage not cleared, and an open party setting page of a
					// listed stage type. The first match wins.
					if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle && GBattleZoneHelper.IsMultiPlayContents() == true) {
						// Battle Zone 참여중
						refuseType = RefusePartyPvpInviteType.BattleZone;
					} else if (Player.Instance.HasMatchingQueue()) {
						// 매칭큐 참여중
						refuseType = RefusePartyPvpInviteType.PartySetting;
					} else if (Player.Instance.IsClearStage(stageData.REQUIRE_STAGE) == false) {
						// 오픈되지 않은 스테이지 정보가 들어왔을 경우
						refuseType = RefusePartyPvpInviteType.NotYetOpenStage;
					} else if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PartySetting)) {
						// PartySetting UI 작동 체크를 위해
						IPageView partySettingPage = M2.UI.GetAdditivePage(UIPageKind.Page_PartySetting);
						var component = partySettingPage.GetPageComponent<PagePartySetting>();
						if (component.GetPartyStageType() == SytaVia.StageType.Pvp3VS3 ||
						    component.GetPartyStageType() == SytaVia.StageType.PvP2version ||
						    component.GetPartyStageType() == SytaVia.StageType.Pve3VS3 ||
						    component.GetPartyStageType() == SytaVia.StageType.Pvp1VS1_Bronze ||
						    component.GetPartyStageType() == SytaVia.StageType.Pvp1VS1_Silver ||
						    component.GetPartyStageType() == SytaVia.StageType.Pvp1VS1_Gold ||
						    component.GetPartyStageType() == SytaVia.StageType.NightmareBossRaid) {
							refuseType = RefusePartyPvpInviteType.BusyPartyStatus;
						}
					}
				}
			}

			// A refused invite never reaches the queue; the owner is told at once, with the reason
			// picked above.
			if (refuseType != RefusePartyPvpInviteType.None) {
				// 큐에 쌓지 않고 바로 초대 거절 처리.
				var rejectable = (data as IRealtimeRejectable);
				
				CGRealtimeMatchRefusePartyInviteReqPacket packet = new CGRealtimeMatchRefusePartyInviteReqPacket();
				packet.RequestorPcId = rejectable.GetInviteOwnerPcId();
				packet.RefuseType = refuseType;

				M2Network.GGameServer.Instance.Send(packet);
			} else {
				mEventInviteQueue.Enqueue(data);
			}
		}
	}
}

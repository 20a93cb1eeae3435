/*
 * Sets up the party-setting page for a land spawn event. Page data supplies the land table id,
 * event sequence, level, owner and spawn type, and the stage id and event stage type are looked up
 * from these. The title, boss attribute and difficulty slot follow the spawn type and level. The
 * start request is the normal enter-stage packet with the event sequence and land owner added.
 * Manual and auto battle both start the game and save the party setting, but only the manual path
 * sends the request here.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using M2;

public class PagePartySettingLandEventController : PagePartySettingNormalController
{
	private int LandTableId;

	private long LandEventSequence;

	private int LandEventLevel;

	private M2Int64 LandOwnerId = 0L;

	/// <summary>
	/// Defaults to LAND until page data supplies a spawn type.
	/// </summary>
	private SpawnEventType LandEventSpawnEventType = SpawnEventType.LAND;

	private LandEventStageType LandEventStageType = LandEventStageType.SPAWNEVENT_STAGE_LAND_PORTAL;

	public PagePartySettingLandEventController()
	{
	}

	/// <summary>
	/// The stage comes from the land row's STAGE name. The stage id, its stage type and spot 0
	/// therefore all follow the land table id rather than the page's own stage fields.
	/// </summary>
	public override void SetPageControllerData(PageBaseData pageData)
	{
		base.ResetPageControllerData();
		base.SetPageContorllerDefaultData(pageData);
		PagePartySetting.LandEventPageData landEventPageData = pageData as PagePartySetting.LandEventPageData;
		if (landEventPageData != null)
		{
			this.LandOwnerId = landEventPageData.LandOwnerId;
			this.LandTableId = landEventPageData.LandTableId;
			this.LandEventSequence = landEventPageData.LandEventSequence;
			this.LandEventLevel = landEventPageData.LandEventLevel;
			this.LandEventSpawnEventType = landEventPageData.LandEventSpawnEventType;
			this.LandEventStageType = GStageHelper.GetEventStageType(this.LandEventSpawnEventType);
			Land_Data landData = M2TableDB.Land.GetDataByID(this.LandTableId);
			Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(landData.STAGE);
			this.mPagePartySettingSpotId = 0;
			this.mPagePartySettingStageId = (int)stageData.ID;
			this.PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(this.mPagePartySettingStageId);
		}
	}

	public override void SetTitleName()
	{
		string title = string.Empty;
		switch (this.LandEventSpawnEventType)
		{
		case SpawnEventType.MONSTER:
			title = M2Util.OutputStringFormat(M2StrID.LANDEVENT_STAGE_NAME_MONSTER, new object[0]);
			break;
		case SpawnEventType.DRACONIAN:
			title = M2Util.OutputStringFormat(M2StrID.LANDEVENT_STAGE_NAME_DRACONIAN, new object[0]);
			break;
		// Any other spawn type, including the LAND default, logs an error and shows "??" as the
		// title.
		default:
			UnityEngine.Debug.LogErrorFormat("Stage Name Error - EventType : {0}", new object[]
			{
				this.LandEventSpawnEventType
			});
			title = "??";
			break;
		}
		this.mPagePartySetting.SetBossStageName(title);
	}

	/// <summary>
	/// The boss attribute comes from the event's boss monster, found by spawn type, land table id
	/// and level. The root is shown, and its anchors are set to update when it is enabled.
	/// </summary>
	public override ClassAttribute SetBestAttribute()
	{
		string landEventBossMonsterTableNameId = GStageHelper.GetLandEventBossMonsterTableNameId(this.LandEventSpawnEventType, this.LandTableId, this.LandEventLevel);
		this.mStageBossAttribute = this.GetAttributeOfBoss(landEventBossMonsterTableNameId);
		this.mPagePartySetting.BossAttributeRoot.SafeSetActive(true);
		GUIHelper.SetAttributeIcon(this.mPagePartySetting.StageBossAttribute, this.mStageBossAttribute);
		this.mPagePartySetting.BossAttributeLabel.text = M2Util.OutputString(M2StrID.PAGE_PARTY_SETTING_BOSS_ATTRI_LABEL, StringType.UI, true);
		GUIHelper.SetAttributeLabelColor(this.mPagePartySetting.BossAttributeLabel, this.mStageBossAttribute);
		AnchorsController.SetAnchors(this.mPagePartySetting.BossAttributeRoot, UIRect.AnchorUpdate.OnEnable);
		return this.mStageBossAttribute;
	}

	/// <summary>
	/// Difficulty powers are chosen by event level and event stage type, not by a stage id.
	/// </summary>
	public override void InitPartySlotInfoLeftTop()
	{
		UIPartysettingDifficultyInfoSlot infoSlot = this.mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP);
		if (infoSlot)
		{
			infoSlot.SetStagePowerList(this.LandEventLevel, this.LandEventStageType);
		}
	}

	public override void SetViewBottomObjectList()
	{
		this.ResetViewBottomObject();
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_START);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
		this.SetViewBottomObject();
	}

	/// <summary>
	/// Party data is reset before the land event data is written, so no values from an earlier
	/// party remain.
	/// </summary>
	public override void UpdatePartyData()
	{
		Player.Instance.ResetPartyData();
		Player.Instance.UpdateLandEventPartyData(this.mPagePartySettingStageId, this.LandEventSequence, this.LandEventSpawnEventType, (long)this.LandOwnerId, this.LandTableId, this.LandEventLevel, this.LandEventStageType);
	}

	public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
	{
		// Auto battle hands the built packet to the auto-battle condition page instead of sending
		// it, and skips the time sync. Both paths still start the game and save the party setting.
		if (funcName == PagePartySetting.BATTLE_FUNC_TYPE.AUTO_BATTLE)
		{
			PageAutoBattleCondition.PageData data = new PageAutoBattleCondition.PageData(this.GetStageStartPacket(), this.PagePartySettingStageType);
			M2.UI.PushAdditivePage(UIPageKind.Page_AutoBattleCondition, data);
			GBattleZoneHelper.StartGame(this.mPagePartySetting.PartySettingInfoSaveData, false);
			this.mPagePartySetting.SavePartySetting();
		}
		else
		{
			EnterStageReqBase stageStartPacket = this.GetStageStartPacket();
			M2Network.GGameServer.Instance.Send(stageStartPacket, null, null, null, -1, true);
			GBattleZoneHelper.StartGame(this.mPagePartySetting.PartySettingInfoSaveData, false);
			this.mPagePartySetting.SavePartySetting();
			TimeUtil.SendTimeSyncPacket();
		}
	}

	/// <summary>
	/// Relies on the base returning a CGEnterStageReqPacket, since the as cast yields null for any
	/// other type. The owner id is converted from M2Int64 to long for the packet.
	/// </summary>
	protected override EnterStageReqBase GetStageStartPacket()
	{
		CGEnterStageReqPacket enterStageReqPacket = base.GetStageStartPacket() as CGEnterStageReqPacket;
		enterStageReqPacket.LandEventSequence = this.LandEventSequence;
		enterStageReqPacket.LandOwnerId = (long)this.LandOwnerId;
		return enterStageReqPacket;
	}
}

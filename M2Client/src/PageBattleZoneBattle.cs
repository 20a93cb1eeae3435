/*
 * Runs the in-battle HUD page. When the page is enabled, it sets up its widgets for the current
 * kind of stage: tutorial, town battle, multiplayer, async deck battle, world boss or a normal
 * stage. It also seeds cached HP and loot counters and registers itself with LevelController as
 * the battle UI and as the handler for goal objects. While the hideable root has a non-zero alpha,
 * Update polls the player and boss stats each frame, refreshes the HP and burst widgets, and
 * requests a defeat when a solo player is dead. Finish packets, registered once in Awake, run
 * through cut-scene coroutines that open a result page or leave the battle zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Client;
using M2Share.Packet.CBPacket;
using M2;
using CBPacket = M2Share.Packet.CBPacket;
using CGPacket = M2Share.Packet.CGPacket;
using StagePcData = M2Client.StagePcData;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;

/// <summary>
/// A PageView whose lifecycle has two stages. Awake wires packet handlers, focus and disable info,
/// and click listeners once. OnPostEnable then rebuilds all per-battle state each time the page is
/// shown.
/// </summary>
public class PageBattleZoneBattle : PageView
{
	/// <summary>
	/// Set in OnPostEnable to true when the current party stage has not been cleared yet.
	/// SetBattleZoneStageResult reads it to decide whether a victory plays the end-of-stage story
	/// dialog before the result page.
	/// </summary>
	private bool mIsFirstClear = true;

	/// <summary>
	/// Its alpha doubles as the page's visibility flag. Zero means hidden, Update returns at once,
	/// and IsShowUI reports false.
	/// </summary>
	public UIWidget HideableObjectRoot;
	public UIEventListener PauseListener;
    public UIEventListener AutoPlayListener;
    public UIEventListener AssembleListener;
    public UIEventListener RetreatListener;
    public UIEventListener CamListener;
    public UILabel CamListenerLabel;
    public UILabel PlayerHPLabel;
	/// <summary>
	/// Index 0 is the class the player is currently using. OnChangePcClass swaps data between index
	/// 0 and the icon of the class being switched to.
	/// </summary>
	public UIChangeClassButton[] PlayerClassIcons;
    public GameObject BossHpRoot;
    public UIMultiHpSlider BossHPSlider;
	public UIBossHp BossHp;
    public UIWorldBossHP WorldBossHp;
    public UISprite NameBackground;
    public GameObject NormalBossFrameObj;
    public GameObject RaidBossFrameObj;
    public UIBossStatusIconList BossStatueIconList;
    public UILabel BossNameLabel;
    public GameObject BossGradeRoot;
    public UIGrid BossGradeGrid;
    public UIClassAttributeRole BossAttributeRole;
    public GameObject StarRoot;
    public GameObject[] TownBattleClearStars;
    public UILabel TownBattleDestroyRateLabel;
    /// <summary>
    /// Its alpha is set to 0 or 1 by SetVisibleCombatUI. A null array is tolerated there.
    /// </summary>
    public UIWidget[] ComabtUIRoot;

    public UIGoods Goods;

    // 소환 스킬 아이콘 그리드
    public UIGrid SummonClassGrid;
    // 소환 스킬 버튼
    public UISummonSkillButton[] SummonClassIcons;

    public GameObject AsyncDeckBattleDeckUIRoot;
    /// <summary>
    /// Each button is given a reference to the button after it in Awake, so the last one gets null.
    /// </summary>
    public UIAsyncDeckBattleCharacterSummonButton[] AsyncDeckBattleSummonButtons;
    public GameObject AsyncDeckBattleDeckRemainCountRoot;
    public UILabel AsyncDeckBattleDeckRemainCountLabel;

    public GameObject TownBattleDeckUIRoot;
    public UIActiveCharacterInfo[] TownBattleActiveCharacters;
    public UITownBattleCharacterSummonButton[] TownBattleSummonButtons;
    public UILabel TownBattleDeckRemainCountLabel;

    public UIDamageMeter DamageMeter;

    public UIChainSkillInfo ChainSkillInfo;

    /// <summary>
    /// mCurHP and mMaxHP cache the last values drawn into PlayerHPLabel. Update reformats the label
    /// only when the player's stats differ from these.
    /// </summary>
    private int mCurHP = 0;
    private int mMaxHP = 0;
    /// <summary>
    /// Running totals added by AddFood, AddResources, AddRubit and AddMagicStone, and reset to 0 in
    /// OnPostEnable.
    /// </summary>
    private int mCurFood = 0;
    private int mCurResources = 0;
    private int mCurRubit = 0;
    private int mCurMagicStone = 0;
    /// <summary>
    /// Grows through AddTownBattleReward. UpdateTownBattleBuildingDestroyRewardCount copies it into
    /// the counter below.
    /// </summary>
    private int mCurBuildingDestroyRewardCount = 0;
    private int mUIBuildingDestroyRewardCount = 0;

    public UIBurstButton BurstModeButton;

    public Transform BossSkillCastingRoot;

    public UIWidget BossNamePlateRoot;
    public UILabel BossName;
    public UIWidgetAutoResize BossNameBackground;

    public UIPlayTimer PlayTimer;

    public UIBattleSkillAlarm SkillAlarm;

    #region -- World Boss --
    public UIGrid PvpEmotionGrid;

	public UIEventListener EmoticonListener;
    public UIEventListener TeamRadioListener;
    #endregion

	/// <summary>
	/// The enemy whose HP the boss bar follows. SetBossHPData replaces it only when it is null or
	/// no longer alive.
	/// </summary>
	private M2CombatCharacterBase mBossObject = null;

	/// <summary>
	/// NonSerialized, so Unity does not persist it with the page. It is raised for multiplayer and
	/// world boss stages, by the goal-appearance callback, and by ShowClearInfo in the tutorial.
	/// </summary>
	[NonSerialized]
	public bool UI3DPanelViewEnable = false;

	public UIBattleZonePreInfo PreInfo;

	public UIBattleFieldPointBoard BattleFieldPointBoard;
	public UIResurrectionTimer ResurrectionTimer;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_BattleZone_Battle;
	}

	/// <summary>
	/// Rebuilds every per-battle widget for the stage that is starting. Stage-kind branches pick
	/// the visible widgets, the BGM and the timeout coroutine. The loops that follow fill the class
	/// and summon icons and hide the unused ones. The end of the method resets cached counters and
	/// hooks this page into LevelController and the skill systems.
	/// </summary>
	public override void OnPostEnable()
	{
		SkillAlarm.gameObject.SetActive(false);
		UIMgr.Instance.ResetBalloonDialogCount();

		UI3DPanelViewEnable = false;

		// Both deck roots start hidden, and at most one is turned back on further down, depending
		// on the stage kind.
		AsyncDeckBattleDeckUIRoot.SafeSetActive(false);
        TownBattleDeckUIRoot.SafeSetActive(false);
        PreInfo.gameObject.SetActive(false);
        BattleFieldPointBoard.gameObject.SetActive(false);
        HideResurrectionTimer();

        // The tutorial runs without a damage meter. Other modes initialise it with the stage type.
        if (LevelController.Instance.IsTutorialMode == true)
        {
            DamageMeter.gameObject.SetActive(false);
        }
        else
        {
            DamageMeter.gameObject.SetActive(true);
            DamageMeter.Init(GBattleZoneHelper.StageType);
        }

        // Multiplayer and world boss fights hide the goods bar and enable the 3D panel flag.
        // Battle field 1 also shows the team point board and sets the resurrection interval from
        // the party stage id.
        if (GBattleZoneHelper.IsMultiPlayContents() || GBattleZoneHelper.StageType == StageType.WORLDBOSS)
		{
			UI3DPanelViewEnable = true;
			Goods.gameObject.SetActive(false);

			if (GBattleZoneHelper.StageType == StageType.BATTLE_FIELD_1)
			{
				BattleFieldPointBoard.gameObject.SetActive(true);
				BattleFieldPointBoard.ResetTeamPoint(Player.Instance.CurrentPartyStageId);
				ResurrectionTimer.SetInterval(Player.Instance.CurrentPartyStageId);
			}
        }
		else
		{
			// Solo stages show food and resources starting at 0, which matches the counters reset
			// further down.
			Goods.gameObject.SetActive(true);
			Goods.SetTopBarValueType(new ItemCategory[] { ItemCategory.FOOD, ItemCategory.RESOURCES });

			Goods.UpdatePoint(ItemCategory.FOOD, 0);
			Goods.UpdatePoint(ItemCategory.RESOURCES, 0);
			Goods.Grid.RepositionImmediately();
		}

        // 3D 패널 활성화
        M2UIDefine.SetUI3dPanelVisible(UIPageKind.Page_BattleZone_Battle, M2UIDefine.UI3DPanelVisibleType.ALPHA);

		// 스테이지 위치 컨트롤 설정
		WorldMgr.Instance.SetCurrentControllerType(WorldControllerType.STAGE);

        // 자동 이어하기 상태 리셋
        PageSystem.Instance.UpdateStopContinuousBattle(false);

		// The hideable root starts at alpha 0 while the combat roots are set to 1. Only the
		// multiplayer branch below calls ShowUI directly.
		HideUI();
		ShowCombatUI();

        bool isTutorial = LevelController.Instance.IsTutorialMode;
        // Shared by the class-icon loops. Afterwards it holds how many icons were filled, and the
        // loop that hides leftover icons starts from it.
        int i = 0;
        PauseListener.SafeSetActive(!isTutorial);
		
		// Only a town battle turns this off. The tutorial branch hides the assemble button
		// separately later.
		bool isAssemble = true;

		if (isTutorial)
		{
			SoundMgr.Instance.PlayBGM(GM2Enum.BGM_WAR_01, false);			

			PlayTimer.gameObject.SetActive(false);
			List<string> pcNameList = GBattleZoneHelper.TutorialPcClassNameList;
			// Each tutorial name fills the icon at the same index, so the list length sets how
			// many class icons show.
			for (i = 0; i < pcNameList.Count; i++)
			{
				var tutorialCharacter = M2TableDB.Tutorial_Character.GetDataByNAME(pcNameList[i]);
				var icon = PlayerClassIcons[i];
				icon.gameObject.SetActive(true);
				icon.SetDataByTutorialData(tutorialCharacter);
			}

            PvpEmotionGrid.gameObject.SetActive(false);
        }
        else
		{
			var stageType = Player.Instance.CurrentStageType;

            // The emotion grid appears only in the PvP, multi-PvP and battle field 1 types. The
            // star root is hidden for those and also for town, abyssal tower and elite, raid, and
            // scenario exploration types.
            PvpEmotionGrid.gameObject.SetActive(stageType == StageType.STAGE_TYPE_PVP || stageType == StageType.STAGE_TYPE_MULTI_PVP || stageType == StageType.BATTLE_FIELD_1);
            StarRoot.SetActive(!(stageType == StageType.STAGE_TYPE_PVP || stageType == StageType.STAGE_TYPE_MULTI_PVP || stageType == StageType.BATTLE_FIELD_1 || stageType == StageType.TOWN || stageType == StageType.STAGE_TYPE_ABYSSAL_TOWER ||
                stageType == StageType.STAGE_TYPE_ABYSSAL_TOWER_DEV || stageType == StageType.STAGE_TYPE_ABYSSAL_ELITE || stageType == StageType.STAGE_TYPE_ABYSSAL_ELITE_DEV ||
                stageType == StageType.RAID || stageType == StageType.STAGE_TYPE_RAID_DEV || stageType == StageType.STAGE_TYPE_RAID_SUB || stageType == StageType.STAGE_TYPE_SCENARIO_EXPLORATION));
            // The summon grid is hidden first. Exactly one of the three branches below then shows
            // the town battle deck, the async deck, or the summon grid.
            SummonClassGrid.SafeSetActive(false);

            if (WorldMgr.Instance.IsTownBattle)
            {
                TownBattleDeckUIRoot.SafeSetActive(true);
            }
            else if (GBattleZoneHelper.IsAsyncDeckBattleContents())
            {
                AsyncDeckBattleDeckUIRoot.SafeSetActive(true);
            }
			else
			{
                SummonClassGrid.SafeSetActive(true);
            }

            // A town battle has no assemble button. It takes its BGM from the Town_Set row for the
            // town battle id and starts a defeat timer of TOWNBATTLE_TIME seconds.
            if (WorldMgr.Instance.IsTownBattle)
			{
				isAssemble = false;				
				var townSetData = M2TableDB.Town_Set.GetDataByID(GBattleZoneHelper.TownBattleId);
                SoundMgr.Instance.PlayBGM(townSetData.BGM, false);
                StartCoroutine(Co_TimeoutDefeat(M2SharedConfig.Instance.TOWNBATTLE_TIME));
			}
			else if (GBattleZoneHelper.IsMultiPlayContents())
			{
				SoundMgr.Instance.PlayBGM(GM2Enum.BGM_WAR_01, false);
				ShowUI();

				PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, true, 0.5f, 0f, 0f, true);

				if (stageType == StageType.BATTLE_FIELD_1)
					SetBattleFieldTimeoutDefeat();
				else
					SetNormalTimeoutDefeat();

				GUIHelper.UpdateButtonEnable(EmoticonListener, true);
                GUIHelper.UpdateButtonEnable(TeamRadioListener, true);

				// The team radio button is only shown for multi-PvP and battle field 1. The
				// emoticon grid is then repositioned to close any gap.
				TeamRadioListener.gameObject.SetActive(stageType == StageType.STAGE_TYPE_MULTI_PVP || stageType == StageType.BATTLE_FIELD_1);
                PvpEmotionGrid.Reposition();

                if (GBattleZoneHelper.IsAsyncDeckBattleContents())
                {
                    InitAsyncDeckBattleUI();
                }
            }
			else
			{
				GBattleZoneHelper.PlayStageBGM(Player.Instance.CurrentPartySpawnEventType, Player.Instance.CurrentPartyStageId);
				SetNormalTimeoutDefeat();
			}

			// Bounded by both lengths. If there are more result entries than icons, the extras are
			// only logged by the check below.
			for (i = 0; i < GBattleZoneHelper.PcClassResultDataList.Count && i < PlayerClassIcons.Length; i++)
			{
				UIChangeClassButton icon = PlayerClassIcons[i];

				icon.gameObject.SetActive(true);
				icon.SetDataByPcClassId(GBattleZoneHelper.PcClassResultDataList[i]);
			}

			if (GBattleZoneHelper.PcClassResultDataList.Count > PlayerClassIcons.Length)
			{
				Debug.LogErrorFormat("PcClassResultDataList Count is {0}", GBattleZoneHelper.PcClassResultDataList.Count);
			}
		}

        this.AssembleListener.gameObject.SetActive(isAssemble);
        // Lets the class icons follow the player's own class changes through OnChangePcClass.
        LevelController.Instance.PcClassChangeManager.AddOnChangePcClass(StageObjectKind.PC, Player.Instance.PcDbId, OnChangePcClass);

        // Hides every class icon past the last filled one. For example, 2 result entries and 4
        // icons leave icons 2 and 3 inactive.
        for (int j = i; j < PlayerClassIcons.Length; j++)
		{
			PlayerClassIcons[j].gameObject.SetActive(false);	
		}

        // The counter is reused, now to count the summon icons that get filled.
        i = 0;

		if (WorldMgr.Instance.IsTownBattle)
		{
			// A town battle only clears its active-character slots and does not touch the summon
			// icons.
			for (int j = 0; j < TownBattleActiveCharacters.Length; j++)
			{
				TownBattleActiveCharacters[j].SetTarget(null);
			}			
		}
		else
		{
			if (isTutorial)
			{
				var npcNameList = GBattleZoneHelper.TutorialNpcNameList;
				for (i = 0; i < npcNameList.Count; ++i)
				{
					var tutorialCharacter = M2TableDB.Tutorial_Character.GetDataByNAME(npcNameList[i]);
					var icon = SummonClassIcons[i];
					icon.gameObject.SetActive(true);
					icon.SetNpcClass(tutorialCharacter);
				}			
				AssembleListener.SafeSetActive(false);				
			}
			else
			{

                if (GBattleZoneHelper.IsMultiPlayContents())
                {
                    // Each teammate other than the local player gets a summon icon, provided it
                    // has stage data with at least one class. Teammates missing either are logged
                    // and skipped without using up an icon slot.
                    List<BattlePlayerInfo> teamPlayerInfoList = GPvpBattleHelper.GetMyTeamPlayerInfoList();
                    for (int j = 0; j < teamPlayerInfoList.Count; j++)
                    {
                        BattlePlayerInfo playerInfo = teamPlayerInfoList[j];
                        if (playerInfo.IsMine() == false)
                        {
                            StagePcData stagePcData = playerInfo.GetStagePcData();
                            if (stagePcData == null)
                            {
                                Debug.LogErrorFormat("{0}/{1} has not stage data.", playerInfo.GroupName, playerInfo.PcId);
                            }
                            else if (stagePcData.PpcClassDataList.Count == 0)
                            {
                                Debug.LogErrorFormat("{0}/{1} has not PcClassData.", playerInfo.GroupName, playerInfo.PcId);
                            }
                            else
                            {
                                var icon = SummonClassIcons[i++];
                                icon.gameObject.SetActive(true);
                                icon.SetRemotePlayerData(playerInfo, stagePcData);
                            }
                        }
                    }
                }

                // The friend's icon comes after the teammates' icons and before the NPCs.
                if (GBattleZoneHelper.FriendData != null)
				{
					var icon = SummonClassIcons[i++];
					icon.gameObject.SetActive(true);
					icon.SetFriendData(GBattleZoneHelper.FriendData);
				}

				for (int j = 0; j < GBattleZoneHelper.NpcResultDataList.Count; ++j)
				{
					// The break compares i with the icon count; the NPC loop stops once every
					// summon icon is filled.
					if (i >= SummonClassIcons.Length)
						break;

					var icon = SummonClassIcons[i];
					icon.gameObject.SetActive(true);
					icon.SetNpcClass(GBattleZoneHelper.NpcResultDataList[j]);			
					++i;
				}

				// The assemble button is shown only when at least one NPC result entry exists.
				AssembleListener.SafeSetActive(GBattleZoneHelper.NpcResultDataList.Count > 0);
			}

			// Hides the summon icons that were not filled. For example, 1 teammate, a friend and 2
			// NPCs with 6 icons give i = 4, so icons 4 and 5 are hidden.
			for (int j = i; j < SummonClassIcons.Length; ++j)
			{
				SummonClassIcons[j].gameObject.SetActive(false);				
			}

            SummonClassGrid.RepositionImmediately();

            if (GBattleZoneHelper.StageType == StageType.WORLDBOSS)
            {
                // World boss fights shrink the summon grid to 90% of its normal scale.
                SummonClassGrid.transform.localScale = Vector3.one * 0.9f;
            }
            else
            {
                SummonClassGrid.transform.localScale = Vector3.one;
            }
        }

        // Seeds the HP cache with the current stats, so the first Update does not reformat an
        // unchanged label.
        UnitStat stat = M2.Player.Instance.Stat;
		PlayerHPLabel.text = string.Format("{0:n0} / {1:n0}", stat.CUR_HP, stat.MAX_HP);
		mCurHP = (int)stat.CUR_HP;
		mMaxHP = (int)stat.MAX_HP;
        mCurFood = 0;
        mCurResources = 0;
        mCurRubit = 0;
        mCurMagicStone = 0;
        mCurBuildingDestroyRewardCount = 0;
        mUIBuildingDestroyRewardCount = 0;

		// Clears any boss from a previous battle. The boss bar stays hidden until a goal object
		// appears and is being attacked.
		BossNamePlateRoot.SafeSetActive(false);
		mBossObject = null;
        BossHpRoot.SetActive(false);
        BossStatueIconList.gameObject.SetActive(false);
		TownBattleDestroyRateLabel.text = string.Empty;
        BurstModeButton.SetEnable(false);

        // Registers this page as the battle UI and installs the goal-object callbacks that feed
        // the boss bar and name plate.
        LevelController.Instance.BattleUI = this;
        LevelController.Instance.OnAppearGoalObject = OnAppearGoalObject;
		LevelController.Instance.OnAppearGoalUI3DViewVisible = OnAppearGoalUI3DViewVisible;

        ChainSkillInfo.ResetChain();
        // OnChangeSkillSlot is hooked onto each character the player can switch to. When a
        // delegate already exists, the combined delegate is built with this handler first, so it
        // runs before the existing subscribers.
        List<M2CombatCharacterBase> myPcChangeableCharList = LevelController.Instance.PcClassChangeManager.GetMyPcChangeableList();
        for (int j = 0; j < myPcChangeableCharList.Count; ++j)
		{
			CharacterSkillSystem skillSystem = myPcChangeableCharList[j].SkillSystem;
			if (skillSystem.OnChangeSkillGroup == null)
				myPcChangeableCharList[j].SkillSystem.OnChangeSkillGroup += OnChangeSkillSlot;
			else
				skillSystem.OnChangeSkillGroup = new Action<SkillSlotGroup, int>(OnChangeSkillSlot) + skillSystem.OnChangeSkillGroup;

        }
        M2.UI.OffRestrictInput();

        // 첫 클리어 여부 세팅
        mIsFirstClear = !GStageHelper.IsClearStage(Player.Instance.CurrentPartyStageId);

        // 플레이 타임 위젯 처리
        if (Player.Instance.CurrentPartyStageId > 0)
        {
            var stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
            if (stageData != null)
            {
                PlayTimer.SetUseNpcDeathCondition(stageData.CLEAR_COND.ToBool());

                int rewardTimer = stageData.REWARD_TIMER;
                int clearTimer = stageData.CLEAR_TIMER_STAR3;

                if (clearTimer == 0)
                {
                    PlayTimer.SetClearTimeCondition(0);
                }
                else
                {
                    int limitTime = rewardTimer - clearTimer;
                    PlayTimer.SetClearTimeCondition(limitTime);
                }
            }
        }

        // Any world boss state other than OPEN calls WorldBossEnd, which acts only inside a world
        // boss stage before a result is sent.
        if (Player.Instance.CurrentWorldBossStateType != BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN)
        {
            WorldBossEnd();
        }
    }

    /// <summary>
    /// Runs only when the user has no server data. It sends the tutorial-complete tracking event
    /// and a mission record carrying the elapsed time cast to int.
    /// </summary>
    public override void OnPostDisable()
    {
        if (!User.Instance.HasServerData)
        {
            SDKBinderManager.Instance.CurrentBinder.SendTracking(TrackingReason.COMPLETE_TUTORIAL);

            // F1-35 : 5. 게임 분석 > 로컬
            // 소요 시간
            SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted(MissionType.TUTORIAL_STAGE, MissionType.TUTORIAL_STAGE.ToString(), (int)LevelController.Instance.ElapasedTime, 3);
        }
    }

    /// <summary>
    /// Binds each finish and notify packet id to its handler for this page, and tags buttons with
    /// focus and disable info. It also sets the click callbacks and links the town battle and async
    /// deck summon buttons into chains.
    /// </summary>
    private void Awake()
	{
		ESCHandler.SetESCHandler(gameObject, HandleESC);

		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_FinishStageNotifyPacketId, FinishStageNotifyPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_FinishStageAnsPacketId, FinishStageAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_AbyssalFinishStageAnsPacketId, AbyssalFinishStageAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_EndAsyncPvpAnsPacketId, EndAsyncPvpAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_EndRankRobAnsPacketId, EndRankRobAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_FinishWorldBossAnsPacketId, FinishWorldBossAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_WorldBossFinishUserNameAnsPacketId, WorldBossFinishUserNameAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CBPacket.CBPacketId.BC_ForecdResurrectNotiPacketId, BC_ForecdResurrectNotiPacketHandler);
        PacketHandler.SetPacketHandler(this, CBPacket.CBPacketId.BC_TeamScoreInfoNotiPacketId, BC_TeamScoreInfoNotiPacketHandler);

        UIFocusInfo.SetFocusInfo(TownBattleDestroyRateLabel.gameObject, UIFocusKind.TOWNBATTLE_DESTROY_RATE, 0);

        UIFocusInfo.SetFocusInfo(AutoPlayListener, UIFocusKind.AUTO_PLAY_BUTTON, 0);
		UIDisableInfo.SetDisableInfo(AutoPlayListener, UIDisableKind.AUTO_PLAY_BUTTON);

		UIFocusInfo.SetFocusInfo(BurstModeButton.gameObject, UIFocusKind.BURST_BUTTON, 0);
		UIDisableInfo.SetDisableInfo(BurstModeButton, UIDisableKind.BURST_BUTTON);

		UIFocusInfo.SetFocusInfo(AssembleListener, UIFocusKind.COMMAND_SKILL_BUTTON, (int)ActiveSkillIndex.ASSEMBLE);
        UIFocusInfo.SetFocusInfo(RetreatListener, UIFocusKind.COMMAND_SKILL_BUTTON, (int)ActiveSkillIndex.RETREAT);
        RetreatListener.gameObject.SetActive(false);
        UIFocusInfo.SetFocusInfo(CamListener, UIFocusKind.TOWNBATTLE_CAM_CHANGE, 0);

        UIDisableInfo.SetDisableInfo(AssembleListener, UIDisableKind.COMMAND_SKILL_BUTTON);
        UIDisableInfo.SetDisableInfo(RetreatListener, UIDisableKind.COMMAND_SKILL_BUTTON);

        UIFocusInfo.SetFocusInfo(AssembleListener, UIFocusKind.COMMAND_ASSEMBLE_BUTTON, 0);
        

        // Summon icon focus indices start at 1, so the first icon is index 1 and the sixth is
        // index 6.
        for (int i = 0; i < SummonClassIcons.Length; i++)
        {
            UIFocusInfo.SetFocusInfo(SummonClassIcons[i].Listener, UIFocusKind.SIGNATURE_SKILL_BUTTON, i + 1);
            UIDisableInfo.SetDisableInfo(SummonClassIcons[i], UIDisableKind.SIGNATURE_SKILL_BUTTON);
        }

        PauseListener.onClick = OnClickPause;
		AutoPlayListener.onClick = OnClickAutoPlay;
		CamListener.onClick = OnClickCam;
        AssembleListener.onClick = OnClickAssemble;
        RetreatListener.onClick = OnClickRetreat;

        for (int i = 0; i < TownBattleActiveCharacters.Length; i++)
        {
            TownBattleActiveCharacters[i].Init(i);
        }

		// Each button receives the next button in the array. With 3 buttons, 0 links to 1, 1 links
		// to 2, and 2 gets null.
		for (int i = 0; i < TownBattleSummonButtons.Length; i++)
		{
			UITownBattleCharacterSummonButton nextButtonData = null;
			if (i + 1 < TownBattleSummonButtons.Length)
			{
				nextButtonData = TownBattleSummonButtons[i + 1];
			}

			TownBattleSummonButtons[i].Init(this, i, nextButtonData);
		}

        for (int i = 0; i < AsyncDeckBattleSummonButtons.Length; i++)
        {
            UIAsyncDeckBattleCharacterSummonButton nextButtonData = null;
            if (i + 1 < AsyncDeckBattleSummonButtons.Length)
            {
                nextButtonData = AsyncDeckBattleSummonButtons[i + 1];
            }

            AsyncDeckBattleSummonButtons[i].Init(this, i, nextButtonData);
        }

        EmoticonListener.onClick = OnClickEmoticon;
		TeamRadioListener.onClick = OnClickTeamRadio;

        UIAutoTestButton.SetAutoTestButton(AutoPlayListener, AutoTestSystem.ButtonKind.AUTO_PLAY_TOGGLE);
    }

	/// <summary>
	/// Keeps the screen from dimming while the battle page is active. It also refreshes the camera
	/// label and marks the mini chat dirty when PageSystem exists.
	/// </summary>
	private void OnEnable()
    {
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;

        ChangeCamLabel();
        if (PageSystem.Instance != null)
        {
            PageSystem.Instance.MiniChat.SetDirty();
        }
    }

    private void OnDisable()
    {
        // Removes any time-scale entry keyed by this page's hash code, so a pause added by the
        // boss name plate effect does not outlive the page.
        TimeMgr.Instance.RemoveTimeScale(GetHashCode());

        // Restores the system sleep timeout unless the always-screen option is on.
        if (OptionData.Instance.AlwaysScreen == false)
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        // Stores the active camera group and index so the next battle can restore them.
        OrbitGameObject orbitObj = OrbitGameObject.Instance;
        string groupName = orbitObj.GetCurrentGroupName();
        int cameraIndex = orbitObj.GetCurrentCameraGroupIndex();
        Player.Instance.SaveBattleLastCameraGroupIndex(groupName, cameraIndex);

        if (User.Instance.HasServerData)
        {
            // Auto play is saved as on for any level other than MANUAL, and only when server data
            // exists.
            Player.Instance.SaveAutoPlayStatus(LevelController.Instance.AutoPlayLevel != AutoPlayLevel.MANUAL);
        } 
    }

    /// <summary>
    /// Polls the game state each frame while the page is visible. It shows the boss bar once the
    /// boss is being attacked, mirrors player HP and burst gauge, and triggers defeat for a dead
    /// solo player.
    /// </summary>
    private void Update()
	{
        if (HideableObjectRoot.alpha == 0)
            return;

		if (mBossObject != null)
		{
			if (!IsVisibleBossHP())
			{
				// 보스 체력바 나타나는 조건 변경 (타겟팅, 근접 대기는 제외)
				if (TaskHelper.IsAttackTargetTask(mBossObject))
					SetVisibleBossHP(true);
			}

            // World boss HP is not pushed from here. Other boss fights copy the boss's current HP
            // into the bar each frame.
            if (GBattleZoneHelper.StageType != StageType.WORLDBOSS)
            	BossHp.SetHpValue((int)(mBossObject.Stat.CUR_HP));
		}

		M2Player player = M2.Player.Instance;
		UnitStat stat = player.Stat;
		if (mCurHP != (int)stat.CUR_HP || mMaxHP != (int)stat.MAX_HP)
		{
			// The cached current HP is clamped at 0 before display, so negative stats show as 0.
			mCurHP = Mathf.Max(0, (int)stat.CUR_HP);
			mMaxHP = (int)stat.MAX_HP;
			PlayerHPLabel.text = string.Format("{0:n0} / {1:n0}", mCurHP, mMaxHP);
		}

		// The burst point is truncated to int and divided by 100, so 75 becomes 0.75 on the
		// button.
		float burstIconPer = ((int)M2Player.BurstPoint) / 100.0f;
        BurstModeButton.SetValue(burstIconPer);

        // Multiplayer modes never trigger defeat here. The SentResultPacket check keeps a solo
        // defeat from being requested once a result has been sent.
        if (!GBattleZoneHelper.IsMultiPlayContents() && !GBattleZoneHelper.SentResultPacket && M2.Player.Instance.IsDead)
            DefeatGame();
    }

	/// <summary>
	/// Returns true on every path. A cut scene or an open additive page swallows the key, the
	/// tutorial ignores it, and otherwise the pause page opens.
	/// </summary>
	private bool HandleESC()
	{
		if (CutSceneMgr.Instance.IsShowCutScene)
			return true;

		if (!M2.UI.IsShowAdditivePage())
		{
			if (LevelController.Instance.IsTutorialMode)
				return true;

			OnClickPause(null);
		}
		return true;
	}

	// Async Deck Battle
	#region -- AsyncDeckBattle UI --
	public void InitAsyncDeckBattleUI()
	{
		for (int i = 0; i < AsyncDeckBattleSummonButtons.Length; i++)
		{
			AsyncDeckBattleSummonButtons[i].ResetSummonObjectKey();
		}

        UpdateAsyncDeckBattleDeckInfo();
	}
	#endregion
	
	/// <summary>
	/// Sets up the town battle HUD: the goods bar in CASH slots, the deck counts, the destroy-rate
	/// stars and label, and the mini chat disappear timer.
	/// </summary>
	public void InitTownBattleUI()
    {
        Goods.gameObject.SetActive(true);
        Goods.SetTopBarValueType(new ItemCategory[] { ItemCategory.CASH, ItemCategory.CASH });

        Goods.UpdatePoint(ItemCategory.CASH, 0);
        Goods.UpdatePoint(ItemCategory.CASH, 0);
        Goods.Grid.RepositionImmediately();

        UpdateTownBattleDeckInfo();

		int currentDestroyRate = GTownBattleHelper.GetCurrentDestroyRate();
		UpdateTownBattleDestroyRate(currentDestroyRate);
		UpdateTownBattleDestroyRateLabel(currentDestroyRate);

        PageSystem.Instance.MiniChat.SetEnableDisappearTimer();
    }

	/// <summary>
	/// Called by LevelController when a goal object appears, and dispatched by object kind.
	/// Monsters and enemy players drive the boss HP bar, while gathering objects and enemy NPCs
	/// only set the name plate text.
	/// </summary>
	private void OnAppearGoalObject(M2Object obj)
	{
		StageObjectKind kind = obj.ObjectKey.Kind;
		if (kind == StageObjectKind.MONSTER)
		{
			var monsterData = M2TableDB.Monster.GetDataByID((int)obj.TableId);
			if (monsterData != null)
			{
				var bossObj = obj as M2CombatCharacterBase;
				string name = M2Util.OutputString(monsterData.STRING, StringType.NORMAL);

				// A monster's HP bar uses the table's HP_GAUGE_COUNT as its number of slider
				// segments.
				SetBossHPData(bossObj, name, (int)monsterData.GRADE, (int)monsterData.LEVEL, (int)monsterData.HP_GAUGE_COUNT);
				BossName.text = name;
				BossNameBackground.Resize(name);
			}
		}
		else if (kind == StageObjectKind.GATHERING)
		{
			var gatheringData = M2TableDB.Gathering.GetDataByID((int)obj.TableId);
			if (gatheringData != null)
			{
				string name = M2Util.OutputString(gatheringData.STRING, StringType.NORMAL);
				BossName.text = name;
				BossNameBackground.Resize(name);
			}
		}
		else if (kind == StageObjectKind.ENEMY_PLAYER)
		{
			var playerObj = obj as M2EnemyPlayer;
            var name = playerObj.PcData.Name;

			// Registering for class changes lets the HP bar follow the enemy player when it
			// switches class.
			LevelController.Instance.PcClassChangeManager.AddOnChangePcClass(StageObjectKind.ENEMY_PLAYER, playerObj.ObjectKey.Id, OnChangeEnemyPcClass);

			SetBossHPData(playerObj, name, (int)playerObj.ClassData.Grade, (short)playerObj.ClassData.Level);
			BossName.text = name;
			BossNameBackground.Resize(name);
		}
		else if (kind == StageObjectKind.ENEMY_NPC)
		{
			var npcObj = obj as M2EnemyNpc;
			// An enemy NPC's plate name is formatted from its owner's PC name.
			string name = M2Util.OutputStringFormat(M2StrID.TEXT_PLAYERS_NPC, npcObj.OwnerPcName);
			BossName.text = name;
			BossNameBackground.Resize(name);
		}
    }

	/// <summary>
	/// Updates the flag, then reapplies the 3D panel visibility for this page.
	/// </summary>
	private void OnAppearGoalUI3DViewVisible(bool enable)
	{
		UI3DPanelViewEnable = enable;

        // 3D 패널 활성화
        M2UIDefine.SetUI3dPanelVisible(UIPageKind.Page_BattleZone_Battle, M2UIDefine.UI3DPanelVisibleType.ALPHA);
    }

	/// <summary>
	/// Everything beyond 3 remaining deck entries counts as enemies still queued. For example, 5
	/// remaining shows 2, while 2 remaining gives 0 and hides the count root.
	/// </summary>
	public void UpdateAsyncDeckBattleDeckInfo()
	{
        int remainCount = LevelController.Instance.SummonManager.GetRemainAsyncDeckBattleDeckCount(); 
		int enemyCount = Mathf.Max(remainCount - 3, 0);

        AsyncDeckBattleDeckRemainCountRoot.SafeSetActive(enemyCount > 0);
        AsyncDeckBattleDeckRemainCountLabel.text = M2Util.OutputStringFormat(M2StrID.ASYNC_DECK_BATTLE_REMAIN_COUNT, enemyCount);
        
        for (int i = 0; i < AsyncDeckBattleSummonButtons.Length; i++)
        {
            AsyncDeckBattleSummonButtons[i].DeckUpdate();
        }
    }

    // 곧죽 소환 스킬 UI #44272
    public void UpdateTownBattleDeckInfo()
    {
        // Uses the same remain-minus-3 rule as the async deck, but the label stays visible even at
        // 0.
        int remainCount = LevelController.Instance.SummonManager.GetRemainTownBattleDeckCount(); 
		int enemyCount = Mathf.Max(remainCount - 3, 0);

		TownBattleDeckRemainCountLabel.text = M2Util.OutputStringFormat(M2StrID.BOLD_TEXT, enemyCount);

        for (int i = 0; i < TownBattleSummonButtons.Length; i++)
        {
            TownBattleSummonButtons[i].Update();
        }
    }
	
	/// <summary>
	/// The first clearLevel stars are shown and the rest hidden. For example, clearLevel 2 with 3
	/// stars activates stars 0 and 1 and hides star 2. Stars that are already active are skipped,
	/// so each star's effects play only when it first turns on.
	/// </summary>
	public void UpdateTownBattleDestroyRate(int currentDestroyRate)
	{
		int clearLevel = GTownBattleHelper.GetClearLevel(currentDestroyRate);
		for (int i = 0; i < TownBattleClearStars.Length; i++)
		{
			if (i < clearLevel)
			{
				if (TownBattleClearStars[i].activeSelf)
					continue;

				TownBattleClearStars[i].SetActive(true);

				Fx.CreateAndPlay("UI_EFFECT@STAGE_STAR_01", TownBattleClearStars[i].transform.position, TownBattleClearStars[i].transform.rotation, FxUsage.UI);

				TweenRotation rotationTween = TownBattleClearStars[i].GetComponent<TweenRotation>();
				// The transform is captured for the tween's finish callback, which plays the
				// second star effect at the star's position.
				Transform transform = TownBattleClearStars[i].transform;
				if (rotationTween != null)
				{
					rotationTween.SetOnFinishedAction(() =>
					{
						Fx.CreateAndPlay("UI_EFFECT@STAGE_STAR_02", transform.position, transform.rotation, FxUsage.UI);
					});
				}
			}
			else
			{
				TownBattleClearStars[i].SetActive(false);
			}
		}
	}

	public void UpdateTownBattleDestroyRateLabel(int currentDestroyRate)
	{
		TownBattleDestroyRateLabel.text = M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_DESTROY_STATUS, currentDestroyRate);
	}

	public void UpdateTownBattleBuildingDestroyRewardCount()
	{
		mUIBuildingDestroyRewardCount = mCurBuildingDestroyRewardCount;
	}

	/// <summary>
	/// The boss bar counts as visible exactly when BossHpRoot is active.
	/// </summary>
	public bool IsVisibleBossHP()
	{
        return BossHpRoot.activeSelf;
	}

	public void SetVisibleBossHP(bool visible)
	{
		// Showing the boss bar blanks the town battle destroy-rate label.
		if (visible)
		{
			TownBattleDestroyRateLabel.text = string.Empty;
		}

        BossHpRoot.SetActive(visible);
        BossStatueIconList.gameObject.SetActive(visible);
    }

    // 레벨 표시기 변경 BOSSLEVEL_STRING 반영
    private void SetBossHPData(M2CombatCharacterBase bossObj, string name, int grade, int level, int hpSliderCount = 1)
	{
		if (mBossObject != null && !mBossObject.IsAlive)
		{
			mBossObject = null;
		}

		if (mBossObject == null)
		{
			mBossObject = bossObj;

			GUIHelper.UpdateGrade(BossGradeRoot, grade);
			BossGradeGrid.RepositionImmediately();

			BossAttributeRole.SetDataByCombatCharacter(bossObj);

			BossNameLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_HIGHLIGHT_LV_CUR_NAME, level, name);
			BossNameLabel.UpdateAnchors();

			// The boss's overhead health bar is removed, and its skill-casting UI is moved under
			// the page's casting root.
			mBossObject.DespawnHealthBar();
			mBossObject.SetSkillCasting2DParent(BossSkillCastingRoot);

			// Raid and world boss fights use the raid frame and world-boss name background. Every
			// other stage uses the normal frame.
			if (GBattleZoneHelper.StageType == StageType.RAID || GBattleZoneHelper.StageType == StageType.WORLDBOSS)
			{
				NormalBossFrameObj.SetActive(false);
				RaidBossFrameObj.SetActive(true);

				NameBackground.color = GUIColor.WORLD_BOSS_NAME_BACKGROUND_COLOR;
				NameBackground.spriteName = "IMG_GRADATION_WORLD_001";
			}
			else
			{
				NormalBossFrameObj.SetActive(true);
				RaidBossFrameObj.SetActive(false);

				NameBackground.color = GUIColor.NORMAL_BOSS_NAME_BACKGROUND_COLOR;
				NameBackground.spriteName = "BG_GRADATION_BLACK";
			}

            // World boss fights use the separate world boss HP widget. Others set the boss bar's
            // maximum from the boss's MAX_HP, split into hpSliderCount segments.
            if (GBattleZoneHelper.StageType == StageType.WORLDBOSS)
			{
                BossHp.SafeSetActive(false);
                WorldBossHp.SafeSetActive(true);
				WorldBossHp.SetHpValue();
			}
			else
			{
				BossHp.SafeSetActive(true);
				WorldBossHp.SafeSetActive(false);

				BossHp.SetMaxValue((int)mBossObject.Stat.MAX_HP, hpSliderCount);
			}

            bossObj.DeactiveStatusIconList();
            BossStatueIconList.SetBossCharacter(bossObj);
            // In a town battle the bar is not shown here. Update shows it once the boss becomes an
            // attack target.
            if (WorldMgr.Instance.IsTownBattle == false)
            {
                SetVisibleBossHP(true);
            }

			PageSystem.Instance.MiniChat.SetEnableDisappearTimer();
		}
	}

    // UI 겹침에 의한 퍼포먼스 이슈 대응을 위해 HideableObjectRoot.alpha를 조절해줌. (이렇게 하는 이유는, UIPanel 및 UIWidget의 setActive 시에 Rebuild 오버헤드가 있기 때문)
    // 또한, 이렇게 껐을 경우, 열었을 때 Dirty를 처리해주어야 하므로 ShowUI 함수를 거치도록 하는 것.
    // -- UI System Migration --
    public void HideUI()
	{
		// Hides the page through alpha alone. Draw calls are rebuilt only when the root has a
		// panel.
		HideableObjectRoot.alpha = 0;
        if(HideableObjectRoot.panel != null)
        {
            HideableObjectRoot.panel.RebuildAllDrawCalls();
        }        
	}

    // 원래 이 페이지의 ShowUI를 쓰지 않고 있는 상황이었으며, alpha를 강제로 -1을 초기화 시킨 이후, -1 상태면 강제로 Update태우던 처리를
    // 강제로 업데이트 1회 호출로 변경 (Update 호출 트리거 output(true))
    public bool IsShowUI()
    {
        return HideableObjectRoot.alpha > 0;
    }

    public void ShowUI()
	{
        // Update is forced only when the root was at alpha 0, so a page that is already visible is
        // not refreshed twice.
        bool output = false;
        if (HideableObjectRoot.alpha == 0)
        {
            output = true;
        }

        HideableObjectRoot.alpha = 1;

        if (output)
        {
            Update();
        }
	}

    // - UI Performance Migration -
    void SetVisibleCombatUI(bool visible)
    {
        if (ComabtUIRoot == null)
        {
            return;
        }

        float alpha = visible == false ? 0 : 1;
        for (int i = 0; i < ComabtUIRoot.Length; i++)
        {
            ComabtUIRoot[i].alpha = alpha;
        }
    }

    public void HideCombatUI()
    {
        SetVisibleCombatUI(false);
    }

    public void ShowCombatUI()
    {
        SetVisibleCombatUI(true);
    }

	#region -- UIBattleFieldResurrectionInfo --
	public void HideResurrectionTimer()
	{
		ResurrectionTimer.gameObject.SetActive(false);
	}

	public void ShowResurrectionTimer()
	{
		ResurrectionTimer.gameObject.SetActive(true);
	}
	#endregion

	/// <summary>
	/// The coroutine is started on the name plate root rather than on this page, so DefeatGame's
	/// StopAllCoroutines does not cancel it.
	/// </summary>
	public void ShowBossNameEffect(float fadeInTime = 0.5f, float fadeOutTime = 0.5f, float duration = 1f, bool timePause = false)
	{
		BossNamePlateRoot.SafeSetActive(true);
		BossNamePlateRoot.StartCoroutine(Co_StartBossNamePlateEffect(fadeInTime, fadeOutTime, duration, timePause));
	}

    /// <summary>
    /// Updates the play timer each frame until the battle zone play time reaches the limit. After
    /// one more frame, it requests defeat unless the stage is sync content.
    /// </summary>
    private IEnumerator Co_TimeoutDefeat(M2Int timeoutSeconds)
    {
        PlayTimer.gameObject.SetActive(true);
        PlayTimer.Reset();
        while (GBattleZoneHelper.GetBattleZoneStagePlayTimeSeconds() < (int)timeoutSeconds)
        {
            PlayTimer.UpdateTime(GBattleZoneHelper.GetBattleZoneStagePlayTimeSeconds(), timeoutSeconds);
            yield return null;
        }
        PlayTimer.End();

        yield return null;            

        if (GBattleZoneHelper.IsSyncContents())
        {
            yield break;
        }

        DefeatGame();
    }

    /// <summary>
    /// Stops every coroutine on this page, including timeouts and button cooldowns, before sending
    /// the defeat.
    /// </summary>
    private void DefeatGame()
    {
        StopAllCoroutines();

        GBattleZoneHelper.SendDefeatStage();
    }

    /// <summary>
    /// Icons from index 1 onward are scanned. The one matching the new class swaps data with the
    /// main icon, which receives the old class with the previous character's level. Every non-main
    /// icon then starts its cooldown. For example, main A and icon 2 B, switching to B, leave icon
    /// 2 showing A and the main icon showing B.
    /// </summary>
    private void OnChangePcClass(M2CombatCharacterBase prev, M2CombatCharacterBase next)
    {
        int nextId = next.ObjectKey.TableId;

		for (int i = 1; i < PlayerClassIcons.Length; i++)
		{
            UIChangeClassButton icon = PlayerClassIcons[i];
            if (nextId == (int)icon.ClassId)
            {
                int nextGrade = (int)icon.Grade;
                int nextRebirhhCount = (int)icon.RebirthCount;

                UIChangeClassButton mainIcon = PlayerClassIcons[0];
                icon.SwapButton((int)mainIcon.ClassId, (int)mainIcon.Grade, prev.Level, (int)mainIcon.RebirthCount);
                mainIcon.SwapButton(nextId, nextGrade, next.Level, nextRebirhhCount);
            }
			icon.StartCooltime();
		}
        BurstModeButton.CheckBurstSkillInfo();
        // Passing -1 makes OnChangeSkillSlot recompute the chain display from the player's last
        // skill event.
        OnChangeSkillSlot(null, -1);
    }

    /// <summary>
    /// Re-adopts the new enemy form as boss only if SetBossHPData finds the slot empty or its boss
    /// dead.
    /// </summary>
    private void OnChangeEnemyPcClass(M2CombatCharacterBase prev, M2CombatCharacterBase next)
    {
        var nextPcObj = next as M2EnemyPlayer;
        SetBossHPData(nextPcObj, nextPcObj.PcData.Name, (int)nextPcObj.ClassData.Grade, (short)nextPcObj.ClassData.Level);
    }

    /// <summary>
    /// Uses unscaled time so the fades still progress while the time scale is 0. During the
    /// fade-in, alpha goes from 0 to 1, reaching 0.5 halfway. During the fade-out, it goes from 1
    /// to 0. When timePause is set, the game is frozen for the hold duration, and the time-scale
    /// entry is removed afterwards whether or not one was added.
    /// </summary>
    private IEnumerator Co_StartBossNamePlateEffect(float fadeInTime, float fadeOutTime, float duration, bool timePause)
    {
        float time = fadeInTime;
        while (time > 0)
        {
			BossNamePlateRoot.alpha = Mathf.Lerp(1f, 0f, time / fadeInTime);
			yield return null;
            time -= Time.unscaledDeltaTime;
        }

		BossNamePlateRoot.alpha = 1f;

		if (timePause)
			TimeMgr.Instance.AddTimeScale(GetHashCode(), 0.0f);

		time = duration;
        while (time > 0)
        {
            yield return null;
            time -= Time.unscaledDeltaTime;
        }

		TimeMgr.Instance.RemoveTimeScale(GetHashCode());

		time = fadeOutTime;
		while (time > 0)
		{
			BossNamePlateRoot.alpha = Mathf.Lerp(0f, 1f, time / fadeOutTime);
			yield return null;
			time -= Time.unscaledDeltaTime;
		}

		BossNamePlateRoot.SafeSetActive(false);
	}

	#region -- Click Listener --
	private void OnClickPause(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_Option);
    }

	private void OnClickAutoPlay(GameObject obj)
	{        
    }

	/// <summary>
	/// Camera switching is ignored while the global effect animation speed is 0 or less.
	/// </summary>
	private void OnClickCam(GameObject obj)
	{
        if(M2CombatCharacterBase.GlobalFxAnimationSpeed <= 0 )
        {
            return;
        }

        OrbitGameObject.Instance.SetNextGroupCamera();
        ChangeCamNotify();
        ChangeCamLabel();
    }

    /// <summary>
    /// A notification is sent only in a town battle, and its message depends on whether the orbit
    /// camera is in touch mode.
    /// </summary>
    public void ChangeCamNotify()
    {        
        var orbitGameObject = OrbitGameObject.Instance;
        if (WorldMgr.Instance.IsTownBattle)
        {
            if (orbitGameObject.Data.TouchMode == false)
            {
                string message = M2Util.OutputString(M2StrID.TOWNBATTLE_CAM_TYPE_MSG1, StringType.UI);
                NotifyMgr.Instance.AddNotifyData(new SystemMessageData(message, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY));
            }
            else
            {
				string message = M2Util.OutputString(M2StrID.TOWNBATTLE_CAM_TYPE_MSG2, StringType.UI);
				NotifyMgr.Instance.AddNotifyData(new SystemMessageData(message, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY));
			}
        }
    }

    public void ChangeCamLabel()
    {
        var orbitGameObj = OrbitGameObject.Instance;
        CamListenerLabel.text = orbitGameObj.GetCurrentCameraString();
    }
    #endregion
    
    /// <summary>
    /// The timer starts only when the stage row exists with a non-zero ID and a positive
    /// REWARD_TIMER.
    /// </summary>
    private void SetNormalTimeoutDefeat()
    {
        var stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
		if (stageData != null && stageData.ID != 0 && stageData.REWARD_TIMER > 0)
		{
			StartCoroutine(Co_TimeoutDefeat(stageData.REWARD_TIMER));
		}
    }

    /// <summary>
    /// The battle field row is found through the name of the current stage row, and its TIME
    /// becomes the defeat limit.
    /// </summary>
    void SetBattleFieldTimeoutDefeat()
    {
        var stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
        var battleFieldStageData = M2TableDB.Battle_Field_Stage.GetDataBySTAGE_NAME(stageData.NAME);
        StartCoroutine(Co_TimeoutDefeat(battleFieldStageData.TIME));
    }

    private void OnClickAssemble(GameObject obj)
    {
        bool isSet = true;
        bool isNowOn = LevelController.Instance.EnableAssembleCommand;

        // XOR with true flips the command, so on becomes off and off becomes on.
        LevelController.Instance.SetEnableAssembleCommand(isNowOn ^ isSet);

        // - 하이브리드 전투 구축 -
        // 유저는 복합체라는 생각 자체가 없으며, 단순 명령형이라 각 타입의 상황별 호출의 개념이 불필요함.
        // 그 하나의 명령으로 각 유닛은 각각의 상황에 맡게 알아서 상태 전이
    }

    private void OnClickRetreat(GameObject obj)
    {
    }

    /// <summary>
    /// Returning to the last town happens only while the world controller is in stage mode.
    /// </summary>
    private void OnClickErrorDialog(GameObject obj)
    {
        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
            WorldMgr.Instance.LoadTownByTownType(Player.Instance.LastTownType, new PageTown.PageTownPlayerData(null), null);
    }

    /// <summary>
    /// The total always accumulates, even when the page is inactive. The goods bar updates only
    /// while the page is active, and the count sound plays only while the HUD is visible.
    /// </summary>
    public void AddFood(int increase)
	{
		mCurFood += increase;

        if (gameObject.activeSelf)
        {
            Goods.UpdatePoint(ItemCategory.FOOD, mCurFood, Color.white, false);
            if (IsShowUI())
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);
            }
        }
    }

    public void AddResources(int increase)
	{
		mCurResources += increase;

        if (gameObject.activeSelf)
        {
            Goods.UpdatePoint(ItemCategory.RESOURCES, mCurResources, Color.white, false);
            if (IsShowUI())
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);
            }
        }
    }

    /// <summary>
    /// Rubit and magic stone totals are both shown in the CASH slot of the goods bar.
    /// </summary>
    public void AddRubit(int increase)
    {
        mCurRubit += increase;
        if (gameObject.activeSelf)
        {
            Goods.UpdatePoint(ItemCategory.CASH, mCurRubit, Color.white, false);
            if (IsShowUI())
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);
            }
        }
    }

    public void AddMagicStone(int increase)
    {
        mCurMagicStone += increase;
        if (gameObject.activeSelf)
        {
            Goods.UpdatePoint(ItemCategory.CASH, mCurMagicStone, Color.white, false);
            if (IsShowUI())
            {
                SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);
            }
        }
    }

    public void AddTownBattleReward(int increase)
    {
        mCurBuildingDestroyRewardCount += increase;
    }

    /// <summary>
    /// Reads the player's own skill system, whichever character raised the event. A non-negative
    /// index only refreshes the chain info from the last activated slot. A negative index shows
    /// back attack, block or parry as an event chain. Otherwise it adds to the chain when the chain
    /// index is above 0, or resets it.
    /// </summary>
    private void OnChangeSkillSlot(SkillSlotGroup group, int index)
    {
        CharacterSkillSystem skillr = M2.Player.Instance.SkillSystem;
        if (index >= 0)
        {
            ChainSkillInfo.UpdateChainSKillInfo(skillr.LastActivateSkillSlotInfo);
            return;
        }

        SkillSlotInfo skillSlotInfo = skillr.LastActivateSkillSlotInfo;
		switch (skillr.SkillEventType)
		{
			case AttackResult.BACKATTACK:
			case AttackResult.BLOCKED:
			case AttackResult.PARRING:
				ChainSkillInfo.SetEventChain(skillr.SkillEventType);
				break;
			default:
				if (skillr.SkillChainIndex > 0)
				{
					ChainSkillInfo.AddChain(skillSlotInfo, skillr.SkillChainable);
				}
				else
				{
					ChainSkillInfo.ResetChain();
                }
				break;
		}
	}

	#region -- WorldBoss Emtoicon --
	private void OnClickEmoticon(GameObject obj)
    {
		M2.UI.PushAdditivePage(UIPageKind.Page_Emoticon);
	}

	private void OnClickTeamRadio(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_TeamRadio);
	}
	#endregion

	/// <summary>
	/// Returns true for SUCCESS. Any other code queues a one-button error dialog whose button calls
	/// OnClickErrorDialog, and then returns false.
	/// </summary>
	private bool IsSuccessPacketShowErrorDialog(ContentsErrorCode errorCode)
	{
		if (errorCode == ContentsErrorCode.SUCCESS)
		{
			return true;
		}
		else
		{
			SystemDialogData dialogData = new SystemDialogData(
				M2Util.OuputShareErrorString(errorCode),
				DialogButtonType.ONE_BUTTON,
				DialogType.ERROR,
				PriorityType.RESULT_ERRORMESSAGE_PRIORITY,
				OnClickErrorDialog);
			NotifyMgr.Instance.AddNotifyData(dialogData);

			return false;
		}
	}

	#region -- Cutscene --

	// [최적화] 배틀 존 시작 시의 전처리 로직
	public void ShowRealtimePreInfo()
    {
        HideUI();
        PreInfo.ShowMatchInfo();
    }
    
    /// <summary>
    /// In the tutorial, this only raises the 3D panel flag and returns false. Otherwise it hides
    /// the HUD, shows the clear info and returns true.
    /// </summary>
    public bool ShowClearInfo()
	{
		if (LevelController.Instance.IsTutorialMode)
		{
			UI3DPanelViewEnable = true;

			return false;
		}
		else
		{
			HideUI();
			PreInfo.ShowClearInfo();

			return true;
		}       
	}

	/// <summary>
	/// Waits frame by frame until battle time has started and the HUD is visible, then plays the
	/// start effect. It ends immediately in the tutorial.
	/// </summary>
	public IEnumerator Co_StartFx()
	{
		if (LevelController.Instance.IsTutorialMode)
		{
            yield break;
		}
		else
		{
			while (true)
			{
				if (LevelController.Instance.ElapasedTime > 0 && IsShowUI())
				{                   
					break;
				}
				yield return null;
			}

			PreInfo.ShowStartFx();
		}
	}
	#endregion

	#region -- World Boss Emtion Panel Control --
	/// <summary>
	/// The emoticon and team radio buttons are disabled, then re-enabled after their configured
	/// cooldown.
	/// </summary>
	public void SetEmoticonTimer()
	{
		GUIHelper.UpdateButtonEnable(EmoticonListener, false);
        StartCoroutine(Co_StartTimer(EmoticonListener, M2SharedConfig.Instance.EMOTICON_COOL_TIME));
    }

    public void SetTeamRadioTimer()
	{
		GUIHelper.UpdateButtonEnable(TeamRadioListener, false);
		StartCoroutine(Co_StartTimer(TeamRadioListener, M2SharedConfig.Instance.TEAM_RADIO_COOL_TIME));
	}

	/// <summary>
	/// WaitForSeconds follows scaled time, so a time scale of 0 holds the cooldown. DefeatGame's
	/// StopAllCoroutines cancels this coroutine too.
	/// </summary>
	private IEnumerator Co_StartTimer(UIEventListener eventListener, float duration)
    {
        yield return new WaitForSeconds(duration);
        GUIHelper.UpdateButtonEnable(eventListener, true);
	}
	#endregion

	#region -- Packet --
	/// <summary>
	/// On failure it shows the error dialog. Success needs no further action here.
	/// </summary>
	private void FinishStageAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCFinishStageAnsPacket;
		IsSuccessPacketShowErrorDialog(packet.ErrorCode);
	}	

	/// <summary>
	/// After a successful answer, the screen sleep setting is restored and the result flow is
	/// queued as a cut scene at RESULT_INIT priority.
	/// </summary>
	private void AbyssalFinishStageAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCAbyssalFinishStageAnsPacket;		
		if(!IsSuccessPacketShowErrorDialog(packet.ErrorCode))
		{
			return;
		}

		if (OptionData.Instance.AlwaysScreen == false)
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		var cutSceneBase = new CutSceneBaseData(Co_AbyssalFinishStageAnsPacketHandler(packet), PriorityType.RESULT_INIT);
		cutSceneBase.Show();
	}

	private IEnumerator Co_AbyssalFinishStageAnsPacketHandler(GCAbyssalFinishStageAnsPacket packet)
	{
		PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
		UIMgr.Instance.SetVisible2DPanel(true);

		StageType prevStageType = GStageHelper.GetCurrentStageType();
		// Stores the summoned NPCs that died so the abyssal tower data can track them.
		Player.Instance.AbyssalTowerData.UpdateDeadNpcId(LevelController.Instance.SummonManager.GetDeadNpcList(M2.Player.Instance.ObjectKey));

        // Victory and cancel open the result page, and defeat exits the battle zone. Any other
        // reason does neither.
        if (packet.FinishReason == StageFinishReason.VICTORY || packet.FinishReason == StageFinishReason.CANCEL)
        {
			GBattleZoneHelper.SetResultData(packet);
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Result);
        }
        else if (packet.FinishReason == StageFinishReason.DEFEAT)
        {
			GBattleZoneHelper.ExitBattleZoneResult(prevStageType);
        }

        yield break;
    }

	/// <summary>
	/// Follows the abyssal answer pattern of error check, sleep restore and cut scene, and ends on
	/// the real-time result page.
	/// </summary>
	private void EndAsyncPvpAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCEndAsyncPvpAnsPacket;		
		if(!IsSuccessPacketShowErrorDialog(packet.ErrorCode))
		{
			return;
		}

		if (OptionData.Instance.AlwaysScreen == false)
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		var cutScene = new CutSceneBaseData(Co_EndAsyncPvpAnsPacketHandler(packet), PriorityType.RESULT_INIT);
		cutScene.Show();
	}

	private IEnumerator Co_EndAsyncPvpAnsPacketHandler(GCEndAsyncPvpAnsPacket packet)
	{
		PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
		UIMgr.Instance.SetVisible2DPanel(true);

		GBattleZoneHelper.SetResultData(packet);
		M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);

        yield break;
    }

	/// <summary>
	/// Handled the same way as the async PvP answer, ending on the real-time result page.
	/// </summary>
	private void EndRankRobAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCEndRankRobAnsPacket;
		if (!IsSuccessPacketShowErrorDialog(packet.ErrorCode))
		{
			return;
		}

		if (OptionData.Instance.AlwaysScreen == false)
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		var cutScene = new CutSceneBaseData(Co_EndRankRobAnsPacketHandler(packet), PriorityType.RESULT_INIT);
		cutScene.Show();
	}

	private IEnumerator Co_EndRankRobAnsPacketHandler(GCEndRankRobAnsPacket packet)
	{
		PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
		UIMgr.Instance.SetVisible2DPanel(true);

		GBattleZoneHelper.SetResultData(packet);
		M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_RealTime_Result);

        yield break;
    }

	/// <summary>
	/// Unlike the answer handlers, this notify carries no error code check before the result cut
	/// scene is queued.
	/// </summary>
	private void FinishStageNotifyPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCFinishStageNotifyPacket;

		if (OptionData.Instance.AlwaysScreen == false)
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		var cutScene = new CutSceneBaseData(Co_FinishStageNotifyPacketHandler(packet), PriorityType.RESULT_INIT);
		cutScene.Show();
	}

	/// <summary>
	/// Chooses the result path by the current stage type: scenario exploration, world boss, or any
	/// other stage.
	/// </summary>
	private IEnumerator Co_FinishStageNotifyPacketHandler(GCFinishStageNotifyPacket packet)
	{
        PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
		UIMgr.Instance.SetVisible2DPanel(true);

		if (Player.Instance.CurrentStageType == StageType.STAGE_TYPE_SCENARIO_EXPLORATION)
		{
			SetBattleZoneScenarioResult(packet);
		}
		else if (Player.Instance.CurrentStageType == StageType.WORLDBOSS)
        {
            SetBattleZoneWorldBossResult(packet);
        }
        else
        {
			SetBattleZoneStageResult(packet);
		}

        yield break;
    }

    /// <summary>
    /// Checks the error code, restores the sleep setting, then queues the world boss result cut
    /// scene.
    /// </summary>
    private void FinishWorldBossAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as GCFinishWorldBossAnsPacket;

        if (!IsSuccessPacketShowErrorDialog(packet.ErrorCode))
        {
            return;
        }

        if (OptionData.Instance.AlwaysScreen == false)
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        var cutScene = new CutSceneBaseData(Co_FinishWorldBossAnsPacketHandler(packet), PriorityType.RESULT_INIT);
        cutScene.Show();
    }

    private void WorldBossFinishUserNameAnsPacketHandler(PacketBase recvedPacket)
    {
        WorldBossEnd();
    }

    /// <summary>
    /// Stops at the first entry whose spawn-slot character is a Player object. That entry resets
    /// the camera target, shows the combat UI, and hides the resurrection timer on battle field 1.
    /// Entries with no character, or with other object types, are passed over.
    /// </summary>
    private void BC_ForecdResurrectNotiPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as BCForecdResurrectNotiPacket;
        var list = packet.ForcedResurrectInfoList;
        if (list == null || list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            ForcedResurrectInfo info = list[i];
            M2CombatCharacterBase obj = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(info.TargetKey);
            if (obj == null)
            {
                continue;
            }

            if (obj.Type == M2ObjectType.Player)
            {
                // 본진 이동
                OrbitGameObject.Instance.ResetTarget();

                ShowCombatUI();
				if(GBattleZoneHelper.StageType == StageType.BATTLE_FIELD_1)
					HideResurrectionTimer();

                return;
            }
        }
    }

	private void BC_TeamScoreInfoNotiPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as BCTeamScoreInfoNotiPacket;

		// The packet reports scores by team A and team B. They are mapped to the local player's
		// team and the enemy team before updating the board.
		if (GPvpBattleHelper.GetMyTeamType() == BattleTeamType.TEAM_A)
		{
			BattleFieldPointBoard.UpdateMyTeamPoint(packet.TeamAScore, true);
			BattleFieldPointBoard.UpdateEnemyTeamPoint(packet.TeamBScore, true);
		}
		else
		{
			BattleFieldPointBoard.UpdateMyTeamPoint(packet.TeamBScore, true);
			BattleFieldPointBoard.UpdateEnemyTeamPoint(packet.TeamAScore, true);
		}
		BattleFieldPointBoard.UpdateLabelSize();
	}

	// 레벨업 대응
    public void WorldBossEnd()
    {
        var stageType = Player.Instance.CurrentStageType;

		if (stageType == StageType.WORLDBOSS)
		{
			if (!GBattleZoneHelper.SentResultPacket)
			{
				SystemDialogData dialogData = new SystemDialogData(
						M2Util.OuputShareErrorString(ContentsErrorCode.WORLD_BOSS_END_TIME_ALERT),
						DialogButtonType.ONE_BUTTON,
						DialogType.NORMAL,
						PriorityType.DIALOG_PRIORITY,
						go =>
						{
							GBattleZoneHelper.ExitBattleZoneResult(stageType);
						});
				NotifyMgr.Instance.AddNotifyData(dialogData);
			}
		}
    }

    /// <summary>
    /// A defeat exits the battle zone. Every other reason stores the result and opens the world
    /// boss result page.
    /// </summary>
    private IEnumerator Co_FinishWorldBossAnsPacketHandler(GCFinishWorldBossAnsPacket packet)
    {
        PageSystem.Instance.MiniChat.SetDisableDisappearTimer();
        UIMgr.Instance.SetVisible2DPanel(true);

        if (packet.Reason == StageFinishReason.DEFEAT)
        {
            GBattleZoneHelper.ExitBattleZoneResult(Player.Instance.CurrentStageType);
        }
        else
        {
			GBattleZoneHelper.SetResultData(packet);
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_World_Boss_Result);
        }

        yield break;
	}
    #endregion

    #region -- SetResultData --
    /// <summary>
    /// A victory stores the result. The end story dialog plays first when IgnoreCleared is set, or
    /// on a first clear with no goal object left. A missing stage row is logged and the method goes
    /// straight to the result page. Cancel also opens the result page, and any other reason exits
    /// the zone.
    /// </summary>
    private void SetBattleZoneStageResult(GCFinishStageNotifyPacket packet)
	{
		if (packet.FinishReason == StageFinishReason.VICTORY)
		{
			GBattleZoneHelper.SetResultData(packet);

            if (PageStoryDialog.IgnoreCleared || (mIsFirstClear && LevelController.Instance.HasGoalObject() == false))
            {
                var stageData = M2TableDB.Stage.GetDataByID(packet.StageId);
                if (stageData.ID <= 0)
                {
                    Debug.LogErrorFormat("StageTableData Is Null - {0}", packet.StageId);
                    M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Result);
                }
                else
                {
                    // The HUD is hidden during the dialog and shown again in its completion
                    // callback, just before the result page is pushed.
                    HideUI();

                    GBattleZoneHelper.ShowStoryDialog
                    (
                        stageData,
                        stageData.STAGEDIALOG_END,
                        () =>
                        {
                            ShowUI();
							M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Result);
						},
                        null
                    );
                }
            }
            else
            {
				M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Result);
			}
		}
		else if (packet.FinishReason == StageFinishReason.CANCEL)
		{
			GBattleZoneHelper.SetResultData(packet);
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Result);
		}
		else
		{
			GBattleZoneHelper.ExitBattleZoneResult(Player.Instance.CurrentStageType);
		}
	}

	private void SetBattleZoneScenarioResult(GCFinishStageNotifyPacket packet)
	{
		// Cancel yields false here, so the scenario result page is built as not cleared.
		bool isClear = packet.FinishReason == StageFinishReason.VICTORY;

		// The scenario end dialog plays after a victory only when no goal object is left. A
		// victory with a goal object still present opens the result directly below.
		if (packet.FinishReason == StageFinishReason.VICTORY && LevelController.Instance.HasGoalObject() == false)
		{
			GBattleZoneHelper.SetResultData(packet);

			var stageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
			if (stageData.ID <= 0)
			{
				Debug.LogErrorFormat("StageTableData Is Null - {0}", Player.Instance.CurrentPartyStageId);
				PageBattleZoneScenarioResult.PageData pageData = new PageBattleZoneScenarioResult.PageData(isClear, false, GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId));
				M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Scenario_Result, pageData);
			}
			else
			{
				HideUI();

				GBattleZoneHelper.ShowStoryDialog
				(
					stageData,
					stageData.STAGEDIALOG_END,
					() =>
					{
						ShowUI();
						PageBattleZoneScenarioResult.PageData pageData = new PageBattleZoneScenarioResult.PageData(isClear, false, GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId));
						M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Scenario_Result, pageData);
					},
					null
				);
			}
		}
		else if (packet.FinishReason == StageFinishReason.CANCEL || packet.FinishReason == StageFinishReason.VICTORY)
		{
			GBattleZoneHelper.SetResultData(packet);

			PageBattleZoneScenarioResult.PageData pageData = new PageBattleZoneScenarioResult.PageData(isClear, false, GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId));
			M2.UI.ClearAndPushPage(UIPageKind.Page_BattleZone_Scenario_Result, pageData);
		}
		else
		{
			GBattleZoneHelper.ExitBattleZoneResult(Player.Instance.CurrentStageType);
		}
	}

    /// <summary>
    /// Only stores the result data. No page is pushed on this path.
    /// </summary>
    private void SetBattleZoneWorldBossResult(GCFinishStageNotifyPacket packet)
    {
        GBattleZoneHelper.SetResultData(packet);
    }
    #endregion
}

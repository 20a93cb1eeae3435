/*
 * Shows a town-battle preview page that sets the player's saved party beside the chosen opponent
 * before a fight. It lists average combat power, building stat bonuses, an enemy defense buff,
 * victory and plunder rewards, and the rematch and start buttons with their costs. SetPageData
 * stores the battle type and revenge type, and OnPostEnable then runs Initalize, which fills each
 * section from shared state held by GTownBattleHelper, GBattleZoneHelper and Player. Awake
 * registers handlers for the normal and practice start answers and wires the buttons and ESC. The
 * start button sends one of three request packets by battle type, and a successful answer resets
 * party data and loads the battle scene. Character slots are taken from the UI pool on first
 * access and returned in OnPostDisable.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using SimplePcData = M2Client.SimplePcData;
using PcClassData = M2Client.PcClassData;

public class PageTownBattlePreview : PageView, IUseUIPool
{
    /// <summary>
    /// Pooled slot objects stay null until SetPool runs, and are cleared again by FreePool; read
    /// them through PlayerSlot and EnemySlot so they are fetched on demand.
    /// </summary>
    private UISlot mPlayerSlot;
    private UISlot mEnemySlot;

    public Transform PlayerSlotPos;

    public UILabel PlayerName;
    public UILabel PlayerGuildName;
    public UILabel PlayerAverageCombatPower;
    public UILabel[] PlayerBuildingEffectList;
    public UIGrid PlayerBuildingEffectGrid;
    public UISprite PlayerBuildingEffectBackground;

    public Transform EnemySlotPos;

    public UILabel EnemyName;
    public UILabel EnemyGuildName;
    public UILabel EnemyAverageCombatPower;
    public UILabel[] EnemyBuildingEffectList;
    public UIGrid EnemyBuildingEffectGrid;
    public UISprite EnemyBuildingEffectBackground;
    public GameObject EnemyBuffRoot;
    public UILabel EnemyBuffValue;
    public UIWidget EnemyCombatPowerRoot;

    public UIWidget VictoryRewardRoot;
    public UIWidget PlunderRewardRoot;
    public UIPoint Reward_1;
    public UIPoint Reward_2;
    public UIPoint Steal_1;
    public UIPoint Steal_2;
    /// <summary>
    /// Filled in Awake with exactly Steal_1 and Steal_2, so at most two plunder entries can ever be
    /// shown.
    /// </summary>
    private List<UIPoint> StealPointList = new List<UIPoint>();

    public UIEventListener ResearchListener;
    public UIPoint ResearchCost;
    public UIEventListener BattleStartListener;
    public UIPoint BattleStartCost;

    #region IUseUIPool members

    /// <summary>
    /// Fetches both pooled slots on the first read after enabling or after FreePool, so callers
    /// never see a null slot as long as the pool supplies one.
    /// </summary>
    public UISlot PlayerSlot
    {
        get
        {
            if (mPlayerSlot == null)
                SetPool();

            return mPlayerSlot;
        }
    }

    public UISlot EnemySlot
    {
        get
        {
            if (mEnemySlot == null)
                SetPool();

            return mEnemySlot;
        }
    }


    /// <summary>
    /// Each slot is requested only while it is still null, so repeated calls from either property
    /// do not take a second slot from the pool.
    /// </summary>
    public void SetPool()
    {
        if (mPlayerSlot == null) UIMgr.Instance.SetPool(ref this.mPlayerSlot, this, PlayerSlotPos);
        if (mEnemySlot == null) UIMgr.Instance.SetPool(ref this.mEnemySlot, this, EnemySlotPos);
    }

    /// <summary>
    /// Called from OnPostDisable; the next read through PlayerSlot or EnemySlot fetches fresh
    /// slots.
    /// </summary>
    public void FreePool()
    {
        UIMgr.FreePool(ref this.mPlayerSlot);
        UIMgr.FreePool(ref this.mEnemySlot);
    }

    #endregion

    /// <summary>
    /// Carries the battle type and revenge type into SetPageData when the page is opened.
    /// </summary>
    public class PageData : PageBaseData
    {
        public TownBattleType TownBattleType;
        public TownBattleRevengeType RevengeType;

        public PageData(TownBattleType type, TownBattleRevengeType revengeType)
            : base(UIPageKind.Page_TownBattle_Preview)
        {
            this.TownBattleType = type;
            this.RevengeType = revengeType;
        }
    }

    #region Attributes

    /// <summary>
    /// These defaults are also restored when the page is opened with null page data.
    /// </summary>
    private TownBattleType mTownBattleType = TownBattleType.NORMAL;
    private TownBattleRevengeType mRevengeType = TownBattleRevengeType.NONE;

    #endregion

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_TownBattle_Preview;
    }

    /// <summary>
    /// A null argument resets the mode to a normal, non-revenge battle, so the button and reward
    /// sections fall back to their NORMAL layout.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        if (pageData == null)
        {
            mTownBattleType = TownBattleType.NORMAL;
            mRevengeType = TownBattleRevengeType.NONE;
            return;
        }

        PageData data = pageData as PageData;

        mTownBattleType = data.TownBattleType;
        mRevengeType = data.RevengeType;
    }

    public override void OnPostEnable()
    {
        Initalize();
    }

    public override void OnPostDisable()
    {
        FreePool();
    }

    /// <summary>
    /// Fog is switched off only once no additive pages remain open.
    /// </summary>
    public override void OnChangePage(UIPageKind pageKind)
    {
        if (M2.UI.GetAdditivePageCount() == 0)
        {
            RenderSettings.fog = false;
        }
    }

    /// <summary>
    /// Packet handlers, click listeners, focus targets and the ESC handler are registered once
    /// here, not on each enable.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_StartTownBattleAnsPacketId, StartTownBattleAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_StartTownBattlePracticeAnsPacketId, StartTownBattlePracticeAnsPacketHandler);

        ResearchListener.onClick = OnClickRematch;
        BattleStartListener.onClick = OnClickStartTownBattle;

        UIFocusInfo.SetFocusInfo(ResearchListener, UIFocusKind.TOWNBATTLE_PREVIEW_REMATCH_BUTTON);
        UIFocusInfo.SetFocusInfo(BattleStartListener, UIFocusKind.TOWNBATTLE_PREVIEW_START_BUTTON);
        UIFocusInfo.SetFocusInfo(EnemyCombatPowerRoot.gameObject, UIFocusKind.TOWNBATTLE_PREVIEW_ENEMY_COMBAT_POWER);
        UIFocusInfo.SetFocusInfo(VictoryRewardRoot.gameObject, UIFocusKind.TOWNBATTLE_PREVIEW_VICTORY_REWARD);
        UIFocusInfo.SetFocusInfo(PlunderRewardRoot.gameObject, UIFocusKind.TOWNBATTLE_PREVIEW_PLUNDER_REWARD);

        ESCHandler.SetESCHandler(gameObject, HandleEsc);
        UIAutoTestButton.SetAutoTestButton(BattleStartListener, AutoTestSystem.ButtonKind.TOWNBATTLE_PREVIEW_START);

        // Clearing first keeps the list at exactly two entries if Awake runs again.
        StealPointList.Clear();
        StealPointList.Add(Steal_1);
        StealPointList.Add(Steal_2);
    }


    /// <summary>
    /// Runs on every enable. SetEnemyInfo must fill the enemy building effects before SetEnemyBuff,
    /// because the buff position depends on the background height set there. The tutorial check
    /// runs only after the whole page is filled.
    /// </summary>
    public void Initalize()
    {
        SetPlayerInfo();
        SetEnemyInfo();
        SetRewardInfo();
        SetStealInfo();
        SetButtonInfo();

        if (mTownBattleType == TownBattleType.TUTORIAL)
        {
            GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
        }

    }

    /// <summary>
    /// Turns each (stat, formula) key and value into one line: "Stat +5" for RATE_AFFECTED and
    /// "Stat +5%" otherwise. An empty list becomes one placeholder line. The background height is
    /// cellHeight times the line count, clamped between 2 and the length of
    /// PlayerBuildingEffectList, plus 46. For example, with cellHeight 30, three entries and five
    /// labels, the height is 90 + 46 = 136. With no entries there is one placeholder line, which is
    /// clamped to 2, giving 60 + 46 = 106.
    /// </summary>
    private void SetBuildingSkillInfo(UILabel[] labels, UIGrid skillLabelGrid, UIWidget backgroundWidget,
                                      PairKeyDictionary<StatType, EffectFormulaType, float> buildingSkillList)
    {
        var sb = new StringBuilder();
        var infoList = new List<string>();

        foreach (var iter in buildingSkillList)
        {
            // One builder is reused for every entry, so it must be emptied before each line.
            sb.Clear();

            var info = iter;

            sb.Append(GStatHelper.GetStatTypeString(info.Key.Key));
            if (info.Key.Value == EffectFormulaType.RATE_AFFECTED)
                sb.AppendFormat(" +{0}", info.Value);
            else
                sb.AppendFormat(" +{0}%", info.Value);

            infoList.Add(sb.ToString());
        }

        // Guarantees at least one visible line, so an empty list still shows a message rather than
        // blank rows.
        if (infoList.Count <= 0)
            infoList.Add(M2Util.OutputString(M2StrID.TOWNBATTLE_PREVIEW_BUILDING_EFFECT_EMPTY, StringType.UI, true));

        for (var i = 0; i < labels.Length; i++)
        {
            if (i < infoList.Count)
            {
                labels[i].gameObject.SafeSetActive(true);
                labels[i].text = infoList[i];
            }
            else if (i < 2) // 빈 칸이 두개까지는 허용
            {
                labels[i].gameObject.SafeSetActive(true);
                labels[i].text = string.Empty;
            }
            else
            {
                labels[i].gameObject.SafeSetActive(false);
            }
        }

        // Lays out only the labels left active above, so hidden rows leave no gaps.
        skillLabelGrid.RepositionImmediately();
        
        float height = skillLabelGrid.cellHeight * Mathf.Clamp(
            infoList.Count, 2, PlayerBuildingEffectList.Length);

        backgroundWidget.height = (int)height + 46;
    }

    private void SetEnemyBuff()
    {
        // Moves the buff box down by as much as the enemy background grew beyond 120. A height of
        // 136 gives y = -96 - 16 = -112. This relies on SetBuildingSkillInfo having already set
        // that height.
        EnemyBuffRoot.gameObject.transform.localPosition = new Vector3(205, -96 - (EnemyBuildingEffectBackground.height - 120), 0);
        if (GBattleZoneHelper.TownBattleBuildingsBuffList != null && GBattleZoneHelper.TownBattleBuildingsBuffList.Count > 0)
        {
            EnemyBuffRoot.SafeSetActive(true);

            // Every entry in the buildings buff list counts once. The total is the configured
            // skill's first effect amount at level 1 times that count; an amount of 5 with three
            // entries gives 15, which is then formatted by the effect's formula type.
            int resultBuffCount = GBattleZoneHelper.TownBattleBuildingsBuffList.Count;
            Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_DEFENSE_DECK_BUFF);
            M2Client.SkillPowerUpData powerUpData = new M2Client.SkillPowerUpData(
                skillData.SKILL_LEVEL_UP_TYPE, 1);

            int buffValue = skillData.GetEffectAmount(0, powerUpData) * resultBuffCount;

            EnemyBuffValue.text = M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_PREVIEW_ENEMY_BUFF_VALUE,
                GSkillHelper.GetSkillValueConvert(buffValue,
                skillData.GetEffectFormulaType(0)));
        }
        else
        {
            EnemyBuffRoot.SafeSetActive(false);
        }

    }

    /// <summary>
    /// If no party was saved, this loads the main world map and returns, leaving the player section
    /// unfilled. The average counts only the first PC class plus every NPC. For example, a PC at
    /// 1200 and NPCs at 900 and 600 give 2700 / 3 = 900, using integer division.
    /// </summary>
    private void SetPlayerInfo()
    {
        // 상단에 캐릭터 정보 세팅 ( 넘버하나 뽑아서 )
        PartySettingInfoData info = GTownBattleHelper.TempSavePartyInfoData;
        if (info == null)
        {
            // 방어 코드
            PageWorldMap.PageWorldMapPlayerData pageWorldMapData = new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.Main);
            WorldMgr.Instance.LoadWorldMap(pageWorldMapData);
            return;
        }

        // Only the first PC class is shown in the slot, even if the list holds more.
        if (info.PcClassIdList.Count > 0)
        {
            PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId(info.PcClassIdList[0]);

            PlayerSlot.SetClassByClassData(pcClassData);
        }

        PlayerName.text = Player.Instance.Name;
        if (!Player.Instance.GuildName.IsNullOrEmtpyOrZero())
        {
            PlayerGuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, Player.Instance.GuildName);
        }
        else
        {
            PlayerGuildName.text = string.Empty;
        }

        int playerMyTownBattleCombatPoint = 0;
        int playerPartyCount = 0;
        if (info.PcClassIdList.Count > 0)
        {
            PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId(info.PcClassIdList[0]);

            playerMyTownBattleCombatPoint += pcClassData.GetCombatPower(StageType.TOWN_BATTLE);
            playerPartyCount++;
        }

        if (info.NpcDbIdList.Count > 0)
        {
            for (var i = 0; i < info.NpcDbIdList.Count; ++i)
            {
                NpcClassBaseData npcClassData = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, info.NpcDbIdList[i]);
                playerMyTownBattleCombatPoint += npcClassData.GetCombatPower(StageType.TOWN_BATTLE);
            }

            playerPartyCount += info.NpcDbIdList.Count;
        }

        // Skips the division for an empty party, so the label shows 0 instead of dividing by zero.
        if (playerPartyCount > 0)
        {
            playerMyTownBattleCombatPoint /= playerPartyCount;
        }

        PlayerAverageCombatPower.text = GUIHelper.GetLabelByNumberFormat(playerMyTownBattleCombatPoint);

        // 건물효과 정보들 세팅
        PairKeyDictionary<StatType, EffectFormulaType, float> myBuildingSkillList = GTownBattleHelper.GetMyTownBattleBuildingSkillList();
        SetBuildingSkillInfo(PlayerBuildingEffectList, PlayerBuildingEffectGrid, PlayerBuildingEffectBackground, myBuildingSkillList);
    }

    private void SetEnemyInfo()
    {
        // All enemy data comes from the target stored in GBattleZoneHelper; the grade is narrowed
        // to a byte for the slot call.
        SimplePcData enemyTownBattleTarget = GBattleZoneHelper.TownBattleTarget;

        // 상대방 캐릭터 정보 표시
        EnemySlot.SetClassByPcClassId(enemyTownBattleTarget.RepresentClassId, (byte)enemyTownBattleTarget.RepresentClassGrade,
                    enemyTownBattleTarget.RepresentClassLevel, enemyTownBattleTarget.RepresentClassRebirth, enemyTownBattleTarget.RepresentClassAttribute);
        EnemyName.text = enemyTownBattleTarget.Name;

        if (!enemyTownBattleTarget.GuildName.IsNullOrEmtpyOrZero())
        {
            EnemyGuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, enemyTownBattleTarget.GuildName);
        }
        else
        {
            EnemyGuildName.text = string.Empty;
        }

        int enemyTownBattleCombatPoint = GTownBattleHelper.GetTownBattleEnemyAverageCombatPower();
        EnemyAverageCombatPower.text = GUIHelper.GetLabelByNumberFormat(enemyTownBattleCombatPoint);

        // 상대 건물효과 정보 선계
        PairKeyDictionary<StatType, EffectFormulaType, float> enemyBuildingSkillList = GTownBattleHelper.GetEnemyTownBattleBuildingSkillList();
        SetBuildingSkillInfo(EnemyBuildingEffectList, EnemyBuildingEffectGrid, EnemyBuildingEffectBackground, enemyBuildingSkillList);

        SetEnemyBuff();
    }

    private void SetRewardInfo()
    {
        // Hidden for PRACTICE. The building count starts from the helper's maximum, is adjusted by
        // any running operation event, and then gets the VIP add value. For example, a maximum of
        // 10 raised to 12 by an event, plus 2 from VIP, shows 14. The value is highlighted when
        // the event changed it or when the player holds that VIP power.
        if (mTownBattleType != TownBattleType.PRACTICE)
        {
            VictoryRewardRoot.gameObject.SafeSetActive(true);

            // 보상 세팅하기
            // 부순건물 개수와 이벤트를 통해 달성 점수를 계산한다.
            int maxBuildingRewardCount = GTownBattleHelper.GetBuildingDestroyMaxRewardCount();

            int resultBuildingCount = Player.Instance.GetOperationEventCalculatedValue(
                OperationEventType.TOWNBATTLE_DESTROYED_BUILDINGS_POINT,
                maxBuildingRewardCount, new IncreaseOperationEventParam(ItemCategory.TOWNBATTLE_BUILDING_POINT));

            int nextStarBuildingCount = resultBuildingCount + VipSystem.Instance.GetAddValue(VIPPowerType.TOWNBATTLE_DESTROYED_BUILDINGS_POINT, maxBuildingRewardCount);
            bool isVIPBonus = !(maxBuildingRewardCount == resultBuildingCount);
            bool hasVipPower = VipSystem.Instance.HasVipPower(VIPPowerType.TOWNBATTLE_DESTROYED_BUILDINGS_POINT);
            Reward_1.SetValue(ItemCategory.TOWNBATTLE_BUILDING_POINT, nextStarBuildingCount, 
                false, (isVIPBonus || hasVipPower));

            // The tier-3 point bonus is adjusted by the faction's operation event, and the label
            // color is marked only when the adjusted value differs from the base.
            int BonusPoint = GTownBattleHelper.GetTownBattlePointByLowerTier(3);
            int resultPoint = Player.Instance.GetOperationEventCalculatedValue(
                OperationEventType.TOWNBATTLE_REWARD_BONUS, BonusPoint,
                new ContentOperationEventParam(new TownBattleContentInfo(Player.Instance.Faction)));

            Reward_2.SetPointValue(TexturePointType.TOWNBATTLE, resultPoint, false);
            Reward_2.SetValueColor(resultPoint, true, !(resultPoint == BonusPoint));
        }
        else
        {
            VictoryRewardRoot.gameObject.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Hidden for PRACTICE. Every point is hidden first, and then one point is shown per plunder
    /// entry. Entries beyond the two available points are skipped, and unused points stay hidden.
    /// </summary>
    private void SetStealInfo()
    {
        if (mTownBattleType != TownBattleType.PRACTICE)
        {
            PlunderRewardRoot.gameObject.SafeSetActive(true);

            // 약탈 항목
            List<PlunderInfo> stealList = GTownBattleHelper.GetTownBattleStealList();

            for (var i = 0; i < StealPointList.Count; ++i )
            {
                StealPointList[i].gameObject.SafeSetActive(false);
            }

            for (var i = 0; i < stealList.Count; ++i)
            {
                if (StealPointList.Count <= i)
                    continue;

                StealPointList[i].gameObject.SafeSetActive(true);
                StealPointList[i].SetValue(stealList[i].ItemCategory, stealList[i].Amount);
            }
        }
        else
        {
            PlunderRewardRoot.gameObject.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Rematch appears only for NORMAL battles. Its displayed cost is the configured search cost
    /// after any event adjustment, and it is flagged when the adjustment changed the value. The
    /// start cost shows 0 for TUTORIAL and PRACTICE and the configured cost otherwise; the cost
    /// icon is always set.
    /// </summary>
    private void SetButtonInfo()
    {
        if (mTownBattleType == TownBattleType.NORMAL)
        {
            ResearchListener.gameObject.SafeSetActive(true);

            int price = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;

            var reduceValue = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.TOWNBATTLE_SEARCH_COST, price);
            var isReduce = !(price == reduceValue);

            ResearchCost.SetValue(ItemCategory.TOWNBATTLE_REMATCH_COST, reduceValue, true, isReduce);

        }
        else
        {
            ResearchListener.gameObject.SafeSetActive(false);
        }

        if (mTownBattleType == TownBattleType.TUTORIAL
            || mTownBattleType == TownBattleType.PRACTICE)
        {
            BattleStartCost.SetValue(ItemCategory.TOWNBATTLE_START_COST, 0);            
        }
        else
        {
            BattleStartCost.SetValue(ItemCategory.TOWNBATTLE_START_COST, (int)M2SharedConfig.Instance.TOWNBATTLE_COST_NUM);
        }

        BattleStartCost.SetIcon(ItemCategory.TOWNBATTLE_START_COST, M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE);

    }

    #region UIEvents

    /// <summary>
    /// Asks for confirmation before leaving, with separate text for practice, and always returns
    /// true after showing the dialog.
    /// </summary>
    private bool HandleEsc()
    {
        M2StrID strId = M2StrID.TOWNBATTLE_PREVIEW_EXIT;
        if (mTownBattleType == TownBattleType.PRACTICE)
        {
            strId = M2StrID.TOWNBATTLE_PRACTICE_PREVIEW_EXIT;
        }

        SystemDialogData.Create(
            strId, DialogButtonType.TWO_BUTTON)
            .SetPositiveListener(OnClickReturnHome)
            .Show();

        return true;
    }

    /// <summary>
    /// Leaves the battle zone using the current battle type.
    /// </summary>
    public void OnClickReturnHome(GameObject obj)
    {
        GBattleZoneHelper.ExitBattleZoneResult(StageType.TOWN_BATTLE, mTownBattleType);
    }

    /// <summary>
    /// Recomputes the price the same way SetButtonInfo does, so the check matches the cost shown.
    /// If the player lacks that amount, no dialog opens.
    /// </summary>
    public void OnClickRematch(GameObject obj)
    {
        int price = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;
        int displayValue = Player.Instance.GetOperationEventCalculatedValue(
            OperationEventType.TOWNBATTLE_SEARCH_COST, price);

        if (Player.Instance.CheckGoods(ItemCategory.TOWNBATTLE_REMATCH_COST, displayValue))
        {
            SystemDialogData.Create(
                M2StrID.TOWNBATTLE_REMATCH_ASK, DialogButtonType.TWO_BUTTON).
                SetPositiveListener(SendRematchPacket).Show();
        }
    }

    /// <summary>
    /// Players who have not cleared the town-battle tutorial request a tutorial target. Everyone
    /// else requests a normal target, with the stored revenge type attached.
    /// </summary>
    private void SendRematchPacket(GameObject obj)
    {
        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial() == false)
        {
            CGSearchTownBattleTutorialReqPacket packet = new CGSearchTownBattleTutorialReqPacket();
            GGameServer.Instance.Send(packet);
        }
        else
        {
            CGSearchTownBattleTargetReqPacket packet = new CGSearchTownBattleTargetReqPacket();
            packet.TownBattleRevengeType = mRevengeType;
            GGameServer.Instance.Send(packet);
        }
    }

    /// <summary>
    /// The cost is charged only once the tutorial is cleared and the battle is not PRACTICE;
    /// otherwise the check is made with 0. A failed check stops here and sends nothing.
    /// </summary>
    public void OnClickStartTownBattle(GameObject obj)
    {
        // 비용체크
        int startCost = 0;
        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial()
            && mTownBattleType != TownBattleType.PRACTICE)
        {
            startCost = (int)M2SharedConfig.Instance.TOWNBATTLE_COST_NUM;
        }

        if (Player.Instance.CheckEventKey(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE, true, startCost) == false)
        {
            return;
        }

        if (mTownBattleType == TownBattleType.TUTORIAL)
        {
            CGStartTownBattleTutorialReqPacket packet = new CGStartTownBattleTutorialReqPacket();
            GGameServer.Instance.Send(packet);
        }
        else if(mTownBattleType == TownBattleType.PRACTICE)
        {
            CGStartTownBattlePracticeReqPacket packet = new CGStartTownBattlePracticeReqPacket();
            packet.TargetId = GBattleZoneHelper.TownBattleTarget.Id;
            GGameServer.Instance.Send(packet);
        }
        else
        {
            // NORMAL battles send copies of the saved party's NPC and PC class lists, so the
            // packet does not share the helper's lists.
            PartySettingInfoData info = GTownBattleHelper.TempSavePartyInfoData;
            CGStartTownBattleReqPacket packet = new CGStartTownBattleReqPacket();
            packet.NpcIdList = new List<long>(info.NpcDbIdList);
            packet.PcClassList = new List<int>(info.PcClassIdList);
            GGameServer.Instance.Send(packet);
        }
    }

    #endregion

    #region Packet Handlers

    /// <summary>
    /// On an error code, this shows the error dialog and keeps the preview open. On success, it
    /// resets the level timer and party data, marks the first town-battle spawn with the revenge
    /// type, sets the stage type and shows units, then builds spawn points from the packet and
    /// loads the battle.
    /// </summary>
    private void StartTownBattleAnsPacketHandler(PacketBase recvedPacket)
    {
        GCStartTownBattleAnsPacket packet = recvedPacket as GCStartTownBattleAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
            return;
        }

        GameManager.Instance.ResetLevelTimer();

        Player.Instance.ResetPartyData();
        Player.Instance.UpdateTownBattlePartyData(SpawnEventType.TOWN_BATTLE_FIRST, mRevengeType);
        Player.Instance.SetCurrentStageType(StageType.TOWN_BATTLE);

        WorldMgr.Instance.ShowUnit(true);

        PartySettingInfoData tempTownBattleInfo = GTownBattleHelper.TempSavePartyInfoData;

        List<SytaVia.SpawnPoint> townBattleSpawnList = GBattleZoneHelper.StartTownBattle(packet);

        GBattleZoneHelper.SetStageType(StageType.TOWN_BATTLE);
        WorldMgr.Instance.LoadTownBattle(townBattleSpawnList);
    }

    /// <summary>
    /// Repeats the normal start flow step by step, but builds the spawn points from the practice
    /// answer packet.
    /// </summary>
    private void StartTownBattlePracticeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCStartTownBattlePracticeAnsPacket packet = recvedPacket as GCStartTownBattlePracticeAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
            return;
        }

        GameManager.Instance.ResetLevelTimer();

        Player.Instance.ResetPartyData();
        Player.Instance.UpdateTownBattlePartyData(SpawnEventType.TOWN_BATTLE_FIRST, mRevengeType);
        Player.Instance.SetCurrentStageType(StageType.TOWN_BATTLE);

        WorldMgr.Instance.ShowUnit(true);

        PartySettingInfoData tempTownBattleInfo = GTownBattleHelper.TempSavePartyInfoData;

        List<SytaVia.SpawnPoint> townBattleSpawnList = GBattleZoneHelper.StartTownBattle(packet);

        GBattleZoneHelper.SetStageType(StageType.TOWN_BATTLE);
        WorldMgr.Instance.LoadTownBattle(townBattleSpawnList);
    }
    
    #endregion
}

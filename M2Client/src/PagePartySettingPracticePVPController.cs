/*
 * Runs a practice PvP match locally from the party-setting page. The page data supplies the
 * opponent's battle objects and player info. Starting merges those with the player's own classes
 * and NPCs, resets and fills the PvP battle room, marks the stage as PRACTICE_PVP and loads the
 * battle world asynchronously. Compared with the PvP base, the start button is replaced by a start
 * label and only the PC class checks run.
 */
using System;
using System.Collections.Generic;
using M2Client;
using SytaVia;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public class PagePartySettingPracticePVPController : PagePartySettingPvpBaseController
{
    /// <summary>
    /// Opponent objects from PracticePvPPageData. BattleStageStart filters them by the stage's bot
    /// limit.
    /// </summary>
    private List<BattleObjectInfo> mBattleObjectInfoList;
    /// <summary>
    /// Opponent player info. BattleStageStart copies it into a new BattlePlayerInfo on the
    /// AI-controlled Old team.
    /// </summary>
    private SytaVia.BattlePlayerInfo mTargetBattlePlayerInfo;
    
    public PagePartySettingPracticePVPController() : base()
    {}

    public override void SetPageControllerData(PageBaseData pageData)
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);

        // When pageData is not a PracticePvPPageData, this method leaves both opponent fields as
        // they were.
        PagePartySetting.PracticePvPPageData pvPPageData = pageData as PagePartySetting.PracticePvPPageData;
        if (pvPPageData != null)
        {
            mBattleObjectInfoList = pvPPageData.BattleObjectInfoList;
            mTargetBattlePlayerInfo = pvPPageData.TargetBattlePlayerInfo;
        }
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        List<PartySettingSlotData> result = new List<PartySettingSlotData>();

        result.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true, 0, 0));
        // The only difference from the PvP base slot list is 95 rather than 0 as the party buff
        // slot's last argument.
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 95));
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));

        return result;
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();
        // Same controls as the PvP base, except START_LABEL takes the place of START.
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING);
       
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
        
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START_LABEL);

        SetViewBottomObject();
    }

    protected override void SetViewBottomObject_StartLabel()
    {
        mPagePartySetting.StartLabelListener.SafeSetActive(true);
        mPagePartySetting.StartLabel.text = M2Util.OutputString(M2StrID.PRATICE_SLOT_PVP);
    }

    public override bool CheckStageStartList()
    {
        // COST, EVENT_KEY and ALREADY_MATCHING from the PvP base are dropped; only the main PC
        // class and skill tree checks remain.
        mPagePartySettingCheckStartStageList.Clear();
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);

        return CheckStageStart();
    }

    public override void UpdatePartyData()
    {
        Player.Instance.ResetPartyData();
        // The party itself is not filled here. BattleStageStart fills it through
        // UpdatePracticePvPPartyData.
        Player.Instance.SetCurrentStageType(StageType.PRACTICE_PVP);
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        Stage_Data currentStageData = M2TableDB.Stage.GetDataByID(mPagePartySettingStageId);

        // The game is started and the setting saved before the id lists are copied from the saved
        // settings.
        GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, false);
        mPagePartySetting.SavePartySetting();

        List<Int32> pcClassList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);    
        List<Int64> npcList = new List<Int64>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);

        List<BattleObjectInfo> battleObjectList = new List<BattleObjectInfo>();
        // Opponent bots are capped at PARTY_NPC_NUM, while other objects always pass. Worked
        // example: with a cap of 2 and entries bot, player, bot, bot, the first two bots and the
        // player are kept and the last bot is skipped. A cap of 0 or less drops every bot.
        int botMaxNum = (int)(currentStageData.PARTY_NPC_NUM);
        for (int i = 0; i < mBattleObjectInfoList.Count; i++)
        {
            BattleObjectInfo battleObjectInfo = mBattleObjectInfoList[i];
            if (battleObjectInfo.ObjectKey.Kind == StageObjectKind.Bot)
            {
                if (botMaxNum <= 0)
                {
                    continue;
                }
                else
                {
                    --botMaxNum;
                }
            }

            battleObjectList.Add(battleObjectInfo);
        }

        // 플레이어 캐릭터
        for (int i = 0; i < pcClassList.Count; i++)
        {
            // Class ids or NPC ids with no data on the player are skipped. Each created object
            // gets 0 as its first argument, plus the player's PcDbId and GroupName.
            PcClassData pcClasssData = Player.Instance.GetPcClassDataByClassId(pcClassList[i]);
            if (pcClasssData != null)
            {
                BattleObjectInfo battleObjectInfo = pcClasssData.CreateBattleObjectInfo(0, Player.Instance.PcDbId, Player.Instance.GroupName);
                battleObjectList.Add(battleObjectInfo);
            }
        }

        // NPC
        for (int i = 0; i < npcList.Count; i++)
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcList[i]);
            if (npcClassData != null)
            {
                BattleObjectInfo battleObjectInfo = npcClassData.CreateBattleObjectInfo(0, Player.Instance.PcDbId, Player.Instance.GroupName);
                battleObjectList.Add(battleObjectInfo);
            }
        }

        List<M2Client.BattlePlayerInfo> battlePlayerList = new List<M2Client.BattlePlayerInfo>();
        // The local player joins team New. The opponent copy joins team Old with EnableAI set, so
        // it is played by AI.
        battlePlayerList.Add(new M2Client.BattlePlayerInfo(Player.Instance, BattleTeamType.New));
        M2Client.BattlePlayerInfo targetBattlePlayerInfo = new M2Client.BattlePlayerInfo(mTargetBattlePlayerInfo);
        targetBattlePlayerInfo.EnableAI = true;
        targetBattlePlayerInfo.Team = BattleTeamType.Old;
        battlePlayerList.Add(targetBattlePlayerInfo);

        // Enter data is initialised and the practice party stored before the battle room is reset
        // and filled. The stage type is set last, just before the PvP world starts loading.
        GBattleZoneHelper.InitEnterStageData();
        Player.Instance.UpdatePracticePvPPartyData(mPagePartySettingStageId);

        GPvpBattleHelper.ResetBattleRoom();
        GPvpBattleHelper.SettingPvpStage(battleObjectList, battlePlayerList);
        GBattleZoneHelper.SetStageType(StageType.PRACTICE_PVP);
        WorldMgr.Instance.LoadAsyncPvpBattle();
    }
}

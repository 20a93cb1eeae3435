/*
 * Fills the pre-battle panel with the stage name, clear conditions and the player's buff icons.
 * SetClearInfo branches on Player.Instance.CurrentStageType. Town battle, battle field, raid and
 * the listed PvP types fill the three OtherRoot label rows; every other stage fills StageRoot with
 * reward-timer, three-star and NPC-survive details. It then sets the title, lays out buff icons
 * from GBattleZoneHelper.FriendStageSkillList and puts the tween roots back at their start
 * positions. Awake must run first, because SetStageTargetSize sizes TargetRoot from the height and
 * y recorded there.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIBattleZoneClearInfo : MonoBehaviour
{
    public GameObject StageNameRootTween;
    public UILabel StageName;

    public GameObject TargetRootTween;
    public UIWidget TargetRoot;
    public GameObject StageRoot;
    public UIGrid StageGrid;
    public UILabel StageClearLabel;
    public GameObject StageClearStarRoot;
    public UILabel StageClearStarLabel;
    public GameObject NpcSurviveRoot;

    public GameObject OtherRoot;
    public UILabel[] TargetConditions;
    public UILabel[] TargetTimes;
    public UISprite[] PlayerBuffs;

    /// <summary>
    /// Extra height given to TargetRoot for town battle. The root also moves up by 35, half of this
    /// value. With a base height of 100 at y 0, the extended root is 170 high at y 35.
    /// </summary>
    private const int mStageTargetExtend = 70;

    private int mStageTargetHeight;
    private float mStageTargetY;

    //=========================================================================================
    void Awake()
    {
        // The base size and position are recorded once. SetStageTargetSize always sets values from
        // these, so repeated calls don't build up.
        mStageTargetHeight = TargetRoot.height;
        mStageTargetY = TargetRoot.transform.localPosition.y;
    }

    //=========================================================================================
    public void SetClearInfo()
    {
        // Only the town-battle branch extends the target area. Every other branch restores the
        // base size.
        if (Player.Instance.CurrentStageType == StageType.TOWN_BATTLE)
        {
            SetTownBattleClearCondition();
            StageName.text = M2Util.OutputString(M2StrID.BATTLEZONE_TOWNBATTLE_TITLE, StringType.UI);
            SetStageTargetSize(true);
        }
        else if (Player.Instance.CurrentStageType == StageType.BATTLE_FIELD_1)
        {
            SetBattleFieldClearCondition();
            StageName.text = GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId);
            SetStageTargetSize(false);
        }
        else if (Player.Instance.CurrentStageType == StageType.RAID)
        {
            SetRaidClearCondition(Player.Instance.CurrentPartyStageId);
            StageName.text = GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId);
            SetStageTargetSize(false);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP || Player.Instance.CurrentStageType == StageType.PVP_MULTI || 
                 Player.Instance.CurrentStageType == StageType.PVP_TD || Player.Instance.CurrentStageType == StageType.PVP_TD_MULTI || 
                 Player.Instance.CurrentStageType == StageType.PVP_RANKROB)
        {
            SetPvpClearCondition(Player.Instance.CurrentPartyStageId);
            StageName.text = GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId);
            SetStageTargetSize(false);
        }
        else
        {
            SetStageClearCondition(Player.Instance.CurrentPartyStageId);
            // For ordinary stages, a land-event spawn type replaces the stage's table name with
            // the event title. The clear conditions still come from the stage.
            switch (Player.Instance.CurrentPartySpawnEventType)
            {
                case SpawnEventType.DRACONIAN:
                    StageName.text = M2Util.OutputString(M2StrID.LANDEVENT_STAGE_NAME_DRACONIAN, StringType.UI);
                    SetStageTargetSize(false);
                    break;
                case SpawnEventType.MONSTER:
                    StageName.text = M2Util.OutputString(M2StrID.LANDEVENT_STAGE_NAME_MONSTER, StringType.UI);
                    SetStageTargetSize(false);
                    break;
                default:
                    StageName.text = GStageHelper.GetStageName(Player.Instance.CurrentPartyStageId);
                    SetStageTargetSize(false);
                    break;
            }
        }

        //기존 버프 정보 제거
        for (int i = 0; i < PlayerBuffs.Length; i++)
            PlayerBuffs[i].gameObject.SetActive(false);

        //내 버프 정보 갱신
        int currentBuffIndex = 0;
        // Icons fill slots in list order. Entries beyond PlayerBuffs.Length are skipped, though
        // their skill data is still looked up.
        for (int i = 0; i < GBattleZoneHelper.FriendStageSkillList.Count; ++i)
        {
            int skillTableId = GBattleZoneHelper.FriendStageSkillList[i].Value.SkillId;
            Skill_Data skillData = M2TableDB.Skill.GetDataByID(skillTableId);

            if (0 <= currentBuffIndex && PlayerBuffs.Length > currentBuffIndex)
            {
                PlayerBuffs[currentBuffIndex].spriteName = skillData.ICON;
                PlayerBuffs[currentBuffIndex].SafeSetActive(true);

                currentBuffIndex++;
            }
        }

        // Puts both tween roots back at fixed start heights: 250 for the stage name and -230 for
        // the target area.
        ResetPosition();
    }

    public void ResetPosition()
    {
        Vector3 stageNameRootTween = StageNameRootTween.transform.localPosition;
        stageNameRootTween.y = 250;
        StageNameRootTween.transform.localPosition = stageNameRootTween;

        Vector3 targetRootTween = TargetRootTween.transform.localPosition;
        targetRootTween.y = -230;
        TargetRootTween.transform.localPosition = targetRootTween;
    }


    private void SetStageTargetSize(bool isExtend)
    {
        if (isExtend)
        {
            TargetRoot.height = mStageTargetHeight + mStageTargetExtend;
            Vector3 pos = TargetRoot.transform.localPosition;
            pos.y = mStageTargetY + 35;
            TargetRoot.transform.localPosition = pos;
        }
        else
        {
            TargetRoot.height = mStageTargetHeight;
            Vector3 pos = TargetRoot.transform.localPosition;
            pos.y = mStageTargetY;
            TargetRoot.transform.localPosition = pos;
        }
    }

    //=========================================================================================
    private void SetTownBattleClearCondition()
    {
        StageRoot.SetActive(false);
        OtherRoot.SetActive(true);

        // The town-battle duration comes from shared config. Only row 0 gets a time; rows 1 and 2
        // are cleared.
        TargetTimes[0].text = GUIHelper.GetDigitalTimeString((int)M2SharedConfig.Instance.TOWNBATTLE_TIME);
        TargetConditions[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_DESC, StringType.UI);
        TargetConditions[1].text = string.Empty;
        TargetConditions[2].text = string.Empty;
    }

    //=========================================================================================
    private void SetStageClearCondition(int stageTableId)
    {
        StageRoot.SetActive(true);
        OtherRoot.SetActive(false);

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageTableId);

        // REWARD_TIMER is truncated to int and then read as uint, and 0 means no time limit.
        uint rewardTimer = (uint)(int)stageData.REWARD_TIMER;

        if (0 == rewardTimer)
        {
            StageClearLabel.text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_UNLIMITED, StringType.UI);
        }
        else
        {
            StageClearLabel.text = GUIHelper.GetDigitalTimeString((int)stageData.REWARD_TIMER);
        }

        // A three-star timer of 0 hides the star row.
        uint clearStar3Timer = (uint)(int)stageData.CLEAR_TIMER_STAR3;

        if (0 == clearStar3Timer)
        {
            StageClearStarRoot.SetActive(false);
        }
        else
        {
            StageClearStarRoot.SetActive(true);
            // The star row shows the reward timer minus the three-star timer. With a reward timer
            // of 300 and a star timer of 120, it shows 180.
            StageClearStarLabel.text = GUIHelper.GetDigitalTimeString((int)(rewardTimer - clearStar3Timer));
        }

        // The stage's CLEAR_COND decides whether the NPC-survive condition is shown.
        NpcSurviveRoot.SetActive(stageData.CLEAR_COND.ToBool());

        // Children were just shown or hidden, so the grid is laid out again at once.
        StageGrid.RepositionImmediately();
    }

    private void SetBattleFieldClearCondition()
    {
        StageRoot.SetActive(false);
        OtherRoot.SetActive(true);

        Stage_Data myStageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
        // The battle-field row is found through the current stage's NAME, not its ID.
        Battle_Field_Stage_Data battleFieldData = M2TableDB.Battle_Field_Stage.GetDataBySTAGE_NAME(myStageData.NAME);

        TargetTimes[0].text = GUIHelper.GetDigitalTimeString((int)battleFieldData.TIME);
        TargetConditions[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_DESC, StringType.UI);
        // The stage's WIN_POINT is formatted into the first condition message.
        TargetConditions[1].text = M2Util.OutputStringFormat(M2StrID.BATTLE_FIELD_START_MESSAGE_1, battleFieldData.WIN_POINT);
        TargetConditions[2].text = M2Util.OutputString(M2StrID.BATTLE_FIELD_START_MESSAGE_2, StringType.UI);
    }
        
    //=========================================================================================
    private void SetPvpClearCondition(int stageId)
    {        
        StageRoot.SetActive(false);
        OtherRoot.SetActive(true);

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);

        // As with normal stages, a REWARD_TIMER of 0 shows the unlimited-time text.
        if (0 == stageData.REWARD_TIMER)
        {
            TargetTimes[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_UNLIMITED, StringType.UI);
        }
        else
        {
            TargetTimes[0].text = GUIHelper.GetDigitalTimeString((int)stageData.REWARD_TIMER);
        }
        TargetConditions[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_DESC, StringType.UI);
        TargetConditions[1].text = M2Util.OutputString(M2StrID.PVP_START_MESSAGE_1, StringType.UI);
        TargetConditions[2].text = M2Util.OutputString(M2StrID.PVP_START_MESSAGE_2, StringType.UI);
    }

    //=========================================================================================
    private void SetRaidClearCondition(int stageId)
    {
        // Raids use the same three-row layout as PvP, with a raid message and the all-monsters
        // condition.
        StageRoot.SetActive(false);
        OtherRoot.SetActive(true);

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);

        if (0 == stageData.REWARD_TIMER)
        {
            TargetTimes[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_UNLIMITED, StringType.UI);
        }
        else
        {
            TargetTimes[0].text = GUIHelper.GetDigitalTimeString((int)stageData.REWARD_TIMER);
        }

        TargetConditions[0].text = M2Util.OutputString(M2StrID.STAGE_START_CLEAR_TIME_DESC, StringType.UI);
        TargetConditions[1].text = M2Util.OutputString(M2StrID.RAID_START_MESSAGE_1, StringType.UI);
        TargetConditions[2].text = M2Util.OutputString(M2StrID.STAGE_START_ALL_MONSTER_DESC, StringType.UI);
    }    	
}

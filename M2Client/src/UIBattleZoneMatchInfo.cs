/*
 * Sets up the match-up screen between the player's team and the enemy side. For the listed PvP
 * types, SetMatchInfo counts both sides, each as one player plus stage NPCs, and passes the larger
 * count to both UIBattleZoneTeamInfo panels. A rank-rob match with a preset ID builds the enemy
 * side from the preset table. Raids show a boss slot whose power is written into the enemy panel.
 * The VS marker's height is then chosen. While the object is enabled, Update runs the
 * battle-server connection check every frame.
 */
using System;
using System.Linq;
using SytaVia;
using M2Client;
using UnityEngine;

public class UIBattleZoneMatchInfo : MonoBehaviour
{
    /// <summary>
    /// Heights for the VS marker: when team A has exactly one member, in a raid, and otherwise.
    /// </summary>
    private const int mVsOnePositionY	= -230;
    private const int mVsThreePositionY	= -110;
    private const int mVsRaidPositionY	= -27;

    public Transform			VsTransform;
	public UIBattleZoneTeamInfo	MyTeam;
	public UIBattleZoneTeamInfo	EnemyTeam;

    public GameObject BossRoot;
    public UISlot BossIcon;
    public UILabel BossName;
    public UILabel EnemyLabel;

    //=========================================================================================
    private void Update()
    {
        GPvpBattleHelper.UpdateBattleServerConnectCheck();
    }    
    //=========================================================================================
        
    public void SetMatchInfo()
    {
        bool isRaid = GBattleZoneHelper.StageType == StageType.RAID;

        // Stays 0 for stage types outside the list below, such as RAID and PVP_TD.
        int maxSimplePcCount = 0;
        if (GBattleZoneHelper.StageType == StageType.PVP ||
            GBattleZoneHelper.StageType == StageType.PVP_MULTI ||
            GBattleZoneHelper.StageType == StageType.PVP_FRIENDLY ||
            GBattleZoneHelper.StageType == StageType.PVP_RANKROB )
        {
            // Each side counts as 1 when its info list is empty. Otherwise it is 1 plus the first
            // entry's NPC count, so 2 NPCs give 3.
            int myTeamPlayerCount = 1;
            int enemyTeamPlayerCount = 1;

            if (0 < GPvpBattleHelper.GetMyTeamPlayerInfoList().Count)
            {
                myTeamPlayerCount = GPvpBattleHelper.GetMyTeamPlayerInfoList()[0].GetStageNpcDataList().Count + 1;
            }

            // With a preset, the enemy count is taken from the table instead of the enemy player
            // list.
            if (StageType.PVP_RANKROB == GBattleZoneHelper.StageType && 0 < GBattleZoneHelper.RankRobPresetId)
            {
                int id = GBattleZoneHelper.RankRobPresetId;
                if (0 == id)
                {
                    return;
                }

                RANKROB_Preset_Data rankrobData = M2TableDB.RANKROB_Preset.GetDataByID(id);
                if (null == rankrobData)
                {
                    return;
                }

                // Counts NPC entries up to the first empty one, with NPC_POWER's length as the
                // bound. NPC = [a, b, empty] takes the count from 1 to 3, and the increment after
                // the loop makes it 4.
                for(int i = 0; i< rankrobData.NPC_POWER.Length; i++)
                {
                    if(rankrobData.NPC[i].IsNullOrEmtpyOrZero())
                    {
                        break;
                    }
                    enemyTeamPlayerCount++;
                }
                enemyTeamPlayerCount++;
            }
            else if (0 < GPvpBattleHelper.GetEnemyPlayerInfoList().Count)
            {
                enemyTeamPlayerCount = GPvpBattleHelper.GetEnemyPlayerInfoList()[0].GetStageNpcDataList().Count + 1;
            }

            // Takes the larger side. Mine 3 and enemy 4 give 4, and that value goes to both
            // panels.
            maxSimplePcCount = ((myTeamPlayerCount <= enemyTeamPlayerCount) ? enemyTeamPlayerCount : myTeamPlayerCount);
        }

        MyTeam.SetTeamInfo(GPvpBattleHelper.GetMyTeamPlayerInfoList(), !isRaid, maxSimplePcCount);

        EnemyTeam.gameObject.SetActive(true);
        if (StageType.PVP_RANKROB == GBattleZoneHelper.StageType && 0 != GBattleZoneHelper.RankRobPresetId)
        {
            EnemyTeam.SetRankRobPresetTeamInfo(maxSimplePcCount);
        }
        else
        {
            EnemyTeam.SetTeamInfo(GPvpBattleHelper.GetEnemyPlayerInfoList(), !isRaid, maxSimplePcCount);
        }

        if (isRaid)
        {
            BossRoot.SetActive(true);
            var raidBoss = LevelController.Instance.RaidBoss;
            SetBossMonster(raidBoss);
            EnemyLabel.text = M2Util.OutputString(M2StrID.BOSS_COMBAT_POWER_TEXT, StringType.UI);
            // The boss name is empty when there is no boss or no monster row for it.
            Monster_Data bossData = (raidBoss != null) ? M2TableDB.Monster.GetDataByID(raidBoss.TableId) : null;
            BossName.text = (bossData != null) ? M2Util.OutputString(bossData.STRING, StringType.NORMAL) : string.Empty;
        }
        else
        {
            BossRoot.SetActive(false);
            EnemyLabel.text = M2Util.OutputString(M2StrID.PVP_PARTY_BATTLE_POWER, StringType.UI);
        }

        // A team A of exactly one member takes priority over the raid position.
        if (1 == GPvpBattleHelper.GetTeamACount())
        {
            VsTransform.localPosition = new Vector3(0f, mVsOnePositionY, 0f);
        }
        else if (GBattleZoneHelper.StageType == StageType.RAID)
        {
            VsTransform.localPosition = new Vector3(0f, mVsRaidPositionY, 0f);
        }
        else
        {
            VsTransform.localPosition = new Vector3(0f, mVsThreePositionY, 0f);
        }
    }

    //=========================================================================================        
    private void SetBossMonster(M2Monster boss)
    {
        // The slot is reset first, so a missing boss or monster row leaves an empty icon.
        BossIcon.ResetSlot();

        if (boss != null)
        {
            Monster_Data monsterData = M2TableDB.Monster.GetDataByID(boss.ObjectKey.TableId);

            if (null != monsterData)
            {
                BossIcon.SetIconWithoutMask(monsterData.ICON);
                BossIcon.SetLabelLevel((int)monsterData.LEVEL, true);
                BossIcon.SetGrade(monsterData.GRADE);

                ClassAttribute attribute;

                string attributeString = monsterData.ATTRIBUTE;
                // An empty or zero attribute string maps to NONE. Otherwise the attribute row is
                // found by name and converted.
                if (attributeString.IsNullOrEmtpyOrZero())
                {
                    attribute = ClassAttribute.NONE;
                    BossIcon.SetAttribute(attribute);
                }
                else
                {
                    Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(attributeString);
                    attribute = M2Util.GetClassAttribute(attributeData.ATTRIBUTE_TYPE);
                    BossIcon.SetAttribute(attribute);
                }

                BossIcon.SetRole(M2Util.GetClassRole(monsterData.CLASS_TYPE));

                // In raids, the enemy panel shows the boss's table POWER.
                EnemyTeam.SetPower(monsterData.POWER);
            }
        }
    }
}

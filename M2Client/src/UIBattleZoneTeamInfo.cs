/*
 * Fills a battle-zone team panel with member rows, a combat power figure, a background height and
 * an optional faction mark. SetTeamInfo handles real players. In multi-unit stages it expands the
 * first player into its PC plus NPCs through GetPVP1BattleList; otherwise it shows one row per
 * player. SetRankRobPresetTeamInfo builds a defending team from a preset table row, jittering each
 * power with GetRankRobCombatPower and listing NPCs strongest first. Both paths end the same way:
 * they set the power label, size TeamBG from the shown rows, refresh its anchors, then call
 * SetFaction.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;
using BaseClassData = M2Client.BaseClassData;

public class UIBattleZoneTeamInfo : MonoBehaviour
{
    /// <summary>
    /// Extra background height added on top of the rows, e.g. three rows give 3 * 110 + 85 = 415.
    /// </summary>
    private const int mAddBackgroundHeight = 85;
    private const int mAddCellHeight = 110;

    public UITexture TeamFaction;

    public UIWidget TeamBG;

    public UIBattleZoneMemberInfo[] Members;

    public UILabel TeamCombatPower;

    void OnDisable()
    {
        // Drops the faction texture whenever the panel is hidden; SetFaction reloads it when a
        // mark is requested.
        TeamFaction.mainTexture = null;
    }

    public void SetPower(int power)
    {
        // "n0" groups thousands with no decimals, e.g. 1234567 shows as 1,234,567 under a culture
        // that uses commas.
        TeamCombatPower.text = power.ToString("n0");
    }

    // 플레이어 팀 정보 세팅
    public void SetTeamInfo(List<BattlePlayerInfo> teamList, bool factionMark, int maxNpcSlotCount)
    {
        int maxPower = 0;
        int memberHeight = 0;
        Faction faction = Faction.CELESTIAL;

        // 여러마리 있는 PVP1/PVP10/PVP14/PVP19(쟁패전 수호수/황제 제외)
        if (GBattleZoneHelper.StageType == StageType.PVP1 || GBattleZoneHelper.StageType == StageType.PVP10 || GBattleZoneHelper.StageType == StageType.PVP14 ||
            GBattleZoneHelper.StageType == StageType.PVP19)
        {
            // Only the first entry is read in these stages, so teamList must hold at least one
            // player.
            BattlePlayerInfo player = teamList[0];
            if (player != null)
            {
                List<BaseClassData> playerInfoTeamList = GetPVP1BattleList(player);
                string serverName = InfoServerHelper.GetDisplayServerName(player.GroupName);             
                string playerName = player.SimplePcData.Name;

                // Visible rows are capped by both the slot count and the array size, e.g. 4 slots
                // with 6 Members gives 4.
                int viewCount = maxNpcSlotCount <= Members.Length ? maxNpcSlotCount : Members.Length;
                // Team power here is the player's own figure, not a sum over the listed units.
                maxPower = (int)(player.SimplePcData.CombatPower);
                faction = player.SimplePcData.Faction;
                // Height is sized to viewCount even if there are fewer units to fill it.
                memberHeight = mAddCellHeight * viewCount;

                int idx = 0;
                // Rows fill from the last visible index downward. With 6 Members and viewCount 4,
                // Members[5] and [4] are hidden, [3] gets the PC at list index 0 and [2] the next
                // unit; once the list runs out the rest are hidden.
                for(int i = Members.Length -1; i >= 0; i--)
                {
                    if (i <= viewCount-1 && idx < playerInfoTeamList.Count)
                    {
                        if (playerInfoTeamList[idx].ClassEnum == BaseClassEnum.PCCLASS)
                        {
                            Members[i].SetPlayerInfo(playerInfoTeamList[idx], playerName, serverName);
                        }
                        else if(playerInfoTeamList[idx].ClassEnum == BaseClassEnum.NPC)
                        {
                            Members[i].SetNpcInfo(playerInfoTeamList[idx]);
                        }

                        Members[i].gameObject.SetActive(true);
                        idx++;
                    }
                    else
                    {
                        Members[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Members.Length; i++)
            {
                if (i < teamList.Count)
                {
                    Members[i].gameObject.SetActive(true);
                    Members[i].SetMemberInfo(teamList[i]);
                    // Faction ends up as that of the last shown member.
                    faction = teamList[i].SimplePcData.Faction;
                    maxPower += (int)(teamList[i].SimplePcData.CombatPower);
                    memberHeight += mAddCellHeight;
                }
                else
                {
                    Members[i].gameObject.SetActive(false);
                }
            }
        }

        TeamCombatPower.text = maxPower.ToString("n0");
        TeamBG.height = memberHeight + mAddBackgroundHeight;
        // Anchors are reapplied after the height change.
        AnchorsController.SetAnchors(TeamBG, UIRect.AnchorUpdate.OnEnable);

        SetFaction(factionMark, faction);
    }

    public void SetRankRobPresetTeamInfo(int maxNpcSlotCount)
    {
        // A zero id means no preset, and the panel is left as it was.
        int rankRobPresetId = GBattleZoneHelper.RankRobPresetId;
        if(rankRobPresetId == 0)
        {
            return;
        }

        int maxPower = 0;
        int memberHeight = 0;
        bool playerPcSetting = false;

        RANKROB_Preset_Data data = M2TableDB.RANKROB_Preset.GetDataByID(rankRobPresetId);
        if (data == null)
        {
            return;
        }

        List<int, int> npcPers = new List<int, int>();
        // 플레이어  
        maxPower += GetRankRobCombatPower((int)data.PC_POWER, Player.Instance.RankRobTargetRank);
        // npc 준비 및 전투력 계산 
        int i = 0;
        // Reads NPC slots in order and stops at the first empty one, so entries after a gap are
        // ignored. Each jittered power is added to maxPower, which already holds the PC's, and
        // stored keyed by its slot index.
        for (; i < data.NPC_POWER.Length; i++)
        {
            if (data.NPC[i].IsNullOrEmtpyOrZero())
            {
                break;
            }

            int npcCombatPower = GetRankRobCombatPower((int)data.NPC_POWER[i], Player.Instance.RankRobTargetRank);
            maxPower += npcCombatPower;
            npcPers.Add(i, npcCombatPower);
        }

        // 전투력 정렬
        npcPers.Sort((x, y) =>
        {
            // Orders by power, highest first: 500 against 300 returns -1, putting 500 ahead, and
            // equal values return 0.
            return x.Value <= y.Value ? x.Value >= y.Value ? 0 : 1 : -1;
        });

        // 정렬된 결과에 맞게 표기
        int viewCount = maxNpcSlotCount <= Members.Length ? maxNpcSlotCount : Members.Length;
        int index = 0;

        // Same bottom-up fill as the multi-unit path: the highest visible index gets the preset
        // PC, each lower one the next-strongest NPC, and slots past the NPC list are hidden.
        for (int j = Members.Length - 1; j >= 0; j--)
        {
            if (j <= viewCount - 1)
            {
                if (!playerPcSetting)
                {
                    // The PC's shown figure is computed again from the same preset power and rank.
                    Members[j].SetRankRobPresetPlayerInfo(data.PC, data.PC_STRING, GetRankRobCombatPower((int)data.PC_POWER, Player.Instance.RankRobTargetRank));
                    Members[j].gameObject.SetActive(true);
                    playerPcSetting = true;
                }
                else
                {
                    if (index < npcPers.Count)
                    {
                        int npcIndex = npcPers[index].Key;
                        int combatpower = npcPers[index].Value;
                        Members[j].SetRankRobPresetPlayerInfo(data.NPC[npcIndex], data.NPC_STRING[npcIndex], combatpower);
                        Members[j].gameObject.SetActive(true);
                        index++;
                    }
                    else
                    {
                        Members[j].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                Members[j].gameObject.SetActive(false);
            }
        }

        memberHeight = mAddCellHeight * viewCount;
        TeamCombatPower.text = maxPower.ToString("n0");
        TeamBG.height = memberHeight + mAddBackgroundHeight;
        AnchorsController.SetAnchors(TeamBG, UIRect.AnchorUpdate.OnEnable);
        // Rank-rob teams show no faction mark.
        SetFaction(false, Faction.DEMONIC);
    }


    /// <summary>
    /// Returns the stage NPCs sorted by the player's combat-power comparison, with the PC's first
    /// class entry inserted at index 0 so it always heads the list.
    /// </summary>
    public List<BaseClassData> GetPVP1BattleList(BattlePlayerInfo playerInfo)
    {
        List<BaseClassData> pvpDataList = new List<BaseClassData>();
        
        foreach (BaseClassData data in playerInfo.GetStageNpcDataList())
        {
            pvpDataList.Add(data);
        }
         pvpDataList.Sort(Player.Instance.GetPvpNpcListSortCombatPower());
        // 맨앞에 플레이어 넣기
        pvpDataList.Insert(0, playerInfo.GetStagePcData().PpcClassDataList[0]);

        return pvpDataList;
    }

    public void SetFaction(bool factionMark, Faction faction)
    {
        // The mark's visibility follows factionMark; when it is false the texture is left
        // untouched.
        TeamFaction.SafeSetActive(factionMark);

        if (factionMark)
        {
            // Any faction other than CELESTIAL uses the demonic image.
            if (faction == Faction.CELESTIAL)
            {
                TeamFaction.mainTexture = ResourceMgr.LoadTexture("IMG_UI@IMG_SPECIES_CELESTIAL_001");
            }
            else
            {
                TeamFaction.mainTexture = ResourceMgr.LoadTexture("IMG_UI@IMG_SPECIES_DEMONIC_001");
            }
        }
    }


    // 방어 측 적용 전투력 
    public int GetRankRobCombatPower(int combatPower, int rank)
    {
        // The generator is seeded with the target rank.
        LinearRandom _linearRandom = new LinearRandom(rank);
        // The spread is 5% of the power, truncated: for 1000 it is 50, so the result is drawn
        // between 950 and 1050.
        int rank2 = (int)(combatPower * 0.05f);

        return _linearRandom.Next(combatPower - rank2, combatPower + rank2);
    }
}

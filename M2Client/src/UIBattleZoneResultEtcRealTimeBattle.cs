/*
 * Fills the real-time PvP result panel with both teams, the glory point gain and the position of
 * the VS marker. Initialize calls SetData once for the own team and once for the enemy team. Each
 * call resizes that team's background and line from the values cached in Awake, fills the member
 * rows with points adjusted by operation events, and loads the faction emblem. Glory points get a
 * VIP bonus that depends on the stage type. The VS root moves to the 1v1, 3v3 or duel anchor.
 * OnDisable clears both emblem textures, and the next Initialize reloads them.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;

public class UIBattleZoneResultEtcRealTimeBattle : MonoBehaviour
{
    public UISprite MyTeamBackground;
    public UITexture MyTeamFaction;
    public UISprite MyTeamLine;
    public UIBattleZoneResultEtcRealTimeUserBundle[] MyTeamMember;

    public UISprite EnemyTeamBackground;
    public UITexture EnemyTeamFaction;
    public UISprite EnemyTeamLine;
    public UIBattleZoneResultEtcRealTimeUserBundle[] EnemyTeamMember;

    public UILabel MyGloryPoint;
    public UITexture MyGloryPoinIcon;
    public GameObject VsRoot;
    public Transform Vs1Vs1Position;
    public Transform Vs3Vs3Position;
    public Transform Vs4Vs4Position;

    /// <summary>
    /// Cached only from the own team's background and line. Both SetData calls, the enemy team's
    /// included, start from these values.
    /// </summary>
    private int mBackgroundHeight;
    private float mLineDefalutYPos;
    UIWidget RealTimeBattleWidget;

    void Awake()
    {
        mBackgroundHeight = MyTeamBackground.height;
        mLineDefalutYPos = MyTeamLine.transform.localPosition.y;
    }

    void OnDisable()
    {
        MyTeamFaction.mainTexture = null;
        EnemyTeamFaction.mainTexture = null;
    }

    public void Initialize()
    {
        SetWidgetShow(true);
        SetData(GPvpBattleHelper.GetMyTeamPlayerInfoList(), GBattleZoneHelper.BattleResultData.RealTimeBattleMyTeamResultDataList, 
            ref MyTeamBackground, ref MyTeamLine, ref MyTeamMember, ref MyTeamFaction);

        SetData(GPvpBattleHelper.GetEnemyPlayerInfoList(), GBattleZoneHelper.BattleResultData.RealTimeBattleEnemyTeamResultDataList,
             ref EnemyTeamBackground, ref EnemyTeamLine, ref EnemyTeamMember, ref EnemyTeamFaction);

        // Stays 0 when the result has no REALTIME_MATCHING_POINT asset.
        int gainRealtiemMatchingPoint = 0;
        if (GBattleZoneHelper.BattleResultData.RewardAssetDic.ContainsKey(ItemCategory.REALTIME_MATCHING_POINT))
        {
            gainRealtiemMatchingPoint = GBattleZoneHelper.BattleResultData.RewardAssetDic[ItemCategory.REALTIME_MATCHING_POINT];
        }

        // Only Battle and BattleFriendship add a VIP bonus, each through its own power type. Other
        // stage types add 0. For example, a gain of 100 with GetAddValue returning 10 shows
        // "+110".
        int vipValue = 0;
        if (Player.Instance.CurrentStageType == StageType.Battle)
        {
            vipValue = VipSystem.Instance.GetAddValue(VIPPowerType.REAL_TIME_BATTLE_GLORY_POINT_UP, gainRealtiemMatchingPoint);
        }
        else if (Player.Instance.CurrentStageType == StageType.BattleFriendship)
        {
            vipValue = VipSystem.Instance.GetAddValue(VIPPowerType.GUILD_BATTLE_GLORY_POINT_UP, gainRealtiemMatchingPoint);
        }

        gainRealtiemMatchingPoint += vipValue;

        MyGloryPoint.text = string.Format("+{0}", GUIHelper.GetLabelByNumberFormat((long)gainRealtiemMatchingPoint));
        GUIHelper.SetItemPointTexture(MyGloryPoinIcon, ItemCategory.REALTIME_MATCHING_POINT, string.Empty);

        // Tutorial stages share the layout of their regular stage type. Any other stage type
        // leaves VsRoot where it already is.
        if (Player.Instance.CurrentStageType == StageType.Battle ||
            Player.Instance.CurrentStageType == StageType.BattleTutorial)
        {
            VsRoot.transform.SetPosition(Vs1Vs1Position);
        }
        else if (Player.Instance.CurrentStageType == StageType.BattleFriendship ||
            Player.Instance.CurrentStageType == StageType.BattleFriendshipTutorial)
        {
            VsRoot.transform.SetPosition(Vs3Vs3Position);
        }
        else if (Player.Instance.CurrentStageType == StageType.BattleDuel)
        {
            VsRoot.transform.SetPosition(Vs4Vs4Position);
        }
    }
    
    public void SetWidgetShow(bool show)
    {
        if (RealTimeBattleWidget == null)
        {
            RealTimeBattleWidget = gameObject.GetComponent<UIWidget>();
        }
        RealTimeBattleWidget.alpha = show ? 1.0f : 0.0f;
    }

    private void SetData(List<BattlePlayerInfo> list, List<PvPResultData> resultDataList, ref UISprite background, ref UISprite line, ref UIBattleZoneResultEtcRealTimeUserBundle[] members, ref UITexture factionImg)
    {
        int height = mBackgroundHeight;
        int linePos = (int)mLineDefalutYPos;
        for (int i = 0; i < members.Length; i++)
        {
            height -= members[i].GetComponent<UIWidget>().height;
            linePos -= members[i].GetComponent<UIWidget>().height;
            members[i].gameObject.SafeSetActive(false);
        }

        Faction faction = Faction.CELESTIAL;
        int prevPvpPoint = 0, gainPoint = 0;
        // Here the loop runs over the player list, bounded by the row count. The results are
        // searched for each player by id.
        for (int i = 0; i < list.Count && i < members.Length; i++)
        {
            if (list[i].GetStagePcData() == null)
                continue;

            // prevPvpPoint and gainPoint stay zero for a player with no matching result.
            prevPvpPoint = 0;
            gainPoint = 0;
            for (int j = 0; j < resultDataList.Count; j++)
            {
                PvPResultData resultData = resultDataList[j];
                if (list[i].IsEqualPcDbId(resultData.PcDbId, resultData.GroupName))
                {
                    prevPvpPoint = resultData.PvpPoint;
                    gainPoint = resultData.GainPvpPoint;
                }
            }

            height += members[i].GetComponent<UIWidget>().height;
            linePos += members[i].GetComponent<UIWidget>().height;
            // When the loop ends, faction holds the last shown member's faction. If no member is
            // shown, it stays CELESTIAL and the celestial emblem loads.
            faction = list[i].SimplePcData.Faction;
            members[i].gameObject.SafeSetActive(true);

            // A positive gain goes through the ARENA_PVP_POINT operation event for this stage
            // type, faction and party stage id, and the row shows the adjusted value. A zero or
            // negative gain is passed through unchanged.
            if (gainPoint > 0)
            {
                StageContentInfo stageContentInfo = new StageContentInfo(Player.Instance.CurrentStageType, faction, Player.Instance.CurrentPartyStageId);
                ContentOperationEventParam eventParam = new ContentOperationEventParam(stageContentInfo);
                int addPvpPoint = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.ARENA_PVP_POINT, gainPoint, eventParam);

                // prevPvpPoint stays raw, and the bundle adds the gain to it to show the new
                // total.
                members[i].SetPvpMemberData(list[i], prevPvpPoint, addPvpPoint);
            }
            else
            {
                members[i].SetPvpMemberData(list[i], prevPvpPoint, gainPoint);
            }
        }

        background.height = height;
        line.transform.localPosition = new Vector3(line.transform.localPosition.x, linePos, line.transform.localPosition.z);

        if (faction == Faction.CELESTIAL)
        {
            factionImg.mainTexture = ResourceMgr.LoadTexture("IMG_UI@IMG_SPECIES_CELESTIAL_001");
        }
        else
        {
            factionImg.mainTexture = ResourceMgr.LoadTexture("IMG_UI@IMG_SPECIES_DEMONIC_001");
        }
    }
}

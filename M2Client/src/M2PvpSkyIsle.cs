/*
 * World-map town-battle isle shown on the PvP-root map. UpdateUI switches between two states on
 * Player.IsTownBattleEnable. When locked, it shows a required stage name in the disabled color;
 * when open, it shows the PvP subtitle and an event icon. UseLock reads the same check, so the
 * lock icon and the enabled state always agree.
 */
using SytaVia;
using UnityEngine;

public class M2PvpSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.PvpSkyIsle; }
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        Tm.position = SpawnDataUtil.GetPosition(point);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_INVASAION, 2L);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        bool openPvpRoot = false;

        if (false == Player.Instance.IsTownBattleEnable(false))
        {
            // The required stage comes from the shared config's tutorial-condition entry, and its
            // limit-event spot name becomes the subtitle.
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_DUMMY_TUTORIAL_CONDITION);
            SkyIsleInfo.SetSubText(GStageHelper.GetLimitEventSpotName(stageData), GUIColor.SKyIsleInfo_Disable);
        }
        else
        {
            SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_PVP, StringType.UI), GUIColor.SkyIsleInfo_Pvp);
            openPvpRoot = true;

            // Any one of four notify events, or a content event for the player's faction, lights
            // the icon.
            bool hasEventOperation =
            Player.Instance.HasOperationEvent(OperationEventType.TOWNBATTLE_SKILL_NOTIFY, true) ||
            Player.Instance.HasOperationEvent(OperationEventType.TOWNBATTLE_ENHANCE_SKILL_NOTIFY, true) ||
            Player.Instance.HasOperationEvent(OperationEventType.CHARACTER_SECOND_JOB_SILK_NOTIFY, true) ||
            Player.Instance.HasOperationEvent(OperationEventType.TOWNBATTLE_NOVICE_PVP_TICKET_NOTIFY, true) ||
            Player.Instance.HasOperationEventOfContent(new TownBattleContentInfo(Player.Instance.Faction));
            SkyIsleInfo.SetEventIcon(hasEventOperation);
        }


        // Stays false in the locked branch, so the isle is shown disabled.
        SetEnable(openPvpRoot);
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsSkyTownBattleEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.PvpRoot;
    }

    protected override bool UseLock()
    {
        return !Player.Instance.IsTownBattleEnable(false);
    }
}

/*
 * World map sky isle for the abyssal tower, visible only on the main map target. It places itself
 * from spawn point data. Its UI text, enabled state and lock all depend on whether the local
 * player has cleared the stage named by ABYSSAL_TOWER_REQUIRE_STAGE.
 */
using SytaVia;

/// <summary>
/// 심연의 탑 스카이아일
/// </summary>
public class M2AbyssalTowerSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.AbyssalTowerSkyIsle; }
    }

    public override void Init (SpawnPointData point, string name)
    {
        base.Init (point, name);

        // The transform is set after base.Init, so these values override any the base applied.
        Tm.position   = SpawnDataUtil.GetPosition (point, 0.01f);
        Tm.rotation   = SpawnDataUtil.GetSkyIsleRotation (point);
        Tm.localScale = SpawnDataUtil.GetScale (point);
    }
    
    public override void SetFocusInfo ()
    {
        base.SetFocusInfo ();
        UIFocusInfo.SetFocusInfo (
            SkyIsleInfo.gameObject,
            UIFocusKind.WORLDMAP_ABYSSAL_TOWER, 0);
    }

    public override void UpdateUI ()
    {
        base.UpdateUI ();

        // 활성화되지 않은 상태면 요구조건 표시
        Stage_Data requireStageData = M2TableDB.Stage.GetDataByNAME(
            M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE);
        // If the stage is not cleared, the isle is disabled and the sub text names the requirement
        // in the disabled color; if cleared, it is enabled and shows the tower label.
        if (!Player.Instance.IsClearStage((int)requireStageData.ID))
        {
            SetEnable (false);
            SkyIsleInfo.SetSubText (GStageHelper.GetLimitEventSpotName (requireStageData),
                GUIColor.SKyIsleInfo_Disable);
        }
        else
        {
            SetEnable (true);
            SkyIsleInfo.SetSubText (M2Util.OutputString (M2StrID.COMMON_TEXT_SKYISLE_ABYSSALTOWER), GUIColor.SkyIsleInfo_AbyssalTower);
        }

        // 인디케이터 갱신
        SkyIsleInfo.SetIndicator(
            IndicatorMgr.Instance.IsAbyssalTowerRootEnable());
    }

    protected override bool IsVisible ()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
    }

    protected override bool UseLock ()
    {
        Stage_Data requireStageData = M2TableDB.Stage.GetDataByNAME(
            M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE);
        // Uses the same requirement check as UpdateUI, so the lock and the enabled state agree.
        return !Player.Instance.IsClearStage ((int) requireStageData.ID);
    }
}

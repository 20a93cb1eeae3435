/*
 * Sky isle for 1vs1 asynchronous PvP, visible on the real-time PvP root map. UpdateUI enables it
 * once the prerequisite of the ASYNC_1VS1_PVP stage is cleared. It shows an event icon when an
 * operation event matches that stage content and refreshes the indicator.
 */
using SytaVia;

/// <summary>
/// 1vs1 비동기 PVP 입장을 위한 스카이아일.
/// </summary>
public class M2AsyncPvpSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.AsyncPvpSkyIsle; }
    }

    public override void Init (SpawnPointData point, string name)
    {
        base.Init (point, name);

        Tm.position   = SpawnDataUtil.GetPosition (point, 0.01f);
        Tm.rotation   = SpawnDataUtil.GetSkyIsleRotation (point);
        Tm.localScale = SpawnDataUtil.GetScale (point);
    }

    public override void SetFocusInfo ()
    {
        base.SetFocusInfo ();
        UIFocusInfo.SetFocusInfo (
            SkyIsleInfo.gameObject, 
            UIFocusKind.WORLDMAP_ASYNC_PVP1VS1, 0);
    }

    public override void UpdateUI ()
    {
        base.UpdateUI ();
        // The center text is hidden on every refresh, before the state below is applied.
        SkyIsleInfo.SetCenterTextRootActive (false);

        // 오픈 되어있는데 이벤트 있는지 체크
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_1VS1_PVP);
        // Clearing the stage listed in REQUIRE_STAGE, not the PvP stage itself, is what enables
        // the isle.
        bool isClear = Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE);
        SetEnable (isClear);

        // 이벤트 아이콘 표시
        Player playerData = Player.Instance;
        // The event lookup uses StageType.ASYNC_PVP with the player's faction and the stage ID.
        bool hasEvent = playerData.HasOperationEventOfContent(new StageContentInfo(StageType.ASYNC_PVP, Player.Instance.Faction, (int)stageData.ID));
        SkyIsleInfo.SetEventIcon (hasEvent);

        // 인디케이터 갱신
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsAsyncPvPEnable (StageType.ASYNC_PVP));
    }

    protected override bool IsVisible ()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot;
    }
}

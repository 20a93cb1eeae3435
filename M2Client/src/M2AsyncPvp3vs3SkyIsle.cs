/*
 * Sky isle for 3vs3 asynchronous PvP, visible on the real-time PvP root map. UpdateUI enables it
 * once the prerequisite of the ASYNC_3VS3_PVP stage is cleared. It shows an event icon when an
 * operation event matches that stage content and refreshes the indicator.
 */
using SytaVia;

/// <summary>
/// 3vs3 비동기 PVP 입장을 위한 스카이아일.
/// 1vs1 비동기 PVP와 다르게 이벤트가 없으므로, M2ShopSkyIsle의 이벤트키 처리코드가 빠져있다.
/// </summary>
public class M2AsyncPvp3vs3SkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.AsyncPvp3vs3SkyIsle; }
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
            UIFocusKind.WORLDMAP_ASYNC_PVP3VS3, 0);
    }

    public override void UpdateUI ()
    {
        base.UpdateUI ();
        // The center text is hidden on every refresh, before the state below is applied.
        SkyIsleInfo.SetCenterTextRootActive (false);

        // 오픈 되어있는데 이벤트 있는지 체크
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_3VS3_PVP);
        // Clearing the stage listed in REQUIRE_STAGE, not the PvP stage itself, is what enables
        // the isle.
        bool isClear = Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE);
        SetEnable (isClear);

        // 이벤트 아이콘 표시
        Player playerData = Player.Instance;
        // The event lookup is keyed by ASYNC_3VS3_PVP, the player's faction and the stage ID.
        bool hasEvent = Player.Instance.HasOperationEventOfContent(new StageContentInfo(StageType.ASYNC_3VS3_PVP, Player.Instance.Faction, (int)stageData.ID));
        SkyIsleInfo.SetEventIcon (hasEvent);

        // 인디케이터 갱신
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsAsyncPvPEnable(StageType.ASYNC_3VS3_PVP));
    }

    protected override bool IsVisible ()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot;
    }
}

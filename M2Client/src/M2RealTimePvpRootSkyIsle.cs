/*
 * Real-time PvP root isle on the main map. It is always enabled. Its indicator turns on if
 * real-time PvP, async PvP or rank rob is available.
 */
using SytaVia;
using UnityEngine;

public class M2RealTimePvpRootSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.RealTimePvpRootSkyIsle; }
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        Tm.position = SpawnDataUtil.GetPosition(point);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void Update()
    {
        base.Update();

        RealtimeMatchType matchType = Player.Instance.GetMatchingType();

        // The matching icon covers both 1vs1 and 3vs3 friendly matches, and both of those isles
        // are shown on the real-time PvP root map.
        bool isPvpMatching =
            matchType == RealtimeMatchType.PVP_FRIENDLY ||
            matchType == RealtimeMatchType.PVP_FRIENDLY_3USER;

        SkyIsleInfo.SetMatchingIcon(isPvpMatching);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_REALTIMEPVPROOT, StringType.UI), GUIColor.SkyIsleInfo_PvpRoot);
        // Enabled regardless of content locks. Locking is applied by the isles on the real-time
        // PvP root map.
        SetEnable(true);

        // 비동기대전(실시간아님) 추가 (비동기대전글자가 실시간대전으로 바뀌었으니까 고치지 말것. 1줄 확인 가능)
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRealTimePvPRootEnable() || IndicatorMgr.Instance.IsAsyncPvPRootEnable() || IndicatorMgr.Instance.IsRankRobEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
    }
}

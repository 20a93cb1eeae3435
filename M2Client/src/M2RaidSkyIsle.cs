/*
 * Raid entry isle shown on the raid-root map. It is always enabled and shows the matching icon
 * during a two-user raid match. It shows an event icon for raid unlock or stamina recovery
 * notices. Unlike the raid root, it overrides neither UseLock nor IsOpen.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class M2RaidSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.RaidSkyIsle; }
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

        bool isRaidMatching =
            matchType == RealtimeMatchType.RAID_2USER;

        SkyIsleInfo.SetMatchingIcon(isRaidMatching);
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();

        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_RAID);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        // Hides the center text. The raid content lock is not checked here, so the isle is enabled
        // whenever it is shown.
        SkyIsleInfo.SetCenterTextRootActive(false);
        SetEnable(true);

        Player playerData = Player.Instance;

        bool hasEvent = playerData.HasOperationEvent(OperationEventType.RAID_CONTENT_UNLOCK_NOTIFY, false)
            || playerData.HasOperationEvent(OperationEventType.RAID_CONTENT_STAMINA_RECOVER_NOTIFY, false);

        // The event flag set here replaces the false written by the base UpdateUI.
        SkyIsleInfo.SetEventIcon(hasEvent);
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRaidSpotEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.RaidRoot;
    }
}

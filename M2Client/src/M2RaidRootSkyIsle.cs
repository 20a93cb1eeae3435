/*
 * World-map raid root isle on the main map. Each Update shows the matching icon while a two-user
 * raid match is running. UpdateUI enables the isle only when raid content is UNLOCK, and UseLock
 * and IsOpen read the same content lock state.
 */
using SytaVia;
using UnityEngine;

public class M2RaidRootSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.RaidRootSkyIsle; }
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

    public override void UpdateUI()
    {
        base.UpdateUI();

        SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_RAIDROOT, StringType.UI), GUIColor.SkyIsleInfo_RaidRoot);
        SetEnable(GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.RAID) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);

        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRaidSpotEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;

    }

    protected override bool UseLock()
    {
        // Any state other than UNLOCK shows the lock.
        return GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK != GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.RAID);
    }

    protected override bool IsOpen()
    {
        // Only LOCK forces the isle closed. Any other non-UNLOCK state falls back to mIsOpen, so
        // the isle can show the lock while still counting as open.
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.RAID) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            return false;

        return mIsOpen;
    }
}

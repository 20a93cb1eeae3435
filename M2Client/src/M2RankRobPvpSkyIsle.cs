/*
 * Rank-rob PvP isle on the real-time PvP root map. It is enabled only while ASYNC_RANK_ROB is
 * UNLOCK. UseLock adds a required-stage check read from the stage table, and IsOpen returns false
 * only for the LOCK state.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class M2RankRobPvpSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get
        {
            return M2ObjectType.RankRobPvpSkyIsle;
        }
    }

    public override void SetFocusInfo()
    {
        base.SetFocusInfo();

        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.RANK_ROB_ISLAND);
    }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        Tm.position = SpawnDataUtil.GetPosition(point);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        SkyIsleInfo.SetCenterTextRootActive(false);

        SetEnable(GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.ASYNC_RANK_ROB) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK);
        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsRankRobEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot;
    }

    protected override bool UseLock()
    {
        // Checked first, so the stage table lookup runs only when the content itself is unlocked.
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.ASYNC_RANK_ROB) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) 
            return true;

        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
        // The lock stays on until the configured rank-rob stage's REQUIRE_STAGE is cleared, even
        // with the content lock open. UpdateUI's enabled state does not check this stage.
        return !Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
    }

    protected override bool IsOpen()
    {
        if (GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.ASYNC_RANK_ROB) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            return false;

        return mIsOpen;
    }
}

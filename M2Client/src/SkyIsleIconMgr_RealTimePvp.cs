/// <summary>
/// Icon managers for real-time PvP and troubled-area isles; they keep the base UpdateIcon, which
/// does nothing.
/// </summary>
public class SkyIsleIconRealTimePvpMgr : SkyIsleIconMgr
{
    internal SkyIsleIconRealTimePvpMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}
}

public class SkyIsleIconTroubledAreasMgr : SkyIsleIconMgr
{
    internal SkyIsleIconTroubledAreasMgr(UISkyIsleInfo uiSkyIsleInfo) : base(uiSkyIsleInfo){}
}

/*
 * World-map isle for the town-battle root, shown only on the main map. Init runs the base setup
 * and then places the transform from spawn data. UpdateUI always enables the isle, sets its
 * subtitle, and shows the indicator while sky town battle is enabled.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class M2PvpRootSkyIsle : M2SkyIsle
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.PvpRootSkyIsle; }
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
        // The base call clears every earlier focus entry first, so only this root focus kind stays
        // on the widget.
        UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_INVASAION_ROOT);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_PVPROOT, StringType.UI), GUIColor.SkyIsleInfo_PvpRoot);
        SetEnable(true);

        SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsSkyTownBattleEnable());
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
    }
}

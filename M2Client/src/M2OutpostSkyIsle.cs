/// <summary>
/// Places a sky isle variant that is shown on the world map only while the map targets an outpost.
/// Init runs the base setup, then sets position, rotation and scale from the spawn point. UpdateUI
/// adds the outpost subtitle after the base UI update.
/// </summary>
public class M2OutpostSkyIsle : M2SkyIsle
{
    public M2OutpostSkyIsle()
    {
    }

    public override M2ObjectType Type { get { return M2ObjectType.OutPostSkyIsle; } }

    public override void Init(SpawnPointData point, string name)
    {
        base.Init(point, name);

        Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
        Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
        Tm.localScale = SpawnDataUtil.GetScale(point);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_OUTPOST, StringType.UI), GUIColor.SkyIsleInfo_Town, false, true);
    }

    protected override bool IsVisible()
    {
        return WorldMapController.Instance.TargetType == WorldMapTargetType.Outpost;
    }
}

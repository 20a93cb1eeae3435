/*
 * Sky island for troubled areas on the main world map: placed from spawn data, labelled with its
 * own subtitle and colour, and always enabled when its UI updates.
 */
using System;

public class M2TroubledAreasSkyIsle : M2SkyIsle
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.TroubledAreas;
		}
	}

	public override void Init(SpawnPointData point, string name)
	{
		base.Init(point, name);
		// Position, rotation and scale are set after the base init, so they override anything it
		// set.
		this.Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
		this.Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
		this.Tm.localScale = SpawnDataUtil.GetScale(point);
	}

	public override void SetFocusInfo()
	{
		base.SetFocusInfo();
	}

	public override void UpdateUI()
	{
		base.UpdateUI();
		this.SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_TROUBLED_AREAS, StringType.UI, true), GUIColor.SkyIsleInfo_TroubledAreas, false, true);
		base.SetEnable(true);
	}

	protected override bool IsVisible()
	{
		// Shown only when the world map targets the main view.
		return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
	}
}

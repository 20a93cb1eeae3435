/// <summary>
/// Shows the world-map island that opens the event spot mode. It is visible only on the main
/// target, locked while event spots are limited, and enabled or disabled according to the player's
/// event spot limit. Its info position is moved onto the spawn point.
/// </summary>
public class M2EventSpotRootSkyIsle : M2SkyIsle
{
	public	M2EventSpotRootSkyIsle()
	{
	}

	public override M2ObjectType Type { get { return M2ObjectType.EventSpotRootSkyIsle; } }

	public override void	Init(SpawnPointData point, string name)
	{
		base.Init(point, name);
		Tm.rotation = UnityEngine.Quaternion.identity;						// 회전 없음
		// Moves the info position by the gap between the spawn point and the root's current
		// position.
		mInfoPosition += SpawnDataUtil.GetPosition(point, 0.01f) - Tm.position;
	}

	public override void SetFocusInfo()
	{
		base.SetFocusInfo();

		UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_EVENT_SPOT_ROOT, 0);
	}

	public override void UpdateUI()
	{
		base.UpdateUI();

		// 이벤트 스팟 기반 <이벤트 스팟 모드> 트리거
		if (Player.Instance.CanAllOpenEventSpot(false) == true)
		{
			SetEnable(true);
			SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_EVENTSPOTROOT), GUIColor.SkyIsleInfo_EventSpotRoot);
		}
		else
		{
			LimitEventSpotRootType limitType = Player.Instance.GetLimitEventSpotRootType();
			// Only the event time limit and the required stage limit disable the island; NONE
			// enables it like the open case.
			switch (limitType)
			{
				case LimitEventSpotRootType.EVENT_TIME:
					SetEnable(false);
					SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.ERROR_SKYISLE_EVENTSPOTROOT_NOT_EVENTTIME), GUIColor.SKyIsleInfo_Disable);
					break;

				case LimitEventSpotRootType.REQUIRE_STAGE:
					SetEnable(false);
					SkyIsleInfo.SetSubText(M2Util.OutputStringFormat(M2StrID.ERROR_SKYISLE_EVENTSPOTROOT_NOT_CLEARSTAGE, 1, 7), GUIColor.SKyIsleInfo_Disable);
					break;

				case LimitEventSpotRootType.NONE:
					SetEnable(true);
					SkyIsleInfo.SetSubText(M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_EVENTSPOTROOT), GUIColor.SkyIsleInfo_EventSpotRoot);
					break;
			}
		}

		SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsEventSpotRootEnable());
	}

	protected override bool IsVisible()
	{
		return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
	}

	protected override bool UseLock()
	{
		return Player.Instance.IsLimitEventSpot();
	}
}

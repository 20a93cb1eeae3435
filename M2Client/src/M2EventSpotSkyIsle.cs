/*
 * Shows one event spot island on the event spot root map, tied to a table index. UpdateUI picks
 * one of three states from the player's data: hidden and locked, shown but closed for the day, or
 * enabled with an event icon. IsOpen is further blocked by a content lock on the index. The lock
 * state is kept in mUseLock, which UseLock reports.
 */
using System.Collections.Generic;

public class M2EventSpotSkyIsle : M2SkyIsle
{
	// 서버에 보낼 이벤트 스팟 (테이블 인덱스, id)
	public int EventSpotIndex;
	public int EventSpotId;

	/// <summary>
	/// Rewritten on every UpdateUI; true only when the spot's dialog is not open for the player.
	/// </summary>
	private bool mUseLock = false;

	public	M2EventSpotSkyIsle()
	{
	}

	public override M2ObjectType Type { get { return M2ObjectType.EventSpotSkyIsle; } }

	public override void	Init(SpawnPointData point, string name)
	{
		base.Init(point, name);
		Tm.position = SpawnDataUtil.GetPosition(point, 0.01f);
		Tm.rotation = SpawnDataUtil.GetSkyIsleRotation(point);
		Tm.localScale = SpawnDataUtil.GetScale(point);
	}

	public override void SetFocusInfo()
	{
		base.SetFocusInfo();

		UIFocusInfo.SetFocusInfo(SkyIsleInfo.gameObject, UIFocusKind.WORLDMAP_EVENT_SPOT, EventSpotIndex);
	}
	public override void UpdateEffect()
	{
		base.UpdateEffect();
		// Effects play on both the main and the event spot root maps.
		bool isOpen = (WorldMapController.Instance.TargetType == WorldMapTargetType.Main
				|| WorldMapController.Instance.TargetType == WorldMapTargetType.EventSpotRoot);
		if (isOpen == true)
		{
			PlayEffect();
		}
	}

	public override void UpdateUI()
	{
		base.UpdateUI();
		SkyIsleInfo.SetCenterTextRootActive(false);		// 열리는 시간이 제한된 기본 스팟은 시간을 표시하지 않는다.
		SkyIsleInfo.SetSubText(string.Empty);			// 열리는 시간이 제한된 기본 스팟은 시간을 표시하지 않는다.
		SkyIsleInfo.BottomInfoRoot.SetActive(false);
		this.mUseLock = false;
		// First check: a spot without an open dialog is disabled and locked.
		if (Player.Instance.IsOpenEventSpotIndexShowDialog(EventSpotIndex) == false)
		{
			this.SetEnable(false);
			this.mUseLock = true;
		}
		else if (Player.Instance.IsEventSpotOpenTimeBySpotIndex(EventSpotIndex) == false)
		{
			this.mUseLock = false;
			this.SetEnable(false);

			SkyIsleInfo.SetBottomInfo(M2Util.OutputString(M2StrID.EVENT_SPOT_NOT_OPEN_BY_DAY));
		}
		else
		{
			this.SetEnable(true);

			// 이벤트 활성화 됐을 때 처리
			bool isOperationEventActivated = false;
			List<Spot_Data> spotList;
			// The event icon lights when any spot under this index is open now and has an
			// operation event; the loop stops at the first match.
			if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, EventSpotIndex, out spotList) == true)
			{
				for (int i = 0; i < spotList.Count; ++i)
				{
					int spotId = (int)spotList[i].ID;
					SpotContentInfo spotContentInfo = new SpotContentInfo(SytaVia.StageType.NONE, Player.Instance.Faction, spotId);
					if (Player.Instance.IsEventSpotOpenTimeBySpotId(spotId) == true && Player.Instance.HasOperationEventOfContent(spotContentInfo) == true)
					{
						isOperationEventActivated = true;
						break;
					}
				}
			}
			SkyIsleInfo.SetEventIcon(isOperationEventActivated);
		}

		// 인디케이터 표시 요건
		UpdateIndicator();
	}

	protected override bool IsVisible()
	{
		return WorldMapController.Instance.TargetType == WorldMapTargetType.EventSpotRoot;
	}

	protected override bool UseLock()
	{
		return mUseLock;
	}

	public void	UpdateIndicator()
	{
		SkyIsleInfo.SetIndicator(IndicatorMgr.Instance.IsEventSpotIndexPlayEnable(EventSpotIndex));
	}

	/// <summary>
	/// A content lock on the index closes the spot whatever mIsOpen says.
	/// </summary>
	protected override bool IsOpen()
	{
		if (GContentLockHelper.IsEventSpotIndexContentLock(this.EventSpotIndex) == true)
		{
			return false;
		}

		return mIsOpen;
	}
}

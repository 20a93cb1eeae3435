/*
 * Default town map state for picking sites. Tapping an empty site opens the construction page.
 * Tapping a building plays its sound and acts on the building's state: it opens an info, restore
 * or instant-finish page, or sends a harvest, finish-construction or search-result request. Esc
 * first clears a current selection, then returns home when the player is viewing another faction's
 * town; otherwise the key is reported as unhandled.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using UnityEngine;

public class TownMapBuildingSelectState : TownMapStateBase
{
	public TownMapBuildingSelectState()
	{
	}

	public override PageTownMapController.StateType GetState()
	{
		return PageTownMapController.StateType.BUILDING_SELECT;
	}

	public override void UpdateStateUI()
	{
		M2UIDefine.SetUI3dPanelVisible(UIPageKind.Page_TownMap_Main, M2UIDefine.UI3DPanelVisibleType.ACTIVE);
		this.mController.UpdateSite();
	}

	/// <summary>
	/// A false result means neither case applied and Esc was not consumed here.
	/// </summary>
	public override bool HandleEsc()
	{
		int siteIndex = this.mController.SiteIndex;
		if (this.mPageTownMap.SiteDic.ContainsKey(siteIndex) && this.mPageTownMap.SiteDic[siteIndex].IsSelect())
		{
			this.mController.DeselectAllSites();
			this.mController.HideAllMovement();
			this.mController.HideAllButtons();
			this.mController.UpdateShortcut();
			return true;
		}
		if (this.mPlayerData.Faction != Player.Instance.Faction)
		{
			TownController.Instance.HomeReturn(Player.Instance.LastTownType);
			return true;
		}
		return false;
	}

	public override bool ShowShortcutGrid()
	{
		return true;
	}

	public override void OnClickSiteSlot(int siteIndex)
	{
		// The previous selection, movement markers and buttons are cleared before the new index is
		// stored, so only the tapped site ends up selected.
		this.mController.DeselectAllSites();
		this.mController.HideAllMovement();
		this.mController.HideAllButtons();
		this.mController.UpdateShortcut();
		this.mController.SiteIndex = siteIndex;
		if (this.mPlayerData.IsBuildingSite(this.mController.SiteIndex))
		{
			int siteIndex2 = this.mController.SiteIndex;
			BuildingData building = this.mPlayerData.SiteDic[siteIndex2].Building;
			BuildingCategory category = building.Category;
			this.mController.PlayBuildingSound(category);
			this.OnSelectBuilding(building);
		}
		else
		{
			PageBuildingConstruct.PageData additiveData = new PageBuildingConstruct.PageData(this.mController.SiteIndex);
			M2.UI.PushAdditivePage(UIPageKind.Page_BuildingConstruct, additiveData);
			SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_03_BUTTON, 1f, 0f);
		}
	}

	private void OnSelectBuilding(BuildingData buildingData)
	{
		BuildingCategory category = buildingData.Category;
		BuildingState state = buildingData.State;
		switch (state)
		{
			// A finished building either has a harvest ready, which sends the harvest request
			// directly, or opens its info page.
			case BuildingState.none:
			{
				int siteIndex = this.mController.SiteIndex;
				if (this.mPageTownMap.SiteDic[siteIndex].IsHarvest())
				{
					CGHarvestMineReqPacket cgharvestMineReqPacket = new CGHarvestMineReqPacket();
					cgharvestMineReqPacket.Category = category;
					GGameServer.Instance.Send(cgharvestMineReqPacket, null, null, null, -1, true);
				}
				else
				{
					PageBuildingInfo.PageData additiveData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INFO, this.mPlayerData, buildingData, (byte)buildingData.SiteIndex);
					M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, additiveData);
				}
				break;
			}
			case BuildingState.destroyed:
			{
				PageBuildingInfo.PageData additiveData = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.RESTORE, this.mPlayerData, buildingData, (byte)buildingData.SiteIndex);
				M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, additiveData);
				break;
			}
			case BuildingState.construct:
			{
				// While time remains, the page offers an instant finish. Once the end time has
				// passed, the client asks the server to complete the build normally, sending a
				// LeftSec read from the same clock, which is zero or below in that branch.
				TimeSpan diffRemainTime = TimeUtil.GetDiffRemainTime(buildingData.StateEndTime);
				if (diffRemainTime > TimeSpan.Zero)
				{
					PageBuildingInfo.PageData additiveData2 = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INSTANT, this.mPlayerData, buildingData, (byte)buildingData.SiteIndex);
					M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, additiveData2);
				}
				else
				{
					TimeSpan diffRemainTime2 = TimeUtil.GetDiffRemainTime(buildingData.StateEndTime);
					CGEndBuildingReqPacket cgendBuildingReqPacket = new CGEndBuildingReqPacket();
					cgendBuildingReqPacket.SiteIndex = (byte)buildingData.SiteIndex;
					cgendBuildingReqPacket.IsInstant = false;
					cgendBuildingReqPacket.LeftSec = (int)diffRemainTime2.TotalSeconds;
					cgendBuildingReqPacket.BuildingTableId = (int)buildingData.BuildingTableId;
					GGameServer.Instance.Send(cgendBuildingReqPacket, null, null, null, -1, true);
				}
				break;
			}
			case BuildingState.operation:
			{
				// A running operation shows its info until its end time; after that, the search
				// result is requested instead.
				TimeSpan diffRemainTime3 = TimeUtil.GetDiffRemainTime(buildingData.StateEndTime);
				if (diffRemainTime3 > TimeSpan.Zero)
				{
					PageBuildingInfo.PageData additiveData3 = new PageBuildingInfo.PageData(PageBuildingInfo.PageType.INFO, this.mPlayerData, buildingData, (byte)buildingData.SiteIndex);
					M2.UI.PushAdditivePage(UIPageKind.Page_BuildingInfo, additiveData3);
				}
				else
				{
					this.mController.SearchResult();
				}
				break;
			}
			// Buildings under repair do nothing here, but the search check below still runs.
			case BuildingState.repair:
				break;
		}
		// Runs after every state branch. For a search building above level 0 that is not destroyed
		// and has no search result list stored for its category, the goods list is requested.
		// Example: a level 2 search building in operation with time left opens its info page and
		// also requests the list.
		if (GBuildingHelper.IsSearch(buildingData.Category) && (int)buildingData.Level > 0 && buildingData.State != BuildingState.destroyed && !Player.Instance.HasSearchResultList(category))
		{
			this.mController.SendGoodsListReqPacket(category, false);
		}
	}
}

/*
 * Town map state used while choosing a building to dye. The 3D panel stays active with the site
 * icons adjusted, and Esc returns to building selection. Tapping a finished, standing building
 * plays its sound and opens the dyeing page for it.
 */
using SytaVia;
using M2Client;

public class TownMapBuildingDyeingState : TownMapStateBase
{
	public TownMapBuildingDyeingState()
	{
	}

	public override PageTownMapController.StateType GetState()
	{
		return PageTownMapController.StateType.BUILDING_DYEING;
	}

	public override void UpdateStateUI()
	{
		M2UIDefine.SetUI3dPanelVisible(UIPageKind.Page_TownMap_Main, M2UIDefine.UI3DPanelVisibleType.ACTIVE);
		this.mController.ShowSiteIcon(false, true);
	}

	public override bool HandleEsc()
	{
		this.mController.SetState(PageTownMapController.StateType.BUILDING_SELECT);
		this.mController.UpdateUI();
		return true;
	}

	public override void OnClickSiteSlot(int siteIndex)
	{
		BuildingData building = this.mPlayerData.SiteDic[siteIndex].Building;
		// A table id of 0 marks a site without a building; buildings under construction or
		// destroyed cannot be dyed, so taps on them do nothing.
		if ((int)building.BuildingTableId == 0)
		{
			return;
		}
		if (building.State == BuildingState.construct || building.State == BuildingState.destroyed)
		{
			return;
		}
		PageBuildingDyeing.PageBuildingDyeingData additiveData = new PageBuildingDyeing.PageBuildingDyeingData(building);
		this.mController.PlayBuildingSound(building.Category);
		M2.UI.PushAdditivePage(UIPageKind.Page_BuildingDyeing, additiveData);
	}
}

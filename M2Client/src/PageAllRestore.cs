/*
 * Confirmation popup that restores all resting buildings at once. On each enable it adds up the
 * food and resource restore cost of every building in the Resting state and shows the totals in
 * Price. Confirming checks those goods, sends one restore request that covers all sites, and
 * closes the page.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;

using M2Share.Packet.CGPacket;

public class PageAllRestore : PageViewWithPageWindow
{
	public UIConsumeSet		Price;
	
	public UIEventListener   ConfirmListener;
	public UIEventListener   CancelListener;
	

	public class PageData : PageBaseData
	{
		public PageData() : base(UIPageKind.Page_All_Restore)
		{
		}
	}
	
	public override UIPageKind GetPageKind() { return UIPageKind.Page_All_Restore; }

	public override void OnPostEnable() { Initialze(); }

	public override UIEventListener.VoidDelegate CloseCallback {
		get {
			return (GameObject obj) => {
				M2.UI.PopAdditivePage(GetPageKind());
			};
		}
	}

	public override string TitleLabelInfo {
		get { return M2Util.OutputString(M2StrID.TOWN_ALL_RESTORE_CONFIRM, StringType.UI, true);	}
	}

	void Awake()
	{
		UIFocusInfo.SetFocusInfo(ConfirmListener, UIFocusKind.TOWNMAP_RESTORE_CONFIRM_BUTTON);
		ConfirmListener.onClick = OnClickConfirm;
		CancelListener.onClick 	= (GameObject obj) => { 
			M2.UI.PopAdditivePage(GetPageKind()); 
		};
	}
	
	public void Initialze()
	{
		List<BuildingData> buildingList = Player.Instance.GetBuildingList();
		int buildingTotalTime = 0;
		int totalResource = 0;
		
		for( int i=0; i<buildingList.Count; i++ )
		{	
			BuildingData building = buildingList[i];
			
			// Buildings in any other state add nothing to the cost.
			if( building.State == BuildingState.Resting )
			{
				// A resting building at level 0 or below is not looked up in the level table. It
				// adds a flat 1 to each total, so two such buildings add 2 food and 2 resources.
				if( building.Level <= 0 )
				{
					buildingTotalTime++;
					totalResource++;
				}
				else
				{
					Building_Data buildingData = M2TableDB.Building.GetDataByID((int)building.BuildingTableId);
					// The level is narrowed to Int16 before the lookup by building name.
					Building_Level_Data LVData = GBuildingHelper.GetBuildingLevelTableData(buildingData.NAME, (int)(Int16)building.Level);
					
					// buildingTotalTime collects the food cost, which is shown under
					// ItemCategory.FOOD.
					buildingTotalTime = buildingTotalTime + LVData.RESTORE_COST_FOOD;
					totalResource = totalResource + LVData.RESTORE_COST_RESOURCES;
				}					
			}
		}
			
		Price.ResetUI();
		Price.SetValue(ItemCategory.FOOD, buildingTotalTime);
		Price.SetValue(ItemCategory.RESOURCES, totalResource);
		Price.SetLabelEnable(false);

	}

	public void OnClickConfirm( GameObject obj )
	{
		if(!Price.CheckGoods(true))
			return;
	
		CGEndRestoreBuildingReqPacket packet = new CGEndRestoreBuildingReqPacket();
		packet.Site = 0xff;	// 전체 다 복구해준다
		// No answer callback is given, so the page closes right after sending and does not wait
		// for the result.
		M2Network.GGameServer.Instance.Send( packet, null );

		M2.UI.PopAdditivePage( GetPageKind() );
	}
}

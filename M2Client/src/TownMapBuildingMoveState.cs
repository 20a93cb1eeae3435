/*
 * Town map state for moving the selected building. It highlights every other site of the same
 * type, and a tap on one of them sends a move request to the game server. Esc returns to building
 * selection. Only a successful answer switches back to selection, moves the town building and
 * makes the destination the selected site; a failed answer leaves this state active.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;

/// <summary>
/// 건물 이동 State
/// </summary>
public class TownMapBuildingMoveState : TownMapStateBase
{	
	public int MoveSiteIndex = -1;

	public TownMapBuildingMoveState()
	{
	}

	public override PageTownMapController.StateType GetState()
	{
		return PageTownMapController.StateType.BUILDING_MOVE;
	}

	/// <summary>
	/// ※주의 : 해당 함수는 UITownController.SiteIndex가 설정된 상태에서 존재함. [$anchor-UpdateStateUI]
	/// </summary>
	public override void UpdateStateUI()
	{
		foreach (UISiteSlot uiSiteSlot in mPageTownMap.SiteDic.List)
		{
			if (uiSiteSlot == null)
			{
				continue;
			}
				
			// Highlights every slot other than the selected one whose site type matches it,
			// because buildings move only between sites of the same type; null slots are skipped.
			if (uiSiteSlot.Index != mController.SiteIndex && 
				mPlayerData.SiteDic[uiSiteSlot.Index].Type == mPlayerData.SiteDic[mController.SiteIndex].Type)   
			{
				uiSiteSlot.ShowMovement();
			}
		}
	}
	
	public override bool HandleEsc()
	{
		mController.SetState(PageTownMapController.StateType.BUILDING_SELECT);
		mController.UpdateUI();
		return true;
	}
	
	public override void OnClickSiteSlot(int siteIndex)
	{
		// Stored before validation; the value sent with a request is restored before its answer
		// is handled, so a later tap cannot change the target of a request still in flight.
		MoveSiteIndex = siteIndex;
			
		if (MoveSiteIndex == mController.SiteIndex)
		{
			return;
		}
	
		if (mPlayerData.SiteDic[MoveSiteIndex].Type != mPlayerData.SiteDic[mController.SiteIndex].Type)
		{
			return;
		}

		// Both site indices are sent as bytes.
		var moveReq = new CGMoveBuildingReqPacket
		              {
			              FromSiteIndex = (byte)mController.SiteIndex,
			              ToSiteIndex = (byte)MoveSiteIndex
		              };   
		int toSiteIndex = MoveSiteIndex;
		GGameServer.Instance.Send(moveReq, (data) => { MoveSiteIndex = toSiteIndex; HandlePacket(data); });
	}
		
	
	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		var getPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		var ansPacket = getPacket.ResultList;
	
		foreach (PacketBase packet in ansPacket)
		{
			int pktId = packet.PacketId;
			switch (pktId)
			{
				case (int)CGPacketId.GC_MoveBuildingAnsPacketId: MoveBuildingAnsPacketHandler(packet);
					break;
			}
		}
	}
	
	private void MoveBuildingAnsPacketHandler(PacketBase recvedPacket)
	{
		var ansPacket = recvedPacket as GCMoveBuildingAnsPacket;
		
		// On failure nothing changes, and the state stays on building move.
		if (ansPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			return;
		}

		// MoveTownBuilding still receives the old site as its source, so SiteIndex is switched to
		// the destination only after that call.
		mController.SetState(PageTownMapController.StateType.BUILDING_SELECT);
		TownController.Instance.MoveTownBuilding(mController.SiteIndex, MoveSiteIndex);
		mController.SiteIndex = MoveSiteIndex;
		mController.UpdateUI();
	}
}

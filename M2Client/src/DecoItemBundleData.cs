/*
 * Fills one recycled row of a town-decoration list from the page's TownSetItemList and wires its
 * click to either an expiry check or a town-set change request. Each bind hides the row when the
 * index is out of range or the entry's ID is 0, and rebuilds the click handler so it captures that
 * row's data. An expired set sends a check packet whose answer returns through HandlePacket; a
 * valid one goes through a confirmation dialog and building-count checks before the request is
 * sent.
 */
using UnityEngine;
using M2Share.Packet.CGPacket;
using M2Network;
using SytaVia;
public class DecoItemBundleData : UIRecyclingUpdater<PageDecoration>
{
	public UILabel ItemName;
	public UITexture Icon;
	public UILabel Desc;
	public GameObject Applied;
	public RemainExpireTime RemainExpireTime;

	public UIEventListener DecoItemListener;

	/// <summary>
	/// Drops the icon texture reference while the row is disabled; the next bind loads it again.
	/// </summary>
	private void OnDisable() 
	{
		this.Icon.mainTexture = null;	
	}
	
	/// <summary>
	/// Valid indices run from 0 to TownSetItemList.Count - 1; anything else, including negatives,
	/// means no content.
	/// </summary>
	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= this.mPageView.TownSetItemList.Count)
			return false;
		
		return true;
	}
	
	public override void UpdateWrapContent(int index)
	{
		bool validDeco = IsExistenceContent(index);
		if (validDeco)
		{
			Town_Set_Data data = this.mPageView.TownSetItemList[index];
			// An ID of 0 marks an entry with nothing to show, so the row is hidden instead of
			// bound.
			if (data.ID == 0)
			{
				base.gameObject.SetActive(false);
				return;
			}
			else
			{
				base.gameObject.SetActive(true);
				
				int tableId = data.ID;
				this.ItemName.text = M2Util.OutputString(data.STRING, StringType.NORMAL);
				this.Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(data.ICON, false, false, false, false);
				this.Desc.text = M2Util.OutputString(data.STRING_DESC, StringType.NORMAL);
				// Computed once per bind and captured by the click handler, so a click acts on the
				// applied state as it was at the last bind.
				bool appliedProp = (Player.Instance.TownSetId == tableId);
				this.Applied.SetActive(appliedProp);
				
				this.RemainExpireTime.CheckExpireTown(RemainExpireTime.Where.TOWN,tableId);
				
				this.DecoItemListener.onClick = (UIEventListener.VoidDelegate)((GameObject obj) =>
                {
					if(appliedProp)
						return;
					
					if(Player.Instance.IsOverTimePeriodTown(tableId))
					{			
						Player.Instance.SendCheckExpireTownPacket(HandlePacket);
					}
					else
					{
	                    SystemDialogData.Create(M2StrID.TOWNDECO_TOWNSET_CHANGE_MESSAGE, DialogButtonType.TWO_BUTTON)
	                        .SetPositiveListener((UIEventListener.VoidDelegate)((GameObject o) =>
	                        {
	                            // Refuses the change when the player has more buildings than the
	                            // new set allows, e.g. 5 main buildings against a BUILD_SPOT of 4
	                            // shows the main-building failure and sends nothing; main is
	                            // checked before sub.
	                            if (Player.Instance.GetBuildingCount(BuildSpotType.MAIN) > data.BUILD_SPOT)
	                            {
	                                // 메인 건물 갯수가 많다
	                                SystemDialogData.Create(M2StrID.FAILED_TOWN_CHANGE_BY_TOO_MANY_MAIN_BUILDING, DialogButtonType.ONE_BUTTON)
	                                    .Show();
	                            }
	                            else if (Player.Instance.GetBuildingCount(BuildSpotType.SUB) > data.BUILD_SUB_SPOT)
	                            {
	                                // 수비 건물 갯수가 많다
	                                SystemDialogData.Create(M2StrID.FAILED_TOWN_CHANGE_BY_TOO_MANY_DEFENCE_BUILDING, DialogButtonType.ONE_BUTTON)
	                                    .Show();
	                            }
	                            else
	                            {
	                                CGChangeTownSetReqPacket packet = new CGChangeTownSetReqPacket();
	                                packet.TownSetId = (short)tableId;
	
	                                GGameServer.Instance.Send(packet, null, null, null);
	                            }
	                        }))
	                        .Show();
					}
                });
                // The focus index is index + 1, so the first row gets 1; UIFocusSystem treats a
                // requested index of 0 as the lowest positive index, which is then this first row.
                UIFocusInfo.SetFocusInfo(this.DecoItemListener, UIFocusKind.TOWN_DECORATION_ITEM, index + 1);
            }
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }
	
	/// <summary>
	/// Walks every result in the answer to the expiry check and passes each whose PacketId is 4129
	/// to ExpiredTownSetNotiPacketHandler; other results are ignored.
	/// </summary>
	private void HandlePacket(RecvedPacketMessage recvedPacket) {
		M2Share.Packet.CGPacket.GCRequestAnsPacket ANSPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < ANSPacket.ResultList.Count; i++) {
            PacketBase packetBase = ANSPacket.ResultList[i];
            switch (packetBase.PacketId) {		
		        case 4129:
		            ExpiredTownSetNotiPacketHandler(packetBase);
		            break;
			}
		}
	}
	
	/// <summary>
	/// Only triggers the player's town-expiry action; the packet's contents are not read.
	/// </summary>
	private void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket) 
	{
        Player.Instance.TownExpireListAction();		
	}	
}

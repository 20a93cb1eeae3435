using UnityEngine;
using System;
using System.Collections.Generic;

using SytaVia;
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Network;
using M2;

/// <summary>
/// Decoration page: lists the town sets the player owns and links to the coin shop.
/// </summary>
public class PageDecoration : PageViewWithPageWindow
{
	public override UIPageKind GetPageKind ()
	{
		return UIPageKind.Page_Decoratoin;
	}

	public UIRecyclingContent RecyclingContent;

	[NonSerialized]
	public List<Town_Set_Data> TownSetItemList = new List<Town_Set_Data>();

	public UIEventListener CoinShopListener;

	public override void OnPostEnable()
	{
		// APK 버전에 따른 컨텐츠 잠금 체크
		bool isContentLock = GContentLockHelper.GetContentsLockType(ContentsLock.COIN_SHOP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
		CoinShopListener.SafeSetActive (!isContentLock);

		// 마을 트리의 마을 장식 목록을 갱신 , 타운세트, 타운테마 리스트 중 이름순 정렬
		// 상점에 팔고 있는 타운세트 테이블과 플레이어의 마을 장식 목록 으로 내가 가지고 있는 마을장식목록을 받음.
		UpdateTownSetList ();

		// 리스트 정렬
		UpdateUI (true);
	}
		
	public override void OnPostDisable ()
	{
		// Expiry is checked on close, with the result routed to HandlePacket.
		Player.Instance.SendCheckExpireTownPacket(HandlePacket);
	}

	public override UIEventListener.VoidDelegate GetDisableAreaDelegate()
	{
		return delegate (GameObject obj) {
			// 팝업 종료.
			M2.UI.PopAdditivePage (UIPageKind.Page_Decoratoin);
		};
	}
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate (GameObject go) {
				// 팝업 종료.
				M2.UI.PopAdditivePage (UIPageKind.Page_Decoratoin);
			};
		}
	}
	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString (M2StrID.TOWNDECO_DECOTAB_LABEL, StringType.UI);
		}
	}

	public override UIWebHelpKind[] WebHelpKind {
		get {
			return new UIWebHelpKind[]{ UIWebHelpKind.GUIDE_DECO_01 };
		}
	}

	void Awake()
	{
		// These handlers are registered per page instance with this as owner.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_NewTownSetNotifyPacketId	, NewTownSetNotifyPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ChangeTownSetAnsPacketId	, ChangeTownSetAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ExpiredTownSetNotiPacketId	, TownListResetExpiredTownSetNotiPacketHandler);
		

		RecyclingContent.SetCalculateBoundByGrid();
		CoinShopListener.onClick = OnClickCoinShop;
	}

	void UpdateTownSetList()
	{
		TownSetItemList.Clear();

		foreach (KeyValuePair<M2Int, Town_Set_Data> pair in M2TableDB.Town_Set.rowsByID)
		{
			// A FACTION value that cannot be parsed maps to MAX, which means the set is shown to
			// every faction.
			Faction faction = M2EnumHelper.ToEnumFast<Faction>(pair.Value.FACTION, Faction.MAX);			
			
			// 다른 진영의 마을 장식은 제외, 보유한 마을 장식만 보여짐.
			if (faction != Faction.MAX && faction != Player.Instance.Faction)
			{
				continue;
			}

			if (!Player.Instance.HasTownSet((int)pair.Key))
				continue;
			
			TownSetItemList.Add(pair.Value);			
		}

		// Ordered by INDEX, then ID, so ties have a stable order across refreshes.
		TownSetItemList.Sort ((x, y) => {
			if(x.INDEX < y.INDEX) return -1;
			if(x.INDEX > y.INDEX) return 1;
			if(x.ID < y.ID) return -1;
			if(x.ID > y.ID) return 1;
			return 0;
		});
	}

	/// <summary>
	/// true re-sorts and resets the scroll position. false only rebinds children, which keeps the
	/// scroll on live updates.
	/// </summary>
	void UpdateUI(bool resetPosition)
	{
		if (resetPosition)
		{
			RecyclingContent.SortAlphabetically();
		}
		else
		{
			RecyclingContent.ResetChild();
		}
	}

	void OnClickCoinShop(GameObject obj)
	{
		// Any state other than USE shows the lock dialog inside the helper and stops here.
		if (GContentLockHelper.ShowContentsLockDialog_StageName (ContentsLock.COIN_SHOP) != GContentLockHelper.CONTENTS_LOCK_STATE.USE)
			return;		
		
		PageCoinShop.PageData data = new PageCoinShop.PageData(
			ShopCategoryType.SIMPLE_PALETTE_EACH_PURCHASE, 0, null);

		// 페이지 이동
		M2.UI.PushAdditivePage (UIPageKind.Page_CoinShop, data);
	}

	void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket response = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		
		for (int i = 0; i < response.ResultList.Count; i++)
		{
			PacketBase packet = response.ResultList [i];
			
			switch (packet.PacketId)
			{
			case (int)CGPacketId.GC_ExpiredTownSetNotiPacketId:
				// 기간만료된 타운세트 삭제 후 장식목록을 내려줌
				ExpiredTownSetNotiPacketHandler (response);
				break;
							
			}
		}
	}
	
	void NewTownSetNotifyPacketHandler (SytaVia.PacketBase recvedPacket)
	{
		// 마을 트리의 마을 장식 목록을 갱신 , 타운세트, 타운테마 리스트 중 이름순 정렬
		UpdateTownSetList ();
		UpdateUI(false);
	}
	
	void TownListResetExpiredTownSetNotiPacketHandler (SytaVia.PacketBase recvedPacket)
	{
		// 마을 트리의 마을 장식 목록을 갱신 , 타운세트, 타운테마 리스트 중 이름순 정렬
		UpdateTownSetList ();
		UpdateUI(false);
	}
	
	void ExpiredTownSetNotiPacketHandler (SytaVia.PacketBase recvedPacket)
	{
		Player.Instance.TownExpireListAction ();
	}
	
	void ChangeTownSetAnsPacketHandler (SytaVia.PacketBase recvedPacket)
	{
		GCChangeTownSetAnsPacket packet = recvedPacket as GCChangeTownSetAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 장식 변경 성공
			TownController.Instance.ChangeTownDeco ();
		}

		// 팝업 종료.
		M2.UI.PopAdditivePage (UIPageKind.Page_Decoratoin);
	}


}

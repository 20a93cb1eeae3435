/*
 * Popup where the player picks the conditions that end an auto battle before the reserved
 * stage-entry packet is sent. SetPageData stores the packet and the stage type. OnPostEnable fills
 * the end-condition slots for that stage type, restores saved choices, and marks a normal
 * stage-entry packet as a continuous battle. Confirm goes through PagePartySetting's start checks,
 * whose callback GameStartAskEndFunc saves the chosen conditions, stores them and the packet in
 * GBattleZoneHelper, and sends the packet.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;

using M2Share.Packet.CGPacket;

public class PageAutoBattleCondition : PageViewWithPageWindow
{
	/// <summary>
	/// The request built by the caller. It is sent unchanged apart from the continuous-battle flag.
	/// </summary>
	private 	PacketBase mReservedPacket;
	private 	StageType mStageType;
	
	public UIAutoBattleEndTypeSlot[] EndTypeSlots;
	
	public UIEventListener 	Confirm;
	public UIEventListener	Cancel;
	
	public GameObject MidTitleRoot;
	
	public class PageData : PageBaseData
	{
		public PacketBase Packet;
		public StageType StageType;

		public PageData(PacketBase packet, StageType stageType) : base(UIPageKind.Page_AutoBattleCondition)
		{
			this.Packet = packet;
			this.StageType = stageType;
		}
	}
	
	public override UIPageKind GetPageKind() { return UIPageKind.Page_AutoBattleCondition;	}

	public override void SetPageData(PageBaseData pageData)
	{
		PageData data = pageData as PageData;
		mReservedPacket = data.Packet;
		mStageType = data.StageType;
	}
	
	public override void OnPostEnable()	{
		Initialze();
		
		// Raid packets are sent as given. Any other stage type must carry a CGEnterStageReqPacket,
		// and if the cast fails the page closes itself.
		if ( mStageType != StageType.RAID)
		{
			CGEnterStageReqPacket packet = mReservedPacket as CGEnterStageReqPacket;
			if ( packet != null)
				packet.IsContinuousBattle = true;
			else
				// 잘못된 packet 처리
				M2.UI.PopAdditivePage( UIPageKind.Page_AutoBattleCondition );
		}
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}
	
	public override string TitleLabelInfo { 
		get {	return M2Util.OutputString(M2StrID.POPUP_AUTO_BATTLE_CHECK_CONDITION_TITLE, StringType.UI, true); } 
	}
	
	public override UIEventListener.VoidDelegate CloseCallback {
		get {
			return (GameObject obj) => {
				M2.UI.PopAdditivePage( GetPageKind() );
			};
		}
	}
	
	void Awake()
	{
		UIFocusInfo.SetFocusInfo(Confirm, UIFocusKind.AUTO_BATTLE_START_CONFIRM);
		
		Confirm.onClick = OnClickConfirm;
		Cancel.onClick 	= OnClickCancel;
	}
	
	public void Initialze()
	{
		// Each entry pairs an end condition with a flag, and the order of entries decides which
		// slot shows which condition.
		List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE, bool> endTypeDic = new List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE, bool>();
		
		// RAID offers defeat and NPC death, both flagged false. The abyssal tower offers defeat
		// and max level. Every other stage adds asset-full and inventory-full, for four options.
		switch ( mStageType)
		{
			case StageType.RAID:
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, false);
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.DEAD_NPC, false);
				break;
			
			case StageType.eABYSSAL_TOWER:
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, true);
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.CHARACTER_MAX_LEVEL, true);
				break;
			
			default:
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, true);
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.CHARACTER_MAX_LEVEL, true);
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.ASSET_FULL, true);
				endTypeDic.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.INVENTORY_FULL, true);
				break;
		}
		
		// The saved list may be null when nothing was saved for this stage type; in that case
		// every offered condition starts checked.
		List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE> settedData = Player.Instance.LoadAutoStartSetting(mStageType);

		for ( int i = 0; i < EndTypeSlots.Length; i++)
		{
			bool checkState = false;
			
			// Slots past the offered conditions are reset and then hidden by the SafeSetActive
			// call below.
			if ( endTypeDic.Count <= i)
				EndTypeSlots[i].ResetUI();
			else
			{
				if ( settedData == null || settedData.IndexOf(endTypeDic[i].Key) > 0 )
					checkState = true;
				
				EndTypeSlots[i].ResetUI();
				EndTypeSlots[i].Initialze(endTypeDic[i],checkState);
			}
			
			EndTypeSlots[i].SafeSetActive( endTypeDic.Count > i );
		}
		
		// MidTitleRoot is shown only if some offered condition has a true flag, so it stays hidden
		// for RAID, whose flags are all false.
		bool isRichToday = false;
		for ( int i = 0; i < endTypeDic.Count; i++)
		{
			if ( endTypeDic[i].Value )
			{
				isRichToday = true;
				break;
			}
		}
		
		MidTitleRoot.SetActive(isRichToday);
	}

	public void OnClickConfirm( GameObject obj )
	{
		// 체력 경고 표시
		CheckAutoBattleStart();
	}
	
	protected void CheckAutoBattleStart()
	{
		PagePartySetting pagePartySetting = M2.UI.GetAdditivePage(UIPageKind.Page_PartySetting) as PagePartySetting;
		
		// The party setting page must be open. If it is missing, or its CheckGameStart fails,
		// nothing is sent.
		if( pagePartySetting == null) return;
		
		if( !pagePartySetting.CheckGameStart())
			return;
		
		pagePartySetting.CheckGameStartAsk(GameStartAskEndFunc);
	}
	
	public void GameStartAskEndFunc()
	{
		// These two conditions are always included whatever the slots say. Each checked slot then
		// adds its own type, except NONE.
		List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE> autoBattleEndTypes = new List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE>();
		autoBattleEndTypes.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.COST_ENOUGH);
		autoBattleEndTypes.Add(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BUFF_BUY_COST_ENOUGH);
		
		for ( int i = 0; i < EndTypeSlots.Length; i++)
		{
			if ( EndTypeSlots[i].AutoBattleEndTypeCheck && EndTypeSlots[i].EndType != GBattleZoneHelper.AUTO_BATTLE_END_TYPE.NONE )
				autoBattleEndTypes.Add( EndTypeSlots[i].EndType );
		}
		
		// A copy is stored globally and the original list is saved for this stage type, so later
		// changes to one list do not affect the other.
		GBattleZoneHelper.AutoBattleEndTypeList = new List<GBattleZoneHelper.AUTO_BATTLE_END_TYPE>(autoBattleEndTypes);
		Player.Instance.SaveAutoStartSetting(autoBattleEndTypes, mStageType);

		// The same packet object is stored globally before it is sent.
		GBattleZoneHelper.AutoBattleSavedPacket = mReservedPacket;
		
		M2Network.GGameServer.Instance.Send( mReservedPacket, HandlePacket );
	}

	private void HandlePacket( M2Network.RecvedPacketMessage recvedPacket )
	{
		GCRequestAnsPacket ans = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		// Any result other than the two stage-entry answers is ignored.
		for( int i=0; i<ans.ResultList.Count; i++ )
		{
			PacketBase targetPacket = ans.ResultList[i];
			switch( targetPacket.PacketId )
			{
				case (int)CGPacketId.GC_EnterStageAnsPacketId:
					EnterStageAnsPacketHandler( targetPacket );
					break;
				
				case (int)CGPacketId.GC_AbyssalEnterStageAnsPacketId:
					AbyssalEnterStageAnsPacketHandler( targetPacket );
					break;
			}			
		}
	}
	
	private void EnterStageAnsPacketHandler( PacketBase recvedPacket ) {

		GCEnterStageAnsPacket packet = recvedPacket as GCEnterStageAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
 			GStageHelper.SettingEnterStageAnsPacketInfo(packet);
		}
	}

	private void AbyssalEnterStageAnsPacketHandler(PacketBase recvedPacket) {
		
		GCAbyssalEnterStageAnsPacket packet = recvedPacket as GCAbyssalEnterStageAnsPacket;
		
		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			
			GStageHelper.SettingEnterAbyssalAnsPacketInfo(packet);
			// Only the abyssal answer also turns continuous battle on here. A failed answer on
			// either path is ignored.
			GBattleZoneHelper.SetContinuousBattle(true, false);

			return;
		}
	}
	
	public void OnClickCancel( GameObject obj )
	{
		M2.UI.PopAdditivePage( GetPageKind() );
	}
}

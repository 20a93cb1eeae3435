/*
 * Drives a character detail panel with growth, info and skill tabs and a row of action buttons
 * whose visibility depends on whether the shown character is the local player's and on its class
 * kind (PC class, NPC, NPC storage or NPC soulstone). Awake wires the click handlers, focus info
 * and indicator positions, and registers a refresh callback with IndicatorMgr. Init must run
 * before any tab change, because UpdateUI, UpdateButtonUI and the indicator refresh read the
 * stored player and class data without null checks. Every tab switch goes through OnChangeTab,
 * which toggles the sub-panels, refreshes the active one and then the buttons. Soulstone summon
 * and storage-to-inventory actions ask for confirmation in a system dialog before sending a
 * request packet.
 */
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using SytaVia;
using M2;
using NpcStorageData = M2Client.NpcStorageData;
using BaseClassData = M2Client.BaseClassData;

public class UICharacterContentsInfo : MonoBehaviour
{
	/// <summary>
	/// The tab currently shown; UpdateUI and OnChangeTab read it to decide which sub-panel to show
	/// and refresh.
	/// </summary>
	public PageCharacterInfo.TabType TabType;

	public UITab GrowthTab;					// 성장 탭 리스너
	public UITab InfoTab;					// 정보 탭 리스너
	public UITab SkillTab;					// 스킬 탭 리스너

	public UIIndicator GrowthTabIndicator;	// 성장 탭 인디게이터
	public UIIndicator InfoTabIndicator;	// 정보 탭 인디게이터
	public UIIndicator SkillTabIndicator;	// 스킬 탭 인디게이터

	public UIEventListener EvaluationListener;		// 도감 탭 보러가기

	public UISimpleCharacterInfo SimpleCharacterInfo;
	public UINewCharacterEquipInfo CharacterEquipInfo;	// 성장 탭
	public UICharacterStatInfo CharacterStatInfo;		// 정보 탭
	public UICharacterSkillContent CharacterSkillContent;	// 스킬 탭

	public UIGrid ButtonGrid;
	public UIEventListener ItemDevelopListener;		// 아이템 개발
	public UIEventListener ClassDevelopListener;	// 클래스 개발
	public UIIndicator ClassDevelopListenerIndicator;	// 클래스 개발
	public UIEventListener NpcDevelopListener;		// NPC 개발
	public UIIndicator NpcDevelopListenerIndicator;	// NPC 개발
	public UIEventListener NpcSoulstoneSummonListener;		// NPC 소울스톤 소환
	public UIIndicator NpcSoulstoneSummonListenerIndicator;	// NPC 소울스톤 소환
	public UIEventListener NpcStorageSummonListener;		// NPC 창고 소환

	/// <summary>
	/// Set only by Init, together with mBaseClassData; the other methods use both fields as they
	/// are.
	/// </summary>
	BasePlayer mPlayerData;
	BaseClassData mBaseClassData;

	private void Awake()
	{
		// The three CHARACTER_INFO_TAB entries share one focus kind and differ only by the last
		// argument (1, 2, 3); the single buttons use 0.
		UIFocusInfo.SetFocusInfo(ItemDevelopListener, UIFocusKind.CHARACTER_FORGE_BUTTON, 0);
		UIFocusInfo.SetFocusInfo(GrowthTab.EventListener, UIFocusKind.CHARACTER_INFO_TAB, 1);
		UIFocusInfo.SetFocusInfo(InfoTab.EventListener, UIFocusKind.CHARACTER_INFO_TAB, 2);
		UIFocusInfo.SetFocusInfo(SkillTab.EventListener, UIFocusKind.CHARACTER_INFO_TAB, 3);
		UIFocusInfo.SetFocusInfo(NpcSoulstoneSummonListener, UIFocusKind.CHARACTER_INFO_SOULSTONE_SUMMON_BUTTON, 0);
		UIFocusInfo.SetFocusInfo(NpcDevelopListener, UIFocusKind.CHARACTER_INFO_TRAINING_BUTTON, 0);
		UIFocusInfo.SetFocusInfo(ClassDevelopListener, UIFocusKind.CHARACTER_INFO_CLASS_GROW_BUTTON, 0);

		GrowthTab.EventListener.onClick = OnClickGrowthTab;
		InfoTab.EventListener.onClick = OnClickInfoTab;
		SkillTab.EventListener.onClick = OnClickSkillTab;

		EvaluationListener.onClick = OnClickEvaluation;

		ItemDevelopListener.onClick = OnClickItemDevelop;
		ClassDevelopListener.onClick = OnClickClassDevelop;
		NpcDevelopListener.onClick = OnClickNpcDevelop;
		NpcSoulstoneSummonListener.onClick = OnClickNpcSoulstoneSummon;
		NpcStorageSummonListener.onClick = OnClickNpcStorageSummon;

		NpcSoulstoneSummonListenerIndicator.UpdateIndicatorPos(NpcSoulstoneSummonListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		NpcDevelopListenerIndicator.UpdateIndicatorPos(NpcDevelopListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		ClassDevelopListenerIndicator.UpdateIndicatorPos(ClassDevelopListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		
		GrowthTabIndicator.UpdateIndicatorPos(GrowthTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		InfoTabIndicator.UpdateIndicatorPos(InfoTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		SkillTabIndicator.UpdateIndicatorPos(SkillTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);

		// This is an assignment, so it replaces any callback already set, and the instance that
		// runs Awake last receives the refreshes.
		IndicatorMgr.Instance.CharContentInfo_Refresh_Action = UpdateCharContentInfoIndicator;
		// Asks for a CHARACTER indicator update now; Init asks again once real data has been
		// stored.
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// Stores the data and passes the same pair to all four sub-panels; it does not pick a tab or
	/// call UpdateUI, so content appears only after SetCharacterTab or a tab click.
	/// </summary>
	public void Init(BasePlayer playerData, BaseClassData classData)
	{
		mPlayerData = playerData;
		mBaseClassData = classData;

		SimpleCharacterInfo.Init(playerData, classData);
		CharacterEquipInfo.Init(playerData, classData);
		CharacterStatInfo.Init(playerData, classData);
		CharacterSkillContent.Init(playerData, classData);

		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	public void SetCharacterTab(PageCharacterInfo.TabType tabType)
	{
		TabType = tabType;
		OnChangeTab();
	}

	public void UpdateUI(bool resetUI, bool updateEquipUI)
	{
		// The evaluation link shows only for the local player's own non-PC character whose class
		// ID is already in the illustrated collection; a PC class, or another player's character,
		// hides it.
		if (mPlayerData.IsMine() && mBaseClassData.ClassEnum != BaseClassEnum.PCCLASS && mPlayerData.IsIllustratedData(mBaseClassData.ClassId))
		{			
			EvaluationListener.SafeSetActive(true);
		}
		else
		{
			EvaluationListener.SafeSetActive(false);
		}

		// Only the active tab is refreshed; GROWTH and INFO both refresh SimpleCharacterInfo
		// because OnChangeTab keeps it visible on those two tabs.
		if(TabType == PageCharacterInfo.TabType.GROWTH_TAB)
		{
			SimpleCharacterInfo.UpdateUI();
			// When updateEquipUI is false, the growth tab refreshes the summary but leaves the
			// equipment panel as it was.
			if(updateEquipUI)
			{
				CharacterEquipInfo.UpdateUI();
			}
		}
		else if(TabType == PageCharacterInfo.TabType.INFO_TAB)
		{
			SimpleCharacterInfo.UpdateUI();
			CharacterStatInfo.UpdateUI();
		}
		else if(TabType == PageCharacterInfo.TabType.SKILL_TAB)
		{
			// The single resetUI flag is passed as both arguments of RefreshUI.
			CharacterSkillContent.RefreshUI(resetUI, resetUI);
		}

		UpdateButtonUI();
	}

	/// <summary>
	/// For another player's character every action button is hidden; for the player's own, item
	/// develop is always shown and the switch shows the one class-specific button. A class enum
	/// with no case leaves the class-specific buttons as they were.
	/// </summary>
	void UpdateButtonUI()
	{
		if (!mPlayerData.IsMine())
		{
			ItemDevelopListener.SafeSetActive(false);
			ClassDevelopListener.SafeSetActive(false);
			NpcDevelopListener.SafeSetActive(false);
			NpcSoulstoneSummonListener.SafeSetActive(false);
			NpcStorageSummonListener.SafeSetActive(false);
		}
		else
		{
            ItemDevelopListener.SafeSetActive(true);

			switch (mBaseClassData.ClassEnum)
			{
				case BaseClassEnum.PCCLASS:
					bool hasClass = mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId);
					ClassDevelopListener.SafeSetActive(true);
					NpcDevelopListener.SafeSetActive(false);
					NpcSoulstoneSummonListener.SafeSetActive(false);
					NpcStorageSummonListener.SafeSetActive(false);

					// Class develop and item develop stay visible but are greyed out when the
					// player does not own this PC class.
					GUIHelper.UpdateButtonEnable(ClassDevelopListener, hasClass, true);
					GUIHelper.UpdateButtonEnable(ItemDevelopListener, hasClass, true);
					break;
				case BaseClassEnum.NPC:
					ClassDevelopListener.SafeSetActive(false);
					NpcDevelopListener.SafeSetActive(true);
					NpcSoulstoneSummonListener.SafeSetActive(false);
					NpcStorageSummonListener.SafeSetActive(false);

					GUIHelper.UpdateButtonEnable(ItemDevelopListener, true, true);
					break;
				case BaseClassEnum.NPCSTORAGE:
					NpcStorageData npcStorageData = mBaseClassData as NpcStorageData;

					ClassDevelopListener.SafeSetActive(false);
					NpcDevelopListener.SafeSetActive(false);
					NpcSoulstoneSummonListener.SafeSetActive(false);
					NpcStorageSummonListener.SafeSetActive(true);
					GUIHelper.UpdateButtonEnable(ItemDevelopListener, false, true);
					// Item develop is greyed out for storage entries, and the summon button is
					// enabled unless the entry is marked StorageOnly.
					GUIHelper.UpdateButtonEnable(NpcStorageSummonListener, (npcStorageData.StorageOnly != true), true);
					break;
				case BaseClassEnum.NPCSOULSTONE:
					ClassDevelopListener.SafeSetActive(false);
					NpcDevelopListener.SafeSetActive(false);
					NpcStorageSummonListener.SafeSetActive(false);
					NpcSoulstoneSummonListener.SafeSetActive(true);

                    GUIHelper.UpdateButtonEnable(ItemDevelopListener, false, true);
					NpcSoulStoneData npcSoulStoneData = mBaseClassData as NpcSoulStoneData;
					// The summon button is enabled only when Player reports this soulstone's item
					// table ID as summonable; the ID is cast to int for that check.
					if (Player.Instance.IsNpcSoulStoneSummon((int)npcSoulStoneData.ItemTableData.ID))
					{
						GUIHelper.UpdateButtonEnable(NpcSoulstoneSummonListener, true, true);
					}
					else
					{
						GUIHelper.UpdateButtonEnable(NpcSoulstoneSummonListener, false, true);
					}
					break;
			}
		}

		// Runs after all the visibility changes so the grid repositions its children for the
		// buttons now active.
		ButtonGrid.RepositionImmediately();
	}

	/// <summary>
	/// Shows exactly one content panel for the current tab; the summary panel is shown on the
	/// growth and info tabs and hidden on the skill tab. UpdateUI(true, true) then resets the skill
	/// list and refreshes the equipment panel on every switch, and the skill indicator update runs
	/// after that refresh.
	/// </summary>
	public void OnChangeTab()
	{
		bool isGrowth = TabType == PageCharacterInfo.TabType.GROWTH_TAB;
		bool isInfo = TabType == PageCharacterInfo.TabType.INFO_TAB;
		bool isSkill = TabType == PageCharacterInfo.TabType.SKILL_TAB;

		CharacterEquipInfo.SafeSetActive(isGrowth);
		CharacterStatInfo.SafeSetActive(isInfo);
		CharacterSkillContent.SafeSetActive(isSkill);
		SimpleCharacterInfo.SafeSetActive((isGrowth || isInfo));

		GrowthTab.Value = isGrowth;
		InfoTab.Value = isInfo;
		SkillTab.Value = isSkill;

		UpdateUI(true, true);

		CharacterSkillContent.UpdateSkillIndicatorByClose();
	}

	/// <summary>
	/// All three tab handlers set TabType and reuse OnChangeTab, the same path SetCharacterTab
	/// takes.
	/// </summary>
	void OnClickGrowthTab(GameObject obj)
	{
		TabType = PageCharacterInfo.TabType.GROWTH_TAB;
		OnChangeTab();
	}

	void OnClickInfoTab(GameObject obj)
	{
		TabType = PageCharacterInfo.TabType.INFO_TAB;		
		OnChangeTab();
	}
	
	void OnClickSkillTab(GameObject obj)
	{
		TabType = PageCharacterInfo.TabType.SKILL_TAB;
		OnChangeTab();
	}

	void OnClickEvaluation(GameObject obj)
	{
		// Opens the illustrations page on its evaluation tab, using this class ID as an NPC entry,
		// pushed additively over the current page.
		PageIllustrations.IllustrationData illustBundleData = new PageIllustrations.IllustrationData(IllustrationType.NPC, mBaseClassData.ClassId, PageIllustrations.TabType.EVALUATION_TAB);
		M2.UI.PushAdditivePage(UIPageKind.Page_Illustrations, illustBundleData);
	}

	void OnClickItemDevelop(GameObject obj)
	{			
		// Always opens on the level-up tab, and no character is passed to the page.
		PageItemDevelop.PageData pageData = new PageItemDevelop.PageData(PageItemDevelop.TabType.LEVELUP_TAB);
        M2.UI.PushAdditivePage(UIPageKind.Page_Item_Develop, pageData);
	}

	void OnClickClassDevelop(GameObject obj)
	{
        // Hides the button's indicator at once. For PC classes it also hands the DbId to the
        // grade-up and rebirth check lists through AddRemoveCheckList, then opens the develop page
        // keyed by that DbId.
        UIIndicatorHelper.SafeSetVisible(ClassDevelopListenerIndicator, false);
		if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.AddRemoveCheckList(mBaseClassData.DbId);
			IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.AddRemoveCheckList(mBaseClassData.DbId);
		}
		
		PagePCDevelop.PageData pageData = new PagePCDevelop.PageData(mBaseClassData.DbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PC_Develop, pageData);		
	}

	void OnClickNpcDevelop(GameObject obj)
	{
        // Same sequence as class develop, using the NPC grade-up and break-limit lists and the
        // class develop page on its level-up tab.
        UIIndicatorHelper.SafeSetVisible(NpcDevelopListenerIndicator, false);
		if (mBaseClassData.ClassEnum == BaseClassEnum.NPC)
		{
			IndicatorMgr.Instance.CharSelect_GradeUP_Enable_NPC.AddRemoveCheckList(mBaseClassData.DbId);
			IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.AddRemoveCheckList(mBaseClassData.DbId);
		}
				
		PageClassDevelop.PageData pageData = new PageClassDevelop.PageData(PageClassDevelop.TabType.LEVELUP_TAB, mBaseClassData.DbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_Class_Develop, pageData);
	}

	void OnClickNpcSoulstoneSummon(GameObject obj)
	{
		UIIndicatorHelper.SafeSetVisible(NpcSoulstoneSummonListenerIndicator, false);

		NpcSoulStoneData npcSoulStoneData = mBaseClassData as NpcSoulStoneData;

		if (mBaseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
		{
			IndicatorMgr.Instance.CharSelect_Summon_Enable_NPC_SOULSTONE.AddRemoveCheckList((int)npcSoulStoneData.ItemTableData.ID);
		}

		// When the soulstone rent storage check fails, the method returns without a dialog; the
		// indicator was already hidden above.
		if (mPlayerData.CheckStorageCost((SytaVia.StorageType.NPCSOULSTONE_RENT)) == false)
		{
			return;
		}

		NotifyMgr.Instance.AddNotifyData(new SystemDialogData(
			( M2Util.OutputStringFormat( M2StrID.NPC_SOULSTONE_SUMMON_ASK, GClassHelper.GetNpcClassName(npcSoulStoneData.ClassId) ) ).ReplaceJosa(),
			DialogButtonType.TWO_BUTTON,
			DialogType.NORMAL,
			PriorityType.DIALOG_PRIORITY,
			( GameObject go )=>
			{
				// On confirmation it asks the server to compose one unit of this soulstone item
				// into an NPC, then reports the item's name and Amount to the SDK binder as a
				// consumption.
				M2Share.Packet.CGPacket.CGComposeSoulStoneAssetReqPacket packet = new M2Share.Packet.CGPacket.CGComposeSoulStoneAssetReqPacket();
				packet.ComposeType = SoulstoneComposeType.TO_NPC;
				packet.ItemTableIdAndCountList = new List<KeyValuePair<int, byte>>();
				packet.ItemTableIdAndCountList.Add( new KeyValuePair<int, byte>( (int)npcSoulStoneData.ItemTableData.ID, 1 ) );
				M2Network.GGameServer.Instance.Send( packet );

				SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption( npcSoulStoneData.ItemTableData.NAME, npcSoulStoneData.Amount, SytaVia.AssetUpdateReason.NPC_SELECT_SOULSTONE );
			},
			null,
			NotifyType.SYSTEM_DIALOG
		 ));
	}

	void OnClickNpcStorageSummon(GameObject obj)
	{
		// Storage moves go through the same storage cost check, using the NPC storage rent type.
		if (mPlayerData.CheckStorageCost((SytaVia.StorageType.NPCSTORAGE_RENT)) == false)
		{
			return;
		}
		
		string description = (M2Util.OutputStringFormat( M2StrID.COMMON_TEXT_NPC_MOVE_TO_INVENTORY_DESC, GClassHelper.GetNpcClassName(mBaseClassData))).ReplaceJosa();
		SystemDialogData systemDialogData = new SystemDialogData(
			description,
			DialogButtonType.TWO_BUTTON,
			DialogType.NORMAL,
			PriorityType.DIALOG_PRIORITY,
			( GameObject go ) =>
			{
				// The confirm callback sends a move request keyed by this entry's DbId, and the
				// dialog's positive button gets the move-to-inventory text instead of its default
				// label.
				M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket requestPacket = new M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket();
				requestPacket.NpcStorageId = mBaseClassData.DbId;
				M2Network.GGameServer.Instance.Send( requestPacket );
			},
			null,
			NotifyType.SYSTEM_DIALOG
		 );
		systemDialogData.PositiveLabel = M2Util.OutputString( M2StrID.COMMON_TEXT_NPC_MOVE_TO_INVENTORY, StringType.UI );
		NotifyMgr.Instance.AddNotifyData( systemDialogData );
	}

	/// <summary>
	/// This is the callback registered in Awake. It first hides all six indicators, then recomputes
	/// each one from the IndicatorMgr check lists for the current class.
	/// </summary>
	void UpdateCharContentInfoIndicator()
	{
		UIIndicatorHelper.SafeSetVisible(GrowthTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(InfoTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(SkillTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(NpcSoulstoneSummonListenerIndicator, false);
		UIIndicatorHelper.SafeSetVisible(NpcDevelopListenerIndicator, false);
		UIIndicatorHelper.SafeSetVisible(ClassDevelopListenerIndicator, false);
		

		// 게임 성장 탭
		bool IsCheckClassId = false;

		bool IsCheckEquipItemDbId = false;

		M2Int64[] equipItemDbIdList = null;

		// A PC class checks the acquire list by ClassId and reads equipment by ClassId; an NPC
		// reads equipment by DbId; other kinds skip the equipment scan.
		if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			IsCheckClassId = IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.IsCheckList(mBaseClassData.ClassId);

			equipItemDbIdList = mPlayerData.GetPcClassEquipDbIds( mBaseClassData.ClassId );
		}
		else if (mBaseClassData.ClassEnum == BaseClassEnum.NPC)
		{
			equipItemDbIdList = mPlayerData.GetNpcEquipDbIds(mBaseClassData.DbId);
		}

		if (equipItemDbIdList != null)
		{
			for (int i = 0; i < equipItemDbIdList.Length; ++i)
			{
				// Slots with an ID of 0 or less are skipped, and the scan stops at the first item
				// found on the grade-up, compose or break-limit list. For example, with IDs [0,
				// 57, 90] and 57 on the compose list, the scan stops at the second slot.
				if (equipItemDbIdList[i] > 0)
				{
					IsCheckEquipItemDbId = IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.IsCheckList(equipItemDbIdList[i]) ||
					IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.IsCheckList(equipItemDbIdList[i]) ||
					IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.IsCheckList(equipItemDbIdList[i]);
				}

				if (IsCheckEquipItemDbId)
				{
					break;
				}
			}
		}

		// Each flag is false for the other class kinds; both PC lists and both NPC lists are
		// looked up by DbId.
		bool IsCheckPcDbId = mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS && IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckList(mBaseClassData.DbId);
		bool IsCheckPcDbId_Rebirth = mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS && IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckList(mBaseClassData.DbId);

		bool IsCheckNpcClassId = mBaseClassData.ClassEnum == BaseClassEnum.NPC && IndicatorMgr.Instance.CharSelect_GradeUP_Enable_NPC.IsCheckList(mBaseClassData.DbId);
		bool IsCheckNpcDbId = mBaseClassData.ClassEnum == BaseClassEnum.NPC && IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.IsCheckList(mBaseClassData.DbId);
		bool IsSoulSToneClassId = false;

		if (mBaseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
		{
			NpcSoulStoneData npcSoulStoneData = mBaseClassData as NpcSoulStoneData;
			if (npcSoulStoneData != null)
			{
				// The soulstone flag is looked up by the item table ID, the same key that
				// OnClickNpcSoulstoneSummon hands to this list.
				IsSoulSToneClassId = IndicatorMgr.Instance.CharSelect_Summon_Enable_NPC_SOULSTONE.IsCheckList((int)npcSoulStoneData.ItemTableData.ID);
			}
			
		}

		// The growth tab indicator lights when any growth flag is set, including the soulstone
		// summon flag.
		UIIndicatorHelper.SafeSetVisible(GrowthTabIndicator, IsCheckClassId || IsCheckEquipItemDbId
            || IsCheckPcDbId || IsCheckPcDbId_Rebirth || IsCheckNpcClassId ||IsCheckNpcClassId || IsCheckNpcDbId || IsSoulSToneClassId);

		// 게임 스킬 탭
		bool IsCheckNewSkill = false;
		bool IsCheckSkillUp = false;

		// The skill indicator can light only for PC classes and NPCs; storage and soulstone
		// entries leave it hidden.
		if (mBaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			IsCheckNewSkill = IndicatorMgr.Instance.IsCharSelect_NewSKill_PC(mBaseClassData.DbId);
			IsCheckSkillUp = IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_PC(mBaseClassData.DbId);
		}
		else if (mBaseClassData.ClassEnum == BaseClassEnum.NPC)
		{
			IsCheckNewSkill = IndicatorMgr.Instance.IsCharSelect_NewSKill_NPC(mBaseClassData.DbId);
			IsCheckSkillUp = IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_NPC(mBaseClassData.DbId);

		}

		UIIndicatorHelper.SafeSetVisible(SkillTabIndicator, IsCheckNewSkill || IsCheckSkillUp);

		// Each button indicator mirrors a subset of the growth flags: soulstone summon, NPC
		// grade-up or break-limit, and PC grade-up or rebirth.
		UIIndicatorHelper.SafeSetVisible(NpcSoulstoneSummonListenerIndicator, IsSoulSToneClassId);
		UIIndicatorHelper.SafeSetVisible(NpcDevelopListenerIndicator, (IsCheckNpcClassId || IsCheckNpcDbId));
		UIIndicatorHelper.SafeSetVisible(ClassDevelopListenerIndicator, (IsCheckPcDbId || IsCheckPcDbId_Rebirth));	
	}
}

/*
 * Runs the shared logic behind a party-setting page; derived classes fill in the page data, the
 * info-slot layouts, the list of bottom buttons and the two start-check lists. mPagePartySetting
 * must be set through SetPage first, because most members here read the page's controls from it.
 * Bottom buttons are first hidden by ResetViewBottomObject and then shown, in list order, by
 * SetViewBottomObject. Starting a stage has two phases: CheckStageStart runs blocking checks and
 * stops at the first one that fails. The CheckStageStartAsk coroutine then asks questions one by
 * one, waits for each dialog to close, and uses two flags to decide whether to call endFunc or
 * BattleStageStart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using SytaVia;
using M2Client;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public abstract class PagePartySettingBaseController : MonoBehaviour {

	/// <summary>
	/// Describes one info slot in the party-setting layout: which prefab to use, which slot type it
	/// fills, whether it sits at the bottom, and its pixel offsets.
	/// </summary>
	public class PartySettingSlotData
	{
		public string PrefabName;
		public PagePartySetting.INFO_SLOT_TYPE InfoType;
		/// <summary>
		/// The only constructor always assigns this field from its argument, and that argument also
		/// defaults to true.
		/// </summary>
		public bool AttachBottom = true;
		public int OffsetX;
		public int OffsetY;

		/// <summary>
		/// offsetWidth is stored as OffsetX and offsetHeight as OffsetY; both default to 0.
		/// </summary>
		public PartySettingSlotData(string prefabName, PagePartySetting.INFO_SLOT_TYPE infoType, bool attachBottom = true, int offsetWidth = 0, int offsetHeight = 0)
		{
			this.PrefabName = prefabName;
			this.InfoType = infoType;
			this.OffsetX = offsetWidth;
			this.OffsetY = offsetHeight;
			this.AttachBottom = attachBottom;
		}
	}
	
	/// <summary>
	/// Assigned by SetPage. The bottom-object and check methods use it without a null check, so
	/// SetPage must run before any of them.
	/// </summary>
	protected PagePartySetting mPagePartySetting = null;

	/// <summary>
	/// A value of 0 means no stage. CheckStageStart and CheckStageStartAsk only look up the stage
	/// table when this is above 0, so stage-dependent checks are skipped for 0.
	/// </summary>
	protected int mPagePartySettingStageId = 0;
	protected int mPagePartySettingSpotId = 0;

	/// <summary>
	/// CheckStageStartAsk sets this to true when it starts. An ask step that opens a dialog clears
	/// it, and the dialog's confirm callback sets it back. After the loop, the coroutine starts the
	/// battle only if it is still true.
	/// </summary>
	public bool IsCheckStartStageAskEnd = false;
	/// <summary>
	/// Read after each ask step once its dialogs have closed. If it is false, the coroutine ends
	/// there without calling endFunc or BattleStageStart.
	/// </summary>
	private bool IsCheckStartStageAskContinue = true;
	/// <summary>
	/// Compared with each party member's attribute in CheckStartStageAsk_NpcDisadventageAttribute.
	/// GetAttributeOfBoss produces values of this type.
	/// </summary>
	protected ClassAttribute mStageBossAttribute = ClassAttribute.NONE;

	/// <summary>
	/// SetViewBottomObject shows the bottom objects in the order they appear here.
	/// ResetViewBottomObject empties the list.
	/// </summary>
	protected List<PagePartySetting.BOTTOM_OBJECT_TYPE> mPagePartySettingBottomObjectList = new List<PagePartySetting.BOTTOM_OBJECT_TYPE>();
	/// <summary>
	/// CheckStageStart processes this list in order and returns false at the first failing entry; a
	/// duplicate entry runs its check again.
	/// </summary>
	protected List<PagePartySetting.CHECK_START_STAGE_TYPE> mPagePartySettingCheckStartStageList = new List<PagePartySetting.CHECK_START_STAGE_TYPE>();
	/// <summary>
	/// CheckStageStartAsk processes this list in order and waits after each entry until its dialogs
	/// or pages have closed.
	/// </summary>
	protected List<PagePartySetting.CHECK_START_STAGE_ASK_TYPE> mPagePartySettingCheckStartStageAskList = new List<PagePartySetting.CHECK_START_STAGE_ASK_TYPE>();
	
	// -----------------------------------------------------------------------------------------------
	// get과 set
	// -----------------------------------------------------------------------------------------------
	public StageType PagePartySettingStageType
	{
		// SetPageContorllerDefaultData derives this from the stage id, and ResetPageControllerData
		// sets it back to NONE. Only derived classes can write it.
		get;
		protected set;
	}
	
	public int PagePartySettingStageId
	{
		get
		{
			return this.mPagePartySettingStageId;
		}
	}
	
	// -----------------------------------------------------------------------------------------------
	// UNITY 함수들
	// -----------------------------------------------------------------------------------------------
	protected virtual void Awake()
	{
	}
	// -----------------------------------------------------------------------------------------------
	// UI에서 사용하는 함수들
	// -----------------------------------------------------------------------------------------------
	// display중인지 여부
	protected bool IsVisible()
	{
		// Returns true only when the page exists, has a UIPanel, and that panel's alpha is above
		// zero. A panel that is active but fully transparent counts as not visible.
		if( mPagePartySetting != null )
		{
			UIPanel panel = mPagePartySetting.GetComponent<UIPanel>();
			if( panel != null )
			{
				return panel.alpha > 0.0f;
			}	
		}
		
		return false;
	}

	public virtual void OnOpenPage()
	{
	}

	public virtual void OnClosePage()
	{
	}
	
	// ----------------------------------------------------------
	// PagePartySetting에 넘겨줄 정보를 파생클래스별로 처리하는 함수
	// ----------------------------------------------------------
	public abstract void SetPageControllerData(PageBaseData pageData);

	/// <summary>
	/// Clears only the ids and the stage type. The page reference, the three lists and the ask
	/// flags keep their values.
	/// </summary>
	public void ResetPageControllerData()
	{
		this.mPagePartySettingStageId = 0;
		this.mPagePartySettingSpotId = 0;
		
		this.PagePartySettingStageType = StageType.NONE;
	}
	
	protected void SetPageContorllerDefaultData(PageBaseData iPageData)
	{
		// The as-cast gives null for page data that does not implement IPartyPageData. In that
		// case nothing changes.
		IPartyPageData pageData = iPageData as IPartyPageData;
		if(pageData != default(IPartyPageData)) 
		{
			this.mPagePartySettingSpotId = pageData.SpotId;
			this.mPagePartySettingStageId = pageData.StageId;
			
			// The stage type is only recomputed for a nonzero id. With id 0 the previous type
			// stays, so call ResetPageControllerData first if a clean NONE is needed.
			if(this.mPagePartySettingStageId != 0)
			{
				this.PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(this.mPagePartySettingStageId);
			}
		}
	}
	
	public void SetPage(PagePartySetting pagePartySetting)
	{
		this.mPagePartySetting = pagePartySetting;
	}

	// 이름에 따른 보스의 속성 얻어오기
	protected ClassAttribute GetAttributeOfBoss(string bossName)
	{
		// Resolves in three steps: boss name to Monster row, that row's ATTRIBUTE to an Attribute
		// row, and that row's ATTRIBUTE_TYPE to a ClassAttribute. Returns NONE when
		// StringExt.IsNullOrEmtpyOrZero holds for the name or for the monster's ATTRIBUTE, or when
		// no monster row is found.
		if (!StringExt.IsNullOrEmtpyOrZero(bossName))
		{
			Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(bossName);
			if (monsterData != null && !StringExt.IsNullOrEmtpyOrZero(monsterData.ATTRIBUTE))
			{
				Attribute_Data data =M2TableDB.Attribute.GetDataByNAME(monsterData.ATTRIBUTE);
				return M2Util.GetClassAttribute(data.ATTRIBUTE_TYPE);	
			}	
		}

		return ClassAttribute.NONE;
	}

	public abstract void SetTitleName();
	
	public abstract ClassAttribute SetBestAttribute();
	
	// ----------------------------------------------------------
	// PartyInfoSlotData를 저장하는 함수 
	// ----------------------------------------------------------
	public abstract List<PartySettingSlotData> GetPartySlotInfoLeftTop();
	
	public abstract void InitPartySlotInfoLeftTop();
	
	public abstract List<PartySettingSlotData> GetPartySlotInfoLeftBottom();
	
	public abstract void InitPartySlotInfoLeftBottom();
	// ----------------------------------------------------------
	// 버튼 셋팅
	//   - MenuButton
	//   - BattleButton
	// ----------------------------------------------------------
	public abstract void SetViewBottomObjectList();

	/// <summary>
	/// Empties the bottom-object list and hides every bottom control named here. It also despawns
	/// the start-button glow and blanks the start label. A caller must refill the list before
	/// SetViewBottomObject, otherwise nothing is shown again.
	/// </summary>
	protected void ResetViewBottomObject()
	{
		this.mPagePartySettingBottomObjectList.Clear();
		
		this.mPagePartySetting.ItemInventoryListener.SafeSetActive(false);
		this.mPagePartySetting.CoinShopListener.SafeSetActive(false);
		this.mPagePartySetting.RankingListener.SafeSetActive(false);
		this.mPagePartySetting.CharacterListener.SafeSetActive(false);

		this.mPagePartySetting.AutoPartySetListener.SafeSetActive(false);
		this.mPagePartySetting.AutoStartListener.SafeSetActive(false);
		
		this.mPagePartySetting.StartGoodsPointButton.gameObject.SetActive(false);
		// Passed by ref so the stored field itself can be updated. SetViewBottomObject_Start later
		// hands the same field to UpdateButtonFocusFx.
		UIMgr.DespawnFocusFx<UIFocusFx>(ref this.mPagePartySetting.StartListenerFx);
		
		this.mPagePartySetting.ReadyGoodsPointButton.gameObject.SetActive(false);
		this.mPagePartySetting.MatchGoodsPointButton.gameObject.SetActive(false);
		this.mPagePartySetting.AutoMatchGoodsPoint.gameObject.SetActive(false);
		this.mPagePartySetting.StartPvPAsyncGoodsPoint.gameObject.SetActive(false);
		
		this.mPagePartySetting.InviteListener.SafeSetActive(false);
		this.mPagePartySetting.GuildInviteListener.SafeSetActive(false);
		
		this.mPagePartySetting.InstantClearListener.SafeSetActive(false);

		this.mPagePartySetting.StartLabel.text = string.Empty;
		this.mPagePartySetting.StartLabelListener.SafeSetActive(false);

		this.mPagePartySetting.DispatchStartListener.SafeSetActive(false);
		
		this.mPagePartySetting.OfflineBattleListener.SafeSetActive(false);
	}

	/// <summary>
	/// Sends each list entry to its virtual SetViewBottomObject_ method, in list order. Entries
	/// without a case are ignored. For example, the list [START, ITEM_INVENTORY] runs
	/// SetViewBottomObject_Start first and then SetViewBottomObject_ItemInventory.
	/// </summary>
	protected void SetViewBottomObject()
	{
		for ( int i=0; i<this.mPagePartySettingBottomObjectList.Count; i++ )
		{
			switch( this.mPagePartySettingBottomObjectList[i] )
			{
				case PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY :
					SetViewBottomObject_ItemInventory();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP :
					SetViewBottomObject_CoinShop();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING :
					SetViewBottomObject_Ranking();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER :
					SetViewBottomObject_Character();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.INSTANT_CLEAR :
					SetViewBottomObject_InstantClear();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY :
					SetViewBottomObject_AutoParty();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_START :
					SetViewBottomObject_AutoStart();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.START :
					SetViewBottomObject_Start();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_READY :
					SetViewBottomObject_TeamPVPReady();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.REALTIME_PVP_MATCH :
					SetViewBottomObject_RealTimePVPMatch();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_AUTO_MATCH :
					SetViewBottomObject_TeamPVPAutoMatch();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.TEAM_PVP_INVITE :
					SetViewBottomObject_TeamPVPInvite();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.START_LABEL :
					SetViewBottomObject_StartLabel();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.START_DISPATCH :
					SetViewBottomObject_DispatchStart();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.START_PVP_ASNYC :
					SetViewBottomObject_StartPVPAsnyc();
					break;
				case PagePartySetting.BOTTOM_OBJECT_TYPE.OFFLINE_BATTLE :
					SetViewBottomObject_OffLineBattle();
					break;

			}
		}
	}

	/// <summary>
	/// Always shows the inventory button, but disables it on the battle zone battle page and the
	/// town battle preview page.
	/// </summary>
	protected virtual void SetViewBottomObject_ItemInventory()
	{
		this.mPagePartySetting.ItemInventoryListener.SafeSetActive(true);
		
		UIPageKind current = M2.UI.GetCurrentPageKind();
		GUIHelper.UpdateButtonEnable(this.mPagePartySetting.ItemInventoryListener, current != UIPageKind.Page_BattleZone_Battle && current != UIPageKind.Page_TownBattle_Preview);
	}
	
	/// <summary>
	/// Hides the coin shop button only when the SHOP content lock state is HIDE. Its enabled state
	/// excludes only the battle zone battle page, not the town battle preview page.
	/// </summary>
	protected virtual void SetViewBottomObject_CoinShop()
	{
		bool isLock = GContentLockHelper.GetContentsLockType(ContentsLock.SHOP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
		this.mPagePartySetting.CoinShopListener.SafeSetActive(!isLock);
		
		GUIHelper.UpdateButtonEnable(this.mPagePartySetting.CoinShopListener, M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle);
	}

	/// <summary>
	/// The ranking button stays hidden here even when RANKING is in the list; a derived class must
	/// override this to show it.
	/// </summary>
	protected virtual void SetViewBottomObject_Ranking()
	{
		this.mPagePartySetting.RankingListener.SafeSetActive(false);
	}
	
	protected virtual void SetViewBottomObject_Character()
	{
		this.mPagePartySetting.CharacterListener.SafeSetActive(true);
		
		UIPageKind current = M2.UI.GetCurrentPageKind();
		GUIHelper.UpdateButtonEnable(this.mPagePartySetting.CharacterListener, current != UIPageKind.Page_BattleZone_Battle && current != UIPageKind.Page_TownBattle_Preview);
	}

	protected virtual void SetViewBottomObject_InstantClear()
	{
	}

	protected virtual void SetViewBottomObject_AutoParty()
	{
	}
	
	protected virtual void SetViewBottomObject_AutoStart()
	{
	}
	
	/// <summary>
	/// Looks up the current stage, then shows the start button with its glow effect. It shows an
	/// entry cost with a point label only when the stage row has a COST_NAME; otherwise it uses a
	/// single label. The label text is always the battle-start string.
	/// </summary>
	protected virtual void SetViewBottomObject_Start()
	{
		Stage_Data data = M2TableDB.Stage.GetDataByID(this.mPagePartySettingStageId);

		this.mPagePartySetting.StartGoodsPointButton.gameObject.SetActive(true);
		GUIHelper.UpdateButtonFocusFx(this.mPagePartySetting.StartGoodsPointButton.EventListener, "UI_EFFECT@BUTTON_GLOW_18", ref this.mPagePartySetting.StartListenerFx);
		
		if (!StringExt.IsNullOrEmtpyOrZero(data.COST_NAME))
		{
			// The cost uses the page's PagePartySettingStageType.
			// SetViewBottomObject_StartPVPAsnyc instead derives the type from the row's TYPE.
			this.mPagePartySetting.StartGoodsPointButton.Point.SetEnterStageCost(new StageContentInfo(this.PagePartySettingStageType, Player.Instance.Faction, (int)data.ID));
			this.mPagePartySetting.StartGoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
		}
		else 
		{
			this.mPagePartySetting.StartGoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
		}

		this.mPagePartySetting.StartGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_BATTLE_START));
	}
	
	protected virtual void SetViewBottomObject_TeamPVPReady()
	{
	}
	
	protected virtual void SetViewBottomObject_RealTimePVPMatch()
	{
	}	
	
	protected virtual void SetViewBottomObject_TeamPVPAutoMatch()
	{
	}	
	
	protected virtual void SetViewBottomObject_TeamPVPInvite()
	{
	}

	protected virtual void SetViewBottomObject_StartLabel()
	{
	}

	protected virtual void SetViewBottomObject_DispatchStart()
	{
	}

	/// <summary>
	/// Always shows the entry cost and its point display, with no COST_NAME test. The stage type
	/// comes from the stage row's TYPE through M2Util.GetStageType.
	/// </summary>
	protected virtual void SetViewBottomObject_StartPVPAsnyc()
	{
		Stage_Data data = M2TableDB.Stage.GetDataByID(this.mPagePartySettingStageId);

		this.mPagePartySetting.StartPvPAsyncGoodsPoint.gameObject.SetActive(true);

		this.mPagePartySetting.StartPvPAsyncGoodsPoint.Point.SetEnterStageCost(
		new StageContentInfo(M2Util.GetStageType(data.TYPE), Player.Instance.Faction, (int)data.ID));
		this.mPagePartySetting.StartPvPAsyncGoodsPoint.Point.SafeSetActive(true);

		this.mPagePartySetting.StartPvPAsyncGoodsPoint.SetLabel(M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_BATTLE_START_PVP_ASYNC));
	}

	protected virtual void SetViewBottomObject_OffLineBattle()
	{
	}

	/// <summary>
	/// Coroutine that asks the start questions in list order. If the stage id is above 0 but has no
	/// table row, it ends at once without starting anything. With an empty ask list both flags stay
	/// true, so it goes straight to endFunc, or to BattleStageStart(func) when endFunc is null.
	/// </summary>
	public System.Collections.IEnumerator CheckStageStartAsk( PagePartySetting.BATTLE_FUNC_TYPE func, Action endFunc = null )
	{
		this.IsCheckStartStageAskEnd = true;
		this.IsCheckStartStageAskContinue = true;

		Stage_Data stageData = null;
		if(this.mPagePartySettingStageId > 0)
		{
			stageData = M2TableDB.Stage.GetDataByID(this.mPagePartySettingStageId);
			if(stageData == null)
			{
				yield break;
			}
		}

		for ( int i=0; i<this.mPagePartySettingCheckStartStageAskList.Count; i++ )
		{
			switch( this.mPagePartySettingCheckStartStageAskList[i] )
			{
				case PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS :
					CheckStartStageAsk_EmptyPcClass();
					break;
				case PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_DISADVENTAGE_ATTRIBUTE :
					CheckStartStageAsk_NpcDisadventageAttribute();
					break;
				// INVENTORY and NPC_STORAGE only run when a stage row exists and its STORAGE_CHECK
				// converts to true, so both are skipped when the stage id is 0.
				case PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY :
					if(stageData != null && StringExt.ToBool(stageData.STORAGE_CHECK))
					{
						CheckStartStageAsk_Inventory();
					}
					break;
				case PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE :
					if(stageData != null && StringExt.ToBool(stageData.STORAGE_CHECK))
					{
						CheckStartStageAsk_NpcStorage();
					}
					break;
				case PagePartySetting.CHECK_START_STAGE_ASK_TYPE.LOW_COMBAT_POINT : 
					CheckStartStageAsk_LowCombatPoint();
					break;
			}

			// The ask steps only open dialogs or pages and return at once. This wait yields one
			// frame at a time until the system dialog and the listed additive pages have closed,
			// so the continue flag is read only after the player has answered. For example, the
			// disadvantage page clears both flags; confirming on it sets them back so the loop
			// goes on, and any other close leaves continue false, which ends the coroutine.
			while(PageSystem.Instance.IsShowSystemDialog()
				|| M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_DisadventageAttribute
				|| M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_InventoryExpand
				|| M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CashShop
				|| M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CoinShop
				)
			{
				yield return null;
			}

			if(!this.IsCheckStartStageAskContinue)
			{
				yield break;
			}
		}

		// An ask step can leave the end flag false even when it did not stop the loop, and in that
		// case neither endFunc nor BattleStageStart runs.
		if(this.IsCheckStartStageAskEnd)
		{
			if(endFunc != null)
			{
				endFunc();
			}
			else 
			{
				this.BattleStageStart(func);
			}
		}
		yield return null;
	}

	public abstract bool CheckStageStartList();
	
	public abstract void CheckStageStartAskList();
	
	/// <summary>
	/// Synchronous gate that runs before the ask phase. It returns false if the stage id is above 0
	/// but has no row. When the id is not above 0, stageData stays null and the stage-based checks
	/// pass. Entries without a case leave bResult true, because any earlier false has already
	/// returned.
	/// </summary>
	protected bool CheckStageStart()
	{
		bool bResult = true;

		Stage_Data stageData = null;
		if(this.mPagePartySettingStageId > 0)
		{
			stageData = M2TableDB.Stage.GetDataByID(this.mPagePartySettingStageId);
			if(stageData == null)
			{
				return false;
			}
		}
		for ( int i=0; i<this.mPagePartySettingCheckStartStageList.Count; i++ )
		{
			switch( this.mPagePartySettingCheckStartStageList[i] )
			{
				case PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST :
					bResult = CheckStartStage_BuffCost();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS :
					bResult = CheckStartStage_EmptyMainPcClass();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE :
					bResult = CheckStartStage_PcClassSkillTree();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.COST :
					bResult = CheckStartStage_Cost(stageData);
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY :
					bResult = CheckStartStage_EventKey(stageData);
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.GUILD :
					bResult = CheckStartStage_Guild();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.GUILD_LEVEL :
					bResult = CheckStartStage_GuildLevel(stageData);
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.CALCUL_STAGE_TIME :
					bResult = CheckStartStage_CalculStageTime();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.AP :
					bResult = CheckStartStage_Ap();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.ALREADY_MATCHING :
					bResult = CheckStartStage_Already_Matching();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.DISPATCH_POWER_CHECK:
					bResult = CheckStartStage_Dispatch_CombatPower();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.DISPATCH_CHECK:
					bResult = CheckStartStage_Dispatch_Check();
					break;
				case PagePartySetting.CHECK_START_STAGE_TYPE.WORLD_BOSS_TIME_CHECK:
					bResult = CheckStartStage_WorldBoss_Check();
					break;
			}
			
			if ( bResult == false )
			{
				return false;
			}
		}
		
		return true;
	}

	// 전투 시작 CheckStatus들 관련 virtual 함수
	protected virtual bool CheckStartStage_BuffCost()
	{
		Dictionary<ItemCategory, int> buffCost = this.mPagePartySetting.GetBuffCostDataList();
		if(buffCost == null)
			return true;

		foreach(var cost in buffCost)
		{
			if(Player.Instance.CheckGoodsWithDialogCustomize(cost.Key, cost.Value, M2StrID.MESSAGE_NOT_ENOUGH_GOODS_BUY_BUFF) == false)
			{
				return false;
			}
		}
		return true;
	}

	protected virtual bool CheckStartStage_EmptyMainPcClass()
	{
		// An empty main class list queues a one-button error dialog and blocks the start.
		if ( this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList.Count <= 0 )
		{
			SystemDialogData data  = new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_GAME_START_EMPTY_MAIN_CLASS), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null);
			NotifyMgr.Instance.AddNotifyData(data);
			return false;
		}
		
		return true;
	}

	protected virtual bool CheckStartStage_PcClassSkillTree()
	{
		// Skips ids that are not above 0 and classes the player does not have. The first class for
		// which CanSelectSkillTree is true queues a dialog whose button opens the skill tree
		// selection page for that class, and the start is blocked. pc is declared inside the loop,
		// so the callback captures that one class.
		List<int> pcClassIdList = this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList;
		for( int j=0; j<pcClassIdList.Count; j++ )
		{
			if( pcClassIdList[j] <= 0 )
				continue;

			PcClassData pc = Player.Instance.GetPcClassDataByClassId(pcClassIdList[j]);
			if ( pc == null )
				continue;
			
			if ( pc.CanSelectSkillTree() )
			{
				SystemDialogData data  = new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_PCCLSS_SKILL_TREE_NONE),
				                                              DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
				                                              delegate(GameObject obj)
				{
					PageSkillTreeSelect.PageData selectSkillTreePageData = new PageSkillTreeSelect.PageData(pc);
					M2.UI.PushAdditivePage(UIPageKind.Page_Skill_SelectSkillTree, selectSkillTreePageData);
				});

				NotifyMgr.Instance.AddNotifyData(data);
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// A null stage passes; otherwise the result is that of Player.CheckCost for the row.
	/// </summary>
	protected virtual bool CheckStartStage_Cost(Stage_Data stageData)
	{
		if(stageData == null)
		{
			return true;
		}

		if(Player.Instance.CheckCost(stageData) == false)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The stage's COST_NAME is used as the event key. A null stage passes.
	/// </summary>
	protected virtual bool CheckStartStage_EventKey(Stage_Data stageData)
	{
		if(stageData == null)
		{
			return true;
		}
		
		if(Player.Instance.CheckEventKey(stageData.COST_NAME) == false)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Players whose GuildPosition is NONE get a one-button dialog and cannot start.
	/// </summary>
	protected virtual bool CheckStartStage_Guild()
	{
		if(Player.Instance.GuildPosition == GuildPosition.NONE)
		{
            SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.SYSTEM_DIALOG_NOT_GUILD_MEMBER), DialogButtonType.ONE_BUTTON);
            NotifyMgr.Instance.AddNotifyData(data);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Only tested when REQUIRE_GUILD_LEVEL is above 0. For example, with a requirement of 3, a
	/// guild level of 2 shows the dialog and returns false, while a level of 3 passes.
	/// </summary>
	protected virtual bool CheckStartStage_GuildLevel(Stage_Data stageData)
	{
		if(stageData == null)
		{
			return true;
		}
		
		if(stageData.REQUIRE_GUILD_LEVEL > 0)
		{
			if(Player.Instance.GuildLevel < stageData.REQUIRE_GUILD_LEVEL)
			{
				SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.SYSTEM_DIALOG_LOW_GUILD_WAR_RANK), DialogButtonType.ONE_BUTTON);
				NotifyMgr.Instance.AddNotifyData(data);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Blocks the start while IsCalculateRankTime(true, stage type) returns true.
	/// </summary>
	protected virtual bool CheckStartStage_CalculStageTime()
	{
		if( Player.Instance.IsCalculateRankTime(true, this.PagePartySettingStageType) == true )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Always passes in this class; derived classes can override it with a real check.
	/// </summary>
	protected virtual bool CheckStartStage_Ap()
	{
		return true;
	}
	
	/// <summary>
	/// Passes exactly when the player can register for matching.
	/// </summary>
	protected virtual bool CheckStartStage_Already_Matching()
	{
		return Player.Instance.CanRegisterMatching();
	}

	/// <summary>
	/// Always passes here. This method and the two after it are public virtual hooks for derived
	/// controllers.
	/// </summary>
	public virtual bool CheckStartStage_Dispatch_CombatPower()
	{
		return true;
	}

	public virtual bool CheckStartStage_Dispatch_Check()
	{
		return true;
	}

	public virtual bool CheckStartStage_WorldBoss_Check()
	{
		return true;
	}

	// 전투 시작 CheckStatusAsk들 관련 virtual 함수
	private void StartStageAsk(M2StrID strId)
	{
		if(strId == 0)
		{
			return;
		}

		this.IsCheckStartStageAskEnd = false;
		this.IsCheckStartStageAskContinue = false;
		SystemDialogData data = new SystemDialogData( 
		        M2Util.OutputString(strId),
		        DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
		        delegate (UnityEngine.GameObject ConfirmObj ) {
			this.IsCheckStartStageAskContinue = true;
			this.IsCheckStartStageAskEnd = true;
		},
		null );

		NotifyMgr.Instance.AddNotifyData(data);
		NotifyMgr.Instance.UpdateImmedeately();
	}
	
	/// <summary>
	/// Asks about the PC class slot first and returns if it asks. Otherwise it scans only the
	/// active slots. NPC and WORLDBOSS_NPC slots use the blank-slot message and NPC_DISPATCH uses
	/// the dispatch message. In every case the trigger is IsAutoPartySettingEnable being true, and
	/// at most one question is asked. If none triggers, the flags stay true.
	/// </summary>
	protected virtual void CheckStartStageAsk_EmptyPcClass()
	{
		UIPartySettingPcClassInfoSlot pcclassInfoSlot = this.mPagePartySetting.GetCharListInfoSlot(PagePartySetting.INFO_SLOT_TYPE.PC_CLASS) as UIPartySettingPcClassInfoSlot;
		if(pcclassInfoSlot != null && pcclassInfoSlot.IsAutoPartySettingEnable())
		{
			StartStageAsk(M2StrID.POPUPPARTY_BLANK_SLOT_QUESTION_MESSAGE);
			return;
		}

		foreach(var charListInfo in this.mPagePartySetting.CharListInfoSlotDic)
		{
			if(charListInfo.Value.gameObject.activeSelf == false)
			{
				continue;
			}
			
			// npc #1
			if((charListInfo.Key == PagePartySetting.INFO_SLOT_TYPE.NPC || charListInfo.Key == PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC) &&
				charListInfo.Value.IsAutoPartySettingEnable())
			{
				StartStageAsk(M2StrID.POPUPPARTY_BLANK_SLOT_QUESTION_MESSAGE);
				break;
			}

			// npc #2
			if((charListInfo.Key == PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH))
			{
				if(charListInfo.Value.IsAutoPartySettingEnable())
				{
					StartStageAsk(M2StrID.POPUPPARTY_DISPATCH_BLANK_SLOT_QUESTION_MESSAGE);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Lists each PC class and NPC whose GetAttributeBuffPercent against the boss attribute is
	/// negative; a value of -10 is listed, 0 is not. If any are listed, it clears both flags and
	/// pushes the disadvantage page, whose callback sets them back. The coroutine ignores the bool
	/// result and relies on the flags.
	/// </summary>
	protected virtual bool CheckStartStageAsk_NpcDisadventageAttribute()
	{
		List<long> pcClasses = new List<long>();

		for (int i = 0; i < this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList.Count; i++)
		{
			PcClassData pc = Player.Instance.GetPcClassDataByClassId(this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList[i]);

			if (GUIHelper.GetAttributeBuffPercent(pc.Attribute, this.mStageBossAttribute) < 0)
			{
				pcClasses.Add(pc.DbId);
			}
		}

		List<long> npcDbIdList = new List<long>();

		for(int i=0; i<this.mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList.Count; i++)
		{
			NpcClassData npc = Player.Instance.GetNpcClassData(this.mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList[i]);

			if(GUIHelper.GetAttributeBuffPercent(npc.Attribute, this.mStageBossAttribute) < 0)
			{
				npcDbIdList.Add(this.mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList[i]);
			}
		}

		if (pcClasses.Count > 0 || npcDbIdList.Count > 0)
		{
			this.IsCheckStartStageAskEnd = false;
			this.IsCheckStartStageAskContinue = false;

			PageDisadventageAttribute.PageData pageData = new PageDisadventageAttribute.PageData(pcClasses, npcDbIdList,
				() =>
			{
				this.IsCheckStartStageAskContinue = true;
				this.IsCheckStartStageAskEnd = true;
			});

			M2.UI.PushAdditivePage(UIPageKind.Page_DisadventageAttribute, pageData);

			return false;
		}

		return true;
	}
	
	/// <summary>
	/// The flags are cleared before CheckStorageCost so that its callback can set them back. When
	/// the call returns true, both flags are set back at once. When it returns false, they stay
	/// false until the callback runs.
	/// </summary>
	protected virtual bool CheckStartStageAsk_Inventory()
	{
		this.IsCheckStartStageAskEnd = false;
		this.IsCheckStartStageAskContinue = false;
		
		bool isShowInventory = false;
		isShowInventory = Player.Instance.CheckStorageCost(StorageType.INVENTORY, true, true, () => 
		{
			this.IsCheckStartStageAskContinue = true;
			this.IsCheckStartStageAskEnd = true;
		});
		
		if(!isShowInventory)
		{
			return false;
		}
		
		this.IsCheckStartStageAskContinue = true;
		this.IsCheckStartStageAskEnd = true;
		return true;
	}
	
	/// <summary>
	/// Same flag handling as the inventory check, but for the NPC store.
	/// </summary>
	protected virtual bool CheckStartStageAsk_NpcStorage()
	{		
		this.IsCheckStartStageAskEnd = false;
		this.IsCheckStartStageAskContinue = false;
		
		bool isShowStorage = false;
		isShowStorage = Player.Instance.CheckStorageCost(StorageType.NPCSTORE, true, true, ()=> 
		{
			this.IsCheckStartStageAskContinue = true;
			this.IsCheckStartStageAskEnd = true;
		});
		
		if(!isShowStorage)
		{
			return false;
		}
		
		this.IsCheckStartStageAskContinue = true;
		this.IsCheckStartStageAskEnd = true;
		return true;
	}
	
	/// <summary>
	/// Clears both flags, then looks for the difficulty slot, first at the top position and then at
	/// the bottom.
	/// </summary>
	protected virtual bool CheckStartStageAsk_LowCombatPoint()
	{
		this.IsCheckStartStageAskContinue = false;
		this.IsCheckStartStageAskEnd = false;
		
		UIPartysettingDifficultyInfoSlot difficultyInfoSlot = this.mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP);
		if(difficultyInfoSlot == null)
		{
			difficultyInfoSlot = this.mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_DOWN);
		}

		if(difficultyInfoSlot == null)
		{
			return true;
		}

		// When OverMinPower is false, a two-button dialog opens, and only its positive listener
		// sets the flags back. When OverMinPower is true, the flags are set back at once.
		if (!difficultyInfoSlot.OverMinPower)
		{
			SystemDialogData
				.Create(M2StrID.RAID_ASK_LOW_COMBAT_POWER_CHECK, DialogButtonType.TWO_BUTTON)
				.SetPositiveListener((go) => 
				{
					IsCheckStartStageAskContinue = true;
					IsCheckStartStageAskEnd = true;
				})
				.Show(true);

			return false;
		}
		else
		{
			IsCheckStartStageAskContinue = true;
			IsCheckStartStageAskEnd = true;
			return true;
		}
	}


	// ========================================================================================
	// 전투 시작 관련 virtual 함수
	// ========================================================================================
	public abstract void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName);

	// 파티셋팅 전투시작 화면 실기간 갱신 용
	public abstract void UpdatePartyData();

	// 파티셋팅 상단 스크롤바 하단 갱신 관련
	// - CombatPower에 따른 팁 UI 갱신 관련
	public virtual void RefreshPartySetting()
	{
	}
}

/*
 * Decides which UIIndicator objects on the town, world map, quest, guild, friend, inventory, shop,
 * chat, character and event screens are shown, based on the state of Player, User, the tables and
 * shared config. Callers mark an area as stale with AddUpdateIndicatorType or
 * AddUpdateNewDataClearType. LateUpdate then runs each queued area once per frame. Each Update
 * method sets its own indicators and returns whether any is lit, so parents such as
 * UpdateTownButtonEnable combine their children with OR. Character-screen ids are held in
 * IndicatorCheckList objects whose CheckList holds active ids and RemoveList holds suppressed
 * ones; every change to them queues their update type back on this manager through Instance.
 * Guild, friend and chat flags are set through properties or setters that queue a refresh in the
 * same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2;
using EquipItem = M2Client.EquipItem;
using LandData = M2Client.LandData;
using NpcStorageData = M2Client.NpcStorageData;
using ICOperationEventInfo = M2Client.ICOperationEventInfo;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;
using OperationEventInfo = M2Client.OperationEventInfo;


/// <summary>
/// Most UIIndicator fields below are only written, through UIIndicatorHelper.SafeSetVisible or
/// SafeSetActive, so what they show always comes from the last run of the Update method that owns
/// them. Nothing here reads them back to decide anything.
/// </summary>
public class IndicatorMgr : MonoBehaviour// singleton
{
#region WorldMain

	#region WorldMainView.cs

	/// <summary>
	/// The four world map buttons are set together by UpdateWorldMainButtonEnable. The town button
	/// indicator is lit whenever UpdateTownButtonEnable finds any town area with something pending.
	/// </summary>
	public UIIndicator WorldMainWolrdMapIndicator; // WorldMap
	public UIIndicator WorldMainSpotIndicator; // Spot
	public UIIndicator WorldMainTownIndicator; // Town
	public UIIndicator WorldMainOutPostIndicator; // Out Post

    #endregion

    #region TownMap.cs
    /// <summary>
    /// These are town-side copies of the spot, world map and out post buttons, set inside
    /// UpdateTownButtonEnable with the same conditions as the world map versions.
    /// TownMainTownMapIndicator is lit when any part checked in UpdateTownMapEnable is.
    /// </summary>
    public UIIndicator TownMainSpotIndicator;             // (Spot)
    public UIIndicator TownMainWorldMapIndicator;     // (WorldMap)
    public UIIndicator TownMainOutPostIndicator;             // (Out Post)
    public UIIndicator TownMainTownMapIndicator;     // (TownMap)
    /// <summary>
    /// Both dispatch indicators follow GDispatchHelper.AllTeamIndicatorCheck in
    /// UpdateTownMapEnable, and both are hidden while visiting another town.
    /// </summary>
    public UIIndicator TownMainDispatchIndicator;    // (Land, TownDefense, (Dispatch))

    /// <summary>
    /// The land indicator follows UpdateLandEnable and the defense indicator follows
    /// UpdateTownDefenseEnable. All three town map indicators are forced off when
    /// User.Instance.IsVisit is true.
    /// </summary>
    public UIIndicator TownMapLandIndicator;    // (Land)
    public UIIndicator TownMapDefenseIndicator; // (TownDefense)
    public UIIndicator TownMapDispatchIndicator; // (Dispatch)
	#endregion TownMap.cs

	#region TownMainView.cs

		#region Event

			/// <summary>
			/// TownMainEventIndicator is lit exactly when at least one of the four event page
			/// indicators below is lit, as computed in UpdateEventEnable.
			/// </summary>
			public UIIndicator TownMainEventIndicator;                     // (Event)
			// PageEvent
			public UIIndicator EventDailyTimeRewardIndicator;
			public UIIndicator EventOperationRewardIndicator;
			public UIIndicator Event7DayCashChargeIndicator;
			public UIIndicator Quest7DayEventIndicator;

		#endregion Event

		#region Quest

			public UIIndicator QuestPreSubTitleIndicator;
			public UIIndicator QuestNextSubTitleIndicator;
			public UIIndicator QuestCurrentSubTitleIndicator;

			/// <summary>
			/// TownMainQuestIndicator is the OR of the five quest tab indicators set in
			/// UpdateQuestEnable.
			/// </summary>
			public UIIndicator TownMainQuestIndicator;                     // (Quest)

			/// <summary>
			/// QuestMainIndicator itself is lit when any of the five daily, random and achievement
			/// indicators set in IsMainQuestEnable is lit.
			/// </summary>
			public UIIndicator QuestMainIndicator;                         // 미션(Main)

			public UIIndicator QuestStoryPcIndicator;                      // 퀘스트(PC)
			public UIIndicator QuestStoryTownIndicator;                    // 퀘스트(Town)
			public UIIndicator QuestMissionIndicator;                      // 미션(Mission)
			public UIIndicator QuestOutPostIndicator;                      // 아웃포스트(OutPost)

		#endregion Quest

		#region Quest (Main)

			public UIIndicator QuestDailyPCIndicator;                      // 일일(PC)
			public UIIndicator QuestDailyTownIndicator;                    // 일일(Town)
			public UIIndicator QuestRandomIndicator;                       // 랜덤(Random)
			public UIIndicator QuestAchievementIndicator;                  // 업적(Achievement)
			public UIIndicator QuestBossAchievementIndicator;              // 보스 업적(Boss Achievement)
		#endregion Quest (Main)

		#region Guild

			/// <summary>
			/// TownMainGuildIndicator is lit when help, join requests or the guild master's name
			/// change is pending, and is forced off while visiting.
			/// </summary>
			public UIIndicator TownMainGuildIndicator;                     // (Guild)

			public UIIndicator GuildCommunityIndicator;                    // PageGuildCommunity
			public UIIndicator HelpIndicator;                              // Help
			public UIIndicator WantJoinIndicator;                          // WantJoin

			/// <summary>
			/// These flags are written only through the HasNotHelpedMember and HasWantJoin setters,
			/// which also queue a GUILD refresh. IsGuildHelpEnable and IsGuildWantJoinEnable return
			/// them unchanged.
			/// </summary>
			private bool mHasNotHelpedMember = false;
			private bool mHasWantJoin = false;
			// 길드 창설이름 변경 알림표시.
			public UIIndicator GuildNameChangeIndicator;
			/// <summary>
			/// Both name change indicators share one condition: CheckGuildChangeName is true and
			/// the player is GUILDMASTER.
			/// </summary>
			public UIIndicator GuildNameChangeGuildInfoIndicator;

		#endregion Guild

		#region FriendIndicator

			/// <summary>
			/// TownMainFriendIndicator is the OR of the three friend tab indicators below.
			/// </summary>
			public UIIndicator TownMainFriendIndicator;                    // (Friend)

			public UIIndicator FriendListIndicator;                        // FriendList
			public UIIndicator FriendApprovalWaitIndicator;                // FriendApprovalWait
			public UIIndicator FriendLandEventHelpTabIndicator;            // FriendLandEventHelp

			/// <summary>
			/// These are written through the HasNotCheckedFriendList and HasNotCheckedApprovalWait
			/// setters, each of which queues a FRIEND refresh.
			/// </summary>
			private bool mHasNotCheckedFriendList = false;
			private bool mHasNotCheckedApprovalWait = false;

		#endregion // FriendIndicator

		#region ItemInventory

			/// <summary>
			/// All three inventory indicators are shown only when a new normal or equip item is
			/// tracked and ItemIndicatorIndicatorEnable is also true.
			/// </summary>
			public UIIndicator TownMainItemInventoryIndicator;             // (ItemInventory)
			public UIIndicator ParttySettingItemInventoryIndicator;         // 캐릭터 선택

			/// <summary>
			/// Unlike the others, this indicator is switched with SafeSetActive rather than
			/// UIIndicatorHelper.SafeSetVisible.
			/// </summary>
			public UIIndicator CharSelectItemInventoryIndicator;
			/// <summary>
			/// Set to true whenever a new item is recorded, and set to false only by
			/// RemoveItemInventoryEnable. This lets the town indicators be hidden while the
			/// new-item sets, and so the inventory page tabs, stay as they are.
			/// </summary>
			public bool ItemIndicatorIndicatorEnable = false;

		#endregion // ItemInventory

		#region CashShop

			/// <summary>
			/// Each shop indicator is lit when any category of that shop has a free item right now.
			/// </summary>
			public UIIndicator TownMainCashShopIndicator;                  // (CashShop)
			public UIIndicator TownMainCoinShopIndicator;                  // (CoinShop)

		#endregion // CashShop

		#region Profile.cs

			/// <summary>
			/// Lit while mNewProfileTableIdList is non-empty, unless the player is visiting another
			/// town.
			/// </summary>
			public UIIndicator TopUserInfoProfileIndicator;                        // (Outside Portrait Icon Indicator)

		#endregion // Profile.cs

	#endregion // TownMainView.cs

	#region CharSelect.cs

		#region Indicator List

		/// <summary>
		/// UpdateCharEnable invokes each of these callbacks, when set, after it has refreshed the
		/// character indicators. Screens subscribe here so they redraw on every CHARACTER refresh.
		/// </summary>
		public System.Action CharSelect_Refresh_Action;
		public System.Action CharContentInfo_Refresh_Action;
		public System.Action CharSimpleInfo_Refresh_Action;
		public System.Action CharEquipInfo_Refresh_Action;
		public System.Action CharViewInfo_Refresh_Action;
		public System.Action CharSkillInfo_Refresh_Action;
		public System.Action CharSkillLevelUP_Refresh_Action;
		public System.Action ItemInfo_Develop_Refresh_Action;
		public System.Action Inventory_EquipItem_Refresh_Action;

		#endregion

	/// <summary>
	/// Every indicator in this list gets the same visibility, the combined result computed in
	/// UpdateCharEnable.
	/// </summary>
	public List<UIIndicator> CharSelectIndicator = new List<UIIndicator>();
	
	#region PC Part
	// 장비에 필요한것들 모두 해소
	public readonly IndicatorCheckList<long> CharSelect_New_PC = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// PC정수를 Unlock해서 습득할 수 있은 것들
	public readonly IndicatorCheckList<int> CharSelect_Acquire_Enable_PC = new IndicatorCheckList<int>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 재탄생 조건 만족한거 나왔음
	public readonly IndicatorCheckList<long> CharSelect_Rebirth_Enable_PC = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 진화 조건 만족한거 나왔음
	public readonly IndicatorCheckList<long> CharSelect_GradeUP_Enable_PC = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 새롭게 얻어진 PC 스킬
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_NewSKill_PC = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 스킬 레벨 업 가능한 PC 스킬
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_SkillUp_Enable_PC = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);
	/// <summary>
	/// This holds the same (dbId, skillId) keys as CharSelect_SkillUp_Enable_PC, but only for PCs
	/// at level 15 or above. Below that level AddCharSelect_SkillUp_Enable_PC never touches this
	/// list.
	/// </summary>
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_SkillUp_Enable_PC_Lv_15 = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);
	#endregion // PC Part

	#region NPC Part

	// 보유한 NPC, 1, 2 등급
	public readonly IndicatorCheckList<long> CharSelect_New_NPC_Grade_1_2 = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	// 보인한 NPC, 3 , Max 등급
	public readonly IndicatorCheckList<long> CharSelect_New_NPC_Grade_3_max = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// 진화 조건 만족한거 나왔음
	public readonly IndicatorCheckList<long> CharSelect_GradeUP_Enable_NPC = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 한계돌파
	public readonly IndicatorCheckList<long> CharSelect_BreakLimit_Enable_NPC = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// 새롭게 얻어진 NPC 스킬
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_NewSKill_NPC = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// 스킬 레벨 업 가능한 NPC 스킬
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_SkillUp_Enable_NPC = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);
	/// <summary>
	/// The NPC twin of the PC level 15 list: keys are added or removed only while the NPC's Level
	/// is at least 15.
	/// </summary>
	public readonly IndicatorCheckList<KeyValuePair<long, int>> CharSelect_SkillUp_Enable_NPC_Lv_15 = new IndicatorCheckList<KeyValuePair<long, int>>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// 소환 가능한 NPC SOULSTONE
	public readonly IndicatorCheckList<int> CharSelect_Summon_Enable_NPC_SOULSTONE = new IndicatorCheckList<int>(INDICATOR_UPDATE_TYPE.CHARACTER);
	
	// 보유한 NPC STORAGE, 1, 2 등급
	public readonly IndicatorCheckList<long> CharSelect_New_NPC_STORAGE_Grade_1_2 = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	// 보인한 NPC STORAGE, 3 , Max 등급
	public readonly IndicatorCheckList<long> CharSelect_New_NPC_STORAGE_Grade_3_max = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	#endregion // NPC Part

	#region EQUIP ITEM Part

	// 진화 조건 만족한 EQUIP_ITEM 있음
	public readonly IndicatorCheckList<long> CharSelect_GradeUP_Enable_EQUIP_ITEM = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 제작 조건 만족한 EQUIP_ITEM 있음
	public readonly IndicatorCheckList<long> CharSelect_Compose_Enable_EQUIP_ITEM = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);

	// 한계돌파 조건 만족한 EQUIP_ITEM 있음
	public readonly IndicatorCheckList<long> CharSelect_BreakLimit_Enable_EQUIP_ITEM = new IndicatorCheckList<long>(INDICATOR_UPDATE_TYPE.CHARACTER);
	#endregion // EQUIP ITEM Part
	
	#region OUT_SIDE Part

	// 보유한 HONOR_TITLE
	public readonly IndicatorCheckList<int> CharSelect_New_HONOR_TITLE = new IndicatorCheckList<int>(INDICATOR_UPDATE_TYPE.CHARACTER);

	#endregion // OUT_SIDE Part
	
	#endregion // Char

	#region LobbyIconListView.cs
	/// <summary>
	/// Set by UpdateLobbyIconListEnable. Their OR feeds the town button result.
	/// </summary>
	public UIIndicator GoddessMembershipIndicator;
	public UIIndicator MembershipIndicator;
	public UIIndicator RandomShopIndicator;
	public UIIndicator FirstPaymentEventIndicator;
	#endregion LobbyIconListView.cs
	#region ChatView.cs

	/// <summary>
	/// ChatIndicator is the OR of the guild and whisper tab indicators, taken from NewGuildChat and
	/// NewWhisperChat.
	/// </summary>
	public UIIndicator ChatIndicator;
	public UIIndicator GuildChatTabIndicator;
	public UIIndicator WhisperChatTabIndicator;

	#endregion

#endregion // WorldMain

	#region QuickPvpView.cs
	/// <summary>
	/// Lit when the player has a land event or a friend has asked for land event help.
	/// </summary>
	public UIIndicator QuickPvpIndicator;
	#endregion // QuickPvpView.cs
	#region PackageShopView.cs
	/// <summary>
	/// Follows Player.Instance.IsAllPurchaseablePackageShopItem. This indicator is updated only
	/// through the PACKAGE_SHOP queue type.
	/// </summary>
	public UIIndicator MainPackageShopIndicator;
	#endregion // MainPackageShopView.cs
	#region BingoEvent.cs
	/// <summary>
	/// Switched with SafeSetActive by UpdateBingoEventEnable, including in the early returns.
	/// </summary>
	public UIIndicator BingoEventIndicator;
	#endregion // BingoEvent
	#region EpicHeroEvent.cs
	/// <summary>
	/// Lit only while the epic hero event is open and has a reward to collect.
	/// </summary>
	public UIIndicator EpicHeroEventIndicator;
	#endregion // EpicHeroEvent
	#region ConetntsGuide.cs
	/// <summary>
	/// Lit when any registered ContentsGuideList entry is unlocked and IsContentsGuideReward is
	/// false for it.
	/// </summary>
	public UIIndicator TownMainContentsGuideIndicator;
	#endregion // ConetntsGuide

	#region Private Members

	/// <summary>
	/// These are pending work queues drained by LateUpdate. Being sets, they hold each update type
	/// at most once, using the given comparers, so repeated requests within a frame cost one
	/// refresh.
	/// </summary>
	private HashSet<INDICATOR_UPDATE_TYPE> mUpdateIndicatorFunc = new HashSet<INDICATOR_UPDATE_TYPE>(new INDICATOR_UPDATE_TYPEComparer());
	private HashSet<NEW_DATA_CLEAR_UPDATE_TYPE> mUpdateNewDataClearFunc = new HashSet<NEW_DATA_CLEAR_UPDATE_TYPE>(new NEW_DATA_CLEAR_UPDATE_TYPEComparer());
	
	#region Item New
	/// <summary>
	/// Table ids of normal items marked new. A non-empty set is what IsNormalItemInventoryEnable
	/// reports.
	/// </summary>
	private HashSet<int> mItemInventory_NormalItemList = new HashSet<int>();

	/// <summary>
	/// DbIds of new equip items of grade 3 or more. Entries leave only through
	/// RemoveItemInventory_EquipItem_New or ClearItemInventory_EquipItem_New.
	/// </summary>
	private HashSet<M2Int64> mItemInventory_EquipItemDbIdList_New = new HashSet<M2Int64>();
	#endregion // Item New

	#region Profile
	/// <summary>
	/// Item table ids of portrait items that have not yet been viewed. Profile table ids are mapped
	/// to these through VIP_Profile REQUIRE_PORTRAIT_ITEM.
	/// </summary>
	private HashSet<M2Int> mNewProfileTableIdList = new HashSet<M2Int>();
	#endregion // Profile
	
	#endregion // Private Members

	#region Static Members
	// Static으로 접근가능한 Property를 만듭니다.
	public static IndicatorMgr Instance
	{
		// Returns null when GameManager.Instance is null. Otherwise it returns the manager held by
		// GameManager, so there is one instance per GameManager.
		get
		{
			return (GameManager.Instance != null) ? GameManager.Instance.IndicatorManager : null;
		}
	}
	#endregion // Static Members
	
	#region Unity Functions
	/// <summary>
	/// LateUpdate runs after every Update in the frame, so all requests queued during that frame
	/// are flushed together. While the loading page is current, requests stay queued and run on the
	/// first frame after it.
	/// </summary>
	void LateUpdate()
	{
		// Loading Page에서는 Update 처리를 하지 않는다.(per frame)
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
			return;

		// Update 타입에 따라 Indicator Update
		if (mUpdateIndicatorFunc.Count > 0)
		{
			// The queued types are run in the set's enumeration order. Because a type is queued
			// only once, each area is recomputed at most once per frame.
			foreach (var item in mUpdateIndicatorFunc)
			{
				UpdateIndicatorFunc(item);
			}
			// The queue is cleared only after all queued types have run.
			mUpdateIndicatorFunc.Clear();
		}

		// Update 타입에 따라 New Data Clear
		if (mUpdateNewDataClearFunc.Count > 0)
		{
			// Data clears run after the indicator pass. An indicator refresh that a clear queues,
			// such as PROFILE from ClearNewProfile, therefore lands in the queue that was just
			// emptied and is shown on the next frame.
			foreach (var item in mUpdateNewDataClearFunc)
			{
				UpdateNewDataClearFunc(item);
			}
			mUpdateNewDataClearFunc.Clear();
		}
	}
	#endregion // Unity Functions
	
	#region Check Indicator Function
	
	#region Check Indicator Func

	/// <summary>
	/// This is the entry point for other code and for IndicatorCheckList to request a refresh.
	/// Adding a type that is already queued does nothing.
	/// </summary>
	public void AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE type)
	{
		mUpdateIndicatorFunc.Add(type);
	}

	/// <summary>
	/// Maps each queued type to the method that recomputes it. Types with no case, including NONE,
	/// are ignored.
	/// </summary>
	private void UpdateIndicatorFunc(INDICATOR_UPDATE_TYPE type)
	{
		switch(type)
		{
		case INDICATOR_UPDATE_TYPE.FRIEND: // (Friend)
			UpdateFriendEnable();
			break;
		case INDICATOR_UPDATE_TYPE.GUILD: // (Guild)
			UpdateGuildEnable();
			break;
		case INDICATOR_UPDATE_TYPE.QUEST:
			UpdateQuestEnable();
			break;
		case INDICATOR_UPDATE_TYPE.EVENT: // (Event)
			UpdateEventEnable();
			break;
		// This case runs UpdateCharEnable. It first prunes stale ids from the character check
		// lists, then sets CharSelectIndicator and fires every registered refresh callback.
		case INDICATOR_UPDATE_TYPE.CHARACTER: // (Main)
			UpdateCharEnable();
			break;
		case INDICATOR_UPDATE_TYPE.PAGE_QUEST_STORY:
			UpdatePageQuestStory();
			break;
		// MAIN refreshes only the four world map buttons. Computing the town button calls nearly
		// every other area's Update method, so this one request also refreshes their indicators.
		case INDICATOR_UPDATE_TYPE.MAIN: // (Main)
			UpdateWorldMainButtonEnable();
			break;
		// PAYMENT refreshes both the cash shop and the coin shop indicators.
		case INDICATOR_UPDATE_TYPE.PAYMENT: // (Main)
			UpdateCashShopEnable();
			UpdateCoinShopEnable();
			break;

		case INDICATOR_UPDATE_TYPE.ITEM_INVENTORY: // (Item Inventory)
			UpdateItemInventoryEnable();
			break;

		case INDICATOR_UPDATE_TYPE.PROFILE: // (Profile)
			UpdateProfileEnable();
			break;
		case INDICATOR_UPDATE_TYPE.TOWN_MAP: // (TownMap)
			UpdateTownMapEnable();
			break;

		case INDICATOR_UPDATE_TYPE.CHAT: //(Chat)
			UpdateChatEnable();
			break;

		case INDICATOR_UPDATE_TYPE.QUICK_PVP: // (QuickPvp)
			UpdateQuickPvpEnable();
			break;

		case INDICATOR_UPDATE_TYPE.PACKAGE_SHOP: // (PackageShop)
			UpdateMainPackageShopEnable();
			break;

		}
	}

	/// <summary>
	/// Queues a data clear to run in LateUpdate after the indicator pass.
	/// </summary>
	public void AddUpdateNewDataClearType(NEW_DATA_CLEAR_UPDATE_TYPE type)
	{
		mUpdateNewDataClearFunc.Add(type);
	}

	/// <summary>
	/// PROFILE is the only clear type handled. Any other type is ignored.
	/// </summary>
	private void UpdateNewDataClearFunc(NEW_DATA_CLEAR_UPDATE_TYPE type)
	{
		switch (type)
		{
		case NEW_DATA_CLEAR_UPDATE_TYPE.PROFILE: // (NewData New Profile Clear)
			ClearNewProfile();
			break;
		}
	}
	#endregion // Check Indicator Func
	
	#endregion // Check Indicator Function
	
	#region WorldMain

	#region WorldMainView.cs WorldMap,Spot,Town,Out Post

	/// <summary>
	/// The town button's value comes from UpdateTownButtonEnable. That call refreshes the guild,
	/// friend, quest, event, shop, inventory, town map, character, profile, lobby, bingo, epic hero
	/// and contents guide indicators as a side effect.
	/// </summary>
	public void UpdateWorldMainButtonEnable()
	{
		UIIndicatorHelper.SafeSetVisible(WorldMainWolrdMapIndicator, UpdateWorldMapButtonEnable()); // WorldMap
		UIIndicatorHelper.SafeSetVisible(WorldMainSpotIndicator, UpdateSpotButtonEnable()); // Spot
		UIIndicatorHelper.SafeSetVisible(WorldMainTownIndicator, UpdateTownButtonEnable()); // Town
		// The out post button is lit for a completed OUTPOST daily quest, or for an accumulated
		// reward tier that can be claimed.
		UIIndicatorHelper.SafeSetVisible(WorldMainOutPostIndicator, IsQuestOutPostEnable() || IsQuestOutPostAccumulateRewardEnable()); // Out Post
	}

	#endregion WorldMainView.cs WorldMap,Spot,Town,Out Post

	#region TownMap.cs

	/// <summary>
	/// Every child Update method is called before the results are combined. Each child must set its
	/// own indicators, and short-circuiting with || would leave later children stale.
	/// </summary>
	public bool UpdateTownButtonEnable()
	{
		bool guildEnable = UpdateGuildEnable();
		bool friendEnable = UpdateFriendEnable();
		bool questEnable = UpdateQuestEnable();
		bool eventEnable = UpdateEventEnable();
		bool cashShopEnable = UpdateCashShopEnable();
		bool coinShopEnable = UpdateCoinShopEnable();
		bool itemInventoryEnable = UpdateItemInventoryEnable();
		bool townMapEnable = UpdateTownMapEnable();
		bool characterEnable = UpdateCharEnable();
		bool profileEnable = UpdateProfileEnable();
		bool lobbyIconListEnable = UpdateLobbyIconListEnable();
		bool bingoEventEnable = UpdateBingoEventEnable();
		bool epicHeroEventEnable = UpdateEpicHeroEventEnable();
		bool contentGuideEnable = UpdateContentsGuideEnable();
		// Sets the town-side spot, world map and out post buttons with the same conditions as
		// UpdateWorldMainButtonEnable. These do not count toward the returned result.
		UIIndicatorHelper.SafeSetVisible(TownMainSpotIndicator, UpdateSpotButtonEnable());             // Spot
		UIIndicatorHelper.SafeSetVisible(TownMainWorldMapIndicator, UpdateWorldMapButtonEnable());     // WorldMap
		UIIndicatorHelper.SafeSetVisible(TownMainOutPostIndicator, IsQuestOutPostEnable() || IsQuestOutPostAccumulateRewardEnable());                 // Out Post
		// The town button result is true if any area has something pending. For example, only a
		// claimable event reward gives eventEnable true, and so a true result.
		return guildEnable || friendEnable || questEnable || eventEnable || cashShopEnable || coinShopEnable || itemInventoryEnable || townMapEnable || characterEnable || profileEnable || lobbyIconListEnable
			|| bingoEventEnable || epicHeroEventEnable || contentGuideEnable;
	}

	/// <summary>
	/// Decides the town map menu indicators. Any of land, defense, empty building slot, building
	/// level up, full production, finished construction or dispatch lights
	/// TownMainTownMapIndicator.
	/// </summary>
	public bool UpdateTownMapEnable()
	{
		// While visiting another town, every town map indicator is hidden and the method returns
		// false, so none of the player's own building state shows.
		if (User.Instance.IsVisit)
		{
			UIIndicatorHelper.SafeSetVisible(TownMainTownMapIndicator, false);
			UIIndicatorHelper.SafeSetVisible(TownMainDispatchIndicator, false);
			UIIndicatorHelper.SafeSetVisible(TownMapLandIndicator, false);
			UIIndicatorHelper.SafeSetVisible(TownMapDefenseIndicator, false);
			UIIndicatorHelper.SafeSetVisible(TownMapDispatchIndicator, false);
			return false;
		}

		bool isLandEnable = UpdateLandEnable();                // SkyIsle Part
		bool isDefenseEnable = UpdateTownDefenseEnable();      // TownDefense Part
		bool isEmptySlotEnable = IsTownMapEmptySlotEnable();                // Building Part
		bool isBuildingEnable = IsTownMapBuildingEnable();                // Building Part
		bool isBuildingProduceEnable = IsBuildingFullProduceEnable();       // Produce Part
		bool isBuildingConstEnbale = IsBuildingConstructCompleteEnable();                // Construct Part

        // The dispatch check is shown on its own dispatch indicators and also counts toward the
        // town map result.
        bool isDispatchTeamEnable = GDispatchHelper.AllTeamIndicatorCheck();

        //# 육지/방어/건설/생산 중 하나라도 조건을 만족할 경우 건물/랜드 상단 메뉴에 푸른 아이콘을 표시합니다. 
        bool townMapIndicatorEnable = isLandEnable || isDefenseEnable || isEmptySlotEnable || isBuildingEnable || isBuildingProduceEnable || isBuildingConstEnbale || isDispatchTeamEnable;
		// 편대는 건물/랜드 상단 메뉴의 편대 아이콘도 표시합니다.

		UIIndicatorHelper.SafeSetVisible(TownMainDispatchIndicator, isDispatchTeamEnable);

		// Land, defense and dispatch each have their own indicator. The building-related checks
		// only feed townMapIndicatorEnable.
		UIIndicatorHelper.SafeSetVisible(TownMapDispatchIndicator, isDispatchTeamEnable);
		UIIndicatorHelper.SafeSetVisible(TownMapLandIndicator, isLandEnable);
		UIIndicatorHelper.SafeSetVisible(TownMapDefenseIndicator, isDefenseEnable);
        UIIndicatorHelper.SafeSetVisible(TownMainTownMapIndicator, townMapIndicatorEnable);

		return townMapIndicatorEnable;
	}

	/// <summary>
	/// True when a main building can be constructed or any sub building can. Always false while
	/// visiting.
	/// </summary>
	public bool IsTownMapEmptySlotEnable()
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		return Player.Instance.CanConstructBuilding || Player.Instance.CanConstructAnySubBilding();
	}

	/// <summary>
	/// Takes no visit check itself. The per-building IsBuildingLevelUpEnable overload returns false
	/// while visiting, so the result is still false then.
	/// </summary>
	public bool IsTownMapBuildingEnable()
	{
		bool isBuildingLevelUp = IsBuildingLevelUpEnable();

		return isBuildingLevelUp;
	}

	/// <summary>
	/// Per-building version, used to light a single building's indicator.
	/// </summary>
	public bool IsTownMapBuildingEnable(BuildingData data)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		bool isBuildingLevelUp = IsBuildingLevelUpEnable(data);

		return isBuildingLevelUp;
	}

	/// <summary>
	/// Returns true on the first building that can level up now. An empty building list gives
	/// false.
	/// </summary>
	public bool IsBuildingLevelUpEnable()
	{
		List<BuildingData> buildingList = Player.Instance.GetBuildingList();
		for (int i = 0; i < buildingList.Count; i++)
		{
			if (IsBuildingLevelUpEnable(buildingList[i]))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// A building can level up only when it is in the Normal state, below its maximum level, and
	/// the next level's RUBIT, FOOD, resource and town level requirements are all met.
	/// </summary>
	public bool IsBuildingLevelUpEnable(BuildingData data)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		if (data.State == BuildingState.Normal)
		{
			Building_Data building_Data = M2TableDB.Building.GetDataByID((int)data.BuildingTableId);
			// Example: a building at level 4 with a maximum of 10 passes this check and is tested
			// against the row for level 5. A building already at its maximum level skips to the
			// final false.
			if (GM2DefineValue.GetBuildingMaxLevel(building_Data.NAME) > data.Level)
			{
				// The next level's row is looked up by building name and Level + 1, cast to short.
				Building_Level_Data dataBuildingLevel = GBuildingHelper.GetBuildingLevelTableData(building_Data.NAME, (short)(data.Level + 1));

				// Each asset check returns false as soon as one cost is not covered, so the order
				// of these checks does not change the result.
				if (!Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, (int)dataBuildingLevel.RUBIT))
				{
					return false;
				}
				
				if (!Player.Instance.IsEnoughAsset(ItemCategory.FOOD, (int)dataBuildingLevel.FOOD))
				{
					return false;
				}
				
				if (!Player.Instance.IsEnoughAsset(ItemCategory.USER_RESOURCES, (int)dataBuildingLevel.RESOURCES))
				{
					return false;
				}

				// Example: if the level 5 row needs town level 6 and the town is at level 5, the
				// method returns false even when every asset is enough.
				if ((int)dataBuildingLevel.REQUIRE_TOWN_LEVEL > (short)Player.Instance.TownLevel)
				{
					return false;
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True when any of the player's buildings is full according to
	/// GBuildingHelper.IsBuildingFullProduce. False while visiting or when there are no buildings.
	/// </summary>
	public bool IsBuildingFullProduceEnable()
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		List<BuildingData> buildingList = Player.Instance.GetBuildingList();
		for (int i = 0; i < buildingList.Count; i++)
		{
			if (GBuildingHelper.IsBuildingFullProduce(buildingList[i]))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Single-building version of the full production check, again false while visiting.
	/// </summary>
	public bool IsBuildingFullProduceEnable(BuildingData data)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		return GBuildingHelper.IsBuildingFullProduce(data);
	}

	/// <summary>
	/// True when any building has finished construction but is still in the UnderConstruction
	/// state.
	/// </summary>
	public bool IsBuildingConstructCompleteEnable()
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}

		List<BuildingData> buildingList = Player.Instance.GetBuildingList();
		for (int i = 0; i < buildingList.Count; i++)
		{
			if (IsBuildingConstructCompleteEnable(buildingList[i]))
			{
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// A building counts as finished when it is UnderConstruction and GetDiffRemainTime of its
    /// StateEndTime is zero or negative seconds. Buildings in any other state give false.
    /// </summary>
    public bool IsBuildingConstructCompleteEnable(BuildingData data)
    {
        if (User.Instance.IsVisit)
        {
            return false;
        }

        if (data.State == BuildingState.UnderConstruction)
        {
            if (TimeUtil.GetDiffRemainTime(data.StateEndTime).TotalSeconds <= 0)
            {
                return true;
            }
        }

        return false;
    }
    #endregion TownMap.cs

    #region TownDefense.cs

    /// <summary>
    /// The town defense indicator currently depends only on the auto-placement check below.
    /// </summary>
    public bool UpdateTownDefenseEnable()
	{
		return TownDefenseAutoEnable();
	}

	/// <summary>
	/// True when the player owns at least one NPC and the defense deck has fewer than 20 entries.
	/// With 20 or more entries, or no NPCs, it is false.
	/// </summary>
	public bool TownDefenseEmptySlotEnable()
	{
		if (Player.Instance.NpcDic.Count <= 0)
		{
			return false;
		}

		if (Player.Instance.TownBattleDefenseDeck.Count < 20)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Reports that the defense deck can take another NPC. This needs town battle to be enabled,
	/// the town battle tutorial to be cleared, free slots, and an owned NPC that is neither in the
	/// deck nor in the same group as one already there.
	/// </summary>
	public bool TownDefenseAutoEnable()
	{
		// The false argument is passed straight to IsTownBattleEnable. Its meaning is defined by
		// Player.
		if (!Player.Instance.IsTownBattleEnable(false))
			return false;

		if (!GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial())
		{
			return false;
		}

		if (Player.Instance.NpcDic.Count <= 0)
		{
			return false;
		}

		// This repeats the NpcDic count check and then tests the free slot rule, deck count below
		// 20.
		var isEmpty = TownDefenseEmptySlotEnable();
		if (!isEmpty)
		{
			return false;
		}
		var deck = Player.Instance.TownBattleDefenseDeck;

		var list = Player.Instance.NpcDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			NpcClassData data = list[i];

			// NPCs whose group already has a member in the deck are skipped, as the deck cannot
			// take a second member of that group.
			if (Player.Instance.IsEqualNpcGroupByNpcList(data.DbId, deck))
			{
				continue;
			}

			// Example: with a deck of 12 NPCs, the first owned NPC whose DbId is not in the deck
			// and whose group is not represented returns true. If every owned NPC is in the deck
			// or shares a group with a deck member, the result is false.
			if (deck.IndexOf(data.DbId) < 0)
			{
				return true;
			}
		}

		return false;
	}
	#endregion

	#region Land.cs

	/// <summary>
	/// Scans every land index for production, assembly or a land event, then falls back to the
	/// dispatch check. Either case lights the land indicator.
	/// </summary>
	public bool UpdateLandEnable()
	{
		var landDic = Player.Instance.LandDic;
		// Indexes run from 0 to LandDic.Count - 1 of the player's own land list and are passed to
		// IsSkyIsleLandEnable, which returns false for an index with no land data.
		for (int i = 0; i < landDic.Count; i++)
		{
			if (IsSkyIsleLandEnable(i))
			{
				return true;
			}
		}

		//편대정비 파견 가능 체크
		if (GDispatchHelper.AllTeamIndicatorCheck())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// A land is flagged when it is producing, can assemble resources, or has a land event.
	/// </summary>
	public bool IsSkyIsleLandEnable(int landIndex)
	{
		// While visiting, the host player's land at this index is read instead of the local
		// player's.
		LandData landData = User.Instance.IsVisit ? HostPlayer.Instance.GetLandData(landIndex) : Player.Instance.GetLandData(landIndex);
		if (landData == null)
		{
			return false;
		}
		
		// 자원/식량 생산
		bool isResourceProduceList = landData.IsProduce();
		bool isResourceAssembleList = landData.CanAssemble();

		// 랜드이벤트 발생
		bool isLandEvent = landData.HasLandEvent();

		if (isResourceProduceList || isResourceAssembleList || isLandEvent)
		{
			return true;
		}
		return false;
	}
	#endregion Land.cs

	#region Event
	/// <summary>
	/// All four event checks are computed and shown on their own page indicators. The tab indicator
	/// and the result are their OR.
	/// </summary>
	public bool UpdateEventEnable()
	{
		bool isDailyTimeReward = IsDailyTimeRewardEnable();
		bool isOperationReward = IsOperationCategoryRewardEnable();
		bool isEvent7CashCharge = IsEvent7CashChargeRewardEnable();
		bool isQuest7DayEvent = IsQuest7DayEventRewardEnable();

		bool isEventTabEnable = isDailyTimeReward || isOperationReward || isEvent7CashCharge || isQuest7DayEvent;

		UIIndicatorHelper.SafeSetVisible(EventDailyTimeRewardIndicator, isDailyTimeReward);
		UIIndicatorHelper.SafeSetVisible(EventOperationRewardIndicator, isOperationReward);
		UIIndicatorHelper.SafeSetVisible(Event7DayCashChargeIndicator, isEvent7CashCharge);
		UIIndicatorHelper.SafeSetVisible(Quest7DayEventIndicator, isQuest7DayEvent);
		UIIndicatorHelper.SafeSetVisible(TownMainEventIndicator, isEventTabEnable);

		return isEventTabEnable;
	}

	/// <summary>
	/// Walks every connection time reward and stops at the first index that can be claimed. A null
	/// reward array gives false.
	/// </summary>
	public bool IsDailyTimeRewardEnable()
	{
		ConnectionTimeBonusItem[] arrayConnectTimeReward = GQuestHelper.GetConnectionTimeBonusRewards();
		if (arrayConnectTimeReward == null)
		{
			return false;
		}

		for (int i = 0; i < arrayConnectTimeReward.Length; i++)
		{
			if (IsDailyTimeRewardEnable(i))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// An index can be claimed when the player's total connection minutes have reached its
	/// threshold and it lies at or past TotalConnectLastRewardIndex. An index past the end of the
	/// array gives false.
	/// </summary>
	public bool IsDailyTimeRewardEnable(int index)
	{
		ConnectionTimeBonusItem[] arrayConnectTimeReward = GQuestHelper.GetConnectionTimeBonusRewards();
		if (arrayConnectTimeReward == null || arrayConnectTimeReward.Length <= index)
		{
			return false;
		}

		int minute = arrayConnectTimeReward[index].ConnectionTimeMin;
		// Example: thresholds of 10, 30 and 60 minutes, 35 minutes connected and
		// TotalConnectLastRewardIndex 1. Index 0 is enabled but already received, because 1 > 0.
		// Index 1 is enabled, since 30 <= 35, and not received, since 1 > 1 is false, so it is
		// claimable. Index 2 is not reached.
		bool isEnable = minute <= Player.Instance.TotalConnectMinute;
		// Rewards are received in index order, so TotalConnectLastRewardIndex works as a count of
		// rewards already taken.
		bool isRecv = Player.Instance.TotalConnectLastRewardIndex > index;

		return isEnable && !isRecv;
	}

	/// <summary>
	/// Events are checked in the order of GetSortedICOperationEventIdList. An event counts when it
	/// has a claimable reward or has not yet been seen.
	/// </summary>
	public bool IsOperationCategoryRewardEnable()
	{
		List<int> sortedList = Player.Instance.GetSortedICOperationEventIdList();
		for (int i = 0; i < sortedList.Count; i++)
		{
			if (IsOperationCategoryRewardEnable(sortedList[i]) || IsNewOperationEvent(sortedList[i]))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// GetICOperationEvent's result is used without a null check, so id must be one the player
	/// holds.
	/// </summary>
	public bool IsOperationCategoryRewardEnable(int id)
	{
		ICOperationEventInfo operationEvent = Player.Instance.GetICOperationEvent(id);

		for (int i = 0; i < operationEvent.EventInfoList.Count; i++)
		{
			OperationEventInfo item = operationEvent.EventInfoList[i];

			// An entry counts only when IsUsing is true for the player's VIP level, the entry is
			// complete, and its reward has not been received.
			if (item.IsUsing(true, Player.Instance.VipLevel) && item.IsComplete && !item.IsRecvReward)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// An event the player has already identified never counts as new. Otherwise the event's own
	/// IsNewEvent decides.
	/// </summary>
	public bool IsNewOperationEvent(int id)
	{
		if (Player.Instance.IsIdentifiedOperationEvnet(id))
		{
			return false;
		}

		ICOperationEventInfo operationEvent = Player.Instance.GetICOperationEvent(id);
		return operationEvent.IsNewEvent();
	}

	/// <summary>
	/// Delegates to Player.HasEvent7DayCashChargeReward.
	/// </summary>
	public bool IsEvent7CashChargeRewardEnable()
	{
		return Player.Instance.HasEvent7DayCashChargeReward();
	}

	/// <summary>
	/// 시즌2 : 7일 이벤트 - 퀘스트7일이벤트 인디케이더 체크
	/// </summary>
	public bool IsQuest7DayEventRewardEnable()
	{
		// Nothing is checked while the 7 day event is not visible. While it is visible, a new
		// quest within the event days or a claimable EVENT_DAILY accumulated reward lights the
		// indicator.
		if (Player.Instance.Quest7DayEventVisible())
		{
			//보상 받을 수 있는 마일리지가 존재할 경우, 신규(진행중/완료) 퀘스트가 등록된 경우
			return Player.Instance.HasNewQuest7DayEventInEventDay() || Player.Instance.IsRewardQuestAccumulate(QuestType.EVENT_DAILY);
		}

		return false;
	}
	#endregion // Event
	
	#region QuestView.cs
	/// <summary>
	/// Only acts when the story quest page is open as an additive page and has StoryContent. The
	/// page then recomputes its own indicators.
	/// </summary>
	public void UpdatePageQuestStory()
	{
		PageQuestStory page = M2.UI.GetAdditivePage(UIPageKind.Page_Quest_Story) as PageQuestStory;
		if (page != null)
		{
			var content = page.StoryContent;
			if (content != null)
			{
				content.UpdateIndicator();
			}
		}
	}
	#endregion // QuestView.cs

	#region Quest
	/// <summary>
	/// Computes the five quest tab results and shows each one on its tab. The town quest indicator
	/// and the result are their OR.
	/// </summary>
	public bool UpdateQuestEnable()
	{
		bool isMainQuest = IsMainQuestEnable();
		bool isPcQuest = IsQuestStoryEnable(QuestType.PC);
		bool isTownQuest = IsQuestStoryEnable(QuestType.TOWN);
		bool isMissionQuest = IsQuestMissionEnable();
		bool isOutpostQuest = IsQuestOutPostEnable() || IsQuestOutPostAccumulateRewardEnable();

		// 미션(Mission) 조건 : 퀘스트 획득 가능 또는 미션 완료된 상태
		// 미션(타이틀) 조건 : (1depth) 미션 타입 미션(Mission)
		//					 (2depth) 획득 가능한 미션 또는 완료된 미션
		bool questEnable = isMainQuest || isPcQuest || isTownQuest || isMissionQuest || isOutpostQuest;

		UIIndicatorHelper.SafeSetVisible(QuestMainIndicator, isMainQuest);
		UIIndicatorHelper.SafeSetVisible(QuestStoryPcIndicator, isPcQuest);
		UIIndicatorHelper.SafeSetVisible(QuestStoryTownIndicator, isTownQuest);
		UIIndicatorHelper.SafeSetVisible(QuestMissionIndicator, isMissionQuest);
		UIIndicatorHelper.SafeSetVisible(QuestOutPostIndicator, isOutpostQuest);
		UIIndicatorHelper.SafeSetVisible(TownMainQuestIndicator, questEnable);

		return questEnable;
	}


	#region MainQuest
	/// <summary>
	/// Each of the five checks lights its own indicator in the main quest tab. The OR of them
	/// becomes QuestMainIndicator through UpdateQuestEnable.
	/// </summary>
	public bool IsMainQuestEnable()
	{
		bool isMainQuestDailyPC = IsMainQuestDailyPCEnable();
		bool isMainQuestDailyTown = IsMainQuestDailyTownEnable();
		bool isMainQuestRandom = IsMainQuestRandomEnable();
		bool isMainQuestAchievement = IsMainQuestAchievementEnable(QuestType.ACHIEVEMENT);
		bool isBossAchievement = IsMainQuestAchievementEnable(QuestType.BOSS_ACHIEVEMENT);

		UIIndicatorHelper.SafeSetVisible(QuestDailyPCIndicator, isMainQuestDailyPC);
		UIIndicatorHelper.SafeSetVisible(QuestDailyTownIndicator, isMainQuestDailyTown);
		UIIndicatorHelper.SafeSetVisible(QuestRandomIndicator, isMainQuestRandom);
		UIIndicatorHelper.SafeSetVisible(QuestAchievementIndicator, isMainQuestAchievement);
		UIIndicatorHelper.SafeSetVisible(QuestBossAchievementIndicator, isBossAchievement);

		return isMainQuestDailyPC || isMainQuestDailyTown || isMainQuestRandom || isMainQuestAchievement ||
			isBossAchievement;
	}

	/// <summary>
	/// The pattern used for each daily type: a completed quest of the type, or a claimable
	/// accumulated reward for it, lights the indicator.
	/// </summary>
	public bool IsMainQuestDailyPCEnable()
	{
		return Player.Instance.HasCompleteDailyQuest(QuestType.PC_DAILY) ||
				Player.Instance.IsRewardQuestAccumulate(QuestType.PC_DAILY);
	}

	public bool IsMainQuestDailyTownEnable()
	{
		return Player.Instance.HasCompleteDailyQuest(QuestType.TOWN_DAILY) ||
				Player.Instance.IsRewardQuestAccumulate(QuestType.TOWN_DAILY);
	}

	/// <summary>
	/// Random quests use HasCompleteRandomQuest instead of the daily check, together with the
	/// RANDOM accumulated reward.
	/// </summary>
	public bool IsMainQuestRandomEnable()
	{
		return Player.Instance.HasCompleteRandomQuest() || Player.Instance.IsRewardQuestAccumulate(QuestType.RANDOM);
	}

	/// <summary>
	/// Used for both ACHIEVEMENT and BOSS_ACHIEVEMENT, chosen by achieveQuestType.
	/// </summary>
	public bool IsMainQuestAchievementEnable(QuestType achieveQuestType)
	{
		return Player.Instance.HasCompleteAchievement(achieveQuestType) || Player.Instance.IsRewardQuestAccumulate(achieveQuestType);
	}

	/// <summary>
	/// Checks one achievement group. The group is looked up by data.GroupName, and its achievement
	/// list is tested for a completed entry or a claimable accumulated reward for that group. A
	/// missing group or list gives false.
	/// </summary>
	public bool IsQuestAchievementEnable(AchievementGroupInfo data)
	{
		AchievementGroupInfo groupData = Player.Instance.GetAchievementGroupData(data.GroupName);
		if (groupData == null)
		{
			return false;
		}

		List<AchievementDataInfo> achieveList = Player.Instance.GetAchievementDataList(groupData.AchievementGroup);
		if (achieveList == null)
		{
			return false;
		}
		
		return Player.Instance.HasCompleteAchievement(achieveList)
			|| Player.Instance.IsRewardQuestAccumulate(data.AchievementQuestType, data.GroupName);
	}
	#endregion // Quest 필터1(Main)


	#region MissionQuest
	/// <summary>
	/// The mission tab is lit when a mission can be taken or a completed mission awaits its reward.
	/// </summary>
	public bool IsQuestMissionEnable()
	{
		return IsQuestMissionProgressEnable() || IsQuestMissionRewardEnable();
	}

	/// <summary>
	/// A mission can be taken when GetPossibleMissionId returns a positive id. Zero or a negative
	/// id means none.
	/// </summary>
	public bool IsQuestMissionProgressEnable()
	{
		return Player.Instance.GetPossibleMissionId() > 0;
	}

	public bool IsQuestMissionRewardEnable()
	{
		return Player.Instance.HasCompleteMission();
	}

	/// <summary>
	/// Used for a single mission sub-title: a completed mission or a takeable mission of that sub
	/// type.
	/// </summary>
	public bool IsQuestMissionSubTitle(string subTitle)
	{
		return Player.Instance.HasCompleteMissionBySubType(subTitle) || Player.Instance.IsPossibleMissionBySubType(subTitle);
	}

	#endregion // Quest 필터3(Mission)

	#region StoryQuest
	/// <summary>
	/// Story quests of a type count when one is completed or its accumulated reward can be claimed.
	/// UpdateQuestEnable calls this with PC and TOWN.
	/// </summary>
	public bool IsQuestStoryEnable(QuestType questType)
	{
		return Player.Instance.HasCompleteStoryQuest(questType) || Player.Instance.IsRewardQuestAccumulate(questType);
	}

	/// <summary>
	/// Narrows the story check to one sub type of the quest type.
	/// </summary>
	public bool IsQuestStorySubTitle(QuestType questType, QuestSubType subType)
	{
		return Player.Instance.HasCompleteStoryQuest(questType, subType) || Player.Instance.IsRewardQuestAccumulate(questType, subType);
	}

	/// <summary>
	/// An accumulated reward box counts only in the OPEN_READY state.
	/// </summary>
	public bool IsQuestStoryAccumulateReward(IAccumulateData data)
	{
		return data.GetRewardState() == REWARD_BOX_STATE.OPEN_READY;
	}
	#endregion // Quest

	#region Outpost Quest
	/// <summary>
	/// Completed OUTPOST daily quests light the out post indicators.
	/// </summary>
	public bool IsQuestOutPostEnable()
	{
		return Player.Instance.HasCompleteDailyQuest(QuestType.OUTPOST);
	}

	/// <summary>
	/// Looks up the outpost group row for the player's faction by its string name and compares the
	/// accumulated outpost quest count with the first unclaimed tier.
	/// </summary>
	public bool IsQuestOutPostAccumulateRewardEnable()
	{
		// The row is found with Faction.ToString(). It is used without a null check, so the table
		// must have a row for every faction.
		Quest_Outpost_Group_Data questOutpostData = M2TableDB.Quest_Outpost_Group.GetDataByTYPE(Player.Instance.Faction.ToString());
		long accumulateCount = Player.Instance.TotalOutpostQuestAccumulatCount;

		// Tiers are scanned in order, and the result is decided by the first tier with an objective
		// (an empty one, count 0, is no tier, as the reward tab hides it) not yet rewarded. For
		// example, with objective counts [10, 30, 60], tier 0 claimed, and an accumulated count of
		// 25, tier 1 needs 30, so the result is false.
		for(int i = 0; i < questOutpostData.OBJECTIVE_COUNT_.Length; i++)
		{
			if(questOutpostData.OBJECTIVE_COUNT_[i] > 0 && !Player.Instance.IsAlreadyRewardOutpostQuest(i))
			{
				return accumulateCount >= questOutpostData.OBJECTIVE_COUNT_[i];
			}
		}

		// Reached when every tier with a positive objective is already rewarded, or the objective
		// array is empty.
		return false;
	}
	#endregion Outpost Quest
	#endregion // Quest

	#region Guild
	/// <summary>
	/// Hides every guild indicator while visiting. Otherwise it shows help, join requests and name
	/// change separately and returns their OR.
	/// </summary>
	public bool UpdateGuildEnable()
	{
		// The visit branch must hide all six indicators itself, because the normal path below
		// never runs.
		if (User.Instance.IsVisit)
		{
			UIIndicatorHelper.SafeSetVisible(GuildCommunityIndicator, false);
			UIIndicatorHelper.SafeSetVisible(HelpIndicator, false);
			UIIndicatorHelper.SafeSetVisible(WantJoinIndicator, false);
			UIIndicatorHelper.SafeSetVisible(TownMainGuildIndicator, false);
			UIIndicatorHelper.SafeSetVisible(GuildNameChangeIndicator, false);
			UIIndicatorHelper.SafeSetVisible(GuildNameChangeGuildInfoIndicator, false);
			return false;
		}

		bool isGuildHelpEnable = IsGuildHelpEnable();
		bool isGuildWantJoinEnable = IsGuildWantJoinEnable();
		// Only the guild master sees the name change indicators, even when CheckGuildChangeName is
		// true for other members.
		bool isGuildNameChangable = Player.Instance.CheckGuildChangeName() && Player.Instance.GuildPosition == GuildPosition.GUILDMASTER;

		UIIndicatorHelper.SafeSetVisible(GuildCommunityIndicator, isGuildHelpEnable); // Help
		UIIndicatorHelper.SafeSetVisible(HelpIndicator, isGuildHelpEnable); // Help
		UIIndicatorHelper.SafeSetVisible(WantJoinIndicator, isGuildWantJoinEnable); // WantJoin
		UIIndicatorHelper.SafeSetVisible(GuildNameChangeIndicator, isGuildNameChangable);
		UIIndicatorHelper.SafeSetVisible(GuildNameChangeGuildInfoIndicator, isGuildNameChangable);

		bool isGuildEnable = isGuildHelpEnable || isGuildWantJoinEnable || isGuildNameChangable;
		UIIndicatorHelper.SafeSetVisible(TownMainGuildIndicator, isGuildEnable); // Guild
		
		return isGuildEnable;
	}

	// Help
	public bool HasNotHelpedMember
	{
		get
		{
			return this.mHasNotHelpedMember;
		}
		// The setter always queues a GUILD refresh, even when the value does not change, so the
		// indicator is recomputed in the next LateUpdate.
		set
		{
			this.mHasNotHelpedMember = value;
			this.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);
		}
	}

	public bool IsGuildHelpEnable()
	{
		return mHasNotHelpedMember;
	}

	// WantJoin
	public bool HasWantJoin
	{
		get
		{
			return this.mHasWantJoin;
		}
		// As with HasNotHelpedMember, every assignment queues a GUILD refresh.
		set
		{
			this.mHasWantJoin = value;
			this.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);
		}
	}

	public bool IsGuildWantJoinEnable()
	{
		return mHasWantJoin;
	}
	#endregion // Guild

	#region Friend
	/// <summary>
	/// Shows the list, approval and land event help tab indicators and returns whether any of them
	/// is lit.
	/// </summary>
	private bool UpdateFriendEnable()
	{
		bool isFriendList = IsFriendListEnable();
		bool isFriendApproval = IsFriendApprovalWaitEnable();
		bool isLandEventHelp = IsFriendLandEventHelpEnable();

		bool isFriendEnable = isFriendList || isLandEventHelp || isFriendApproval;

		UIIndicatorHelper.SafeSetVisible(FriendListIndicator, isFriendList); // FriendList
		UIIndicatorHelper.SafeSetVisible(FriendApprovalWaitIndicator, isFriendApproval); // FriendApprovalWait
		UIIndicatorHelper.SafeSetVisible(FriendLandEventHelpTabIndicator, isLandEventHelp); // NPC 파견요청

		UIIndicatorHelper.SafeSetVisible(TownMainFriendIndicator, isFriendEnable); // Friend

		return isFriendEnable;
	}

	// 친구 목록
	public bool HasNotCheckedFriendList
	{
		get
		{
			return this.mHasNotCheckedFriendList;
		}
		// Every assignment queues a FRIEND refresh for the next LateUpdate.
		set
		{
			this.mHasNotCheckedFriendList = value;
			this.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
		}
	}

	public bool IsFriendListEnable()
	{
		return mHasNotCheckedFriendList;
	}

	// 승인 대기
	public bool HasNotCheckedApprovalWait
	{
		get
		{
			return this.mHasNotCheckedApprovalWait;
		}
		// Queues a FRIEND refresh on every assignment, like HasNotCheckedFriendList.
		set
		{
			this.mHasNotCheckedApprovalWait = value;
			this.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.FRIEND);
		}
	}

	/// <summary>
	/// At the friend limit nothing can be approved, so the indicator stays off even with unchecked
	/// or pending requests.
	/// </summary>
	public bool IsFriendApprovalWaitEnable()
	{
		if (Player.Instance.GetFriendCount() >= M2SharedConfig.Instance.MAX_FRIEND_COUNT)
		{
			return false;
		}

		// Below the limit, it is lit when the unchecked flag is set or any approval request is
		// pending.
		return mHasNotCheckedApprovalWait || Player.Instance.GetApprovalFriendCount() > 0;
	}

	// 파견요청
	public bool IsFriendLandEventHelpEnable()
	{
		// 친구 목록에서 파견요청을 달리 보여지는 스킨을 가지고 있음
		return Player.Instance.HasLandEventHelp();
	}
	#endregion FriendIndicator

	#region ItemInventory
	/// <summary>
	/// The inventory is flagged when any new normal item or new equip item is tracked. The open
	/// inventory page, if any, is asked to refresh its tab indicators first.
	/// </summary>
	private bool UpdateItemInventoryEnable()
	{
		bool isNormalEnable = IsNormalItemInventoryEnable();
		bool isItemEnable = isNormalEnable || IsEquipItemItemInventoryEnable();

		// The cast yields null unless the current additive page is a PageItemInventory, so the tab
		// refresh only happens while the inventory is open.
		var landPage = M2.UI.GetCurrentAdditivePage() as PageItemInventory;

		if (landPage != null)
		{
			landPage.UpdateTabIndicator();
			landPage.UpdateSubTabIndicator();
		}

		// The town and party indicators need both pending items and ItemIndicatorIndicatorEnable.
		// The returned value ignores the flag.
		UIIndicatorHelper.SafeSetVisible(TownMainItemInventoryIndicator, isItemEnable && ItemIndicatorIndicatorEnable); // ItemInventory
		UIIndicatorHelper.SafeSetVisible(ParttySettingItemInventoryIndicator, isItemEnable && ItemIndicatorIndicatorEnable);
		CharSelectItemInventoryIndicator.SafeSetActive(isItemEnable && ItemIndicatorIndicatorEnable); //캐릭터 선택 페이지에서 바로가기 상단 인디케이터


		return isItemEnable;
	}

	/// <summary>
	/// Hides the three shortcut indicators and clears the flag, but leaves both new-item sets as
	/// they are, so per-item highlights inside the inventory still work.
	/// </summary>
	public void RemoveItemInventoryEnable()
	{

		UIIndicatorHelper.SafeSetVisible(TownMainItemInventoryIndicator, false); // ItemInventory
		UIIndicatorHelper.SafeSetVisible(ParttySettingItemInventoryIndicator, false);
		CharSelectItemInventoryIndicator.SafeSetActive(false); //캐릭터 선택 페이지에서 바로가기 상단 인디케이터
		ItemIndicatorIndicatorEnable = false;
	}

	// NormalItem
	public bool IsNormalItemInventoryEnable()
	{
		return mItemInventory_NormalItemList.Count > 0;
	}

	public bool IsEquipItemItemInventoryEnable()
	{
		return (mItemInventory_EquipItemDbIdList_New.Count > 0);
	}

	/// <summary>
	/// Only categories that GItemHelper places in the normal inventory are tracked. Adding an
	/// already tracked id leaves the set unchanged but still queues a refresh and sets the flag.
	/// </summary>
	public void AddItemInventory_NormalItem(ItemCategory category, int itemTableId)
	{
		if (GItemHelper.IsNormalItemInventoryCategory(category))
		{
			mItemInventory_NormalItemList.Add(itemTableId);

			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.ITEM_INVENTORY);

			ItemIndicatorIndicatorEnable = true;
		}

	}

	/// <summary>
	/// Drops one id without queueing a refresh. The indicator updates on the next ITEM_INVENTORY
	/// refresh from elsewhere.
	/// </summary>
	public void RemoveItemInventory_NormalItem(int itemTableId)
	{
		mItemInventory_NormalItemList.Remove(itemTableId);
	}

	public bool IsItemInventory_NormalItem(int itemTableId)
	{
		return mItemInventory_NormalItemList.Contains(itemTableId);
	}

	/// <summary>
	/// Empties the normal new-item set without queueing a refresh.
	/// </summary>
	public void ClearItemInventory_NormalItem()
	{
		mItemInventory_NormalItemList.Clear();
	}

	// EquipItem
	public void AddItemInventory_EquipItem(EquipItem data)
	{
		// An item counts as new only when its DbId is not already a key of Player.Instance.Equips
		// and its grade is 3 or more. Example: a grade 2 item is never tracked.
		var isEquipItem = Player.Instance.Equips.ContainsKey(data.EquipItemDbId);
		if (!isEquipItem && (int)data.Grade >= 3)
		{
			mItemInventory_EquipItemDbIdList_New.Add(data.EquipItemDbId);

			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.ITEM_INVENTORY);
			ItemIndicatorIndicatorEnable = true;
		}
	}

	/// <summary>
	/// Unlike the normal item removal, this always queues an ITEM_INVENTORY refresh, even when the
	/// id was not tracked.
	/// </summary>
	public void RemoveItemInventory_EquipItem_New(long itemDbId)
	{
		mItemInventory_EquipItemDbIdList_New.Remove(itemDbId);

		AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.ITEM_INVENTORY);
	}

	/// <summary>
	/// Clears all new equip ids without queueing a refresh.
	/// </summary>
	public void ClearItemInventory_EquipItem_New()
	{
		mItemInventory_EquipItemDbIdList_New.Clear();
	}

	public bool IsItemInventory_EquipItem_New(long itemDbId)
	{
		return mItemInventory_EquipItemDbIdList_New.Contains(itemDbId);
	}

	public bool IsItemInventory_EquipItem_New()
	{
		return mItemInventory_EquipItemDbIdList_New.Count > 0;
	}

	#endregion // ItemInventory

	#region CashShop
	/// <summary>
	/// Stops at the first cash shop category with a free item now. With no categories, the
	/// indicator is hidden.
	/// </summary>
	public bool UpdateCashShopEnable()
	{
		bool isEnable = false;
		var cashCategories = GShopHelper.CASH_SHOP_CATEGORY;
		for (int i = 0; i < cashCategories.Length; i++)
		{
			if (IsShopFreeEnable(cashCategories[i]))
			{
				isEnable = true;
				break;
			}
		}

		UIIndicatorHelper.SafeSetVisible(TownMainCashShopIndicator, isEnable);
		return isEnable;
	}

	/// <summary>
	/// Uses the same first-free-item scan over the coin shop categories and shows the result on
	/// TownMainCoinShopIndicator.
	/// </summary>
	public bool UpdateCoinShopEnable()
	{
		bool isEnable = false;
		var coinCategories = GShopHelper.COIN_SHOP_CATEGORY;
		for (int i = 0; i < coinCategories.Length; i++)
		{
			if (IsShopFreeEnable(coinCategories[i]))
			{
				isEnable = true;
				break;
			}
		}

		UIIndicatorHelper.SafeSetVisible(TownMainCoinShopIndicator, isEnable);
		return false;
	}

	/// <summary>
	/// Delegates to Player.HasFreeShopItemNow for that category.
	/// </summary>
	public bool IsShopFreeEnable(ShopCategoryType type)
	{
		return Player.Instance.HasFreeShopItemNow(type);
	}
	#endregion // CashShop

	#region Profile
	/// <summary>
	/// While visiting, the profile indicator is off regardless of any pending new profiles.
	/// </summary>
	public bool UpdateProfileEnable()
	{
		bool isEnable = false;

		isEnable = User.Instance.IsVisit ? false : HasNewProfile();

		UIIndicatorHelper.SafeSetVisible(TopUserInfoProfileIndicator, isEnable);

		return isEnable;
	}

	/// <summary>
	/// HashSet.Add returns false for an id already present, so a duplicate add does not queue
	/// another PROFILE refresh.
	/// </summary>
	public void AddNewProfileByItemTableId(int itemTableId)
	{
		if (mNewProfileTableIdList.Add(itemTableId))
		{
			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PROFILE);
		}
	}

	/// <summary>
	/// A refresh is queued only when the id was actually present and removed.
	/// </summary>
	public void RemoveNewProfileByItemTableId(int itemTableId)
	{
		if (mNewProfileTableIdList.Remove(itemTableId))
		{
			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PROFILE);
		}
	}

	/// <summary>
	/// Profiles that need no portrait item are never tracked, so only profiles with
	/// USE_REQUIRE_ITEM set map to an item id to remove.
	/// </summary>
	public void RemoveNewProfileByProfileTableId(int profileTableId)
	{
		VIP_Profile_Data profileData = M2TableDB.VIP_Profile.GetDataByID(profileTableId);

		// The profile row and the item row found by name are used without null checks, so both
		// must exist in the tables.
		if (profileData.USE_REQUIRE_ITEM.ToBool())
		{
			string itemName = profileData.REQUIRE_PORTRAIT_ITEM;
			Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);

			if (mNewProfileTableIdList.Remove(itemData.ID))
			{
				AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PROFILE);
			}			
		}
	}

	/// <summary>
	/// Reached through the NEW_DATA_CLEAR PROFILE queue in LateUpdate. The PROFILE refresh it
	/// queues is shown on the following frame.
	/// </summary>
	private void ClearNewProfile()
	{
		mNewProfileTableIdList.Clear();
		AddUpdateIndicatorType( INDICATOR_UPDATE_TYPE.PROFILE );
	}

	/// <summary>
	/// The int is cast to M2Int explicitly to match the set's element type.
	/// </summary>
	public bool IsNewProfileByItemTableId(int itemTableId)
	{
		return mNewProfileTableIdList.Contains((M2Int)itemTableId);
	}

	/// <summary>
	/// Maps a profile id to its required portrait item id and checks that item. Profiles without
	/// USE_REQUIRE_ITEM always give false.
	/// </summary>
	public bool IsNewProfileByProfileTableId(int profileTableId)
	{
		VIP_Profile_Data profileData = M2TableDB.VIP_Profile.GetDataByID(profileTableId);
		if (profileData.USE_REQUIRE_ITEM.ToBool())
		{
			string itemName = profileData.REQUIRE_PORTRAIT_ITEM;
			Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemName);
			return mNewProfileTableIdList.Contains(itemData.ID);
		}

		return false;
	}

	public bool HasNewProfile()
	{
		return (mNewProfileTableIdList.Count > 0);
	}
	#endregion // Profile

	#region CharSelect.cs

	#region Char Func
	/// <summary>
	/// Drops ids that no longer belong to the player before reading any list, so removed characters
	/// and items do not keep the indicator lit. Then it sets CharSelectIndicator and fires the
	/// refresh callbacks.
	/// </summary>
	public bool UpdateCharEnable()
	{

		// These prune calls pass false to ResetRemoveCheckList. Each removal therefore does not
		// queue another CHARACTER refresh while LateUpdate may be enumerating the queue.
		UpdateCheckCharSelect_PC();
		UpdateCheckCharSelect_NPC();
		UpdateCheckCharSelect_NPC_STORAGE();
		UpdateCheckCharSelect_EQUIP_ITEM();

		// Only six lists light the shared indicator: grade 3 and above new NPCs, grade 3 and above
		// new storage NPCs, PC grade up, PC rebirth, NPC grade up and NPC limit break. New skills,
		// skill ups and equip item lists are read by screens through the callbacks.
		bool isCharEnable = this.CharSelect_New_NPC_Grade_3_max.IsCheckListCount() ||
			this.CharSelect_New_NPC_STORAGE_Grade_3_max.IsCheckListCount() ||
			this.CharSelect_GradeUP_Enable_PC.IsCheckListCount() ||
			this.CharSelect_Rebirth_Enable_PC.IsCheckListCount() ||
			this.CharSelect_GradeUP_Enable_NPC.IsCheckListCount() ||
			this.CharSelect_BreakLimit_Enable_NPC.IsCheckListCount();

		// Every registered character indicator gets the same value.
		for (int i = 0; i < CharSelectIndicator.Count; i++)
		{
			UIIndicatorHelper.SafeSetVisible(CharSelectIndicator[i], isCharEnable);
		}

		//char 정보 갱신.
		if (CharSelect_Refresh_Action != null)
		{
			// Each callback is invoked only when set, in the order written. A screen that
			// unsubscribes by setting its action to null is simply skipped.
			CharSelect_Refresh_Action();
		}
		if (CharContentInfo_Refresh_Action != null)
		{
			CharContentInfo_Refresh_Action();
		}
		if (CharSimpleInfo_Refresh_Action != null)
		{
			CharSimpleInfo_Refresh_Action();
		}
		if (CharEquipInfo_Refresh_Action != null)
		{
			CharEquipInfo_Refresh_Action();
		}
		if (CharViewInfo_Refresh_Action != null)
		{
			CharViewInfo_Refresh_Action();
		}
		if (CharSkillInfo_Refresh_Action != null)
		{
			CharSkillInfo_Refresh_Action();
		}
		if (CharSkillLevelUP_Refresh_Action != null)
		{
			CharSkillLevelUP_Refresh_Action();
		}
		if (ItemInfo_Develop_Refresh_Action != null)
		{
			ItemInfo_Develop_Refresh_Action();
		}
		if (Inventory_EquipItem_Refresh_Action != null)
		{
			Inventory_EquipItem_Refresh_Action();
		}
		return false;
	} // UpdateCharEnable


	// 캐릭터 New
	public void AddCharSelect_New_PC(BaseClassData data)
	{
		// Records a new PC by DbId. An id suppressed in RemoveList is not added.
		CharSelect_New_PC.AddCheckList(data.DbId);
	}
	#endregion / Char Func
	
	#region PC Part

	// PC정수를 Unlock해서 습득할 수 있은 것들
	public void AddCharSelect_Acquire_Enable_PC()
	{
		// Goes over every PC class in the table and keeps CharSelect_Acquire_Enable_PC in step. A
		// class is listed when the player does not own it, its required class and grade are met,
		// its required item exists, and both the RUBIT cost and the item count are covered.
		foreach (int classId in M2TableDB.PC_Class.rowsByID.Keys)
		{
			//획득 소환술사의 조건에 만족할때마다 갱신
			if (Player.Instance.HasPcClassByClassId(classId))
			{
				// Owned classes are removed from the list so they stop counting as acquirable.
				CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
				continue;
			}
			
			PC_Class_Data dataToGet = M2TableDB.PC_Class.GetDataByID(classId);
			
			PC_Class_Acquire_Data data = null;
            // The acquire row is looked up by the class's CLASS value as a string.
            if (!M2TableDB.PC_Class_Acquire.rowsByCLASS.TryGetValue(dataToGet.CLASS.ToString(), out data))
            {
                // With no acquire row, the class is moved to RemoveList through AddRemoveCheckList
                // if it was listed. That blocks later AddCheckList calls until
                // ResetRemoveCheckList.
                CharSelect_Acquire_Enable_PC.AddRemoveCheckList(classId);
                continue;
            }

			// A required class applies only when REQUIRE_CLASS is neither empty, zero, nor NONE.
			// The player must own that class at REQUIRE_GRADE or higher.
			if (!StringExt.IsNullOrEmtpyOrZero(data.REQUIRE_CLASS) && data.REQUIRE_CLASS != "NONE")
			{
				var requireData = M2TableDB.PC_Class.GetDataByCLASS(data.REQUIRE_CLASS);
				if (requireData == null || !Player.Instance.PcClassDic.ContainsKey(requireData.ID))
				{
					CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
					continue;
				}
				
				// Example: REQUIRE_GRADE 3 with the required class owned at grade 2 removes this
				// class from the list.
				if (Player.Instance.PcClassDic[requireData.ID].Grade < data.REQUIRE_GRADE)
				{
					CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
					continue;
				}
			}

			Item_Data itemData = null;
            // The required item is looked up by name. If it is missing from the item table, the
            // class is removed.
            if (!M2TableDB.Item.rowsByNAME.TryGetValue(data.REQUIRE_ITEM, out itemData))
            {
                CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
                continue;
            }

			// The RUBIT cost is read from the acquire row for the class and truncated to int
			// before the asset check.
			int acquireCost = (int)M2TableDB.PC_Class_Acquire.GetDataByCLASS(dataToGet.CLASS).COST_RUBIT;
			if (!Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, acquireCost)) //루빗 없다.
			{
				CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
				continue;
			}
			
			// The player must hold at least REQUIRE_ITEM_NUM of the required item, read by the
			// item's table id.
			if (Player.Instance.GetAsset((int)itemData.ID) < data.REQUIRE_ITEM_NUM)
			{
				CharSelect_Acquire_Enable_PC.RemoveCheckList(classId);
				continue;
			}
			
			// Reached only after every check has passed. A class suppressed in RemoveList is still
			// not added.
			CharSelect_Acquire_Enable_PC.AddCheckList(classId);
		}
	}

	// 재탄생 조건 만족한거 나왔음
	public void AddCharSelect_Rebirth_Enable_PC()
	{
		// Re-evaluates every owned PC and adds or removes its DbId so the list matches
		// IsRebirthPcClassByClassId now.
		foreach (PcClassData data in Player.Instance.PcClassDic.Values)
		{
			bool isGradeUp = Player.Instance.IsRebirthPcClassByClassId(data.ClassId);
			if (isGradeUp)
			{
				CharSelect_Rebirth_Enable_PC.AddCheckList(data.DbId);
			}
			else
			{
				CharSelect_Rebirth_Enable_PC.RemoveCheckList(data.DbId);
			}
		}
	}

	// 진화 조건 만족한거 나왔음
	public void AddCharSelect_GradeUP_Enable_PC()
	{
		// Same add-or-remove sweep as rebirth, driven by IsGradeUpPcClassByClassId.
		foreach (PcClassData data in Player.Instance.PcClassDic.Values)
		{
			//진화 조건을 만족할때와 그렇지 않을 때마다 갱신
			bool isGradeUp = Player.Instance.IsGradeUpPcClassByClassId(data.ClassId);
			if (isGradeUp)
			{
				CharSelect_GradeUP_Enable_PC.AddCheckList(data.DbId);
			}
			else
			{
				CharSelect_GradeUP_Enable_PC.RemoveCheckList(data.DbId);
			}
		}
	}

	/// <summary>
	/// Keys are (PC DbId, skill id). Every skill of every owned PC is re-evaluated, and the level
	/// 15 list is updated only for PCs at level 15 or above.
	/// </summary>
	public void AddCharSelect_SkillUp_Enable_PC()
	{
		foreach (PcClassData data in Player.Instance.PcClassDic.Values)
		{
			//스킬 레벨 업을 만족할때와 그렇지 않을 때마다 갱신
			foreach (SkillData skillData in data.SkillDatas)
			{
				KeyValuePair<long, int> newKey = new KeyValuePair<long, int>(data.DbId, skillData.SkillId);
				// The true argument is passed straight to GSkillHelper.CanSkillUp. The same
				// argument is used for every skill-up check in this class.
				if (GSkillHelper.CanSkillUp(skillData, data, true))
				{
					CharSelect_SkillUp_Enable_PC.AddCheckList(newKey);
					// A PC below level 15 keeps whatever it already had in the level 15 list,
					// since neither branch touches that list for it.
					if (data.Level >= 15)
						CharSelect_SkillUp_Enable_PC_Lv_15.AddCheckList(newKey);
				}
				else
				{
					CharSelect_SkillUp_Enable_PC.RemoveCheckList(newKey);
					if (data.Level >= 15)
						CharSelect_SkillUp_Enable_PC_Lv_15.RemoveCheckList(newKey);
				}
			}
		}
	} // AddCharSelect_SkillUp_Enable_PC

	/// <summary>
	/// Moves the new-skill and skill-up marks from the skill tree being left to the tree being
	/// switched to. Only PC classes are handled.
	/// </summary>
	public void CharSelect_PC_Skill_Tree_Change(BaseClassData data, SkillTreeType changeType)
	{
		if (data.ClassEnum == BaseClassEnum.PCCLASS)
		{
			SkillData[] bustList = null; //갱신전 스킬목록
			SkillData[] updatedBustList = null; //갱신된 스킬목록
			var level = data.Level;
			// When switching to SIGNATURE, the BUST tree is the old one; any other change type
			// treats SIGNATURE as old and BUST as new.
			if (changeType == SkillTreeType.SIGNATURE)
			{
				bustList = GSkillHelper.GetPcSkillTreeList(data, SkillTreeType.BUST, 1, false);
				updatedBustList = GSkillHelper.GetPcSkillTreeList(data, SkillTreeType.SIGNATURE, 1, false);
			}
			else
			{
				updatedBustList = GSkillHelper.GetPcSkillTreeList(data, SkillTreeType.BUST, 1, false);
				bustList = GSkillHelper.GetPcSkillTreeList(data, SkillTreeType.SIGNATURE, 1, false);
			}
			var skillIdList = new List<int>();
			// Collects the old tree's skill ids, taken at level 1.
			for (int k = 0; k < bustList.Length; k++)
			{
				skillIdList.Add(bustList[k].SkillId);
			}
			//기존 new스킬 삭제후 Lv 1로 변경되지 않은 스킬 등록
			for (int i = 0; i < skillIdList.Count; i++)
			{
				// ResetRemoveCheckList removes these keys from both CheckList and RemoveList of
				// all three lists, so suppression is also lifted. Each call queues a CHARACTER
				// refresh.
				var key = new KeyValuePair<long, int>(data.DbId, skillIdList[i]);
				CharSelect_NewSKill_PC.ResetRemoveCheckList(key);
				CharSelect_SkillUp_Enable_PC.ResetRemoveCheckList(key);
				CharSelect_SkillUp_Enable_PC_Lv_15.ResetRemoveCheckList(key);
			}
			// Only skills of the new tree that the PC actually has and whose RequireLevel is at
			// most the PC's level are marked new.
			var newSkillIdList = new List<int>();
			for (int j = 0; j < data.SkillDatas.Length; j++)
			{
				for (int k = 0; k < updatedBustList.Length; k++)
				{
					// Example: a level 20 PC whose new tree has skills needing levels 1, 15 and 30
					// gets the first two marked new. The level 30 skill waits.
					if (updatedBustList[k].SkillId == data.SkillDatas[j].SkillId && data.SkillDatas[j].RequireLevel <= level)
					{
						newSkillIdList.Add(updatedBustList[k].SkillId);
					}
				}
			}
			// After marking new skills, every PC's skill-up state is recomputed so the new tree's
			// skills are evaluated.
			AddCharSelect_NewSKill_PC(data, newSkillIdList);
			AddCharSelect_SkillUp_Enable_PC();
		}
	}

	//업그레이드 가능여부 체크
	public bool IsCharSelect_SkillUp_Enable_PC(long dbId, bool levelCheck = false)
	{
		// Checks whether any skill of this DbId is listed. With levelCheck, only the level 15 list
		// is searched. The scan is linear over all keys.
		if (levelCheck)
		{
			foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_PC_Lv_15.CheckList)
			{
				if (data.Key == dbId) //pc class dbId
				{
					return true;
				}
			}
		}
		else
		{
			foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_PC.CheckList)
			{
				if (data.Key == dbId) //pc class dbId
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Marks as new only the skills in skillIdList that the PC actually has. Null arguments and
	/// non-PC classes do nothing.
	/// </summary>
	public void AddCharSelect_NewSKill_PC(BaseClassData data, List<int> skillIdList)
	{
		if (data == null || skillIdList == null) return;

		if (data.ClassEnum == BaseClassEnum.PCCLASS)
		{
			foreach (SkillData skillData in data.SkillDatas)
			{
				if (skillIdList.Contains(skillData.SkillId))
				{
					var key = new KeyValuePair<long, int>(data.DbId, skillData.SkillId);
					CharSelect_NewSKill_PC.AddCheckList(key);
				}
			}
		}

	} // AddCharSelect_NewSKill_PC

	//new 카운터체크
	public bool IsCharSelect_NewSKill_PC(long dbId)
	{
		// True when any new-skill key belongs to this PC DbId.
		foreach (KeyValuePair<long, int> itKey in CharSelect_NewSKill_PC.CheckList)
		{
			if (itKey.Key == dbId) //pc class dbId
			{
				return true;
			}
		}

		return false;
	} // IsCharSelect_NewSKill_PC
	
	#endregion // PC Part

	#region NPC Part

	/// <summary>
	/// Grades below 3 go to the grade 1 and 2 list. Grade 3 and above go to the list that lights
	/// CharSelectIndicator.
	/// </summary>
	public void AddCharSelect_New_NPC(BaseClassData data)
	{
		// Example: a grade 2 NPC is tracked as new, but it does not light the shared character
		// indicator. A grade 3 NPC does.
		if ((int)data.Grade < 3)
		{
			CharSelect_New_NPC_Grade_1_2.AddCheckList(data.DbId);
		}
		else
		{
			CharSelect_New_NPC_Grade_3_max.AddCheckList(data.DbId);
		}
	}

	// 진화 조건 만족한거 나왔음
	public void AddCharSelect_GradeUP_Enable_NPC()
	{
		// Re-evaluates every owned NPC and adds or removes its DbId so the grade up list matches
		// IsGradeUpNpc now. Null entries are skipped.
		foreach (var data in Player.Instance.NpcDic.Values)
		{
			if (data == null)
			{
				continue;
			}
			//진화 조건을 만족할때와 그렇지 않을 때마다 갱신
			bool isGradeUp = Player.Instance.IsGradeUpNpc(data.DbId);
			if (isGradeUp)
			{
				CharSelect_GradeUP_Enable_NPC.AddCheckList(data.DbId);
			}
			else
			{
				CharSelect_GradeUP_Enable_NPC.RemoveCheckList(data.DbId);
			}
		}
	} // AddCharSelect_GradeUP_Enable_NPC
	
	// 한계돌파
	public void AddCharSelect_BreakLimit_Enable_NPC()
	{
		// Same sweep for limit break, driven by IsBreakLimitNpc.
		foreach (var data in Player.Instance.NpcDic.Values)
		{
			if (data == null)
			{
				continue;
			}
			//한계돌파 조건을 만족할때와 그렇지 않을 때마다 갱신
			bool isGradeUp = Player.Instance.IsBreakLimitNpc(data.DbId);
			if (isGradeUp)
			{
				CharSelect_BreakLimit_Enable_NPC.AddCheckList(data.DbId);
			}
			else
			{
				CharSelect_BreakLimit_Enable_NPC.RemoveCheckList(data.DbId);
			}
		}
	} // AddCharSelect_BreakLimit_Enable_NPC
	
	// new 카운터체크
	public void AddCharSelect_NewSKill_NPC(BaseClassData data, List<int> skillIdList)
	{
		// Marks the listed skills of an NPC as new. It acts only for NPC class data, and null
		// arguments do nothing.
		if (data == null || skillIdList == null) return;
		if (data.ClassEnum == BaseClassEnum.NPC)
		{
			foreach (SkillData skillData in data.SkillDatas)
			{
				if (skillIdList.Contains(skillData.SkillId))
				{
					var key = new KeyValuePair<long, int>(data.DbId, skillData.SkillId);
					CharSelect_NewSKill_NPC.AddCheckList(key);
				}
			}
		}

	} // AddCharSelect_NewSKill_NPC

	/// <summary>
	/// True when any NPC new-skill key has this DbId.
	/// </summary>
	public bool IsCharSelect_NewSKill_NPC(long dbId)
	{
		foreach (KeyValuePair<long, int> itKey in CharSelect_NewSKill_NPC.CheckList)
		{
			if (itKey.Key == dbId) //npc dbId
			{
				return true;
			}
		}

		return false;
	} // IsCharSelect_NewSKill_NPC

	/// <summary>
	/// NPC version of the skill-up sweep. The level 15 list is only changed for NPCs at level 15 or
	/// above.
	/// </summary>
	public void AddCharSelect_SkillUp_Enable_NPC()
	{
		foreach (NpcClassData data in Player.Instance.NpcDic.Values)
		{
			//스킬 레벨 업을 만족할때와 그렇지 않을 때마다 갱신
			foreach (SkillData skillData in data.SkillDatas)
			{
				KeyValuePair<long, int> newKey = new KeyValuePair<long, int>(data.DbId, skillData.SkillId);
				if (GSkillHelper.CanSkillUp(skillData, data, true))
				{
					CharSelect_SkillUp_Enable_NPC.AddCheckList(newKey);
					if(data.Level >= 15)
						CharSelect_SkillUp_Enable_NPC_Lv_15.AddCheckList(newKey);
				}
				else
				{
					CharSelect_SkillUp_Enable_NPC.RemoveCheckList(newKey);
					if(data.Level >= 15)
						CharSelect_SkillUp_Enable_NPC_Lv_15.RemoveCheckList(newKey);
				}
			}
		}
	} // AddCharSelect_SkillUp_Enable_NPC

	//업그레이드 가능여부 체크
	public bool IsCharSelect_SkillUp_Enable_NPC(long dbId, bool levelCheck = false)
	{
		if (levelCheck)
		{
			foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_NPC_Lv_15.CheckList)
			{
				if (data.Key == dbId) //npc dbId
				{
					return true;
				}
			}
		}
		else
		{
			foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_NPC.CheckList)
			{
				if (data.Key == dbId) //npc dbId
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Adds or removes a soul stone item id depending on whether an NPC can be summoned from it
	/// now.
	/// </summary>
	public void AddCharSelect_Summon_Enable_NPC_SOULSTONE(int itemTableId)
	{
		if (Player.Instance.IsNpcSoulStoneSummon(itemTableId))
		{
			CharSelect_Summon_Enable_NPC_SOULSTONE.AddCheckList(itemTableId);
		}
		else
		{
			CharSelect_Summon_Enable_NPC_SOULSTONE.RemoveCheckList(itemTableId);
		}
	}
	#endregion // NPC Part

	#region NPC STORAGE

	/// <summary>
	/// Looks up the storage NPC and files it by grade like AddCharSelect_New_NPC. Unknown ids are
	/// ignored.
	/// </summary>
	public void AddCharSelect_New_NPC_STORAGE(long id)
	{
		NpcStorageData data = Player.Instance.GetNpcStorageData(id);
		if (data == null)
		{
			return;
		}
		
		// Only the grade 3 and above storage list is part of the shared character indicator.
		if ((int)data.Grade < 3)
		{
			CharSelect_New_NPC_STORAGE_Grade_1_2.AddCheckList(data.DbId);
		}
		else
		{
			CharSelect_New_NPC_STORAGE_Grade_3_max.AddCheckList(data.DbId);
		}
	}
	#endregion // NPC STORAGE

	#region EQUIP ITEM Part

	// 진화 조건 만족한 EQUIP_ITEM 있음
	public void AddCharSelect_GradeUP_Enable_EQUIP_ITEM()
	{
		// Re-evaluates every equip item the player holds and adds or removes its DbId by
		// IsEquipItemGradeUpEnable.
		foreach (KeyValuePair<M2Int64, EquipItem> data in Player.Instance.Equips)
		{
			long dbId = data.Key;
			bool isEnable = Player.Instance.IsEquipItemGradeUpEnable(dbId);
			if (isEnable)
			{
				CharSelect_GradeUP_Enable_EQUIP_ITEM.AddCheckList(dbId);
			}
			else
			{
				CharSelect_GradeUP_Enable_EQUIP_ITEM.RemoveCheckList(dbId);
			}
			
		}
	} // AddCharSelect_GradeUP_Enable_EQUIP_ITEM
	
	// 제작 조건 만족한 EQUIP_ITEM 있음
	public void AddCharSelect_Compose_Enable_EQUIP_ITEM()
	{
		// Same sweep for compose, driven by IsEquipItemComposeEnable.
		foreach (KeyValuePair<M2Int64, EquipItem> data in Player.Instance.Equips)
		{
			long dbId = data.Key;
			bool isEnable = Player.Instance.IsEquipItemComposeEnable(dbId);
			if (isEnable)
			{
				CharSelect_Compose_Enable_EQUIP_ITEM.AddCheckList(dbId);
			}
			else
			{
				CharSelect_Compose_Enable_EQUIP_ITEM.RemoveCheckList(dbId);
			}
			
		}
	} // AddCharSelect_Compose_Enable_EQUIP_ITEM
	
	// 한계돌파 조건 만족한 EQUIP_ITEM 있음
	public void AddCharSelect_BreakLimit_Enable_EQUIP_ITEM()
	{
		// Same sweep for limit break, driven by IsEquipItemBreakLimitEnable.
		foreach (KeyValuePair<M2Int64, EquipItem> data in Player.Instance.Equips)
		{
			long dbId = data.Key;
			bool isEnable = Player.Instance.IsEquipItemBreakLimitEnable(dbId);
			if (isEnable)
			{
				CharSelect_BreakLimit_Enable_EQUIP_ITEM.AddCheckList(dbId);
			}
			else
			{
				CharSelect_BreakLimit_Enable_EQUIP_ITEM.RemoveCheckList(dbId);
			}
		}
	} // AddCharSelect_BreakLimit_Enable_EQUIP_ITEM
	#endregion // EQUIP ITEM Part

	#region OUT_SIDE

	/// <summary>
	/// Records a newly held honor title id. A suppressed id is not added.
	/// </summary>
	public void AddCharSelect_New_HONOR_TITLE(int honorTitleId)
	{
		CharSelect_New_HONOR_TITLE.AddCheckList(honorTitleId);
	}
	#endregion // OUT_SIDE

	#region
	/// <summary>
	/// Drops acquirable class ids the player now owns. The ids are copied to a separate list first,
	/// because removing from CheckList while enumerating it would break the enumeration.
	/// </summary>
	public void UpdateCheckCharSelect_PC()
	{
		//체크할 리스트
		List<int> removeClassAcquire = new List<int>();

		foreach (var data in CharSelect_Acquire_Enable_PC.CheckList)
		{
			if (Player.Instance.PcClassDic.ContainsKey(data))
			{
				removeClassAcquire.Add(data);
			}
		}
		for (int i = 0; i < removeClassAcquire.Count; i++)
		{
			// The false argument avoids queueing a CHARACTER refresh, since this runs inside
			// UpdateCharEnable.
			CharSelect_Acquire_Enable_PC.ResetRemoveCheckList(removeClassAcquire[i], false);
		}
		removeClassAcquire.Clear();
	}

	/// <summary>
	/// Collects NPC ids no longer in NpcDic, and skill keys whose NPC is gone or no longer has that
	/// skill id. All of them are removed after the scans, since the check lists cannot change while
	/// being enumerated.
	/// </summary>
	public void UpdateCheckCharSelect_NPC()
	{
		// Using sets here means an id found stale in several lists is removed only once per list
		// below.
		HashSet<long> removeNewNpcGradeList = new HashSet<long>();
		HashSet<KeyValuePair<long, int>> removeNewSkillList = new HashSet<KeyValuePair<long, int>>();
		foreach (long data in CharSelect_New_NPC_Grade_1_2.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data))
			{
				removeNewNpcGradeList.Add(data);
			}

		}

		foreach (long data in CharSelect_New_NPC_Grade_3_max.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data))
			{
				removeNewNpcGradeList.Add(data);
			}

		}
		
		foreach (long data in CharSelect_GradeUP_Enable_NPC.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data))
			{
				removeNewNpcGradeList.Add(data);
			}

		}
		
		foreach (long data in CharSelect_BreakLimit_Enable_NPC.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data))
			{
				removeNewNpcGradeList.Add(data);
			}

		}

		// A new-skill key is stale when its NPC is missing, or the NPC's SkillDatas no longer
		// contain the key's skill id.
		foreach (KeyValuePair<long, int> data in CharSelect_NewSKill_NPC.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data.Key))
			{
				removeNewSkillList.Add(data);
			}
			else
			{
				M2Client.NpcClassData charData = Player.Instance.NpcDic[data.Key];
				if (charData != null)
				{
					// If NpcDic holds a null entry for the key, the key is kept rather than
					// removed.
					bool isExit = false;
					for (int j = 0; j < charData.SkillDatas.Length; j++)
					{
						if (charData.SkillDatas[j].SkillId == data.Value)
						{
							isExit = true;
							break;
						}
					}

					if (!isExit)
					{
						removeNewSkillList.Add(data);
					}
				}
			}
		}
		
		foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_NPC.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data.Key))
			{
				removeNewSkillList.Add(data);
			}
			else
			{
				M2Client.NpcClassData charData = Player.Instance.NpcDic[data.Key];
				if (charData != null)
				{
					bool isExit = false;
					for (int j = 0; j < charData.SkillDatas.Length; j++)
					{
						if (charData.SkillDatas[j].SkillId == data.Value)
						{
							isExit = true;
							break;
						}
					}

					if (!isExit)
					{
						removeNewSkillList.Add(data);
					}
				}
			}
		}
		
		foreach (KeyValuePair<long, int> data in CharSelect_SkillUp_Enable_NPC_Lv_15.CheckList)
		{
			if (!Player.Instance.NpcDic.ContainsKey(data.Key))
			{
				removeNewSkillList.Add(data);
			}
			else
			{
				M2Client.NpcClassData charData = Player.Instance.NpcDic[data.Key];
				if (charData != null)
				{
					bool isExit = false;
					for (int j = 0; j < charData.SkillDatas.Length; j++)
					{
						if (charData.SkillDatas[j].SkillId == data.Value)
						{
							isExit = true;
							break;
						}
					}

					if (!isExit)
					{
						removeNewSkillList.Add(data);
					}
				}
			}
		}
		
		// Each stale NPC id is cleared from all four NPC id lists, whichever list it was found in,
		// with no refresh queued.
		foreach (var removeData in removeNewNpcGradeList)
		{
			CharSelect_New_NPC_Grade_1_2.ResetRemoveCheckList(removeData, false);
			CharSelect_New_NPC_Grade_3_max.ResetRemoveCheckList(removeData, false);
			CharSelect_GradeUP_Enable_NPC.ResetRemoveCheckList(removeData, false);
			CharSelect_BreakLimit_Enable_NPC.ResetRemoveCheckList(removeData, false);
		}

		// Each stale skill key is cleared from the new-skill list and both skill-up lists.
		foreach (var removeData in removeNewSkillList)
		{
			CharSelect_NewSKill_NPC.ResetRemoveCheckList(removeData, false);
			CharSelect_SkillUp_Enable_NPC.ResetRemoveCheckList(removeData, false);
			CharSelect_SkillUp_Enable_NPC_Lv_15.ResetRemoveCheckList(removeData, false);
		}
	} // UpdateCheckCharSelect_NPC

	/// <summary>
	/// Drops storage NPC ids that are no longer in NpcStorageDic from both storage grade lists.
	/// </summary>
	public void UpdateCheckCharSelect_NPC_STORAGE()
	{
		HashSet<long> removeNewNPCStorageGradeList = new HashSet<long>();
		
		foreach (long data in CharSelect_New_NPC_STORAGE_Grade_1_2.CheckList)
		{
			if (!Player.Instance.NpcStorageDic.ContainsKey(data))
			{
				removeNewNPCStorageGradeList.Add(data);
			}

		}

		foreach (long data in CharSelect_New_NPC_STORAGE_Grade_3_max.CheckList)
		{
			if (!Player.Instance.NpcStorageDic.ContainsKey(data))
			{
				removeNewNPCStorageGradeList.Add(data);
			}

		}
		
		foreach (var removeData in removeNewNPCStorageGradeList)
		{
			CharSelect_New_NPC_STORAGE_Grade_1_2.ResetRemoveCheckList(removeData, false);
			CharSelect_New_NPC_STORAGE_Grade_3_max.ResetRemoveCheckList(removeData, false);
		}
	}

	/// <summary>
	/// Drops equip DbIds that are no longer in Player.Instance.Equips from the grade up, compose
	/// and limit break lists. An id found stale in any one list is removed from all three.
	/// </summary>
	public void UpdateCheckCharSelect_EQUIP_ITEM()
	{
		HashSet<long> removeGradeUpEnableEquipItemIDList = new HashSet<long>();

		foreach (long data in CharSelect_GradeUP_Enable_EQUIP_ITEM.CheckList)
		{
			if (!Player.Instance.Equips.ContainsKey(data))
			{
				removeGradeUpEnableEquipItemIDList.Add(data);
			}

		}

		foreach (long data in CharSelect_Compose_Enable_EQUIP_ITEM.CheckList)
		{
			if (!Player.Instance.Equips.ContainsKey(data))
			{
				removeGradeUpEnableEquipItemIDList.Add(data);
			}

		}
		
		foreach (long data in CharSelect_BreakLimit_Enable_EQUIP_ITEM.CheckList)
		{
			if (!Player.Instance.Equips.ContainsKey(data))
			{
				removeGradeUpEnableEquipItemIDList.Add(data);
			}

		}
		foreach (var removeData in removeGradeUpEnableEquipItemIDList)
		{
			CharSelect_GradeUP_Enable_EQUIP_ITEM.ResetRemoveCheckList(removeData, false);
			CharSelect_Compose_Enable_EQUIP_ITEM.ResetRemoveCheckList(removeData, false);
			CharSelect_BreakLimit_Enable_EQUIP_ITEM.ResetRemoveCheckList(removeData, false);
		}
	}
	#endregion

#region 다른파일과 공동으로 사용하는것. 수정시 주의 필요

	//캐릭터의 아이템 개발 상태
	public bool IsCharEquipItemDevelop(BaseClassEnum classEnum, long id)
	{
		// Every character and equip check in this region returns false while visiting, so another
		// player's characters never show indicators.
		if (User.Instance.IsVisit)
		{
			return false;
		}

		// For PCs the id is used as an int class id; for NPCs it is the NPC DbId. Any other class
		// enum leaves the array null, which gives false.
		M2Int64[] mLstEquip = null;
		if (classEnum == BaseClassEnum.PCCLASS)
		{
            mLstEquip = Player.Instance.GetPcClassEquipDbIds((int)id);
		}
		else if (classEnum == BaseClassEnum.NPC)
		{
			mLstEquip = Player.Instance.GetNpcEquipDbIds(id);
		}

		if (mLstEquip == null)
		{
			return false;
		}
        
		for (int i = 0; i < mLstEquip.Length; i++)
		{
			// Zero entries are skipped and never checked as item DbIds.
			if (mLstEquip[i] == 0)
				continue;

			if (IsCharEquipItemDevelop(mLstEquip[i]))
			{
				return true;
			}
		}

		return false;
	}

	//장비의 아이템 개발 상태
	public bool IsCharEquipItemDevelop(long dbId)
	{
		// An item counts as developable when it can grade up or break its limit. Compose is not
		// part of this check.
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return IsItemDevelopEnable(dbId);
	}

	//캐릭터의 장비 장착 상태
	public bool IsCharAutoEquipItem(BaseClassEnum classEnum, long id)
	{
		// Reports whether auto-equip has something to equip for this PC class id or NPC DbId.
		// Other class enums give false.
		if (User.Instance.IsVisit)
		{
			return false;
		}
		bool result = false;
		if (classEnum == BaseClassEnum.PCCLASS)
		{
			result = Player.Instance.HasEnableClassAutoEquipsByClassId((int)id, classEnum);
		}
		else if (classEnum == BaseClassEnum.NPC)
		{
			result = Player.Instance.HasEnableNpcAutoEquips(id);
		}
		return result;
	}
	/// <summary>
	/// Compose is checked on its own by IsItemDevelopComposeEnable and is not part of this result.
	/// </summary>
	public bool IsItemDevelopEnable(long dbId)
	{
		return IsItemDevelopGradeUpEnable(dbId) || IsItemDevelopLimitBreakEnable(dbId);
	}

	public bool IsItemDevelopGradeUpEnable(long dbId)
	{
		return Player.Instance.IsEquipItemGradeUpEnable(dbId);
	}

	public bool IsItemDevelopLimitBreakEnable(long dbId)
	{
		return Player.Instance.IsEquipItemBreakLimitEnable(dbId);
	}

	/// <summary>
	/// Exposes the compose check directly from Player.IsEquipItemComposeEnable.
	/// </summary>
	public bool IsItemDevelopComposeEnable(long dbId)
	{
		return Player.Instance.IsEquipItemComposeEnable(dbId);
	}
	
	//스킬 습득 가능 여부
	public bool IsSkillAcquire()
	{
		// NPCs are checked before PCs. Either one with a skill that can level up gives true.
		if (IsSkillAcquireNpc())
		{
			return true;
		}
		if (IsSkillAcquirePc())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Walks the local player's NPC list by index and stops at the first NPC with a skill that can
	/// level up.
	/// </summary>
	public bool IsSkillAcquireNpc()
	{
		//로컬 사용자(Player 체크).
		ListableDictionary<M2Int64, M2Client.NpcClassData> npcList = Player.Instance.NpcDic;
		for (int i = 0; i < npcList.Count; i++)
		{
			if (IsSkillAcquireNpc(npcList.List[i].DbId))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A DbId not found in the player's NPCs gives false, as does visiting.
	/// </summary>
	public bool IsSkillAcquireNpc(long dbid)
	{
		//방문시 체크 X
		if (User.Instance.IsVisit)
		{
			return false;
		}
		M2Client.NpcClassData data = Player.Instance.GetNpcClassData(dbid);
		if (data == null)
		{
			return false;
		}
		foreach (var skillData in data.SkillDatas)
		{
			if (GSkillHelper.CanSkillUp(skillData, data, true))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Walks owned PCs by class id and stops at the first with a skill that can level up.
	/// </summary>
	public bool IsSkillAcquirePc()
	{
		ListableDictionary<M2Int, M2Client.PcClassData> pcList = Player.Instance.PcClassDic;
		for (int i = 0; i < pcList.Count; i++)
		{
			if (IsSkillAcquirePc(pcList.List[i].ClassId))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The ownership check comes first, so a class id the player does not hold gives false before
	/// its data is read.
	/// </summary>
	public bool IsSkillAcquirePc(int classId)
	{
		//방문시 체크 X
		if (User.Instance.IsVisit)
		{
			return false;
		}

		//해당 sofcier 없을 수 있으므로 체크 
		if (!Player.Instance.HasPcClassByClassId(classId))
		{
			return false;
		}

		M2Client.PcClassData data = Player.Instance.GetPcClassDataByClassId(classId);
		if (data == null)
		{
			return false;
		}
		foreach (var skillData in data.SkillDatas)
		{
			if (GSkillHelper.CanSkillUp(skillData, data, true))
			{
				return true;
			}
		}
		return false;
	}

	//스킬 타입체크 SkillDataType 3종,BaseClassData.ACTIVE : SkillType(Active,Passive,ADD_PASSIVE)1  //타입을 전달하지 않으면 true시 전체 개발가능 체크
	public bool IsSkillAcquireType(M2Client.BaseClassData baseData, SkillDataType skillDataType, SytaVia.SkillType skillType)
	{
		//방문시 체크 X
		if (User.Instance.IsVisit)
		{
			return false;
		}
		if (baseData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			//해당 sofcier 없을 수 있으므로 체크 
			if (!Player.Instance.HasPcClassByClassId(baseData.ClassId))
			{
				return false;
			}
		}
		foreach (var skillData in baseData.SkillDatas)
		{
			// All three conditions must hold: matching skill data type, matching skill type, and
			// CanSkillUp.
			if (skillData.SkillDataType == skillDataType && skillData.Type == skillType && GSkillHelper.CanSkillUp(skillData, baseData, true))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// When signature is false, no skill matches and the result is always false. When it is true,
	/// only signature or bust skills are checked.
	/// </summary>
	public bool IsSkillAcquireType(M2Client.BaseClassData baseData, bool signature)
	{
		//방문시 체크 X
		if (User.Instance.IsVisit)
		{
			return false;
		}
		if (baseData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			//해당 sofcier 없을 수 있으므로 체크 
			if (!Player.Instance.HasPcClassByClassId(baseData.ClassId))
			{
				return false;
			}
		}
		foreach (var skillData in baseData.SkillDatas)
		{
			if (signature && skillData.IsSignatureOrBustSkill)
			{
				if (GSkillHelper.CanSkillUp(skillData, baseData, true))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Filters on skill data type alone, regardless of the skill's own type.
	/// </summary>
	public bool IsSkillAcquireType(M2Client.BaseClassData baseData, SkillDataType skillDataType)
	{
		//방문시 체크 X
		if (User.Instance.IsVisit)
		{
			return false;
		}
		if (baseData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			//해당 sofcier 없을 수 있으므로 체크 
			if (!Player.Instance.HasPcClassByClassId(baseData.ClassId))
			{
				return false;
			}
		}
		foreach (var skillData in baseData.SkillDatas)
		{
			if (skillData.SkillDataType == skillDataType)
			{
				if (GSkillHelper.CanSkillUp(skillData, baseData, true))
				{
					return true;
				}
			}
		}
		return false;
	}

	//진화, 재탄생 가능
	public bool IsPcClassDevelop(int classId)
	{
		// A PC class can develop when it can either grade up or be reborn.
		if (User.Instance.IsVisit)
		{
			return false;
		}
		bool isGradeUp = IsPcClassGradeUp(classId);
		bool isRebirth = IsPcClassRebirth(classId);

		return isGradeUp || isRebirth;
	}

	//진화
	public bool IsPcClassGradeUp(int classId)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsGradeUpPcClassByClassId(classId);
	}

	//재탄생
	public bool IsPcClassRebirth(int classId)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsRebirthPcClassByClassId(classId);
	}

	// Npc 진화, 한계돌파 가능여부
	public bool IsNpcClassDevelop(long dbId)
	{
		// An NPC can develop when it can grade up, break its limit, or be composed.
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return IsNpcClassGradeDevelop(dbId) || IsNpcClassBreakLimitDevelop(dbId) || IsNpcComposeEnable(dbId);
	}
	// Npc 진화 가능 여부
	public bool IsNpcClassGradeDevelop(long dbId)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsGradeUpNpc(dbId);
	}
	
	// Npc 한계돌파 가능 여부
	public bool IsNpcClassBreakLimitDevelop(long dbId)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsBreakLimitNpc(dbId);
	}
	
	// Npc 제작 가능여부
	public bool IsNpcComposeEnable(long dbId)
	{
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsComposeNpc(dbId);
	}
	
	// Npc 제작 가능여부
	public bool IsNpcComposeEnable()
	{
		// Parameterless version that asks Player whether any NPC can be composed.
		if (User.Instance.IsVisit)
		{
			return false;
		}
		return Player.Instance.IsComposeNpc();
	}
#endregion  // Char Select
	#endregion

#region LobbyIconListView.cs
	/// <summary>
	/// Sets each lobby icon indicator from its own check and returns their OR, which feeds the town
	/// button.
	/// </summary>
	private bool UpdateLobbyIconListEnable()
	{
		bool isGoddessMembershipEnable = IsGoddessMembershipEnable();
		bool isMembershipEnable = IsMembershipEnable();
		bool isRandomShopEnable = IsRandomShopEnable();
		bool isFirstPaymentEventEnable = IsFirstPaymentEventEnable();

		bool isLobbyIconListEnable = isGoddessMembershipEnable || isMembershipEnable || isRandomShopEnable || isFirstPaymentEventEnable;

		UIIndicatorHelper.SafeSetVisible(GoddessMembershipIndicator, isGoddessMembershipEnable);
		UIIndicatorHelper.SafeSetVisible(MembershipIndicator, isMembershipEnable);
		UIIndicatorHelper.SafeSetVisible(RandomShopIndicator, isRandomShopEnable);
		UIIndicatorHelper.SafeSetVisible(FirstPaymentEventIndicator, isFirstPaymentEventEnable);

		return isLobbyIconListEnable;
	}

	/// <summary>
	/// Shown only to players without the goddess membership who have not yet identified its lobby
	/// icon.
	/// </summary>
	private bool IsGoddessMembershipEnable()
	{
		// 여신 정기구독
		if (Player.Instance.HasGoddessMemberShip())
		{
			return false;
		}
		else
		{
			// 확인했는지?
			string goddessMembershipHash = M2Util.OutputString(M2StrID.GODDESS_MEMBERSHIP_TITLE, StringType.UI, true);
			// The icon is tracked by the localized title text from OutputString. Identifying that
			// text hides the indicator.
			if (Player.Instance.IsIdentifiedLobbyIconHash(goddessMembershipHash))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	/// <summary>
	/// Shown only while a membership can be bought and its lobby icon has not been identified.
	/// </summary>
	private bool IsMembershipEnable()
	{
		// 정기구독
		if (Player.Instance.HasPurchasableMembership())
		{
			string membershipHash = M2Util.OutputString(M2StrID.MEMBERSHIP_TITLE, StringType.UI, true);
			if (!Player.Instance.IsIdentifiedLobbyIconHash(membershipHash))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Follows Player.CheckRandomGoodsRefresh.
	/// </summary>
	private bool IsRandomShopEnable()
	{
		// 랜덤상점
		// Indicator갱신 조건으로 로비가 열린 뒤 한번 체크함. 그 후에는 아래의 코드가 Indicator갱신 조건임.
		return Player.Instance.CheckRandomGoodsRefresh();
	}

	/// <summary>
	/// Shown until the first charge icon, tracked by its localized text, has been identified.
	/// </summary>
	private bool IsFirstPaymentEventEnable()
	{
		// 최초결제
		// 확인했는지?
		string firstChargeHash = M2Util.OutputString(M2StrID.COMMON_TEXT_FIRST_CHARGE, StringType.UI, true);
		if (Player.Instance.IsIdentifiedLobbyIconHash(firstChargeHash))
		{
			return false;
		}
		else
		{
			return true;
		}
	}
#endregion // LobbyIconListView.cs

#region WorldMap
	/// <summary>
	/// The world map button is lit when any of realtime PvP, async PvP, raid, abyssal tower auto
	/// clear, sky town battle, event spot or rank rob has something to do.
	/// </summary>
	public bool UpdateWorldMapButtonEnable()
	{
		return IsRealTimePvPRootEnable() || IsAsyncPvPRootEnable() || IsRaidSpotEnable() || IsAbyssalTowerRootEnable() || IsSkyTownBattleEnable() || IsEventSpotRootEnable() || IsRankRobEnable();
	}

	public bool IsRealTimePvPRootEnable()
	{
		return IsRealTimePvPEnable(RealtimeMatchType.RANK) || IsRealTimePvPEnable(RealtimeMatchType.NORMAL);
	}

	/// <summary>
	/// A realtime match type counts when its content lock is OFF, its stage row exists, the PvP
	/// event time and open time allow it, the required stage is cleared, and the stage has at least
	/// one event key.
	/// </summary>
	public bool IsRealTimePvPEnable(RealtimeMatchType matchType)
	{
		if (matchType == RealtimeMatchType.RANK)
		{
			// Any lock state other than OFF hides the indicator for that match type.
			if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_PVP_RANK) != GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
			{
				return false;
			}
		}
		else if (matchType == RealtimeMatchType.NORMAL && GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_PVP_NORMAL) != GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
		{
			return false;
		}

		// The stage row comes from GPvpBattleHelper by match type. A missing row gives false.
		Stage_Data stageData = GPvpBattleHelper.GetRealtimeMatchStageTableData(matchType);
		if (stageData == null)
		{
			return false;
		}

		// The stage TYPE string is parsed to StageType, falling back to REALTIME_PVP when it
		// cannot be parsed.
		StageType stageType = M2EnumHelper.ToEnumFast<StageType>(stageData.TYPE, StageType.REALTIME_PVP);
		if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(stageType, false))
		{
			return false;
		}

		// Both the cleared required stage and a positive event key count are needed.
		bool isClearStage = Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
		bool hasEventKey = Player.Instance.GetEventKeyCurrentCountByStageID((int)stageData.ID) > 0;
		return isClearStage && hasEventKey;
	}

	public bool IsAsyncPvPRootEnable()
	{
		return IsAsyncPvPEnable(StageType.ASYNC_PVP_1VS1) || IsAsyncPvPEnable(StageType.ASYNC_PVP_3VS3);
	}

	/// <summary>
	/// Async PvP mirrors realtime PvP, except that the stage is found by the name in shared config
	/// and there is no open time check.
	/// </summary>
	public bool IsAsyncPvPEnable(StageType stageType)
	{
		if (stageType == StageType.ASYNC_PVP_1VS1)
		{
			if (GContentLockHelper.GetContentsLockType(ContentsLock.ASYNC_PVP_1VS1) != GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
			{
				return false;
			}
		}
		else if (stageType == StageType.ASYNC_PVP_3VS3 && GContentLockHelper.GetContentsLockType(ContentsLock.ASYNC_PVP_3VS3) != GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
		{
			return false;
		}

		// Stage types other than the two async types leave the name empty, which the check below
		// turns into false.
		string stageName = string.Empty;
		if (stageType == StageType.ASYNC_PVP_1VS1)
		{
			stageName = M2SharedConfig.Instance.ASYNC_1VS1_PVP;
		}
		else if (stageType == StageType.ASYNC_PVP_3VS3)
		{
			stageName = M2SharedConfig.Instance.ASYNC_3VS3_PVP;
		}

		// An empty or zero config value means the mode has no stage, so nothing is shown.
		if (StringExt.IsNullOrEmtpyOrZero(stageName))
		{
			return false;
		}

		Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);
		if (stageData == null)
		{
			return false;
		}

		bool isClearStage = Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
		bool hasEventKey = Player.Instance.GetEventKeyCurrentCountByStageID((int)stageData.ID) > 0;
		return isClearStage && hasEventKey;
	}

	/// <summary>
	/// The abyssal tower part of the world map depends only on auto clear availability.
	/// </summary>
	public bool IsAbyssalTowerRootEnable()
	{
		return IsAbyssalTowerAutoClear();
	}

	/// <summary>
	/// Needs at least one mop-up remaining and UseAbyssalTowerAutoClear to be true.
	/// </summary>
	public bool IsAbyssalTowerAutoClear()
	{
		return Player.Instance.AbyssalTowerData.CurrentMopUpCount > 0 && Player.Instance.UseAbyssalTowerAutoClear();
	}

	/// <summary>
	/// Town battle counts when it is enabled and the player has the configured town battle cost.
	/// </summary>
	public bool IsSkyTownBattleEnable()
	{
		bool isTownBattleEnable = Player.Instance.IsTownBattleEnable(false);
		// The cost type and count come from shared config. The count is truncated to int before
		// the check.
		bool hasEventKey = Player.Instance.CheckEventKey(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE, false, (int)M2SharedConfig.Instance.TOWNBATTLE_COST_NUM);
		return isTownBattleEnable && hasEventKey;
	}

	public bool IsEventSpotRootEnable()
	{
		return Player.Instance.IsEventSpotPlayEnable();
	}

	public bool IsEventSpotIndexPlayEnable(int eventSpotIndex)
	{
		return Player.Instance.IsEventSpotIndexPlayEnable(eventSpotIndex);
	}

	/// <summary>
	/// A spot counts only when it is within its open time and can be played.
	/// </summary>
	public bool IsEventSpotPlayEnable(int spotId)
	{
		bool isOpenTime = Player.Instance.IsEventSpotOpenTimeBySpotId(spotId);
		bool isPlayEnable = Player.Instance.IsEventSpotPlayEnable(spotId);
		return isOpenTime && isPlayEnable;
	}

	public bool IsEventStagePlayEnable(int stageId)
	{
		return Player.Instance.IsEventStagePlayEnable(stageId);
	}

	public bool IsRaidSpotEnable()
	{
		return Player.Instance.IsRaidSpotPlayEnable();
	}

	/// <summary>
	/// Rank rob counts when its content lock is OFF, Player allows it, the required stage is
	/// cleared, and the stage has at least one event key.
	/// </summary>
	public bool IsRankRobEnable()
	{
		if (GContentLockHelper.GetContentsLockType(ContentsLock.RANK_ROB) != GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
		{
			return false;
		}

		if (!Player.Instance.IsRankRobEnable())
		{
			return false;
		}

		// The rank rob stage row is found by name from shared config and used without a null
		// check.
		Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
		bool isClearStage = Player.Instance.IsClearStageShowDialog(stageData.REQUIRE_STAGE, false);
		bool hasEventKey = Player.Instance.GetEventKeyCurrentCountByStageID((int)stageData.ID) > 0;
		return isClearStage && hasEventKey;
	}
#endregion // WorldMap

#region Spot
	/// <summary>
	/// The spot button is lit for a playable or rewardable normal spot, a claimable star reward, or
	/// an open world boss.
	/// </summary>
	public bool UpdateSpotButtonEnable()
	{
		return IsNormalSpotEnable() || IsNormalSpotAccumulateReward() || IsWorldBossEnable();
	}

	/// <summary>
	/// Only open spots whose SPOT_TYPE is NORMAL are considered. The scan stops at the first one
	/// that qualifies.
	/// </summary>
	public bool IsNormalSpotEnable()
	{
		List<Spot_Data> spotList;
		if (GStageHelper.TryGetOpenSpotDataList(out spotList))
		{
			for (int i = 0; i < spotList.Count; i++)
			{
				if (spotList[i].SPOT_TYPE == "NORMAL" && IsNormalSpotEnable((int)spotList[i].ID))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// A normal spot counts when it is open and not yet cleared, or when its reward is ready.
	/// </summary>
	public bool IsNormalSpotEnable(int spotId)
	{
		Spot_Data spotData;
		if (!GStageHelper.TryGetOpenSpotData(spotId, out spotData))
		{
			return false;
		}

		bool isOpen = false;
		// An empty or zero REQUIRE_STAGE means the spot has no prerequisite and is open.
		if (StringExt.IsNullOrEmtpyOrZero(spotData.REQUIRE_STAGE))
		{
			isOpen = true;
		}
		else
		{
			isOpen = GStageHelper.IsClearStage(spotData.REQUIRE_STAGE);
		}

		// Example: a spot whose required stage is cleared but whose own stages are all cleared is
		// not playable. It still counts if IsSpotRewardReadyEnable is true.
		bool isPlayEnable = isOpen && !Player.Instance.IsClearStageBySpot(spotId);
		bool isRewardReady = Player.Instance.IsSpotRewardReadyEnable((int)spotData.ID);
		return isPlayEnable || isRewardReady;
	}

	public bool IsNormalStageEnterEnable(int stageId)
	{
		return Player.Instance.IsQuestStage(stageId);
	}

	/// <summary>
	/// Stops at the first open NORMAL spot with a star reward tier in the OPEN_READY state.
	/// </summary>
	public bool IsNormalSpotAccumulateReward()
	{
		List<Spot_Data> spotList;
		if (GStageHelper.TryGetOpenSpotDataList(out spotList))
		{
			for (int i = 0; i < spotList.Count; i++)
			{
				if (spotList[i].SPOT_TYPE == "NORMAL" && IsNormalSpotAccumulateReward((int)spotList[i].ID))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Checks each star reward tier index from 0 to SPOT_STAR_REWARD_COUNT.Count - 1. A spot that
	/// is not open gives false for every tier.
	/// </summary>
	public bool IsNormalSpotAccumulateReward(int spotId)
	{
		for (int i = 0; i < M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count; i++)
		{
			Spot_Data spotData;
			if (GStageHelper.TryGetOpenSpotData(spotId, out spotData))
			{
				// A fresh StageAccumulateData is built for each tier, and its GetRewardState is
				// compared with OPEN_READY.
				IAccumulateData accumulateData = new StageAccumulateData(spotData, i);
				if (IsNormalSpotAccumulateReward(accumulateData))
				{
					return true;
				}
			}
		}

		return false;
	}

	public bool IsNormalSpotAccumulateReward(IAccumulateData data)
	{
		return data.GetRewardState() == REWARD_BOX_STATE.OPEN_READY;
	}

	public bool IsWorldBossEnable()
	{
		return Player.Instance.IsWorldBossOpen(false);
	}
#endregion // Spot

#region ChatView.cs
	/// <summary>
	/// Reads the two chat flags, which are set only by the Refresh and Set methods below, and shows
	/// them on the tabs and the main chat indicator.
	/// </summary>
	public bool UpdateChatEnable()
	{
		bool isGuildChat = NewGuildChat;
		bool isWhisperChat = NewWhisperChat;
		bool isChatEnable = isGuildChat || isWhisperChat;

		UIIndicatorHelper.SafeSetVisible(GuildChatTabIndicator, isGuildChat);
		UIIndicatorHelper.SafeSetVisible(WhisperChatTabIndicator, isWhisperChat);
		UIIndicatorHelper.SafeSetVisible(ChatIndicator, isChatEnable);

		return isChatEnable;
	}

	/// <summary>
	/// Both chat flags have private setters. Outside code changes them through RefreshNewGuildChat,
	/// RefreshNewWhisperChat, SetNewGuildChat and SetNewWhisperChat.
	/// </summary>
	public bool NewGuildChat { get; private set; }

	public bool NewWhisperChat { get; private set; }

	/// <summary>
	/// Called when guild chat arrives. The flag is cleared when the player has no guild or is below
	/// MEMBER, or while the chat page shows the guild tab; otherwise it is set.
	/// </summary>
	public void RefreshNewGuildChat()
	{
		// GuildId zero or less, or a position below MEMBER, counts as not being in a guild.
		if (Player.Instance.GuildId <= 0 || Player.Instance.GuildPosition < GuildPosition.MEMBER)
		{
			SetNewGuildChat(false);
		}
		else if (M2.UI.IsExistsPageKind(UIPageKind.Page_NewChatting) || M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting))
		{
			// The page is looked up as an additive page even when the existence check matched it
			// as a normal page kind.
			PageNewChatting page = M2.UI.GetAdditivePage(UIPageKind.Page_NewChatting) as PageNewChatting;
			// Viewing the guild tab clears the flag without queueing a CHAT refresh, so the
			// indicators keep their last state until another refresh is queued.
			if (page.TabType == UIChattingTabType.GUILD_TAB)
			{
				NewGuildChat = false;
			}
			else
			{
				NewGuildChat = true;
				AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
			}
		}
		else
		{
			NewGuildChat = true;
			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
		}
	}

	/// <summary>
	/// Sets the guild flag to the given value and queues a CHAT refresh.
	/// </summary>
	public void SetNewGuildChat(bool force)
	{
		NewGuildChat = force;
		AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
	}

	/// <summary>
	/// With no whispers, the flag is cleared. Otherwise it is recomputed from the saved check times
	/// of every whisper partner.
	/// </summary>
	public void RefreshNewWhisperChat()
	{
		if (Player.Instance.GetCurrentChatWhisperCount() <= 0)
		{
			SetNewWhisperChat(false);
		}
		else if (M2.UI.IsExistsPageKind(UIPageKind.Page_NewChatting) || M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_NewChatting))
		{
			PageNewChatting page = M2.UI.GetAdditivePage(UIPageKind.Page_NewChatting) as PageNewChatting;
			// When the whisper tab is open in NORMAL view, the current partner's chat time is
			// saved first, so that partner no longer counts as new in the recount.
			if (page.TabType == UIChattingTabType.WHISPER_TAB && page.ChatInfoType == UIChatInfoType.NORMAL)
			{
				Player.Instance.CheckAndSaveNewWhisperChatTime(page.CurrentPcDbId);
				NewWhisperChat = CheckAllNewWhisperChatData();
				AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
			}
			else
			{
				NewWhisperChat = CheckAllNewWhisperChatData();
				AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
			}
		}
		else
		{
			NewWhisperChat = CheckAllNewWhisperChatData();
			AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
		}
	}

	/// <summary>
	/// True as soon as any whisper partner has chat newer than its saved check time.
	/// </summary>
	private bool CheckAllNewWhisperChatData()
	{
		List<ChatWhisperData> whisperList = Player.Instance.GetAllChatWhisperList();
		for (int i = 0; i < whisperList.Count; i++)
		{
			if (Player.Instance.CheckNewWhisperChatTime(whisperList[i].PcDbId))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Sets the whisper flag to the given value and queues a CHAT refresh.
	/// </summary>
	public void SetNewWhisperChat(bool force)
	{
		NewWhisperChat = force;
		AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHAT);
	}
#endregion // ChatView.cs

	#endregion // WorldMain
	
#region QuickPvpView.cs
	/// <summary>
	/// The quick PvP indicator lights for the player's own land event or a friend's land event help
	/// request. It gives false when there is no player.
	/// </summary>
	public bool UpdateQuickPvpEnable()
	{
		if (Player.Instance == null)
			return false;
		
		bool isLandEvent = Player.Instance.HasLandEvent();
		bool isFriendLandEventHelp = IsFriendLandEventHelpEnable();

		UIIndicatorHelper.SafeSetVisible(QuickPvpIndicator, isLandEvent || isFriendLandEventHelp);
		return isLandEvent || isFriendLandEventHelp;
	}
#endregion // QuickPvpView.cs
	
#region PackageShopView.cs
	/// <summary>
	/// Shows the package shop indicator when Player reports purchasable package items. It does
	/// nothing without a player.
	/// </summary>
	public void UpdateMainPackageShopEnable()
	{
		if (Player.Instance == null)
			return;

		bool isPurchaseablePackageShopItem = Player.Instance.IsAllPurchaseablePackageShopItem();
		UIIndicatorHelper.SafeSetVisible(MainPackageShopIndicator, isPurchaseablePackageShopItem);
	}
#endregion // MainPackageShopView.cs
	

#region BingoEvent 
	/// <summary>
	/// The bingo indicator is off with no player or no active bingo event. Otherwise it depends on
	/// whether every bingo mark is complete.
	/// </summary>
	public bool UpdateBingoEventEnable()
	{
		bool isBingoEvent = false;
		if (Player.Instance == null)
		{
			BingoEventIndicator.SafeSetActive(isBingoEvent);
			return isBingoEvent;
		}

		ICBingoEventInfo icBingoEventInfo = null;
		// An active event id of 0 means no event, and the table is not read.
		int index = Player.Instance.GetActiveBingoEventId();
		if (index != 0)
		{
			icBingoEventInfo = TableDataMgr.Instance.BingoEventTable[index];
		}
		if (icBingoEventInfo == null)
		{
			BingoEventIndicator.SafeSetActive(isBingoEvent);
			return isBingoEvent;
		}

		bool isDailyQuestComplete = Player.Instance.HasCompleteDailyQuest(QuestType.BINGO);
		// True when the number of completed bingo lines differs from the number of lines whose
		// reward was taken, meaning some line reward is still pending.
		bool isBingoComplete = Player.Instance.BingoLineRewardCompleteSet.Count != Player.Instance.CompleteBingoLineSet.Count;
		bool isAccumulateComplete = Player.Instance.HasAvailableAccumulateReward();
		bool isCanCalculateReward = Player.Instance.CanCalculateBingoReward();
		// Holding at least BINGO_NUMBER_PICK_COUNT bingo items, or at least one ticket, means
		// another number can be picked.
		bool isAssetBingoCard = Player.Instance.IsEnoughAsset(ItemCategory.BINGO, (int)M2SharedConfig.Instance.BINGO_NUMBER_PICK_COUNT);
		bool isAssetBingoTicket = Player.Instance.IsEnoughAsset(ItemCategory.TICKET, 1);

		// Before all marks are complete, owning cards or tickets also lights the indicator. After
		// completion those no longer count, and the ability to settle the bingo reward counts
		// instead.
		if (!Player.Instance.IsCompleteAllBingoMark())
		{
			isBingoEvent = isDailyQuestComplete || isBingoComplete || isAccumulateComplete || isAssetBingoCard || isAssetBingoTicket;
		}
		else
		{
			isBingoEvent = isDailyQuestComplete || isBingoComplete || isAccumulateComplete || isCanCalculateReward;
		}

		BingoEventIndicator.SafeSetActive(isBingoEvent);

		return isBingoEvent;
	}
#endregion // BingoEvent
	
#region EpicHeroEvent 
	/// <summary>
	/// Off with no player. Otherwise it is lit only while the event is open and has a receivable
	/// reward.
	/// </summary>
	public bool UpdateEpicHeroEventEnable()
	{
		var isEpicHeroEvent = false;
		if (Player.Instance == null)
		{
			EpicHeroEventIndicator.SafeSetActive(isEpicHeroEvent);
			return isEpicHeroEvent;
		}
        
		if(Player.Instance.IsEpicHeroEventOpen())
			isEpicHeroEvent = Player.Instance.HasEpicHeroEventReceivableReward();

		EpicHeroEventIndicator.SafeSetActive(isEpicHeroEvent);
		return isEpicHeroEvent;
	}
#endregion // EpicHeroEvent

#region ConetntsGuide
	/// <summary>
	/// Content locks registered for the contents guide. Entries are never removed here, and adding
	/// the same lock twice just checks it twice.
	/// </summary>
	public List<ContentsLock> ContentsGuideList = new List<ContentsLock>();

	/// <summary>
	/// Registers a lock to be checked by UpdateContentsGuideEnable. No refresh is queued.
	/// </summary>
	public void SetContentsGuideIndicatorValue(ContentsLock contentsLock)
	{
		ContentsGuideList.Add(contentsLock);
	}

	/// <summary>
	/// Sets one guide entry's indicator: shown only when the lock is OFF and IsContentsGuideReward
	/// is false; hidden in every other case.
	/// </summary>
	public void SetContentsGuideIndicatorValue(ContentsLock contentsLock, ref UIIndicator indicator)
	{
		var contentLockState = GContentLockHelper.GetContentsLockType(contentsLock);

		if (contentLockState == GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
		{
			if (GContentLockHelper.IsContentsGuideReward(contentsLock))
			{
				GameObjectExt.SafeSetActive(indicator, false);
				return;
			}

			GameObjectExt.SafeSetActive(indicator, true);
			return;
		}

		GameObjectExt.SafeSetActive(indicator, false);
	}

	/// <summary>
	/// Lit when at least one registered lock is OFF with IsContentsGuideReward false. The scan
	/// stops at the first such lock, and an empty list gives false.
	/// </summary>
	public bool UpdateContentsGuideEnable()
	{
		var isContentsAlert = false;

		for (int i = 0; i < ContentsGuideList.Count; i++)
		{
			var contentLockState = GContentLockHelper.GetContentsLockType(ContentsGuideList[i]);
			if (contentLockState == GContentLockHelper.CONTENTS_LOCK_STATE.OFF)
			{
				// An unlocked entry for which IsContentsGuideReward is true does not light the
				// indicator, and the scan moves on.
				if (GContentLockHelper.IsContentsGuideReward(ContentsGuideList[i]))
				{
					continue;
				}
				isContentsAlert = true;
				break;
			}
		}

		TownMainContentsGuideIndicator.SafeSetActive(isContentsAlert);
		return isContentsAlert;
	}
#endregion // ConetntsGuide


	/// <summary>
	/// CharSelect_PC 용 Indicator CheckList
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class IndicatorCheckList<T> 
	{
		/// <summary>
		/// 타입
		/// </summary>
		public INDICATOR_UPDATE_TYPE UpdateType;
		
		/// <summary>
		/// 체크할 리스트
		/// </summary>
		public HashSet<T> CheckList = new HashSet<T>();
		/// <summary>
		/// Ids suppressed by AddRemoveCheckList. While an id is here, AddCheckList ignores it, so
		/// later sweeps cannot re-add it until ResetRemoveCheckList or ClearCheckList lifts the
		/// suppression.
		/// </summary>
		public HashSet<T> RemoveList = new HashSet<T>();

		/// <summary>
		/// The parameterless constructor uses NONE, which UpdateIndicatorFunc has no case for, so
		/// changes queue no visible refresh.
		/// </summary>
		public IndicatorCheckList()
		{
			UpdateType = INDICATOR_UPDATE_TYPE.NONE;
		}
		public IndicatorCheckList(INDICATOR_UPDATE_TYPE updateType)
		{
			UpdateType = updateType;
		}

		/// <summary>
		/// Example: AddCheckList(5) puts 5 in CheckList. AddRemoveCheckList(5) moves it to
		/// RemoveList. Another AddCheckList(5) is ignored. ResetRemoveCheckList(5) clears both, and
		/// AddCheckList(5) then lists it again.
		/// </summary>
		public void AddCheckList(T id)
		{
			// Suppressed ids return before the add and before queueing any refresh.
			if(RemoveList.Contains(id))
			{
				return;
			}
			
			CheckList.Add(id);
			IndicatorMgr.Instance.AddUpdateIndicatorType(UpdateType);
		}

		/// <summary>
		/// Suppresses an id only if it is currently listed. An unlisted id is left alone and is not
		/// added to RemoveList.
		/// </summary>
		public void AddRemoveCheckList(T id)
		{
			if (!CheckList.Contains(id))
			{
				return;
			}
			CheckList.Remove(id);
			RemoveList.Add(id);
			IndicatorMgr.Instance.AddUpdateIndicatorType(UpdateType);
		}

		/// <summary>
		/// Removes a listed id from both sets and queues a refresh. An id that is only in
		/// RemoveList stays suppressed, because of the early return.
		/// </summary>
		public void RemoveCheckList(T id)
		{
			if (!CheckList.Contains(id))
			{
				return;
			}
			CheckList.Remove(id);
			RemoveList.Remove(id);
			IndicatorMgr.Instance.AddUpdateIndicatorType(UpdateType);
		}

		/// <summary>
		/// Removes the id from both sets unconditionally. Pass false when calling from inside an
		/// indicator refresh, so no further refresh is queued.
		/// </summary>
		public void ResetRemoveCheckList(T id, bool updateIndicator = true)
		{
			CheckList.Remove(id);
			RemoveList.Remove(id);
			if (updateIndicator)
			{
				IndicatorMgr.Instance.AddUpdateIndicatorType(UpdateType);
			}
		}
		/// <summary>
		/// Empties both sets, lifting every suppression, and queues one refresh.
		/// </summary>
		public void ClearCheckList()
		{
			CheckList.Clear();
			RemoveList.Clear();
			IndicatorMgr.Instance.AddUpdateIndicatorType(UpdateType);
		}

        /// <summary>
        /// Always false while visiting, so another player's data never reads as pending.
        /// </summary>
        public bool IsCheckList(T id)
        {
            if (User.Instance.IsVisit)
            {
                return false;
            }
			return CheckList.Contains(id);
		}

		/// <summary>
		/// Used by UpdateCharEnable to decide the shared character indicator. It is false while
		/// visiting or when nothing is listed.
		/// </summary>
		public bool IsCheckListCount()
		{
			if (User.Instance.IsVisit)
			{
				return false;
			}
			return CheckList.Count > 0;
		}
	}
}

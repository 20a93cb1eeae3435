/*
 * Maps UI page kinds to the presentation rules applied around them: dimming style, whether a click
 * on the dim pops the page, chat and player-controller use, top bar sections, shortcut, cost item
 * and goods, 3D panel flags, and suppression of system messages and bloom. It also classifies sky
 * isle object types. Almost every rule is a switch over the UIPageKind from GetPageKind. A few
 * branches read live state to pick a case, such as tutorial mode, a page's tab or type, or the
 * current and additive page kinds. The six classifiers that list kinds explicitly log an error for
 * an unlisted kind and return a default, so a new UIPageKind should be added to each of those
 * switches. The private GetTopBarContentVisible overload and ConvertUI3dPanel turn params lists
 * into bool arrays indexed by enum value, and SetUI3dPanelVisible hands such an array to UIMgr.
 */
using UnityEngine;

public static class M2UIDefine
{
	/// <summary>
	/// Section slots of the top bar. Because UserInfo is explicitly 0 and the rest follow in
	/// sequence, each member is a valid index into the bool array that the private
	/// GetTopBarContentVisible builds with length MAX.
	/// </summary>
	public enum TopBarContent
	{
		UserInfo = 0,              // 사용자 정보
		Goods,                     // 재화
		Return,                    // 돌아가기
		CostInfo,                  // 비용정보
		Buttons,                   // 버튼

		/// <summary>
		/// MAX is not a section. It equals the count of members above it (5) and sizes the
		/// visibility array, so any new section has to be added before it.
		/// </summary>
		MAX
	}

	/// <summary>
	/// Selects how SetUI3dPanelVisible applies the computed panel flags: ACTIVE updates panel
	/// activity and then alpha, while ALPHA updates alpha only.
	/// </summary>
	public enum UI3DPanelVisibleType
	{
		ACTIVE = 0,      //Active
		ALPHA,        //Alpha

		MAX
	}

	#region 확장 메서드

	/// <summary>
	/// 페이지뷰 인터페이스에서 페이지뷰 객체타입을 변환의 간략화를 위해 추가함.
	/// </summary>
	public static T GetPageView<T>(this IPageView pageview) where T : class, IPageView
	{
		// An as-cast, so a page view of another type yields null instead of throwing. The switches
		// below read members straight off the result once the page kind has matched.
		return pageview as T;
	}

	public static T GetPageComponent<T>(this IPageView pageview)
	{
		// Looks up a component of type T on the page's GameObject. The PageLandInfo and
		// PageBuildingInfo branches of IsUseDisableAreaPage read their page data this way.
		return pageview.GetGameObject().GetComponent<T>();
	}

	/// <summary>
	/// PageKind 무효(none) 여부 확인
	/// </summary>
	public static bool IsValid(this UIPageKind kind)
	{
		// Both bounds are exclusive, so None, Page_MAX and anything outside that range are
		// invalid; only kinds strictly between the two return true.
		return kind > UIPageKind.None && kind < UIPageKind.Page_MAX;
	}

	#region 퀘스트 스토리 대화용

	/// <summary>
	/// 퀘스트 스토리 대화가 가능한 pagekind
	/// </summary>
	public static bool CanShowQuestDialog(this UIPageKind kind)
	{
		// Five kinds allow the quest story dialog, and None is one of them, so a state with no
		// page kind counts as allowed. Every other kind returns false.
		switch (kind)
		{
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.None:
			case UIPageKind.Page_BattleZone_Result:
				return true;
		}

		return false;
	}

	#endregion

	#region 딤드처리 함수

	/// <summary>
	/// 딤드 처리 형태 반환
	/// </summary>
	public static DisableAreaType IsUseDisableAreaPage(this IPageView pageView)
	{
		// Returns the dimming style for a page: Black, Transparent, None or Inherit. Most kinds
		// map to a fixed style. The world map spot, land, building and story dialog kinds decide
		// from page data or from which other pages are open. A kind in no case logs an error and
		// gets Inherit.
		UIPageKind kind = pageView.GetPageKind();

		switch (kind)
		{
			// 블랙
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
				return DisableAreaType.Black;


			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_WorldMap_StageInfo:
				{
					// Returns Inherit if any one of these five checks is true: a battle result
					// open as a page or as an additive page, or an additive event spot, epic hero
					// spot or raid spot page. With none of them open, the list page gets no dim.
					bool isExistsPopups = M2.UI.IsExistsPageKind(UIPageKind.Page_BattleZone_Result) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Result) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_EventSpotInfo) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_EpicHeroSpotInfo) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_RaidSpotInfo);

					if (isExistsPopups)
					{
						return DisableAreaType.Inherit;
					}
					else
					{
						return DisableAreaType.None;
					}
				}

			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
				{
					// Here a battle result or a world boss result, open as a page or an additive
					// page, makes the dim Black rather than Inherit. With neither open the page is
					// not dimmed.
					bool isExistsPopups = M2.UI.IsExistsPageKind(UIPageKind.Page_BattleZone_Result) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Result) ||
					                      M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_World_Boss_Result) ||
					                      M2.UI.IsExistsPageKind(UIPageKind.Page_BattleZone_World_Boss_Result);

					if (isExistsPopups)
					{
						return DisableAreaType.Black;
					}
					else
					{
						return DisableAreaType.None;
					}
				}

			case UIPageKind.Page_LandInfo:
				{
					// PageLandInfo is read from the page's GameObject. The NONE and HOST
					// controller types stay undimmed, and every other type falls through to Black.
					PageLandInfo landInfo = pageView.GetPageComponent<PageLandInfo>();

					switch (landInfo.InfoData.Type)
					{
						case PageLandInfo.PopupLandInfoControllerType.NONE:
						case PageLandInfo.PopupLandInfoControllerType.HOST:
							{
								return DisableAreaType.None;
							}
					}

					return DisableAreaType.Black;
				}

			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:
				{
					// Unlike the spot list cases, this checks only the current page kind and the
					// current additive page kind. A battle result lower in the stack therefore
					// does not turn the abyssal spot info Black.
					if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result ||
					    M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BattleZone_Result)
					{
						return DisableAreaType.Black;
					}
					else
					{
						return DisableAreaType.None;
					}
				}

			case UIPageKind.Page_StoryDialog:
				{
					// A view that is not a PageStoryDialog gives None. A 2D dialog is dimmed
					// Black, and a 3D dialog is not dimmed.
					PageStoryDialog storyDialog = pageView as PageStoryDialog;
					if (storyDialog == null)
					{
						return DisableAreaType.None;
					}
					if (!storyDialog.IsShow3dDialog())
					{
						return DisableAreaType.Black;
					}

					return DisableAreaType.None;
				}

			case UIPageKind.Page_BuildingInfo:
				{
					PageBuildingInfo buildingInfo = pageView.GetPageComponent<PageBuildingInfo>();
					// CONSTRUCT and INSTANT building pages are always Black. Other types get
					// Inherit while a BuildingConstruct page is open as a page or an additive
					// page, and None otherwise.
					if (buildingInfo.Type == PageBuildingInfo.PageType.CONSTRUCT ||
					    buildingInfo.Type == PageBuildingInfo.PageType.INSTANT)
					{
						return DisableAreaType.Black;
					}

					bool isExistsPopups = M2.UI.IsExistsPageKind(UIPageKind.Page_BuildingConstruct) ||
					                      M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_BuildingConstruct);

					if (isExistsPopups)
					{
						return DisableAreaType.Inherit;
					}
					else
					{
						return DisableAreaType.None;
					}
				}


			// 투명
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_PrefabGuide:
				// Chat and prefab guide pages are the only kinds that return Transparent.
				return DisableAreaType.Transparent;


			// 딤드 없음
			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_TownBattle_Preview:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.Page_Item_Develop:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_WorldMap_Main:
				// Title, loading, battle, every battle result, character, develop, scenario and
				// the main town and map pages get no dimming, whatever the state.
				return DisableAreaType.None;


			// 검음
			case UIPageKind.Main_Init:
			case UIPageKind.Main_WebView:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_TownBattle:
			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_Guild:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_MailBox_Main:
			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_CoinShop:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_ClassInfo:
			case UIPageKind.Page_Reward:
			case UIPageKind.Page_PartySetting:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_BuyCustom:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_Config:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_Rank:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_RewardList:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_QuickPVPSelect:
			case UIPageKind.Page_RaidSelect:
			case UIPageKind.Page_RaidSpotInfo:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_Tutorial_ToolTip:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_GachaShop:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Quest_Complete:
			case UIPageKind.Page_Decoratoin:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_TeamPVP_Invite:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
				// Every kind in this group is dimmed Black without looking at any page state.
				return DisableAreaType.Black;
		}

		// Reached only by a kind that matches no case. The error names the kind, and Inherit is
		// returned so the caller still receives a value instead of an exception.
		Debug.LogErrorFormat("딤드 사용 여부가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return DisableAreaType.Inherit;
	}

	#endregion

	#region 채팅페이지 표시 처리

	/// <summary>
	/// 채팅페이지 표시 형태 반환
	/// </summary>
	public static bool IsUseChattingPage(this IPageView pageView)
	{
		// Chat is used only by the battle, real-time battle result, town main, world map main and
		// story dialog kinds. Every other kind returns false, and unlike the other classifiers
		// here it does so without an error log.
		UIPageKind kind = pageView.GetPageKind();

		switch (kind)
		{
			case UIPageKind.Page_BattleZone_Battle:
			{
				//튜토리얼 모드일때 채팅 창 지움
				if (LevelController.Instance.IsTutorialMode)
				{
					return false;
				}

				// Outside tutorial mode, the battle page always shows chat.
				return true;
			}

			// 배틀 결과 페이지의 채팅은 보이지 않도록 처리
			case UIPageKind.Page_BattleZone_RealTime_Result:
			{
				//튜토리얼 모드일떄 팔로워를 클릭시 리얼타임 결과가 두번 출력됨...
				if (LevelController.Instance.IsTutorialMode)
				{
					return false;
				}

				// Outside tutorial mode, the real-time result page decides through its
				// MiniChatView flag. A view that is not a PageBattleZoneRealTimeResult falls back
				// to showing chat.
				if (pageView != null)
				{
					var pageRealTimeResult = pageView as PageBattleZoneRealTimeResult;

					if (pageRealTimeResult != null)
						return pageRealTimeResult.MiniChatView;
				}

				return true;
			}

			// 여관과 월드맵에서만 보이도록 구현 품(공유메모리)
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_WorldMap_Main:
				return true;


			case UIPageKind.Page_StoryDialog:
				{
					// A 3D story dialog hides chat. A 2D dialog, or a view that is not a
					// PageStoryDialog, follows the shared UseChattingPage flag on
					// SceneSwitchManager.
					PageStoryDialog pageStoryDialog = pageView as PageStoryDialog;
					if (pageStoryDialog != null)
					{
						if (pageStoryDialog.IsShow3dDialog())
						{
							return false;
						}
					}

					return SceneSwitchManager.Instance.UseChattingPage;
				}
		}

		return false;
	}

	#endregion

	#region PlayerController 표시 처리

	public static bool IsUsePlayerControllerPage(this UIPageKind kind)
	{
		// Only the battle, battle combat message and town main kinds use the player controller.
		switch (kind)
		{
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_BattleZone_CombatMessage:
				return true;
		}

		return false;
	}

	public static bool IsUsePlayerControllerPage(this IPageView pageview)
	{
		// Delegates to the UIPageKind overload, so the page view and page kind forms share one
		// list of kinds.
		return IsUsePlayerControllerPage(pageview.GetPageKind());
	}

	#endregion

	#region IsRestrictNotifyPage
	public static bool IsRestrictNotifyPage(this UIPageKind kind)
	{
		// Only the default loading page restricts notifications.
		switch(kind)
		{
		case UIPageKind.Page_Loading_Default:
			return true;
		}
		return false;
	}
	public static bool IsRestrictSystemMessageNotifyPage(this UIPageKind kind)
	{
		// System message notifications are restricted only on the title and PC creation pages.
		// This list is independent of IsRestrictNotifyPage, so a kind can be in one and not the
		// other.
		switch(kind)
		{
		case UIPageKind.Main_Title:
		case UIPageKind.Page_CreatePc_Main:
			return true;
		}
		return false;
	}

	/// <summary>
	/// 퀘스트 새 대화가 들어올시 무시할 페이지
	/// </summary>
	public static bool IsRestrictQuestPage(this UIPageKind kind, UIPageKind additivePageKind)
	{
		// Only a battle base page ignores new quest dialogs, and only while its additive page is
		// not the battle result. For example, kind Page_BattleZone_Battle with additive
		// Page_BattleZone_Result returns false, and with any other additive it returns true. Every
		// other base kind returns false.
		switch (kind)
		{
			case UIPageKind.Page_BattleZone_Battle:
			{
				if (additivePageKind == UIPageKind.Page_BattleZone_Result)
				{
					return false;
				}
				return true;
			}
		}

		return false;
	}

	#endregion

	#region 딤드 클릭시 페이지 닫힘 처리

	/// <summary>
	/// 클릭시 팝처리 여부
	/// </summary>
	public static bool IsClickToPopPage(this IPageView pageView)
	{
		// Decides whether a click on the dimmed area pops this page. Most kinds are fixed to true
		// or false. The reward list, reward and class info pages decide from live state. A kind in
		// no case logs an error and returns true.
		UIPageKind kind = pageView.GetPageKind();

		switch (kind)
		{
			// 팝 가능 목록
			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Main_WebView:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_TownBattle_Preview:
			case UIPageKind.Page_TownBattle:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_Guild:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_Develop:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_MailBox_Main:
			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_CoinShop:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_LandInfo:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_BuyCustom:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_Config:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_Rank:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_StoryDialog:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_BuildingInfo:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_QuickPVPSelect:
			case UIPageKind.Page_RaidSelect:
			case UIPageKind.Page_RaidSpotInfo:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_PrefabGuide:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Quest_Complete:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_Main:
			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:
			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
			case UIPageKind.Page_WorldMap_StageInfo:
			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_TeamPVP_Invite:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
				// Pages in this group always close on a dim click.
				return true;


			// 탭 상황에 따라 클릭시 팝되는 놈
			case UIPageKind.Page_RewardList:// 전체받기 상황 지연중 탭 불가능하도록 팝로직을 뺌
			{
				// Pop follows the page's CanSkip flag, so the dim cannot close the reward list
				// while CanSkip is false.
				var page = pageView.GetPageView<PageRewardList>();
				return page.CanSkip;
			}
			case UIPageKind.Page_Reward:// 보상 수령중 or 보상 수령 완료 후 혼동을 방지하기 위해 팝로직을 뺌
			{
				// Pop is refused while the reward page's IsReward is true and allowed once it is
				// false.
				var page = pageView.GetPageView<PageReward>();
				if (page.IsReward)
				{
					return false;
				}
				return true;
			}
			case UIPageKind.Page_ClassInfo://배틀 결과 페이지(boss 추출)위 Page_ClassInfo 닫으면 무조건 다시 열리게 되어 팝로직을 뺌
				// Class info cannot be popped while a battle result is open as a page or an
				// additive page, and can be popped otherwise.
				if (M2.UI.IsExistsPageKind(UIPageKind.Page_BattleZone_Result) ||
				    M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Result))
				{
					return false;
				}
				return true;

			// 팝 안되는 놈
			case UIPageKind.Main_Init:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_PartySetting:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			case UIPageKind.Page_Tutorial_ToolTip:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_GachaShop:
			case UIPageKind.Page_Decoratoin:
				// Pages in this group never close from a dim click.
				return false;
		}

		// Fallback for a kind in no case: the error names it, and true makes the page poppable by
		// a dim click.
		Debug.LogErrorFormat("딤드 처리가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return true;
	}

	#endregion

	#region 상단바

	/// <summary>
	/// 상단바 바로가기 항목표시 여부 반환
	/// </summary>
	public static bool IsTopBarShortcutVisible(this IPageView pageView)
	{
		// The current page kind is checked first, not this page's own kind. While the battle page
		// or the town battle preview is current, the shortcut is hidden for every page view passed
		// in.
		var kind = M2.UI.GetCurrentPageKind();

		// 배틀 페이지에서는 바로가기 처리 X
		if (kind == UIPageKind.Page_BattleZone_Battle || kind == UIPageKind.Page_TownBattle_Preview)
		{
			return false;
		}

		UIPageKind pageKind = pageView.GetPageKind();

		// The first switch holds the kinds that hide the shortcut or decide it from state. A kind
		// that returns here never reaches the second switch.
		switch (pageKind)
		{
			// 딤드 한종류 메뉴인경우 제거
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_TownBattle_Preview:
			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_MailBox_Main:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_ClassInfo:
			case UIPageKind.Page_Reward:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_Config:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_RewardList:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_RaidSelect:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			case UIPageKind.Page_Tutorial_ToolTip:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_PrefabGuide:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Quest_Complete:
				// Cutscenes, results, popups and config-style pages in this group never show the
				// shortcut.
				return false;

			case UIPageKind.Page_LandInfo:
				// Land info shows the shortcut only while no focus effect is playing.
				return !M2.UI.IsPlayingFocusFx();

			case UIPageKind.Page_PartySetting:
			{
				PagePartySetting partySetting = pageView.GetPageView<PagePartySetting>();
				// Party setting hides the shortcut once the party reports ready, and shows it
				// before that.
				bool isReady = partySetting.IsReady();
				if (isReady)
				{
					return false;
				}
				return true;
			}

			case UIPageKind.Page_QuickPVPSelect:
			{
				// Quick PVP select hides the shortcut while the world controller type is STAGE and
				// shows it in any other controller type.
				if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
				{
					return false;
				}
				return true;
			}
		}
		// 나머지는 전부 표시 처리
		switch (pageKind)
		{
			// The second switch lists the kinds that always show the shortcut. A kind in neither
			// switch logs an error and is shown anyway.
			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Init:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Main_WebView:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_TownBattle:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_Guild:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_Develop:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_CoinShop:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_BuyCustom:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_Rank:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_StoryDialog:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_BuildingInfo:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_RaidSpotInfo:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_GachaShop:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_Decoratoin:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_Main:
			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:
			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
			case UIPageKind.Page_WorldMap_StageInfo:
			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_TeamPVP_Invite:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
				return true;
		}

		Debug.LogErrorFormat("상단바 바로가기가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return true;
	}

	/// <summary>
	/// 상단바 코스트 표시를 위한 테이블 정보 반환
	/// </summary>
	public static Item_Data GetTopBarCostItemTableData(this IPageView pageView)
	{
		// Returns the item whose amount the top bar shows as this page's cost, or null when there
		// is none. The item comes from one of these sources: a stage's COST_NAME for a stage taken
		// from the page or the player, the town battle cost type in M2SharedConfig, the first
		// RUBIT category item, or an item ID held by the page. A kind in no case logs an error and
		// returns null.
		UIPageKind pageKind = pageView.GetPageKind();

		switch (pageKind)
		{
			case UIPageKind.Page_BattleZone_Result:
			{
				// The battle result uses the player's current stage. A town battle costs the
				// configured town battle item, and any other stage type uses that stage's
				// COST_NAME.
				SytaVia.StageType type = Player.Instance.CurrentStageType;
				if (type == SytaVia.StageType.TOWNBATTLE)
				{
					return M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE);
					}

				int stageTableId = Player.Instance.CurrentPartyStageId;
				Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

				// COST_NAME counts as absent when IsNullOrEmtpyOrZero is true. The first item
				// table entry of the RUBIT category is then returned, which may itself be null.
				if (!StringExt.IsNullOrEmtpyOrZero(stageTableData.COST_NAME))
				{
					return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
				}
				else
				{
					Item_Data itemTableData = GItemHelper.GetFirstItemTableDataByCategory(SytaVia.ItemCategory.RUBIT);
					if (itemTableData != null)
					{
						return itemTableData;
					}
					return null;
				}
			}

			case UIPageKind.Page_PartySetting:
			{
				PagePartySetting pagePartySetting = pageView.GetPageView<PagePartySetting>();

				// 타운 배틀일때는 무제한으로 처리됨
				SytaVia.StageType type = pagePartySetting.GetPartyStageType();
				// The stage type comes from the party setting page. BATTLEFIELD returns null
				// before the town battle check is reached, so battlefield parties show no cost
				// item.
				if (type == SytaVia.StageType.BATTLEFIELD)
				{
					return null;
				}
				if (type == SytaVia.StageType.TOWNBATTLE)
				{
					return M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE);
				}

				// Remaining stage types follow the same COST_NAME then RUBIT fallback as the
				// battle result case, using the stage ID held by the party setting page instead of
				// the player's.
				int stageTableId = pagePartySetting.GetPartyStageId();
				Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

				if (!StringExt.IsNullOrEmtpyOrZero(stageTableData.COST_NAME))
				{
					return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
				}

				Item_Data itemTableData = GItemHelper.GetFirstItemTableDataByCategory(SytaVia.ItemCategory.RUBIT);
				if (itemTableData != null)
				{
					return itemTableData;
				}
				return null;
			}

			case UIPageKind.Page_BuyCustom:
			{
				PageBuyCustom pageBuyCustom = pageView.GetPageView<PageBuyCustom>();

				// The value returned by the buy page's GetValue is used directly as an item table
				// ID.
				int customTableId = pageBuyCustom.GetValue();

				return M2TableDB.Item.GetDataByID(customTableId);
			}


			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_TownBattle_Preview:
			case UIPageKind.Page_TownBattle:
			{
				// The town battle result, preview and town battle pages all show the configured
				// town battle cost item.
				return M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE);
			}

			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
			{
				// World boss stage info takes the stage ID from the page and looks up that stage's
				// COST_NAME, with no RUBIT fallback for an empty name.
				PageWorldMapWorldBossInfo pageWorldBossInfo = pageView.GetPageView<PageWorldMapWorldBossInfo>();

				Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(pageWorldBossInfo.StageId);

				return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
			}
			case UIPageKind.Page_RaidSpotInfo:
			{
				// The raid spot page is fetched from the additive pages instead of being cast from
				// pageView. If its selected spot is not open the result is null. Otherwise the
				// spot's representative stage supplies COST_NAME.
				PageRaidSpotInfo pageRaidSpotInfo = M2.UI.GetAdditivePage(UIPageKind.Page_RaidSpotInfo) as PageRaidSpotInfo;
				Spot_Data spotTableData;
				if (GStageHelper.TryGetOpenSpotData(pageRaidSpotInfo.SelectedSpotId, out spotTableData))
				{
					Stage_Data stageTableData = GStageHelper.GetRepresentStageTableDataBySpot(spotTableData);
					return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
				}
				return null;
			}

			case UIPageKind.Page_RaidSelect:
			{
				foreach (var element in M2TableDB.Raid_Boss.rowsByID)
				{
					Spot_Data spotTableData;
					if (GStageHelper.TryGetOpenSpotData(element.Value.SPOT, out spotTableData))
					{
						Stage_Data stageTableData = GStageHelper.GetRepresentStageTableDataBySpot(spotTableData);
						return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
					}
					return null;
				}
				return null;
			}

			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_WorldMap_Main:
			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:
			{
				// Character, town and map pages always show the first RUBIT category item, with no
				// stage lookup.
				return GItemHelper.GetFirstItemTableDataByCategory(SytaVia.ItemCategory.RUBIT);
			}

			case UIPageKind.Page_Rank:
			{
				PageRank pageRank = pageView.GetPageView<PageRank>();

				// The rank page's tab decides the cost item. RANK_ROB uses the configured async
				// rank rob stage, COMPETITION uses a realtime match stage, WORLD_BOSS uses the
				// open world boss stage, TOWN_BATTLE uses the town battle item, and any other tab
				// uses RUBIT.
				switch (pageRank.RankTabType)
				{
					case RankTabType.RANK_ROB:
						{
							Stage_Data pvpData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
							return M2TableDB.Item.GetDataByNAME(pvpData.COST_NAME);
						}

					case RankTabType.COMPETITION:
					{
						if (pageRank.RankSubTabType == RankSubTabType.PVP_1VS1)
						{
							// The 1vs1 and 3vs3 subtabs map to their realtime match types, then to
							// a stage table ID, and then to that stage's COST_NAME.
							int stageTableId = GPvpBattleHelper.GetRealtimeMatchStageTableId(SytaVia.RealtimeMatchType.MATCH_1VS1_1);
							Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);
							return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
						}
						else if (pageRank.RankSubTabType == RankSubTabType.PVP_3VS3)
						{
							int stageTableId = GPvpBattleHelper.GetRealtimeMatchStageTableId(SytaVia.RealtimeMatchType.MATCH_3VS3_1);
							Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);
							return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
						}

						// A competition subtab other than 1vs1 and 3vs3 falls back to the first
						// RUBIT item.
						return GItemHelper.GetFirstItemTableDataByCategory(SytaVia.ItemCategory.RUBIT);
					}

					case RankTabType.WORLD_BOSS:
					{
						// 월드보스가 오픈되어 있지 않으면 코스트가 보이지 않도록 처리해야 함
						if (Player.Instance.WorldBossOpenStageId == 0)
						{
							return null;
						}

						Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(Player.Instance.WorldBossOpenStageId);
						return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
					}

					case RankTabType.TOWN_BATTLE:
					{
						return M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE);
					}

					default:
					{
						return GItemHelper.GetFirstItemTableDataByCategory(SytaVia.ItemCategory.RUBIT);
					}
				}
			}

			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
			{
				int stageSpotTableId = Player.Instance.GetEpicHeroSpotTableId();
				// When GetEpicHeroSpotTableId returns 0, the method returns null before any table
				// lookup.
				if (stageSpotTableId == 0)
				{
					return null;
				}

				Spot_Data stageSpotTableData = M2TableDB.Spot.GetDataByID(stageSpotTableId);

				// Stage로 일원화 합니다. 첫번째 Stage에서만 검증하면 됨
				string stageName = stageSpotTableData.STAGE_[0];

				Stage_Data stageTableData = M2TableDB.Stage.GetDataByNAME(stageName);

				return M2TableDB.Item.GetDataByNAME(stageTableData.COST_NAME);
			}

			// Kinds in this group have no cost item. They return null without the error log that a
			// kind in no case produces.
			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Init:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Main_WebView:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_Guild:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_Develop:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_MailBox_Main:
			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_CoinShop:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_ClassInfo:
			case UIPageKind.Page_LandInfo:
			case UIPageKind.Page_Reward:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_Config:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_StoryDialog:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_RewardList:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_BuildingInfo:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_QuickPVPSelect:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_Tutorial_ToolTip:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_PrefabGuide:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_GachaShop:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Quest_Complete:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_Decoratoin:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_StageInfo:
			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_TeamPVP_Invite:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
				return null;
		}

		Debug.LogErrorFormat("상단바 코스트 표시가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return null;
	}

	/// <summary>
	/// 상단바 표시 정보 배열 반환
	/// </summary>
	public static bool[] GetTopBarContentVisible(this IPageView pageView)
	{
		// Returns one flag per TopBarContent slot for the sections this page shows, or null. Fixed
		// layouts go through the private params overload. Story dialog, config, party setting and
		// tutorial tooltip pick a layout from state. A null result and an all-false array are
		// different outcomes: the last case group and unlisted kinds return null, while the
		// empty-layout group returns five false flags.
		UIPageKind pageKind = pageView.GetPageKind();

		switch (pageKind)
		{
			case UIPageKind.Page_TownBattle_Preview:
			{
				// Flags are set by enum value, so the order of the list does not matter. This
				// layout gives {false, true, true, true, true}, the same as the default
				// four-section layout below written in another order.
				TopBarContent[] contents = new TopBarContent[] { TopBarContent.Return, TopBarContent.Goods, TopBarContent.CostInfo, TopBarContent.Buttons };
				return GetTopBarContentVisible(contents);
			}

			case UIPageKind.Page_Town_Main:
			{
				// Town main is the only kind whose layout includes UserInfo, so all five of its
				// flags are true.
				var contents = new TopBarContent[] { TopBarContent.UserInfo, TopBarContent.Goods, TopBarContent.CostInfo, TopBarContent.Buttons };
				return GetTopBarContentVisible(contents);
			}

			case UIPageKind.Page_StoryDialog:
			{
				PageStoryDialog pageStoryDialog = pageView.GetPageView<PageStoryDialog>();

				if (pageStoryDialog != null)
				{
					if (pageStoryDialog.IsShow3dDialog())
					{
						// A 3D dialog hides every section, because the empty list yields five
						// false flags.
						var contents = new TopBarContent[] { };
						return GetTopBarContentVisible(contents);
					}
				}

				// A 2D dialog reuses the section flags held in SceneSwitchManager.ContentVisibles.
				// Returning a clone keeps later writes to the result from changing that shared
				// array.
				var originVisibles = SceneSwitchManager.Instance.ContentVisibles;

				// If the shared visibility state is null, this method also returns null. Otherwise
				// it returns the values held in the shared state.
				if (originVisibles == null)
				{
					return null;
				}

				// The values in the shared state are copied into the result.
				return (bool[])originVisibles.Clone();
			}

			case UIPageKind.Page_Config:
			{
				var pageConfig = pageView.GetPageView<PageConfig>();

				// The config page shows Goods, Return, CostInfo and Buttons only when UseTopBar is
				// set. Otherwise, or when the view is not a PageConfig, every flag is false.
				if (pageConfig != null)
				{
					if (pageConfig.UseTopBar)
					{
						var contents = new[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo, TopBarContent.Buttons };

						return GetTopBarContentVisible(contents);
					}
				}

				return GetTopBarContentVisible(new TopBarContent[] { });
			}

			case UIPageKind.Page_PartySetting:
			{
				// This reads the current page kind rather than the party page's own kind. When it
				// is the battle page or the town battle preview, Buttons is left out, and only
				// Goods, Return and CostInfo are set.
				UIPageKind beforeKind = M2.UI.GetCurrentPageKind();

				// 코스트 항목이 노출되지 않도록 처리해야 함
				if (beforeKind == UIPageKind.Page_BattleZone_Battle || beforeKind == UIPageKind.Page_TownBattle_Preview)
				{
					var contents = new TopBarContent[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo };
					return GetTopBarContentVisible(contents);
				}
				else
				{
					var contents = new TopBarContent[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo, TopBarContent.Buttons };
					return GetTopBarContentVisible(contents);
				}
			}

			case UIPageKind.Page_Tutorial_ToolTip:
			{
				// In tutorial mode the tooltip returns null. Otherwise it shows Goods, Return and
				// CostInfo.
				if (LevelController.Instance.IsTutorialMode)
				{
					return null;
				}
				else
				{
					TopBarContent[] contents = new TopBarContent[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo };
					return GetTopBarContentVisible(contents);
				}
			}

			case UIPageKind.Page_TownBattle:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_Guild:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_Develop:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_MailBox_Main:
			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_CoinShop:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_LandInfo:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_Rank:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_RewardList:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_BuildingInfo:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_QuickPVPSelect:
			case UIPageKind.Page_RaidSelect:
			case UIPageKind.Page_RaidSpotInfo:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_GachaShop:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_Decoratoin:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_Main:
			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:
			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
			{
				// The default layout for ordinary menu pages sets every section except UserInfo,
				// giving {false, true, true, true, true}.
				var contents = new[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo, TopBarContent.Buttons };
				return GetTopBarContentVisible(contents);
			}

			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_ClassInfo:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_Quest_Complete:
			{
				// Cutscenes and reward-style popups drop Buttons and keep Goods, Return and
				// CostInfo, giving {false, true, true, true, false}.
				var contents = new TopBarContent[] { TopBarContent.Goods, TopBarContent.Return, TopBarContent.CostInfo };
				return GetTopBarContentVisible(contents);
			}

			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Init:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Main_WebView:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			{
				// These kinds get an array with all five flags false, not null.
				return GetTopBarContentVisible(new TopBarContent[] { });
			}

			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Reward:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_BuyCustom:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_PrefabGuide:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_WorldMap_StageInfo:
			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_TeamPVP_Invite:
			{
				// These kinds return null, the same as an unlisted kind but without the error log.
				return null;
			}
		}

		// A kind in no case logs its name and returns null.
		Debug.LogErrorFormat("상단바 표시가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return null;
	}

	/// <summary>
	/// 상단바 컨텐츠 표시 여부 배열 반환
	/// </summary>
	private static bool[] GetTopBarContentVisible(params TopBarContent[] contents)
	{
		// The array length is TopBarContent.MAX, and every slot starts false. Each listed content
		// then sets its own index to true. Example: {Goods, CostInfo} gives {false, true, false,
		// true, false}. A repeated entry sets the same flag again, and an empty list leaves all
		// five false.
		bool[] result = new bool[(int)TopBarContent.MAX];

		// 미표시를 기본값으로함
		for (var i = 0; i < result.Length; ++i)
		{
			result[i] = false;
		}

		for (var i = 0; i < contents.Length; ++i)
		{
			result[(int)contents[i]] = true;
		}

		return result;
	}

	/// <summary>
	/// 상단바 재화 표시여부 정의 반환
	/// </summary>
	public static SytaVia.ItemCategory[] GetTopBarGoodsVisible(this IPageView pageView)
	{
		// Returns the goods categories the top bar shows for this page, in display order, or null
		// for none. Most kinds map to a fixed list. The coin shop, party setting and mail box
		// pages pick a list from page state. A kind in no case logs an error and returns null.
		var kind = pageView.GetPageKind();

		switch (kind)
		{
			case UIPageKind.Page_TownBattle_Preview:
			case UIPageKind.Page_Guild_SkillLevelUp:
			case UIPageKind.Page_RandomShop:
			case UIPageKind.Page_LandInfo:
			case UIPageKind.Page_RaidSpotInfo:
			case UIPageKind.Page_GoddessMembership:
			case UIPageKind.Page_Membership:
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_WorldMap_Main:
			case UIPageKind.Page_WorldMap_NormalSpotInfo:
			case UIPageKind.Page_WorldMap_EventSpotInfo:
			case UIPageKind.Page_WorldMap_WorldBossStageInfo:
			case UIPageKind.Page_SelectArtifactInfo:
			case UIPageKind.Page_Dispatch_Main:
			case UIPageKind.Page_Vip_Shop:
			case UIPageKind.Page_TeamPVP_Invite:

				// These map, town, spot and membership pages show CASH, RUBIT, AP and BP.
				return GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.AP,
					SytaVia.ItemCategory.BP);

			case UIPageKind.Page_Friend_Main:
			case UIPageKind.Page_BuildingDyeing:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Decoratoin:

				// Friend, dyeing, outpost detail and decoration pages show ORB and ZENNY after
				// CASH and RUBIT.
				return GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.ORB,
					SytaVia.ItemCategory.ZENNY);

			case UIPageKind.Page_WorldMap_AbyssalSpotInfo:

				// Abyssal spot info shows only three goods, with SCROLL1 third.
				return GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.SCROLL1);

			case UIPageKind.Page_CashShop:
			case UIPageKind.Page_PackageShop:
			case UIPageKind.Page_GachaShop:
				// Cash, package and gacha shops show CASH, RUBIT and EVENT_POINT_00.
				return GetTopBarGoodsVisible(
						SytaVia.ItemCategory.CASH,
						SytaVia.ItemCategory.RUBIT,
						SytaVia.ItemCategory.EVENT_POINT_00);

			case UIPageKind.Page_CoinShop:
			{
				PageCoinShop coinShop = pageView.GetPageView<PageCoinShop>();
				// Each coin shop type pairs CASH and RUBIT with one type-specific currency and
				// then EVENT_POINT_00. A type with no case shows only CASH, RUBIT and
				// EVENT_POINT_00.
				switch (coinShop.Type)
				{
					case SytaVia.ShopCategoryType.EXP://EXP
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.ORB,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.EVENT_00://EVENT_00
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.EVENT_POINT_02,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.PVP://PVP
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.SCROLL2,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.SPIRIT_MEAT://SPIRIT_MEAT
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.ZENNY,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.PC_PIECE://PC_PIECE
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.PCPIECE,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.PC_PULL://PC_PULL
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.SCROLL1,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.EPIC_PIECE://EPIC_PIECE
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.EPICCIECE,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.GUILD_POINT://GUILD_POINT
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.GUILD_CONTIREVUTION,
							SytaVia.ItemCategory.EVENT_POINT_00);

					case SytaVia.ShopCategoryType.CLASS_PT://CLASS_PT
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.SCROLL2,
							SytaVia.ItemCategory.EVENT_POINT_00);
					default:
						return GetTopBarGoodsVisible(
							SytaVia.ItemCategory.CASH,
							SytaVia.ItemCategory.RUBIT,
							SytaVia.ItemCategory.EVENT_POINT_00);
				}
			}


			case UIPageKind.Page_PartySetting:
			{
				PagePartySetting pagePartySetting = pageView.GetPageView<PagePartySetting>();

				// The default party list is CASH, RUBIT, AP and BP. It is replaced only when the
				// stage named by StageId has a usable first BUFF_COST_TYPE entry.
				SytaVia.ItemCategory[] visibles = GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.AP,
					SytaVia.ItemCategory.BP);

				if (pagePartySetting != null)
				{
					int stageId = pagePartySetting.StageId;

					// A null party page, or a StageId of 0 or below, keeps the default list
					// without reading the stage table.
					if (stageId > 0)
					{
						Stage_Data stageTableData = M2TableDB.Stage.GetDataByID(stageId);

						if (stageTableData.BUFF_COST_TYPE.Length > 0)
						{
							// Only BUFF_COST_TYPE[0] is read. The default list stays if that entry
							// is empty or zero by IsNullOrEmtpyOrZero, or if its item name
							// resolves to no category.
							if (!StringExt.IsNullOrEmtpyOrZero(stageTableData.BUFF_COST_TYPE[0]))
							{
								SytaVia.ItemCategory itemCategory = (SytaVia.ItemCategory)(-1);
								if (GItemHelper.TryGetItemTableCategoryByItemTableName(stageTableData.BUFF_COST_TYPE[0], out itemCategory))
								{
									// An AP or BP cost keeps the default four entries. Any other
									// category replaces AP and BP, leaving three entries: CASH,
									// RUBIT and the buff cost category.
									if (itemCategory != SytaVia.ItemCategory.AP && itemCategory != SytaVia.ItemCategory.BP)
									{
										// 소모 아이템이 추가됨
										visibles = GetTopBarGoodsVisible(
											SytaVia.ItemCategory.CASH,
											SytaVia.ItemCategory.RUBIT,
											itemCategory);
									}
								}
							}
						}
					}
				}

				return visibles;
			}


			case UIPageKind.Page_MailBox_Main:
			{
				PageMailBox pageMailBox = pageView.GetPageView<PageMailBox>();

				// MailBoxTab.Value true selects the first goods set and false selects the second.
				// The two sets share CASH and RUBIT and differ in AP and BP versus ORB and ZENNY.
				if (pageMailBox.MailBoxTab.Value)
				{
					// 받은 편지함
					return GetTopBarGoodsVisible(
						SytaVia.ItemCategory.CASH,
						SytaVia.ItemCategory.RUBIT,
						SytaVia.ItemCategory.AP,
						SytaVia.ItemCategory.BP);
				}
				else
				{
					// 보낸 편지함
					return GetTopBarGoodsVisible(
						SytaVia.ItemCategory.CASH,
						SytaVia.ItemCategory.RUBIT,
						SytaVia.ItemCategory.ORB,
						SytaVia.ItemCategory.ZENNY);
				}
			}

			case UIPageKind.Page_Guild:
			{
				// The guild page shows guild contribution as its third good.
				return GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.GUILD_CONTIREVUTION);
			}

			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Item_Develop:
			{
				// Character info, character select and item develop pages show LIMITBREAK_STONE as
				// their third good.
				return GetTopBarGoodsVisible(
					SytaVia.ItemCategory.CASH,
					SytaVia.ItemCategory.RUBIT,
					SytaVia.ItemCategory.LIMITBREAK_STONE);
			}


			// Kinds in this group show no goods and return null without the error log.
			case UIPageKind.Main_ServerSelecter:
			case UIPageKind.Main_Init:
			case UIPageKind.Main_Loading:
			case UIPageKind.Main_Title:
			case UIPageKind.Main_WebView:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_BattleZone_Option:
			case UIPageKind.Page_BattleZone_InGameTest:
			case UIPageKind.Page_BattleZone_CombatMessage:
			case UIPageKind.Page_BattleZone_DamegeInfo:
			case UIPageKind.Page_TownBattle:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_Npc_Evaluation:
			case UIPageKind.Page_Class_Manage:
			case UIPageKind.Page_Npc_CheckCondition:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_CreatePc_Main:
			case UIPageKind.CutScene_TownLevelUp:
			case UIPageKind.CutScene_ClassUp:
			case UIPageKind.CutScene_ClassAcquire:
			case UIPageKind.CutScene_SkillLevelUp:
			case UIPageKind.CutScene_GuildLevelUp:
			case UIPageKind.CutScene_ItemDevelop:
			case UIPageKind.CutScene_ItemDevelopResult:
			case UIPageKind.CutScene_VIPLevelUp:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.CutScene_ItemCompose:
			case UIPageKind.CutScene_ClassCompose:
			case UIPageKind.CutScene_UndoBreakLimit:
			case UIPageKind.Page_Guild_Log:
			case UIPageKind.Page_Guild_Npc_Share:
			case UIPageKind.Page_Guild_ChangeMaster:
			case UIPageKind.Page_Guild_War_Pick:
			case UIPageKind.Page_Guild_War_Play:
			case UIPageKind.Page_Item_PowerUp_Result:
			case UIPageKind.Page_Item_Sub_Stat_Lock:
			case UIPageKind.Page_Item_Select_Change_Set:
			case UIPageKind.Page_Item_Change_SetEffect_Result:
			case UIPageKind.Page_Item_Info:
			case UIPageKind.Page_HigherEquipItemList:
			case UIPageKind.Page_Equipment_Select:
			case UIPageKind.Page_Loading_Default:
			case UIPageKind.Page_PackageDetailInfo:
			case UIPageKind.Page_PackagePopup:
			case UIPageKind.Page_Revocation:
			case UIPageKind.Page_ClassInfo:
			case UIPageKind.Page_Reward:
			case UIPageKind.Page_InstantClearCondition:
			case UIPageKind.Page_OfflineBattleCondition:
			case UIPageKind.Page_OfflineBattleStartWarning:
			case UIPageKind.Page_AutoBattleCondition:
			case UIPageKind.Page_AttributeInfo:
			case UIPageKind.Page_ChangeInfo:
			case UIPageKind.Page_AbyssalAutoClear:
			case UIPageKind.Page_PvpDefenceParty:
			case UIPageKind.Page_NewChatting:
			case UIPageKind.Page_NewWhisper:
			case UIPageKind.Page_ReadMail:
			case UIPageKind.Page_Input:
			case UIPageKind.Page_BoastItem:
			case UIPageKind.Page_BuyShopItem:
			case UIPageKind.Page_BuyCustom:
			case UIPageKind.Page_InventoryExpand:
			case UIPageKind.Page_ChatUserInfo:
			case UIPageKind.Page_Config:
			case UIPageKind.Page_Vip_Profile:
			case UIPageKind.Page_Rank:
			case UIPageKind.Page_PvpRankRewardInfo:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Page_Emoticon:
			case UIPageKind.Page_TeamRadio:
			case UIPageKind.Page_StoryDialog:
			case UIPageKind.Page_LoginBonus:
			case UIPageKind.Page_DisadventageAttribute:
			case UIPageKind.Page_RewardList:
			case UIPageKind.Page_ExpireItemList:
			case UIPageKind.Page_InstantClearReward:
			case UIPageKind.Page_OfflineBattleReward:
			case UIPageKind.Page_BuildingInfo:
			case UIPageKind.Page_Storage:
			case UIPageKind.Page_Trader:
			case UIPageKind.Page_Credit:
			case UIPageKind.Page_InfoDetail:
			case UIPageKind.Page_ConfigLanguageSelect:
			case UIPageKind.Page_ConfigLeaveAccount:
			case UIPageKind.Page_NewNpc:
			case UIPageKind.Page_HonorTitle:
			case UIPageKind.Page_Item_Select_Sell:
			case UIPageKind.Page_Illustrations_Filter:
			case UIPageKind.Page_Item_Select_Auto:
			case UIPageKind.Page_Class_Select_Auto:
			case UIPageKind.Page_Item_CheckCondition:
			case UIPageKind.Page_CouponRegister:
			case UIPageKind.Page_PageOperationEvent:
			case UIPageKind.Page_ItemInventory:
			case UIPageKind.Page_QuickPVPSelect:
			case UIPageKind.Page_RaidSelect:
			case UIPageKind.Page_RealTimePvpMatchConfirm:
			case UIPageKind.Page_OperationEventList:
			case UIPageKind.Page_GoodsBonusList:
			case UIPageKind.Page_Tutorial_ToolTip:
			case UIPageKind.Page_ContentUnlock:
			case UIPageKind.Page_All_Restore:
			case UIPageKind.Page_CharPowerUpGuide:
			case UIPageKind.Page_PrefabGuide:
			case UIPageKind.Page_Event7DayCashCharge:
			case UIPageKind.Page_FirstPaymentEvent:
			case UIPageKind.Page_Quest7DayEvent:
			case UIPageKind.Page_EpicHeroEvent:
			case UIPageKind.Page_MoveOutpost:
			case UIPageKind.Page_ContentsGuide:
			case UIPageKind.Page_LoginWeekBonus:
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Quest_Main:
			case UIPageKind.Page_Quest_Mission:
			case UIPageKind.Page_Quest_Story:
			case UIPageKind.Page_DailyTimeReward:
			case UIPageKind.Page_Quest_Complete:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_EpicHeroSpotInfo:
			case UIPageKind.Page_WorldMap_StageInfo:
			case UIPageKind.Page_WorldMap_SpotList:
			case UIPageKind.Page_BattleFieldSelect:
			case UIPageKind.Page_BattleFieldSpotInfo:
			case UIPageKind.Page_Dispatch_Reward:
			case UIPageKind.Page_BingoEvent:
			case UIPageKind.Page_PhoneNumberEvent:
			case UIPageKind.Page_Notice:
				return null;
		}

		Debug.LogErrorFormat("재화 표시가 정의되지 않았습니다 : {0}", pageView.GetPageKind());
		return null;
	}

	/// <summary>
	/// 포커스가 필요한지 확인
	/// </summary>
	public static bool CheckFocusGuide(UIPageKind topPage)
	{
		// Stage info and spot list top pages need focus only while a normal spot info page is open
		// as an additive page. Every other top page kind returns true.
		if (topPage == UIPageKind.Page_WorldMap_StageInfo || topPage == UIPageKind.Page_WorldMap_SpotList)
		{
			// 어나더 도시 리스트만 있을 시엔 그냥 미분 영역 열림
			if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_NormalSpotInfo))
			{
				return true;
			}
			return false;
		}

		return true;
	}

	private static SytaVia.ItemCategory[] GetTopBarGoodsVisible(params SytaVia.ItemCategory[] goods)
	{
		// Copies the params array element by element into a new array of the same length, so the
		// order the caller gives is the display order returned.
		SytaVia.ItemCategory[] result = new SytaVia.ItemCategory[goods.Length];
		for (int i = 0; i < result.Length; ++i)
		{
			result[i] = goods[i];
		}

		return result;
	}

	/// <summary>
	/// 재화 획득 연출 보여지는지 여부
	/// </summary>
	public static bool IsShowGoodsEffect()
	{
		// Without a PageSystem instance the goods effect is not shown.
		var pageSystem = PageSystem.Instance;
		if (pageSystem == null)
		{
			return false;
		}

		// When the current page is the battle page, the answer comes from whether the top bar's
		// Goods object is active, not from a fixed value.
		UIPageKind topPageKind = M2.UI.GetCurrentPageKind();
		//Page_BattleZone_Battle은 상단바가 완전히 숨겨지고 그것을 믿고 재사용하는 것이므로
		if (topPageKind == UIPageKind.Page_BattleZone_Battle)
		{
			return pageSystem.TopBar.Goods.gameObject.activeSelf;
		}
		else
		{
			//상단바 없이 떠 있는 페이지인 경우 
			if (M2.UI.IsShowAdditivePage())
			{
				// The same activeSelf check applies when the battle page is the current additive
				// page. Any other combination returns true.
				UIPageKind additiveKind = M2.UI.GetCurrentAdditivePageKind();

				//상단바의 Goods가 보이는 경우 위에 페이지가 상단바를 숨기지 못한 것을 숨긴다
				if (additiveKind == UIPageKind.Page_BattleZone_Battle)
				{
					return pageSystem.TopBar.Goods.gameObject.activeSelf;
				}
			}
		}

		return true;
	}
	#endregion

	#region 상단 재화 획득 연출 레벨에 따라 색상 변경시 사용
	public static bool CheckMaxGoodsColor(SytaVia.ItemCategory category)
	{
		// Only AP, BP and ORB use the max goods color, and every other category returns false.
		switch (category)
		{
			case SytaVia.ItemCategory.AP:
			case SytaVia.ItemCategory.BP:
			case SytaVia.ItemCategory.ORB:
				return true;
		}

		return false;
	}

	#endregion

	#region Time Scale 무시

	/// <summary>
	/// Returns a constant true, independent of any page state.
	/// </summary>
	public static bool IsIgnoreTimeScaleUI()
	{
		//모든 UI는 Time Scale 0에서 동작해야 함
		return true;
	}

	#endregion
	#region 3D UI 표시/미표시 체크

	/// <summary>
	/// 3D UI 표시/미표시, 알파에서 사용되는 UI 타입에 대한 체크
	/// </summary>
	public static void SetUI3dPanelVisible(UIPageKind kind, UI3DPanelVisibleType type)
	{
		// Builds panel flags in two passes and applies them through UIMgr. The first switch gives
		// town, outpost, map and search kinds the state-dependent flags from SetCheckPanel. The
		// second switch then overwrites panels for the kinds it names, so the outpost, decoration,
		// defense deck, construct and search kinds end with every flag false. Town main, town map
		// main and world map main reach the default case, which keeps the first-pass result
		// because panels is not null.
		bool[] panels = null;

		switch (kind)
		{
			case UIPageKind.Page_Town_Main:
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			case UIPageKind.Page_TownMap_Main:
			case UIPageKind.Page_Decoratoin:
			case UIPageKind.Page_TownBattleDefenseDeck:
			case UIPageKind.Page_BuildingConstruct:
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			case UIPageKind.Page_WorldMap_Main:
				panels = SetCheckPanel(kind);
				break;
		}
		switch (kind)
		{
			// 전투만 알파 체크
			case UIPageKind.Page_BattleZone_Battle:
			{
				// Battle shows the Instant and Common panels unless the battle page reports
				// UI3DPanelViewEnable false, in which case every flag is off. A missing battle
				// page counts as enabled.
				PageBattleZoneBattle battlePage = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
				if ((battlePage != null) && (battlePage.UI3DPanelViewEnable == false))
				{
					panels = ConvertUI3dPanel();
				}
				else
				{
					panels = ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.Common);
				}
			}
			break;
			// 대화 중 2D 대화면
			case UIPageKind.Page_StoryDialog:
			{
				PageStoryDialog additivePageStoryDialog = M2.UI.GetCurrentAdditivePage<PageStoryDialog>();
				// Over a battle page, a 2D story dialog keeps Instant and Common, while a 3D
				// dialog or a missing dialog turns every flag off. Outside battle, the only change
				// made here is clearing all flags for a 3D dialog.
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
				{
					//전투 중일때는 예외로 처리
					if ((additivePageStoryDialog != null) && (additivePageStoryDialog.IsShow3dDialog() == false))
					{
						panels = ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.Common);
					}
					else
					{
						panels = ConvertUI3dPanel();
					}
				}
				else
				{
					if ((additivePageStoryDialog != null) && (additivePageStoryDialog.IsShow3dDialog() == true))
					{
						panels = ConvertUI3dPanel();
					}
				}
			}
			break;

			// 건물 염색
			case UIPageKind.Page_BuildingDyeing:
			// 거점
			case UIPageKind.Page_Outpost_DetailInfo:
			case UIPageKind.Page_Outpost_Quest:
			// 꾸미기
			case UIPageKind.Page_Decoratoin:
			// 타운 디펜스 덱 편성
			case UIPageKind.Page_TownBattleDefenseDeck:
			// 건물 건설
			case UIPageKind.Page_BuildingConstruct:
			// 검색 창
			case UIPageKind.Page_Search:
			case UIPageKind.Page_SearchResult:
			{
				// Dyeing, outpost, decoration, defense deck, construct and search pages turn every
				// flag off. For the kinds also in the first switch, this discards the
				// SetCheckPanel result.
				panels = ConvertUI3dPanel();
			}
			break;

			case UIPageKind.Page_BattleZone_Result:
			{
				// The battle result turns every panel flag off.
				panels = ConvertUI3dPanel();
			}
			break;

			// 채팅창
			case UIPageKind.Page_NewChatting:
			{
				//Zone마다 다른 3D 패널을 갖게 되므로 조건을 나눈다.
				if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.TOWN ||
				    WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.OUTPOST)
				{
					// Chat keeps the panels of the active zone. Town and outpost get Common,
					// Instant and Town, and the world map gets Instant and WorldMap. A stage uses
					// the same UI3DPanelViewEnable rule as the battle case.
					panels = ConvertUI3dPanel(UI3DPanelType.Common, UI3DPanelType.Instant, UI3DPanelType.Town);
				}
				else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
				{
					panels = ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.WorldMap);
				}
				else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
				{
					var page = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
					if ((page != null) && (page.UI3DPanelViewEnable == false))
					{
						panels = ConvertUI3dPanel();
					}
					else
					{
						panels = ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.Common);
					}
				}
			}
			break;

			// 타운배틀 진입 전 3D UI 표시
			case UIPageKind.Page_TownBattle_Preview:
			{
				// Town battle preview shows Instant and Common.
				panels = ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.Common);
				break;
			}

			// 기본적으로 모두 지움
			default:
			{
				// Any other kind turns every flag off, unless the first pass already filled panels
				// for a town or world map kind.
				if (panels == null)
				{
					panels = ConvertUI3dPanel();
				}
			}
			break;
		}

		// ACTIVE updates activity first and then alpha from the same flags. ALPHA updates only
		// alpha and leaves panel activity unchanged.
		if (type == UI3DPanelVisibleType.ACTIVE)
		{
			UIMgr.Instance.UpdatePanelActive(panels);
			UIMgr.Instance.UpdatePanelAlpha(panels);
		}
		else
		{
			UIMgr.Instance.UpdatePanelAlpha(panels);
		}
	}

	private static bool[] SetCheckPanel(UIPageKind kind)
	{
		switch(kind)
		{
			case UIPageKind.Page_Town_Main:
			{
				// Town main turns every flag off while the town is flying. Otherwise it shows
				// Instant, Common and Town.
				if (TownController.Instance.IsTownFlying)
				{
					return ConvertUI3dPanel();
				}
				else
				{
					return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.Common, UI3DPanelType.Town);
				}
			}

			case UIPageKind.Page_TownMap_Main:
			{
				// Town map turns every flag off while any progress is shown. In every other
				// branch, including when no PageTownMap is current, it shows Instant and TownMap.
				PageTownMap pageMap = M2.UI.GetCurrentPage<PageTownMap>();
				if (pageMap == null)
				{
					return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.TownMap);
				}
				#region Alpha
				else
				{
					if (pageMap.IsShowAnyProgress())
					{
						return ConvertUI3dPanel();
					}
					else if (pageMap.IsBuildingSelectMode())
					{
						// 건물 선택 모드 일때는 예외로 처리
						return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.TownMap);
					}
					else
					{
						if (pageMap.IsBuildingDyeingMode())
						{
							//건물 염색 모드 일 때도 예외
							return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.TownMap);
						}
						else
						{
							return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.TownMap);
						}
					}
				}
				#endregion
			}

			case UIPageKind.Page_WorldMap_Main:
				// World map turns every flag off while the camera is moving. Otherwise it shows
				// Instant and WorldMap.
				if (WorldMapController.Instance.IsCameraMoving)
				{
					return ConvertUI3dPanel();
				}
				return ConvertUI3dPanel(UI3DPanelType.Instant, UI3DPanelType.WorldMap);
		}

		// Any other kind gets all flags false. This includes the outpost, decoration, defense
		// deck, construct and search kinds that the first switch routes here.
		return ConvertUI3dPanel();
	}

	public static bool[] ConvertUI3dPanel(params UI3DPanelType[] list)
	{
		// The flag array is sized by UI3DPanelType.MAX and starts all false. Each of the five
		// recognised types sets its own index, and any other value in the list is ignored.
		// Example: (Instant, WorldMap) gives true at those two indexes only. No arguments gives
		// all false, which is what every clear-all branch above relies on.
		bool[] ui3dPanels = new bool[(int)UI3DPanelType.MAX];

		for (int i = 0; i < list.Length; ++i)
		{
			if (list[i] == UI3DPanelType.Instant)
			{
				ui3dPanels[(int)UI3DPanelType.Instant] = true;
			}
			else if (list[i] == UI3DPanelType.Common)
			{
				ui3dPanels[(int)UI3DPanelType.Common] = true;
			}
			else if (list[i] == UI3DPanelType.WorldMap)
			{
				ui3dPanels[(int)UI3DPanelType.WorldMap] = true;
			}
			else if (list[i] == UI3DPanelType.TownMap)
			{
				ui3dPanels[(int)UI3DPanelType.TownMap] = true;
			}
			else if (list[i] == UI3DPanelType.Town)
			{
				ui3dPanels[(int)UI3DPanelType.Town] = true;
			}
		}

		return ui3dPanels;
	}

	/// <summary>
	/// 스킬or전투력 변화 시스템 메시지 보여줄지 설정
	/// </summary>
	public static bool IsShowSkillCombatPowerSystemMessage()
	{
		// The additive page kind is checked first and takes priority. Skill, character,
		// illustration and reward additives show the message even over a battle, and dispatch main
		// hides it. Otherwise the current page kind can hide it, and last, an open additive battle
		// result hides it.
		UIPageKind additiveKind = M2.UI.GetCurrentAdditivePageKind();
		switch (additiveKind)
		{
			case UIPageKind.Page_SkillInfo:
			case UIPageKind.Page_Skill_DetailInfo:
			case UIPageKind.Page_Skill_SelectSkillTree:
			case UIPageKind.Page_SelectedSkillTree:
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Reward:

			return true;

			case UIPageKind.Page_Dispatch_Main:
			return false;
		}

		// When no additive rule applied, title, battle, every battle result and loading base pages
		// suppress the message.
		UIPageKind kind = M2.UI.GetCurrentPageKind();

		switch (kind)
		{
			case UIPageKind.Main_Title:
			case UIPageKind.Page_BattleZone_Battle:
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
			case UIPageKind.Page_Loading_Default:
			return false;
		}

		//additive로 추가된 페이지는 하단에 없어질 시스템 메시지가 있으면 나타내지지 않도록 하기
		if (M2.UI.IsExistsAdditivePageKinds(new[]{UIPageKind.Page_BattleZone_Result}))
		{
			return false;
		}

		return true;
	}
	#endregion

	#region 이전 페이지 딤드처리 예외 케이스

	public static bool IsNeedAllPrevPageAlpha(IPageView pageView)
	{
		// True for the listed kinds and for a story dialog showing its 3D dialog. Every other
		// kind, including a 2D story dialog, returns false.
		UIPageKind kind = pageView.GetPageKind();
		switch (kind)
		{
			case UIPageKind.Page_Illustrations:
			case UIPageKind.Page_CharacterInfo:
			case UIPageKind.Page_CharacterSelect:
			case UIPageKind.Page_Class_Clear:
			case UIPageKind.Page_Class_Develop:
			case UIPageKind.Page_PC_Develop:
			case UIPageKind.Page_Scenario:
			case UIPageKind.Main_MoviePlayer:
			case UIPageKind.CutScene_ArtifactSummon:
			case UIPageKind.Page_Item_Develop:
				return true;
			case UIPageKind.Page_StoryDialog:
				PageStoryDialog pageStoryDialog = pageView as PageStoryDialog;
				if (pageStoryDialog.IsShow3dDialog())
				{
					return true;
				}
				break;
		}

		return false;
	}

	public static bool UsePageKindsByAlpha(UIPageKind pageKind, ref UIPageKind[] pageKinds, ref UIPageKind[] additivePageKinds)
	{
		// On true, overwrites one or both ref arrays with the kinds to use. On false, both arrays
		// stay as the caller passed them. Battle results set both arrays, building dyeing sets
		// only additivePageKinds, and outpost quest sets only pageKinds, so the array a case does
		// not set keeps the caller's value.
		switch (pageKind)
		{
			case UIPageKind.Page_BattleZone_Result:
			case UIPageKind.Page_BattleZone_World_Boss_Result:
			case UIPageKind.Page_BattleZone_TownBattle_Result:
			case UIPageKind.Page_BattleZone_Raid_Result:
			case UIPageKind.Page_BattleZone_RealTime_Result:
			case UIPageKind.Page_BattleZone_Scenario_Result:
				{
					pageKinds = GetUIPageKinds(UIPageKind.Page_WorldMap_Main);
					additivePageKinds = GetUIPageKinds(UIPageKind.Page_Dispatch_Main);
					return true;
				}

			case UIPageKind.Page_BuildingDyeing:
				{
					additivePageKinds = GetUIPageKinds(UIPageKind.Page_BuildingInfo);
					return true;
				}

			case UIPageKind.Page_Outpost_Quest:
				{
					pageKinds = GetUIPageKinds(UIPageKind.Page_Town_Main);
					return true;
				}
		}

		return false;
	}

	#endregion

	#region 연쇄 비활성 처리
	/// <summary>
	/// 동일 페이지 종류의 불투명 페이지가 누적되어 있을 때 연쇄 비활성 대상 페이지가 되어야 할 하위 페이지 목록
	///	하위에 하위에 하위까지도 닫혀야 하면 다 적어줍시다
	/// </summary>
	public static bool IsHideChainAdditivePageKinds(UIPageKind pageKind, ref UIPageKind[] additivePageKinds)
	{
		// Both spot info kinds set the same two additive kinds, stage info and spot list. Any
		// other kind returns false and leaves additivePageKinds unchanged.
		switch (pageKind)
		{
		case UIPageKind.Page_WorldMap_NormalSpotInfo:
			additivePageKinds = GetUIPageKinds(UIPageKind.Page_WorldMap_StageInfo, UIPageKind.Page_WorldMap_SpotList);
			return true;
		case UIPageKind.Page_WorldMap_EventSpotInfo:
			additivePageKinds = GetUIPageKinds(UIPageKind.Page_WorldMap_StageInfo, UIPageKind.Page_WorldMap_SpotList);
			return true;
		};

		return false;
	}
	private static UIPageKind[] GetUIPageKinds(params UIPageKind[] list)
	{
		// Returns the params array itself. Because callers pass individual arguments, C# builds a
		// new array for each call, so each caller gets its own array.
		return list;
	}
	#endregion

	#region 캐릭터 블룸 관련

	/// <summary>
	/// 캐릭터 블룸을 숨겨야 하는지 반환
	/// </summary>
	public static bool IsHideCharacterModelBloom()
	{
		// Returns false when IsExistsAdditivePageKinds is true for the character info, character
		// select and illustrations kinds, or when character info exists as a page. In every other
		// state it returns true.
		if (M2.UI.IsExistsAdditivePageKinds(new UIPageKind[] { UIPageKind.Page_CharacterInfo, UIPageKind.Page_CharacterSelect, UIPageKind.Page_Illustrations }) ||
			M2.UI.IsExistsPageKind(UIPageKind.Page_CharacterInfo) == true)
		{
			return false;
		}

		return true;
	}
	#endregion

	#region 스카이 아일 렌더링 관련
	/// <summary>
	/// 메뉴 드릴다운 형태로 등장하도록 설계된 스카이 아일
	/// </summary>
	public static bool IsEmptySkyIsle(this M2ObjectType type)
	{
		// The four root sky isle types return true. IsStaticSkyIsle accepts these same four plus
		// the abyssal tower.
		switch (type)
		{
			case M2ObjectType.EventSpotRootSkyIsle:
			case M2ObjectType.PvpRootSkyIsle:
			case M2ObjectType.RaidRootSkyIsle:
			case M2ObjectType.RealTimePvpRootSkyIsle:
				return true;
		}
		return false;
	}

	/// <summary>
	/// 월드맵에 배치됐다가 특별한 이유에 의해 다른 월드맵으로 피해가는 스카이 아일들
	/// </summary>
	public static bool IsStaticSkyIsle(this M2ObjectType type)
	{
		// The same four types as IsEmptySkyIsle plus AbyssalTowerSkyIsle, five in all.
		switch (type)
		{
			case M2ObjectType.EventSpotRootSkyIsle:
			case M2ObjectType.PvpRootSkyIsle:
			case M2ObjectType.RaidRootSkyIsle:
			case M2ObjectType.RealTimePvpRootSkyIsle:
			case M2ObjectType.AbyssalTowerSkyIsle:
				return true;
		}
		return false;
	}

	/// <summary>
	/// 해당 섬이 조절이 필요한지 검사
	/// </summary>
	public static bool IsNeedAdjustSkyIsle(this M2ObjectType type)
	{
		// Eight types need adjusting: every type IsStaticSkyIsle accepts, plus the town, land and
		// outpost sky isles.
		switch (type)
		{
			case M2ObjectType.AbyssalTowerSkyIsle:
			case M2ObjectType.TownSkyIsle:
			case M2ObjectType.LandSkyIsle:
			case M2ObjectType.EventSpotRootSkyIsle:
			case M2ObjectType.PvpRootSkyIsle:
			case M2ObjectType.RaidRootSkyIsle:
			case M2ObjectType.RealTimePvpRootSkyIsle:
			case M2ObjectType.OutPostSkyIsle:
				return true;
		}
		return false;
	}
	#endregion

	#endregion
}

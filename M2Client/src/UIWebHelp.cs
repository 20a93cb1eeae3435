/*
 * Shows a help button on a UI element only while one of its registered help kinds matches the
 * additive page and tab that are open now; a click opens the help content for that kind. The
 * static SetWebHelp overloads add kinds to the UIWebHelp component on a listener's GameObject,
 * hook its onClick and refresh the icon at once. RemoveWebHelpKind drops kinds and unhooks the
 * click when none are left. CheckCondition links each kind to one page and asks a per-page helper
 * whether the current tab fits; kinds it does not list match on any page. ShowWebView opens
 * localized HTML as a guide page when there is any, and otherwise fills the #TOKEN# placeholders
 * in the URL and pushes a web view page.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIWebHelp : MonoBehaviour
{
	/// <summary>
	/// Both cached components are fetched lazily from this same GameObject on first use. If one is
	/// missing, the step that needs it is skipped.
	/// </summary>
	private UIWidget mWidget;
	private UIButton mIcon;
	/// <summary>
	/// Kinds are kept in insertion order with no duplicates, and the order matters. UpdateIcon
	/// styles the icon from the first matching kind only, while a click opens every kind that
	/// matches.
	/// </summary>
	private List<UIWebHelpKind> mKindList = new List<UIWebHelpKind>();

	void Awake()
	{
		UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.HELP_BUTTON);
	}

	void OnEnable()
	{
		// Refreshes on each enable, because the open page or tab may have changed while this
		// object was disabled.
		UpdateIcon();
	}

	private void UpdateIcon()
	{
		if(this.mWidget == null)
		{
			this.mWidget = GetComponent<UIWidget>();
		}
		if(this.mWidget == null)
		{
			return;
		}


		// Starts hidden; only a kind that passes CheckCondition sets alpha back to 1. With an
		// empty list the button stays hidden.
		this.mWidget.alpha = 0.0f; // 가려준다.

		// First match wins. For example, with [GUIDE_GUILD_01, GUIDE_GUILD_04] and the guild skill
		// tab open, the first kind fails, the second matches, and the icon style comes from
		// GUIDE_GUILD_04's localized data.
		for(int i = 0; i < this.mKindList.Count; ++i)
		{
			UIWebHelpKind type = this.mKindList[i];
			if(CheckCondition(type) == true)
			{
				this.mWidget.alpha = 1.0f;

				// Icon.
				CheckIcon(type);

				// Break.
				break;
			}
		}
	}

	private void OnClickWebHelp(GameObject obj)
	{
		// Conditions are checked again at click time, and the loop does not stop at the first
		// match. Two kinds that match at once would each push their own page.
		for(int i = 0; i < this.mKindList.Count; ++i)
		{
			UIWebHelpKind type = this.mKindList[i];
			if(CheckCondition(type) == true)
			{
				ShowWebView(type, obj);
			}
		}
	}

	//----------------------------------------------------------
	// function.
	//----------------------------------------------------------
	private void CheckIcon(UIWebHelpKind kind)
	{
		string title = string.Empty;
		string url = string.Empty;
		string html = string.Empty;
		// Makes the same lookup ShowWebView makes, so the icon tells which path a click will take:
		// the info sprites mean an HTML guide page, the help sprites mean a URL web view.
		LocalizeMgr.Instance.TryGetWebHelpData(kind, ref title, ref url, ref html);

		// html로 처리하도록 수정.
		if(!html.IsNullOrEmtpyOrZero())
		{
			SetInfoIcon();
		}

		// webview로 처리하도록 수정.
		else
		{
			SetHelpIcon();
		}
	}

	/// <summary>
	/// Normal, hover and disabled states share one sprite; only the pressed state differs. With no
	/// UIButton on the object, the sprites are left as they are.
	/// </summary>
	private void SetInfoIcon()
	{
		if(this.mIcon == null)
		{
			this.mIcon = GetComponent<UIButton>();
		}
		if(this.mIcon == null)
		{
			return;
		}

		this.mIcon.normalSprite   = "BUTTON_INFO_001";
		this.mIcon.hoverSprite    = "BUTTON_INFO_001";
		this.mIcon.pressedSprite  = "BUTTON_INFO_002";
		this.mIcon.disabledSprite = "BUTTON_INFO_001";
	}

	/// <summary>
	/// Same lazy lookup and sprite layout as SetInfoIcon, but with the help sprite set used for
	/// URL-based help.
	/// </summary>
	private void SetHelpIcon()
	{
		if(this.mIcon == null)
		{
			this.mIcon = GetComponent<UIButton>();
		}
		if(this.mIcon == null)
		{
			return;
		}

		this.mIcon.normalSprite   = "BUTTON_HELP_001";
		this.mIcon.hoverSprite    = "BUTTON_HELP_001";
		this.mIcon.pressedSprite  = "BUTTON_HELP_002";
		this.mIcon.disabledSprite = "BUTTON_HELP_001";
	}

	// 조건에 맞는지에 대해서 반환한다.
	private bool CheckCondition(UIWebHelpKind kind)
	{
		// Each group follows one pattern: fetch the additive page that owns the kind, return false
		// if it is not open, then compare the page's current tab or type through a helper. The
		// default branch returns true, so any kind not listed here shows on every page.
		switch(kind)
		{
			//--------------건물.
		case UIWebHelpKind.GUIDE_TOWNHALL_01:
		case UIWebHelpKind.GUIDE_INN_01:
		case UIWebHelpKind.GUIDE_PROBE_01:
		case UIWebHelpKind.GUIDE_MARKET_01:
		case UIWebHelpKind.GUIDE_TEMPLE_01:
		case UIWebHelpKind.GUIDE_TRADER_01:
		case UIWebHelpKind.GUIDE_MAGICTOWER_01:
		case UIWebHelpKind.GUIDE_WORKSHOP_01:
		case UIWebHelpKind.GUIDE_ARMORY_01:
		case UIWebHelpKind.GUIDE_GUARD_TOWER_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_BuildingInfo);
				if(view == null)
				{
					return false;
				}

				// The building info page supplies both a page type and a building category; the
				// helper needs both, since the type can veto any category.
				PageBuildingInfo pageBuilding = M2UIDefine.GetPageView<PageBuildingInfo>(view);
				PageBuildingInfo.PageType type = pageBuilding.Type;
				SytaVia.BuildingCategory category = pageBuilding.Category;
				return IsCorrectPopupTownMapConsume(kind, type, category);
			}

			//--------------인스턴스.
		case UIWebHelpKind.GUIDE_PARTY_STAGE_01:
		case UIWebHelpKind.GUIDE_PARTY_EXPEDITION_01:
		case UIWebHelpKind.GUIDE_PVP_01:
		case UIWebHelpKind.GUIDE_PVP_02:
		case UIWebHelpKind.GUIDE_TOWNBATTLE_READY:
		case UIWebHelpKind.GUIDE_PVP_1VS1_ASYNC_01:
		case UIWebHelpKind.GUIDE_PVP_3VS3_ASYNC_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_PartySetting);
				if(view == null)
				{
					return false;
				}

				PagePartySetting pageParty = M2UIDefine.GetPageView<PagePartySetting>(view);
				SytaVia.StageType partyType = pageParty.GetPartyStageType();
				return IsCorrectPopupParty(kind, partyType);
			}

		// When party setting is open, raid help needs its stage type to be RAID. Without that
		// page, the raid select and raid spot pages are also accepted.
		case UIWebHelpKind.GUIDE_RAID_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_PartySetting);
				if(view == null)
				{
					// 레이드는 PartySetting을 태우는 경우도 있고, 도중에 특정 페이지를 태우기도 해서 예외처리를 한다.
					if(M2.UI.IsExistsAdditivePageKinds(UIPageKind.Page_RaidSelect, UIPageKind.Page_RaidSpotInfo) == true)
					{
						return true;
					}

					return false;
				}

				PagePartySetting pageParty = M2UIDefine.GetPageView<PagePartySetting>(view);
				SytaVia.StageType partyType = pageParty.GetPartyStageType();
				return IsCorrectPopupParty(kind, partyType);
			}

		// NOT_EXIST never matches, so it can sit in the list without ever showing the button.
		case UIWebHelpKind.NOT_EXIST:
			{
				return false;
			}

			//--------------용병.
		case UIWebHelpKind.GUIDE_CHARACTER_CONTRACT_01:
			// Fall-thru
		case UIWebHelpKind.GUIDE_CHARACTER_TEACH_01:
		case UIWebHelpKind.GUIDE_CHARACTER_SELL_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Class_Clear);
				if(view == null)
				{
					return false;
				}

				PageClassClear pageClass = M2UIDefine.GetPageView<PageClassClear>(view);
				PageClassClear.TabType type = pageClass.Type;
				return IsCorrectClassSellPage(kind, type);
			}

			// 용병 > 성장.
		case UIWebHelpKind.GUIDE_PC_LEVEL_UP_01:
		case UIWebHelpKind.GUIDE_PC_GRADE_UP_01:
		case UIWebHelpKind.GUIDE_NPC_UNDO_BREAK_LIMIT_01:
		case UIWebHelpKind.GUIDE_NPC_COMPOSE_01:
		case UIWebHelpKind.GUIDE_NPC_EXCHANGE_01:
		case UIWebHelpKind.GUIDE_NPC_LIMIT_BRAKE_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Class_Develop);
				if(view == null)
				{
					return false;
				}

				PageClassDevelop pageClass = M2UIDefine.GetPageView<PageClassDevelop>(view);
				PageClassDevelop.TabType type = pageClass.Type;
				return IsCorrectClassDevelopPage(kind, type);
			}

			//--------------장비.
		case UIWebHelpKind.GUIDE_ITEM_COMPOSE_01:
			// Fall-thru
		case UIWebHelpKind.GUIDE_ITEM_LEVEL_UP_01:
		case UIWebHelpKind.GUIDE_ITEM_GRADE_UP_01:
		case UIWebHelpKind.GUIDE_ITEM_SET_CHANGE_01:
		case UIWebHelpKind.GUIDE_ITEM_POWER_UP_01:
		case UIWebHelpKind.GUIDE_ITEM_LIMIT_BRAKE_01:
		case UIWebHelpKind.GUIDE_ITEM_RARITY_CHANGE_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Item_Develop);
				if(view == null)
				{
					return false;
				}

				PageItemDevelop page = M2UIDefine.GetPageView<PageItemDevelop>(view);
				PageItemDevelop.TabType type = page.Type;
				return IsCorrectItemDevelopPage(kind, type);
			}

			//--------------모험 퀘스트.
		case UIWebHelpKind.GUIDE_QUEST_02:
		case UIWebHelpKind.GUIDE_QUEST_03:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Quest_Story);
				if(view == null)
				{
					return false;
				}

				PageQuestStory pageQuest = M2UIDefine.GetPageView<PageQuestStory>(view);
				SytaVia.QuestType type = pageQuest.StoryQuestType;
				return IsCorrectQuestStoryPage(kind, type);
			}

			//--------------길드.
		case UIWebHelpKind.GUIDE_GUILD_01:
			// Fall-thru
		case UIWebHelpKind.GUIDE_GUILD_03:
			// Fall-thru
		case UIWebHelpKind.GUIDE_GUILD_04:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Guild);
				if(view == null)
				{
					return false;
				}

				PageGuild pageGuild = M2UIDefine.GetPageView<PageGuild>(view);
				PageGuild.TabType type = pageGuild.Type;
				// On the community tab only the sub-tab decides, so GUIDE_GUILD_03 can match there
				// and nowhere else. On any other tab only GUIDE_GUILD_01 and GUIDE_GUILD_04 can
				// match.
				if(type == PageGuild.TabType.COMMUNITY)
				{
					return IsCorrectGuildCommunityPage(kind, pageGuild.GuildSubTab.SubType);
				}
				else
				{
					return IsCorrectGuildPage(kind, type);
				}
			}

			//--------------대련.
		case UIWebHelpKind.GUIDE_COMM_01:
			// Fall-thru
		case UIWebHelpKind.PRATICE_BATTLE_01:
			{
				IPageView view = M2.UI.GetAdditivePage(UIPageKind.Page_Friend_Main);
				if(view == null)
				{
					return false;
				}

				PageFriend page = M2UIDefine.GetPageView<PageFriend>(view);
				PageFriend.TabType type = page.Type;
				// The two friend-page kinds split the tabs: practice battle help matches only on
				// the practice tab, and GUIDE_COMM_01 matches on every other tab.
				return IsCorrectFriendPage(kind, type);
			}

		default:
			{
				return true;
			}
		}
	}

	//----------------------------------------------------------
	// 페이지 조건 부합 처리.
	//----------------------------------------------------------
	private bool IsCorrectPopupTownMapConsume(UIWebHelpKind kind, PageBuildingInfo.PageType type, SytaVia.BuildingCategory category)
	{
		// The RESTORE page type turns building help off whatever the category is; only other page
		// types go on to the category check.
		if(type == PageBuildingInfo.PageType.RESTORE)
		{
			return false;
		}

		switch(kind)
		{
		case UIWebHelpKind.GUIDE_TOWNHALL_01:	return category == SytaVia.BuildingCategory.TOWN_HALL;
		case UIWebHelpKind.GUIDE_INN_01:		return category == SytaVia.BuildingCategory.INN;
		case UIWebHelpKind.GUIDE_PROBE_01:		return category == SytaVia.BuildingCategory.PROBE;
		case UIWebHelpKind.GUIDE_MARKET_01:		return category == SytaVia.BuildingCategory.MARKET;
		case UIWebHelpKind.GUIDE_TEMPLE_01:		return category == SytaVia.BuildingCategory.TEMPLE;
		case UIWebHelpKind.GUIDE_TRADER_01:		return category == SytaVia.BuildingCategory.TRADER;
		case UIWebHelpKind.GUIDE_MAGICTOWER_01:	return category == SytaVia.BuildingCategory.MAGICTOWER;
		case UIWebHelpKind.GUIDE_WORKSHOP_01:	return category == SytaVia.BuildingCategory.WORKSHOP;
		case UIWebHelpKind.GUIDE_ARMORY_01:		return category == SytaVia.BuildingCategory.ARMORY;
		case UIWebHelpKind.GUIDE_GUARD_TOWER_01:return category == SytaVia.BuildingCategory.GUARD_TOWER;
		}

		return false;
	}

	/// <summary>
	/// Uses the same kind-to-category mapping as IsCorrectPopupTownMapConsume, but without the
	/// page-type check. Here the WORKSHOP and ARMORY kinds fall through to false.
	/// </summary>
	private bool IsCorrectPopupBuildingInfo(UIWebHelpKind kind, SytaVia.BuildingCategory category)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_TOWNHALL_01:		return category == SytaVia.BuildingCategory.TOWN_HALL;
		case UIWebHelpKind.GUIDE_INN_01:			return category == SytaVia.BuildingCategory.INN;
		case UIWebHelpKind.GUIDE_PROBE_01:			return category == SytaVia.BuildingCategory.PROBE;
		case UIWebHelpKind.GUIDE_MARKET_01:			return category == SytaVia.BuildingCategory.MARKET;
		case UIWebHelpKind.GUIDE_TEMPLE_01:			return category == SytaVia.BuildingCategory.TEMPLE;
		case UIWebHelpKind.GUIDE_TRADER_01:			return category == SytaVia.BuildingCategory.TRADER;
		case UIWebHelpKind.GUIDE_MAGICTOWER_01:		return category == SytaVia.BuildingCategory.MAGICTOWER;
		case UIWebHelpKind.GUIDE_GUARD_TOWER_01:	return category == SytaVia.BuildingCategory.GUARD_TOWER;
		}

		return false;
	}

	private bool IsCorrectPopupParty(UIWebHelpKind kind, SytaVia.StageType partyType)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_PVP_1VS1_ASYNC_01:
			return partyType == SytaVia.StageType.PVP_1VS1_ASYNC;
		case UIWebHelpKind.GUIDE_PVP_3VS3_ASYNC_01:
			return partyType == SytaVia.StageType.PVP_3VS3_ASYNC;
		case UIWebHelpKind.GUIDE_RAID_01:
			return partyType == SytaVia.StageType.RAID;
		case UIWebHelpKind.GUIDE_PVP_01:
			return partyType == SytaVia.StageType.PVP_VS_MONSTER;
		case UIWebHelpKind.GUIDE_PVP_02:
			return partyType == SytaVia.StageType.PVP_VS_PLAYER;
		case UIWebHelpKind.GUIDE_TOWNBATTLE_READY:
			return partyType == SytaVia.StageType.TOWNBATTLE_1;

		// Stage help is the catch-all for this page: it matches any stage type except the six
		// types claimed by the cases above. A RAID party, for example, gives false here and true
		// for GUIDE_RAID_01.
		case UIWebHelpKind.GUIDE_PARTY_STAGE_01:
			{
				return (partyType != SytaVia.StageType.PVP_VS_MONSTER &&
						partyType != SytaVia.StageType.PVP_VS_PLAYER &&
						partyType != SytaVia.StageType.TOWNBATTLE_1 &&
						partyType != SytaVia.StageType.RAID &&
						partyType != SytaVia.StageType.PVP_3VS3_ASYNC &&
						partyType != SytaVia.StageType.PVP_1VS1_ASYNC);
			}
		}

		return false;
	}

	private bool IsCorrectClassSellPage(UIWebHelpKind kind, PageClassClear.TabType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_CHARACTER_TEACH_01:	return type == PageClassClear.TabType.RETIRE;
		case UIWebHelpKind.GUIDE_CHARACTER_SELL_01:		return type == PageClassClear.TabType.SELL;
		case UIWebHelpKind.GUIDE_CHARACTER_CONTRACT_01:	return type == PageClassClear.TabType.CONTRACT;
		}

		return false;
	}

	private bool IsCorrectClassDevelopPage(UIWebHelpKind kind, PageClassDevelop.TabType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_PC_LEVEL_UP_01:		return type == PageClassDevelop.TabType.LEVELUP_TAB;
		case UIWebHelpKind.GUIDE_PC_GRADE_UP_01:		return type == PageClassDevelop.TabType.GRADEUP_TAB;
		case UIWebHelpKind.GUIDE_NPC_COMPOSE_01:		return type == PageClassDevelop.TabType.COMPOSE_TAB;
		case UIWebHelpKind.GUIDE_NPC_UNDO_BREAK_LIMIT_01:	return type == PageClassDevelop.TabType.UNDO_BREAKLIMIT_TAB;
		case UIWebHelpKind.GUIDE_NPC_LIMIT_BRAKE_01:	return type == PageClassDevelop.TabType.BREAKLIMIT_TAB;
		case UIWebHelpKind.GUIDE_NPC_EXCHANGE_01:		return type == PageClassDevelop.TabType.EXCHANGE_TAB;
		}

		return false;
	}

	private bool IsCorrectItemDevelopPage(UIWebHelpKind kind, PageItemDevelop.TabType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_ITEM_LEVEL_UP_01:		return type == PageItemDevelop.TabType.LEVELUP_TAB;
		case UIWebHelpKind.GUIDE_ITEM_GRADE_UP_01:		return type == PageItemDevelop.TabType.GRADEUP_TAB;
		case UIWebHelpKind.GUIDE_ITEM_LIMIT_BRAKE_01:	return type == PageItemDevelop.TabType.BREAKLIMIT_TAB;
		case UIWebHelpKind.GUIDE_ITEM_RARITY_CHANGE_01:	return type == PageItemDevelop.TabType.CHANGERARITY_TAB;
		case UIWebHelpKind.GUIDE_ITEM_POWER_UP_01:		return type == PageItemDevelop.TabType.POWERUP_TAB;
		case UIWebHelpKind.GUIDE_ITEM_SET_CHANGE_01:	return type == PageItemDevelop.TabType.CHANGESET_EFFECT_TAB;
		case UIWebHelpKind.GUIDE_ITEM_COMPOSE_01:		return type == PageItemDevelop.TabType.COMPOSE_TAB;
		}

		return false;
	}

	private bool IsCorrectQuestStoryPage(UIWebHelpKind kind, SytaVia.QuestType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_QUEST_02:	return type == SytaVia.QuestType.STAGE;
		case UIWebHelpKind.GUIDE_QUEST_03:	return type == SytaVia.QuestType.MANAGEMENT;
		}

		return false;
	}

	private bool IsCorrectGuildPage(UIWebHelpKind kind, PageGuild.TabType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.GUIDE_GUILD_01:	return type == PageGuild.TabType.INFO_TAB;
		case UIWebHelpKind.GUIDE_GUILD_04:	return type == PageGuild.TabType.GUILD_SKILL_TAB;
		}

		return false;
	}

	private bool IsCorrectGuildCommunityPage(UIWebHelpKind kind, PageGuild.SUB_TAB_TYPE type)
	{
		switch(kind)
		{
			case UIWebHelpKind.GUIDE_GUILD_03:	return type == PageGuild.SUB_TAB_TYPE.COMMUNITY_HELP;
		}

		return false;
	}

	private bool IsCorrectFriendPage(UIWebHelpKind kind, PageFriend.TabType type)
	{
		switch(kind)
		{
		case UIWebHelpKind.PRATICE_BATTLE_01:	return type == PageFriend.TabType.PRACTICE_TAB;
		case UIWebHelpKind.GUIDE_COMM_01:		return type != PageFriend.TabType.PRACTICE_TAB;
		}

		return false;
	}

	//----------------------------------------------------------
	// 리스트 제거.
	//----------------------------------------------------------
	private void AddKind(UIWebHelpKind kind)
	{
		// Adding a kind that is already present does nothing, so repeated SetWebHelp calls keep
		// the list free of duplicates and keep the first position.
		if(this.mKindList.Contains(kind) == false)
		{
			this.mKindList.Add(kind);
		}
	}

	private void RemoveKind(UIWebHelpKind kind)
	{
		if(this.mKindList.Contains(kind) == true)
		{
			// Removing an absent kind does nothing.
			this.mKindList.Remove(kind);
		}
	}

	//----------------------------------------------------------
	// 리스터 제거.
	//----------------------------------------------------------
	private void SetListener(UIEventListener listener)
	{
		// This assigns the handler rather than adding it, so it replaces any other onClick on this
		// listener. Calling it again for the same listener does not stack handlers.
		listener.onClick = OnClickWebHelp;
	}

	/// <summary>
	/// Called once no kind is left; UpdateIcon then hides the button.
	/// </summary>
	private void RemoveListener(UIEventListener listener)
	{
		listener.onClick = null;
	}

	//----------------------------------------------------------
	// 호출 함수.
	//----------------------------------------------------------
	public static UIWebHelp SetWebHelp(UIEventListener listener, UIWebHelpKind kind)
	{
		// A null listener returns null before any component is looked up or changed.
		if(listener == null)
		{
			return null;
		}

		// 클릭이벤트에 등록.
		UIWebHelp helper = listener.SafeGetComponent<UIWebHelp>();
		helper.AddKind(kind);
		helper.SetListener(listener);
		// Refreshes at once so visibility matches the current page without waiting for the next
		// OnEnable.
		helper.UpdateIcon();
		return helper;
	}

	public static UIWebHelp SetWebHelp(UIEventListener listener, params UIWebHelpKind[] kind)
	{
		if(listener == null)
		{
			return null;
		}

		// 클릭이벤트에 등록.
		UIWebHelp helper = listener.SafeGetComponent<UIWebHelp>();
		// Called with no kinds, params gives an empty array: nothing is added, but the click is
		// still hooked and the icon refreshed.
		for(int i = 0; i < kind.Length; ++i)
		{
			helper.AddKind(kind[i]);
		}
		helper.SetListener(listener);
		helper.UpdateIcon();
		return helper;
	}

	public static void RemoveWebHelpKind(UIEventListener listener, UIWebHelpKind[] kind)
	{
		if(listener == null)
		{
			return;
		}

		UIWebHelp helper = listener.SafeGetComponent<UIWebHelp>();
		for(int i = 0; i < kind.Length; ++i)
		{
			helper.RemoveKind(kind[i]);
		}
		// The click is unhooked only when every kind is gone; a partial removal leaves it hooked.
		if(helper.mKindList.Count == 0)
		{
			helper.RemoveListener(listener);
		}
		helper.UpdateIcon();
	}

	public static void UpdateIcon(UIEventListener listener)
	{
		// Uses plain GetComponent, so this never creates a helper. It does nothing when the
		// listener has no UIWebHelp.
		UIWebHelp helper = listener.GetComponent<UIWebHelp>();
		if(helper != null)
		{
			helper.UpdateIcon();
		}
	}

	//----------------------------------------------------------
	// webview.
	//----------------------------------------------------------
	private static int mKey = 0;

	/// <summary>
	/// Both branches read the same localized entry for the kind. listener only reaches the HTML
	/// guide page, and postProcess only reaches the web view.
	/// </summary>
	public static void ShowWebView(UIWebHelpKind kind, //웹헬프 종류 판단
									GameObject listener = null,
									Action postProcess = null)
	{
		string title = string.Empty;
		string url = string.Empty;
		string html = string.Empty;
		LocalizeMgr.Instance.TryGetWebHelpData(kind, ref title, ref url, ref html);

		// html로 처리하도록 수정.
		if(!html.IsNullOrEmtpyOrZero())
		{
			PagePrefabGuide.PageData pageData = new PagePrefabGuide.PageData(title, html, listener);
			M2.UI.PushAdditivePage(UIPageKind.Page_PrefabGuide, pageData);
		}

		// webview로 처리하도록 수정.
		else
		{
			// url에 Token을 파싱.
			bool isLocalWebview = false; // local 웹뷰 여부판단.
			// Tokens are spans between two '#' marks, such as #SERVERCODE#. The scan walks the
			// unchanged sourceUrl while replacements go into url; Replace swaps every occurrence
			// of a token at once.
			const char optPattern = '#';
			string sourceUrl = url;
			int startOptPos = 0;
			do 
			{
				startOptPos = sourceUrl.IndexOf(optPattern, startOptPos);
				if(startOptPos == -1)
				{
					break;
				}

				int endOptPos = sourceUrl.IndexOf(optPattern, startOptPos + 1);
				if(endOptPos == -1)
				{
					break;
				}

				// The length includes both '#' marks. In "a#SERVERCODE#b#X#c", start 1 and end 12
				// give length 12, so the token is "#SERVERCODE#".
				string token = sourceUrl.Substring(startOptPos, (endOptPos - startOptPos + 1));
				bool isReplaced = true;
				switch(token)
				{
				case "#CHANNELID#":
					{
						if(SDKBinderManager.Instance != null)
						{
							// A missing SDK binder, server name or player leaves the placeholder
							// replaced by an empty string rather than left in the URL.
							url = url.Replace(token, SDKBinderManager.Instance.MarketTypeString);
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
					}
					break;
				case "#SERVERNAME#":
					{
						if(User.Instance.ServerName != null)
						{
							// The server name is encoded with the ToBase64 extension before it
							// goes into the URL; the role name below is treated the same way.
							url = url.Replace(token, User.Instance.ServerName.ToBase64());
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
					}
					break;
				case "#ROLENAME#":
					{
						if(Player.Instance != null)
						{
							url = url.Replace(token, Player.Instance.Name.ToBase64());
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
					}
					break;
				case "#NPCID#":
					{
						// mKey is used once: it is reset to 0 after any #NPCID# substitution, so a
						// later URL gets an empty value unless mKey is set again.
						if(mKey > 0)
						{
							url = url.Replace(token, mKey.ToString());
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
						mKey = 0;
					}
					break;
				case "#LOCAL_WEB#":
					{
						isLocalWebview = true;
						// This token only sets the local flag passed on to the web view page, and
						// is replaced by the same text without the '#' marks.
						url = url.Replace(token, "LOCAL_WEB");
					}
					break;
				case "#SERVERCODE#":
					{
						if(!string.IsNullOrEmpty(User.Instance.ServerCode))
						{
							url = url.Replace(token, User.Instance.ServerCode);
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
					}
					break;
				case "#PLATFORMCODE#":
					{
						if(SDKBinderManager.Instance != null)
						{
							url = url.Replace(token, SDKBinderManager.Instance.PlatformCode);
						}
						else
						{
							url = url.Replace(token, string.Empty);
						}
					}
					break;
				default:
					isReplaced = false;
					break;
				}

				// After a known token, scanning resumes past its closing '#'. After an unknown
				// one, that closing '#' becomes the next opener. In "a#SERVERCODE#b#X#c", the scan
				// resumes at 13, finds "#X#" at 14 to 16 and leaves it unchanged. It then starts
				// at 16, finds no closing '#' and stops.
				if(isReplaced)
				{
					startOptPos = endOptPos + 1;
				}
				else
				{
					startOptPos = endOptPos;
				}
			} while(startOptPos > 0);

			UIWebHelp.ShowWebView(title, url, postProcess, isLocalWebview);
		}
	}

	public static void ShowWebView(string title, 
		string url, 
		Action postProcess = null,
		bool localWebView = false)
	{
		// A URL that counts as empty by IsNullOrEmtpyOrZero pushes nothing. A kind with neither
		// HTML nor a URL therefore does nothing when clicked.
		if(url.IsNullOrEmtpyOrZero() == false)
		{
			PageWebView.PageData pageData = new PageWebView.PageData(title, url, postProcess, localWebView);
			M2.UI.PushAdditivePage(UIPageKind.Main_WebView, pageData);
		}
	}

}

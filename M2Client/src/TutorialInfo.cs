/*
 * Decides whether a tutorial or a focus guide may run right now by testing a list of table-defined
 * conditions against live player, world and UI state. An instance is built from a tutorial row,
 * from a focus-guide row, or from one condition name and value, and each path fills the Conditions
 * list with condition/argument pairs. CheckCondition walks that list and requires every entry to
 * pass, handing each one to CheckConditionInternal. CheckConditionInternal is a large switch that
 * reads Player.Instance, the M2.UI page stack, WorldMgr and the table database. The owning
 * TutorialSystem is consulted only to ask whether another tutorial is already cleared, and
 * IgnoreWaitCutScene reads the same list to decide whether a cut scene need not be waited for.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;
using LandData = M2Client.LandData;

/// <summary>
/// Holds one tutorial's table settings and its parsed start conditions. All of it is filled in by
/// the constructors; no method here changes it afterwards, and CheckCondition can be called
/// repeatedly without side effects on this object.
/// </summary>
public class TutorialInfo
{
	/// <summary>
	/// Table ID of the source row. The string-pair constructor leaves it at its default value.
	/// InitCondition writes it into the error log when a condition name fails to parse, which is
	/// why every constructor that calls InitCondition assigns it first.
	/// </summary>
	public M2Int Id;
	public string Name;
	/// <summary>
	/// Trigger names are copied as-is from the row. A focus guide also copies its start trigger
	/// into EndTriggerName, so code that searches end triggers still finds the guide.
	/// </summary>
	public string StartTriggerName;
	public string EndTriggerName;

	/// <summary>
	/// 이어지는다음튜토리얼을 지원하는 튜토리얼인지 (즉, '이어지는 다음 튜토리얼'이 아니라,'이어지는 다음 튜토리얼'이 될수 있는 튜토리얼인지.)
	/// </summary>
	public bool AvailableContinuousNextTutorial;
	/// <summary>
	/// These flags, like AvailableContinuousNextTutorial, are parsed from the tutorial row's text
	/// columns with StringExt.ToBool. The focus-guide and string-pair constructors never assign
	/// them, so for those objects they stay false.
	/// </summary>
	public bool EnableSkip;
	public bool EnableSkipPopup;
	public bool Repeat;
	public bool ForceTutorialEnd;

	/// <summary>
	/// Set to true only by the Focus_Guide_Data constructor; the other two constructors leave it
	/// false.
	/// </summary>
	public bool IsGuideTutorial;


	/// <summary>
	/// One entry per condition column, pairing the parsed TutorialCondition with its raw argument
	/// string. Each case of CheckConditionInternal reads that argument in its own way: a stage
	/// name, a count, a comma list, a slot number or a mode keyword. CheckCondition succeeds only
	/// if every entry passes. An empty list therefore passes, which happens when InitCondition gets
	/// a zero-length column array.
	/// </summary>
	private System.Collections.Generic.List<KeyValuePair<TutorialCondition, string>> Conditions;
	/// <summary>
	/// Owning tutorial system. It is read only by the END_TUTORIAL and NOT_END_TUTORIAL cases. The
	/// string-pair constructor does not assign it.
	/// </summary>
	private TutorialSystem mOwner;


	/// <summary>
	/// Builds the object from a regular tutorial table row, copying names and flags, and then
	/// parses the row's parallel CONDITION and CONDITION_VALUE arrays.
	/// </summary>
	public TutorialInfo(TutorialSystem owner, Tutorial_Data data)
	{
		mOwner = owner;

		Id = data.ID;
		Name = data.NAME;
		StartTriggerName = data.START_TRIGGER;
		EndTriggerName = data.END_TRIGGER;
		// Each flag column is a string in the table and is turned into a bool by StringExt.ToBool.
		Repeat = StringExt.ToBool(data.REPEAT);
		AvailableContinuousNextTutorial = StringExt.ToBool(data.RUN_NEXT_TUTORIAL);
		EnableSkip = StringExt.ToBool(data.ENABLE_SKIP);
		EnableSkipPopup = StringExt.ToBool(data.NOTICE_SKIP);
		ForceTutorialEnd = StringExt.ToBool(data.FORCE_END);

		IsGuideTutorial = false;

		// Runs last because InitCondition logs Id when a condition name cannot be parsed, so Id
		// must already be set.
		InitCondition(data.CONDITION, data.CONDITION_VALUE);
	}

	/// <summary>
	/// Builds the object from a focus-guide row. Only the ID, name, trigger and conditions are
	/// taken; all skip, repeat and force flags keep their defaults.
	/// </summary>
	public TutorialInfo(TutorialSystem owner, Focus_Guide_Data data)
	{
		mOwner = owner;

		Id = data.ID;
		Name = data.NAME;
		StartTriggerName = data.START_TRIGGER;
		EndTriggerName = StartTriggerName; //포커스 가이드는 스타트 트리거는 체크하지 않기 때문에, 강제 이벤트가 스타트 이벤트만 가지고 동작을 하기 위해서 이쪽을 뒤져서 체크한다.

		IsGuideTutorial = true;

		// As in the tutorial constructor, Id is assigned before InitCondition so that any parse
		// error is logged with the right ID.
		InitCondition(data.CONDITION, data.CONDITION_VALUE);
	}

	/// <summary>
	/// 동적 데이터로부터 생성하는 오브젝트
	/// </summary>
	public TutorialInfo(string tutorialCondition, string value)
	{
		// Holds exactly one entry. The name is parsed case-insensitively without trimming, and the
		// value is stored untouched, unlike InitCondition, which trims both.
		Conditions = new List<KeyValuePair<TutorialCondition, string>>();

		// Any exception from Enum.Parse, such as an unknown or null name, is swallowed without
		// logging, and the list stays empty for the fallback below.
		try
		{
			TutorialCondition condition = (TutorialCondition)Enum.Parse(typeof(TutorialCondition), tutorialCondition, true);
			Conditions.Add(new KeyValuePair<TutorialCondition, string>(condition, value));
		}
		catch
		{
		}

		// A failed parse leaves a single NONE entry. NONE always evaluates to false, so such an
		// object can never pass CheckCondition.
		if (Conditions.Count <= 0)
			Conditions.Add(new KeyValuePair<TutorialCondition, string>(TutorialCondition.NONE, null));
	}

	/// <summary>
	/// Parses parallel arrays, where index i of conditionValues is the argument for index i of
	/// conditions. It keeps Conditions aligned with the columns: each loop pass adds exactly one
	/// entry, so Count equals i at the top of pass i.
	/// </summary>
	private void InitCondition(string[] conditions, string[] conditionValues)
	{
		Conditions = new List<KeyValuePair<TutorialCondition, string>>();
		// Example: conditions ["CLEAR_STAGE", "", "BAD"] with values ["S1", "", "x"] gives
		// [CLEAR_STAGE/"S1", ALWAYS, ALWAYS]. Conditions ["", "TOWN_LEVEL"] gives [NONE,
		// TOWN_LEVEL], which never passes.
		for (int i = 0; i < conditions.Length; ++i)
		{
			// Blank or "0" columns are not parsed at all. They go straight to the padding step
			// below.
			if (StringExt.IsNullOrEmtpyOrZero(conditions[i]) == false)
			{
				try
				{
					// Both sides are trimmed. If conditionValues is shorter than conditions, or
					// holds null at this index, the resulting exception is caught here as well, so
					// the column is logged and padded like an unknown name.
					TutorialCondition condition = (TutorialCondition)Enum.Parse(typeof(TutorialCondition), conditions[i].Trim(), true);
					Conditions.Add(new KeyValuePair<TutorialCondition, string>(condition, conditionValues[i].Trim()));
				}
				catch
				{
					Debug.LogErrorFormat("잘못된 튜토리얼({0}) 컨디션 : {1}", Id, conditions[i]);
				}
			}

			// Count is still i only when this column added nothing, whether it was blank or failed
			// to parse.
			if (Conditions.Count <= i)
			{
				// A bad or blank first column becomes NONE, which blocks the tutorial outright.
				// Later bad columns become ALWAYS, so they drop out of the AND without blocking
				// it.
				if (i == 0)
					Conditions.Add(new KeyValuePair<TutorialCondition, string>(TutorialCondition.NONE, null)); //첫번째 컨디션에 대해서는, 오류가 있을경우 무조건 false를 리턴하게 만들도록 한다.
				else
					Conditions.Add(new KeyValuePair<TutorialCondition, string>(TutorialCondition.ALWAYS, null));
			}
		}
	}

	/// <summary>
	/// 연출씬 대기 하지 않고 즉시 시작해도 괜찮은 컨디션인지 확인한다.
	/// </summary>
	public bool IgnoreWaitCutScene()
	{
		// Returns true as soon as any entry is one of the three listed kinds. The other entries,
		// and whether any of them would pass, do not affect the answer; an empty list returns
		// false.
		for (int index = 0; index < Conditions.Count; ++index)
		{
			var info = Conditions[index];

			switch (info.Key)
			{
				case TutorialCondition.OPEN_RESULT_EXP_PROCESS:
				case TutorialCondition.OPEN_CLASSINFO_BY_NPC_STORAGE:
				case TutorialCondition.OPEN_EQUIP_ITEM_INFO_AVAILABLE_EQUIP:
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Evaluates all conditions as a logical AND. When forceActivateCondition is given, the
	/// tutorial must list that condition, that condition is treated as already met, and every other
	/// entry is still checked. NONE is the default and means "check everything", so NONE itself
	/// cannot be forced.
	/// </summary>
	public bool CheckCondition(TutorialCondition forceActivateCondition = TutorialCondition.NONE)
	{
		// While the user is visiting, no tutorial passes, whatever its conditions.
		if (User.Instance.IsVisit)
			return false;

		//특정 컨디션만 체크하기로 강제하고 있는지에 대한 처리
		if (forceActivateCondition != TutorialCondition.NONE)
		{
			// Example: with entries [OPEN_LOBBY, TOWN_LEVEL "5"], forcing OPEN_CHARACTER returns
			// false here, because the tutorial does not list it.
			bool isWillCheck = false;
			for (int i = 0; i < Conditions.Count; ++i)
			{
				if (forceActivateCondition == Conditions[i].Key)
				{
					isWillCheck = true;
					break;
				}
			}

			if (isWillCheck == false)
				return false;
		}

		// Stops at the first failing entry, so the order of the list affects only how many checks
		// run, never the result.
		for (int i = 0; i < Conditions.Count; ++i)
		{
			var data = Conditions[i];

			//강제 실행하라는 요청 이벤트는 체크 하지 않는다.
			if (forceActivateCondition != TutorialCondition.NONE)
			{
				// Example: with entries [OPEN_LOBBY, TOWN_LEVEL "5"] and OPEN_LOBBY forced, only
				// the town level is tested, so a town level of 7 returns true even when the lobby
				// is not showing.
				if (forceActivateCondition == data.Key)
				{
					continue;
				}
			}

			if (CheckConditionInternal(data.Key, data.Value) == false)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Tests a single condition against the current game state. value is the raw column argument,
	/// and each case decides how to read it: unparsable numbers, unknown names and wrong screens
	/// all yield false. The default "" is used when a case calls this method recursively.
	/// </summary>
	private bool CheckConditionInternal(TutorialCondition condition, string value = "")
	{
		switch (condition)
		{
			// NONE is the placeholder InitCondition and the string-pair constructor put in for an
			// unusable first condition, so it must always fail.
			case TutorialCondition.NONE:
				return false;

			case TutorialCondition.ALWAYS:
				return true;

			// The argument is passed unchanged to the owner's IsClearTutorial.
			case TutorialCondition.END_TUTORIAL:
				return mOwner.IsClearTutorial(value) == true;

			case TutorialCondition.NOT_END_TUTORIAL:
				return mOwner.IsClearTutorial(value) == false;

			// Stage Command
			case TutorialCondition.CLEAR_STAGE:
			{
				// The argument is a stage name looked up in the Stage table; if no row is found
				// the check fails rather than throwing.
				Stage_Data data = M2TableDB.Stage.GetDataByNAME(value);
				return data != null && Player.Instance.IsClearStage((int) data.ID);
			}

			case TutorialCondition.CLEAR_STAGE_3STAR:
			{
				Stage_Data data = M2TableDB.Stage.GetDataByNAME(value);
				// Same lookup as CLEAR_STAGE, but passes 3 as the second argument to IsClearStage.
				return data != null && Player.Instance.IsClearStage((int)data.ID, 3);
			}

			case TutorialCondition.CLEAR_STAGE_RESULT_3STAR:
			{
				// 파티스테이지(game_stage table)가 store consume이 아니고, 승리했어야함.
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result
					&& Player.Instance.CurrentStageType == StageType.NORMAL)
				{
					Stage_Data data = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);
					return data != null && Player.Instance.IsClearStage((int) data.ID, 3);
				}

				return false;
			}

			case TutorialCondition.STAGE_DEFEAT_COUNT:
			{
				// The argument is a minimum. Example: "3" passes once GetStageDefeatCount reaches
				// 3 or more, and a non-numeric argument always fails.
				int defeatCount;
				if (int.TryParse(value, out defeatCount) == false)
					return false;

				return (Player.Instance.GetStageDefeatCount() >= defeatCount);
			}

			case TutorialCondition.NOT_CLEAR_STAGE:
			{
				Stage_Data data = M2TableDB.Stage.GetDataByNAME(value);
				// An unknown stage name, or a row with ID 0 or less, makes this fail instead of
				// reading as "not cleared", so a misspelt name never enables the tutorial.
				if (data == null || data.ID <= 0)
					return false;

				return Player.Instance.IsClearStage((int) data.ID) == false;
			}

			case TutorialCondition.ENTERED_STAGE:
			{
				Stage_Data data = M2TableDB.Stage.GetDataByNAME(value);
				if (data == null || data.ID <= 0)
					return false;

				return Player.Instance.IsEnteredStage((int) data.ID) == true;
			}

			// Example: argument "5" with a town level of 7 compares 7 >= 5 and passes; a
			// non-numeric argument fails.
			case TutorialCondition.TOWN_LEVEL:
			{
				int townLevel;
				if (int.TryParse(value, out townLevel) == false)
					return false;

				return Player.Instance.TownLevel >= townLevel;
			}

			// The parsed level is passed to the Player query, which decides how it is compared.
			case TutorialCondition.PC_LEVEL:
			{
				int classLevel;
				if (int.TryParse(value, out classLevel) == false)
					return false;

				return Player.Instance.HasPcClassByLevel(classLevel);
			}

			case TutorialCondition.PC_MAX_LEVEL:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.HasMaxExpPcClassByLevel(value2);
			}

			case TutorialCondition.NPC_MAX_LEVEL:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.HasMaxExpNpcByLevel(value2);
			}

			case TutorialCondition.NPC_MAX_LEVEL_BY_GRADE:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.HasMaxExpNpcByGrade(value2);
			}

			// Passes everywhere except inside a stage while the battle page is the current page.
			// For instance, a stage showing its result page still passes.
			case TutorialCondition.IS_NOT_PLAYING_STAGE:
			{
				WorldControllerType controllerType = WorldMgr.Instance.GetCurrentControllerType();
				if (controllerType != WorldControllerType.STAGE)
				{
					return true;
				}
				else
				{
					if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle)
					{
						return true;
					}
				}

				return false;
			}

			// Passes when the spot selected in the open spot-info page has an ID greater than or
			// equal to the player's highest normal spot ID.
			case TutorialCondition.IS_NOT_CLEAR_SPOT:
			{
				// 스팟, 스테이지 정보창 혹은 스팟 스테이지 선택창 팝업 뜬 상태에서만 체크함.
				if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_NormalSpotInfo))
				{
					var page = M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo) as PageWorldMapNormalSpotInfo;
					if (page != null)
					{
						return (page.SelectedSpotId >= Player.Instance.GetHighestNormalSpotId());
					}
				}

				return false;
			}

			case TutorialCondition.AVAILABLE_RECEIVE_CONNECT_TIME_REWARD:
			{
				return Player.Instance.HasDailyTimeReward();
			}

			// Requires an inn building and enough of each of the four asset costs in the fixed
			// "SEARCH_NPC_NORMAL" search row. Each asset is checked in turn, and the first
			// shortfall fails the check.
			case TutorialCondition.AVAILABLE_SEARCH_NPC:
			{
				if (Player.Instance.HasBuilding(BuildingCategory.INN) == false)
					return false;

				NPC_Search_Data searchData = M2TableDB.NPC_Search.GetDataByNAME("SEARCH_NPC_NORMAL");
				if (Player.Instance.IsEnoughAsset(ItemCategory.MAGICSTONE, searchData.MAGICSTONE) == false)
					return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, searchData.RUBIT) == false)
					return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.FOOD, searchData.FOOD) == false)
					return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.RESOURCES, searchData.RESOURCES) == false)
					return false;

				return true;
			}

			case TutorialCondition.AVAILABLE_REWARD_DAILY_QUEST:
			{
				return Player.Instance.HasCompleteDailyQuest(QuestType.DAILY_PC);
			}

			case TutorialCondition.AVAILABLE_REWARD_RANDOM_QUEST:
			{
				return Player.Instance.HasCompleteRandomQuest();
			}

			case TutorialCondition.AVAILABLE_REWARD_ACHIEVEMENT_QUEST:
			{
				return Player.Instance.HasCompleteAchievement();
			}

			case TutorialCondition.AVAILABLE_REWARD_STORY_QUEST:
			{
				return Player.Instance.HasCompleteStoryQuest(QuestType.STORY);
			}

			// Ignores the argument. The stage to check comes from the shared configuration rather
			// than from the tutorial row.
			case TutorialCondition.AVAILABLE_ABYSSAL_TOWER:
			{
				// 어비스 타워 조건 체크
				Stage_Data stageTableData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE);
				return Player.Instance.IsClearStage((int)stageTableData.ID);
			}

			case TutorialCondition.AVAILABLE_TOWNBATTLE:
			{
				return Player.Instance.IsTownBattleEnable(false);
			}

			case TutorialCondition.AVAILABLE_ASSEMBLE_LAND:
			{
				return Player.Instance.HasAvailableAssembleLand();
			}

			case TutorialCondition.AVAILABLE_HARVEST_LAND:
			{
				return Player.Instance.HasAvailableHarvestLand();
			}

			case TutorialCondition.AVAILABLE_SUMMON_SOUL_STONE:
			{
				// The argument is an item name, and the resolved item ID must be both owned as a
				// soul stone and currently summonable.
				Item_Data itemData = M2TableDB.Item.GetDataByNAME(value);

				if (Player.Instance.HasNpcSoulStone((int)itemData.ID) == false) return false;

				return Player.Instance.IsNpcSoulStoneSummon((int)itemData.ID);
			}

			// The three star-reward conditions differ only in the index passed to the helper: 0, 1
			// and 2 for tiers 1, 2 and 3. The argument is forwarded unchanged.
			case TutorialCondition.AVAILABLE_SPOT_STAR_REWARD_1:
			{
				return GStageHelper.HasAvailableReceiveSpotReward(value, 0);
			}
			case TutorialCondition.AVAILABLE_SPOT_STAR_REWARD_2:
			{
				return GStageHelper.HasAvailableReceiveSpotReward(value, 1);
			}

			case TutorialCondition.AVAILABLE_SPOT_STAR_REWARD_3:
			{
				return GStageHelper.HasAvailableReceiveSpotReward(value, 2);
			}

			case TutorialCondition.AVAILABLE_BUILD_BUILDING:
			{
				// 건설 슬롯 있는지 확인
				if (Player.Instance.HasEmptySite(BuildSpotType.TOWN) == false) return false;

				// 건설할 건물 정보 확인
				var buildingData = M2TableDB.Building.GetDataByNAME(value);
				if (buildingData.ID <= 0) return false;

				// 이미 건설 되어 있는지 확인 or 건설 진행중인지 확인
				if (Player.Instance.GetBuildingData(buildingData) != null) return false;

				// 건물 데이터 정보 확인하여 건설할 수 있는지 확인
				var data = GBuildingHelper.GetBuildingLevelTableData(buildingData.NAME, 1);

				if (Player.Instance.TownLevel < data.REQUIRE_TOWN_LEVEL) return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, data.RUBIT) == false)
					return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.FOOD, data.FOOD) == false)
					return false;

				if (Player.Instance.IsEnoughAsset(ItemCategory.RESOURCES, data.RESOURCES) == false)
					return false;

				return true;
			}

			case TutorialCondition.AVAILABLE_SALECASH_FREE_ITEM:
			{
				// 해당 패키지 가 무료 수령 중인지 _ 잔여시간 같은거라던가.
				var saleData = GShopHelper.GetSaleDataByName(value);
				if (saleData == null)
				{
					return false;
				}

				if (Player.Instance.IsFreeShopItemNow(saleData))
				{
					return true;
				}

				return false;
			}

			case TutorialCondition.PROGRESS_MINI_QUEST:
			{
				// Only evaluated while the town main page is the current page. The argument is
				// converted to a quest type, and each family of types has its own progress query;
				// any other type fails.
				var currentPage = M2.UI.GetCurrentPage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Town_Main)
					return false;

				var type = GQuestHelper.GetQuestType(value);
				if (type == QuestType.ACHIEVEMENT)
				{
					return Player.Instance.HasProgressMiniQuestAchievement();
				}
				else if (type == QuestType.STORY || type == QuestType.STORY_EPISODE)
				{
					return Player.Instance.HasProgressStoryQuest(type);
				}
				else if (type == QuestType.DAILY_PC || type == QuestType.RANDOM)
				{
					return Player.Instance.HasProgressDailyQuest(type);
				}

				return false;
			}

			case TutorialCondition.PROGRESS_MISSION_QUEST:
			{
				// On the town main page the quest-open control of the slide menu must also be
				// active. On any other page that extra check is skipped and only the mission ID
				// matters.
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
				{
					var pageTown = M2.UI.GetCurrentPage<PageTown>();
					if (pageTown == null || pageTown.SlideMenu.QuestOpenListener.gameObject.activeSelf == false)
						return false;
				}

				return Player.Instance.GetPossibleMissionId() > 0;
			}

			case TutorialCondition.IN_THE_LOBBY:
			{
				return TownController.Instance.CheckLobby();
			}

			// The count conditions that follow all read their argument as a minimum and compare
			// with >=; a non-numeric argument fails.
			case TutorialCondition.PC_CLASS_COUNT:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.GetPcClassCount() >= value2;
			}

			case TutorialCondition.NPC_COUNT:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.GetNpcCount() >= value2;
			}

			case TutorialCondition.TOTAL_NPC_COUNT:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				// Counts both active and stored NPCs. Example: 3 active plus 2 stored against "5"
				// gives 5 >= 5 and passes.
				int npcCount = Player.Instance.GetNpcCount();
				int storageCount = Player.Instance.GetNpcStorageCount();
				return npcCount + storageCount >= value2;
			}

			case TutorialCondition.LAND_COUNT:
			{
				int value2;
				if (int.TryParse(value, out value2) == false)
					return false;

				return Player.Instance.GetLandCount() >= value2;
			}

			case TutorialCondition.START_BOSS_BATTLE:
			{
				// The argument is a stage name. The check passes only inside a stage, for a NORMAL
				// or BOSSRUSH_EVENT stage that is the current party stage, once every goal effect
				// has been shown; all other stage types fail.
				if (value.IsNullOrEmtpyOrZero())
					return false;

				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.STAGE)
					return false;

				Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(value);
				StageType stageType = M2EnumHelper.ToEnumFast(stageData.TYPE, StageType.NONE);
				switch (stageType)
				{
					case StageType.NORMAL:
					case StageType.BOSSRUSH_EVENT:
					{
						if (Player.Instance.CurrentPartyStageId != stageData.ID)
							return false;

						if (LevelController.Instance.IsAllShowGoalEffect() == false)
							return false;

						return true;
					}
				}

				return false;
			}

			case TutorialCondition.HAS_NEW_MAIL:
			{
				return Player.Instance.GetMailCount() > 0;
			}

			case TutorialCondition.HAS_INVENTORY_ITEM:
			{
				// The argument is a comma-separated list of item names, and each piece is looked
				// up exactly as split, without trimming. The check passes if any equipment the
				// player owns matches one of the IDs and sits in the inventory.
				if (value.IsNullOrEmtpyOrZero())
					return false;

				string[] list = value.Split(',');
				int[] ids = new int[list.Length];
				for (int i = 0; i < list.Length; ++i)
				{
					Item_Data itemData = M2TableDB.Item.GetDataByNAME(list[i]);
					ids[i] = (int) itemData.ID;
				}

				foreach (var data in Player.Instance.Equips)
				{
					EquipItem equip = data.Value;
					for (int i = 0; i < ids.Length; ++i)
					{
						if (equip.ItemTableId == ids[i] && equip.InvenType == ItemInventoryType.INVENTORY)
						{
							return true;
						}
					}
				}

				return false;
			}

			case TutorialCondition.HAS_INVENTORY_NPC:
			{
				// The argument is an NPC class key looked up with GetDataByCLASS, not a display
				// name; a row with ID 0 or less fails.
				if (value.IsNullOrEmtpyOrZero())
					return false;

				NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByCLASS(value);
				if (classData.ID <= 0)
					return false;

				return Player.Instance.HasNpcByNpcClassId((int) classData.ID);
			}

			case TutorialCondition.HAS_POWER_STONE:
			{
				int count;
				if (int.TryParse(value, out count) == false)
					return false;

				return Player.Instance.GetAsset(ItemCategory.POWERSTONE) >= count;
			}

			case TutorialCondition.HAS_GRADEUP_ITEM:
			{
				// Passes if any equipment is at the maximum level for its grade while its grade is
				// still below the configured maximum grade.
				foreach (KeyValuePair<M2Int64, EquipItem> items in Player.Instance.Equips)
				{
					EquipItem item = items.Value;

					if (item.Level == GM2DefineValue.GetMaxItemLevel(item.Grade) && item.Grade < M2SharedConfig.Instance.MAX_ITEM_GRADE)
						return true;
				}

				return false;
			}

			case TutorialCondition.HAS_GRADEUP_PC_CLASS:
			{
				return false;
			}

			case TutorialCondition.HAS_GRADEUP_NPC_CLASS:
			{
				return Player.Instance.HasCanGradeUpNpc();
			}

			case TutorialCondition.HAS_AVAILABLE_DISPATCH_SLOT:
			{
				return Player.Instance.HasAvailableDispatchSlot();
			}

			case TutorialCondition.HAS_EMPTY_YARD:
			{
				return Player.Instance.HasEmptySite(BuildSpotType.TOWN);
			}

			case TutorialCondition.HAS_BUILDING:
			{
				// Fails when the player has no buildings at all. With an empty argument any
				// building is enough; otherwise the named building must be owned.
				int count = Player.Instance.GetBuildingCount();
				if (count <= 0)
					return false;

				if (value.IsNullOrEmtpyOrZero())
					return true;

				return Player.Instance.HasBuilding(value);
			}

			case TutorialCondition.HAS_NOT_BUILDING:
			{
				// An empty argument passes immediately; otherwise the named building is tested
				// with HasNotBuilding.
				if (value.IsNullOrEmtpyOrZero())
					return true;

				return Player.Instance.HasNotBuilding(value);
			}

			case TutorialCondition.HAS_COMPLETE_BUILDING_COUNT:
			{
				int count;
				if (int.TryParse(value, out count) == false)
					return false;

				return Player.Instance.GetCompleteBuildingCount() >= count;
			}

			case TutorialCondition.HAS_CUBE:
			{
				// The argument is an item name, and the player must hold at least one of that
				// item's asset.
				if (value.IsNullOrEmtpyOrZero())
					return false;

				Item_Data itemData = M2TableDB.Item.GetDataByNAME(value);
				return itemData != null && Player.Instance.GetAsset((int) itemData.ID) > 0;
			}

			case TutorialCondition.HAS_LAND_CUBE:
			{
				return Player.Instance.HasLandCube();
			}

			case TutorialCondition.HAS_NPC_CUBE:
			{
				return Player.Instance.HasNpcCube();
			}

			case TutorialCondition.HAS_LAND_EVENT:
			{
				return Player.Instance.HasLandEvent();
			}

			case TutorialCondition.HAS_FRIEND_LAND_EVENT:
			{
				return Player.Instance.HasLandEventHelp();
			}

			case TutorialCondition.HAS_NOT_LAND_EVENT:
			{
				// With no argument, passes when no land has an event. A numeric argument is a
				// 1-based slot number, so "2" inspects GetLandData(1); an empty slot or a
				// non-numeric argument fails.
				if (value.IsNullOrEmtpyOrZero())
				{
					return Player.Instance.HasLandEvent() == false;
				}

				int slotNo;
				if (int.TryParse(value, out slotNo) == true)
				{
					LandData landData = Player.Instance.GetLandData(slotNo - 1);
					if (landData == null)
					{
						return false;
					}

					return landData.HasLandEvent() == false;
				}

				return false;
			}

			case TutorialCondition.HAS_NOT_TOWN_DECORATION:
			{
				return value.IsNullOrEmtpyOrZero() && false;
			}

			case TutorialCondition.HAS_EMPTY_LAND_SLOT:
			{
				return Player.Instance.GetAvailableEmptyLandCount() > 0;
			}

			case TutorialCondition.HAS_SET_ITEM_EQUIPPED:
			{
				// Reuses the OPEN_CHARACTER case so the character page is known to exist, then
				// looks for it first as the main page and then as an additive page.
				if (CheckConditionInternal(TutorialCondition.OPEN_CHARACTER) == false)
					return false;

				PageCharacterInfo characterInfo = M2.UI.GetCurrentPage<PageCharacterInfo>();
				if (characterInfo == null)
					characterInfo = M2.UI.GetCurrentAdditivePage<PageCharacterInfo>();

				return characterInfo.CharacterViewInfo.SetInfo.CurrentSetEffectList.Count > 0;
			}

			case TutorialCondition.HAS_DESTROY_BUILDING:
			{
				return Player.Instance.HasRestoreBuilding();
			}

			case TutorialCondition.HAS_COMPLETE_BUILDING_CRAFT:
			{
				// The named building must exist, be crafting, and have a calculated end time that
				// is already reached; a remaining time of zero or less counts as complete.
				int count = Player.Instance.GetBuildingCount();
				if (count <= 0)
					return false;

				if (value.IsNullOrEmtpyOrZero())
				{
					return false;
				}

				if (Player.Instance.HasBuilding(value) == false)
					return false;

				var data = Player.Instance.GetBuildingData(value);
				if (data == null)
					return false;

				if (data.HasCraftingItem() == false)
					return false;

				var calcEndTime = Player.Instance.GetOperationEventCalculatedValue_CraftAll_EndTime(data);
				var remainTime = TimeUtil.GetDiffRemainTime(calcEndTime);
				return remainTime <= TimeSpan.Zero;
			}

			case TutorialCondition.HAS_COMPLETE_MINI_QUEST:
			{
				// Same page rule and quest-type dispatch as PROGRESS_MINI_QUEST, but it asks about
				// completed quests instead of quests in progress.
				var currentPage = M2.UI.GetCurrentPage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Town_Main)
					return false;

				var type = GQuestHelper.GetQuestType(value);
				if (type == QuestType.ACHIEVEMENT)
				{
					return Player.Instance.HasCompleteMiniQuestAchievement();
				}
				else if (type == QuestType.STORY || type == QuestType.STORY_EPISODE)
				{
					return Player.Instance.HasCompleteStoryQuest(type);
				}
				else if (type == QuestType.DAILY_PC || type == QuestType.RANDOM)
				{
					return Player.Instance.HasCompleteDailyQuest(type);
				}

				return false;
			}

			case TutorialCondition.HAS_COMPLETE_QUEST_MISSION:
			{
				// The argument is either a numeric mission ID, such as "101", or a mission name
				// that is looked up in the Quest_Mission table.
				int questId = 0;
				if (int.TryParse(value, out questId) == false)
				{
					var questData = M2TableDB.Quest_Mission.GetDataByNAME(value);
					questId = (int)questData.ID;
				}

				return Player.Instance.IsCompleteQuestMission(questId);
			}

			case TutorialCondition.HAS_FRIEND_COUNT:
			{
				int friendCount = 0;
				if (int.TryParse(value, out friendCount) == false)
				{
					return false;
				}

				return Player.Instance.GetFriendCount() >= friendCount;
			}

			case TutorialCondition.HAS_COIN_TOWN_BATTLE:
			{
				int count;
				if (int.TryParse(value, out count) == false)
					return false;

				return Player.Instance.GetAsset(ItemCategory.GUILD_COIN) >= count;
			}

			case TutorialCondition.HAS_GLORY_POINT:
			{
				int count;
				if (int.TryParse(value, out count) == false)
					return false;

				return Player.Instance.GetAsset(ItemCategory.GLORY_POINT) >= count;
			}

			case TutorialCondition.HAS_USEABLE_FRAGMENT_ITEM:
			{
				return Player.Instance.HasAnyUseableFragmentCube();
			}

			case TutorialCondition.HAS_GUILD_SEARCH_LIST:
			{
				// The argument is a minimum count of recommended guilds, checked only while the
				// guild page is the top additive page.
				int count;
				if (int.TryParse(value, out count) == false)
					return false;

				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageGuild>();
					if (page != null)
					{
						return page.GuildSearch.RecommendList.Count >= count;
					}
				}

				return false;
			}

			case TutorialCondition.HAS_GUILD:
			{
				// Membership requires both a positive guild ID and a positive guild position.
				return Player.Instance.GuildId > 0 && Player.Instance.GuildPosition > 0;
			}

			case TutorialCondition.HAS_NOT_GUILD:
			{
				// Defined as the exact negation of HAS_GUILD, so the two can never both pass.
				return CheckConditionInternal(TutorialCondition.HAS_GUILD, value) == false;
			}

			case TutorialCondition.CURRENT_CLASS_EQUIPED_MAIN_SLOT:
			{
				return Player.Instance.GetCurrentPcClassEquipData(ClassEquipSlot.MAIN) != null;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_LEVEL_UP_TAB:
			{
				// The item-develop tab conditions share one pattern. The item-develop page must be
				// the top additive page, the named tab must be open, and the matching content lock
				// must be UNLOCK. If any part fails, the case returns false.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.LEVELUP_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_GRADE_UP_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.GRADEUP_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_GRADEUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_BREAK_LIMIT_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.BREAKLIMIT_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_BREAK_LIMIT) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_COMPOSE_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.COMPOSE_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_COMPOSE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_CHANGE_RARITY_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.CHANGERARITY_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_CHANGERARITY) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_POWER_UP_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.POWERUP_TAB))
					{
						// Also requires a target item to be selected (slot key above 0) whose
						// grade is at least the configured power-up restriction grade, before the
						// content lock is consulted.
						long targetDbId = page.DevelopInfo.TargetSlot.Key;
						if (page.DevelopInfo.TargetSlot.Key > 0)
						{
							var item = Player.Instance.GetEquipDataByEquipItemDbId(targetDbId);
							if (item != null)
							{
								if (item.Grade >= M2SharedConfig.Instance.RESTRICT_POWERUP_GRADE)
									return GContentLockHelper.GetContentsLockType(ContentsLock.ITEM_POWERUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
							}
						}
					}
				}

				return false;
			}
			case TutorialCondition.OPEN_ITEM_DEVELOP_WITH_CHANGE_SET_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
					if (page != null && page.IsOepnTabType(PageItemDevelop.TabType.CHANGESET_EFFECT_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.SETEFFECT_CHANGE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}
			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_LEVEL_UP_TAB:
			{
				// The class-develop tab conditions follow the same page, tab and content-lock
				// pattern as the item-develop ones.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.LEVELUP_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_LEVELUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_GRADE_UP_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.GRADEUP_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_GRADEUP) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_BREAK_LIMIT_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.BREAKLIMIT_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_BREAKLIMIT) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_COMPOSE_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.COMPOSE_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_COMPOSE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_UNDO_BREAK_LIMIT_TAB:
			{
				// Unlike its neighbours, this tab passes on the page and tab check alone, with no
				// content-lock test.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.UNDO_BREAKLIMIT_TAB))
						return true;
				}

				return false;
			}
			case TutorialCondition.OPEN_CLASS_DEVELOP_WITH_NPC_EXCHANGE_TAB:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
					if (page != null && page.IsOepnTabType(PageClassDevelop.TabType.EXCHANGE_TAB))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_EXCHANGE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OEPN_CLASS_CLEAR_WITH_RETIRE_TAB:
			{
				// The class-clear page uses the same pattern, with the retire tab and its content
				// lock.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Clear)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageClassClear>();
					if (page != null && page.IsOepnTabType(PageClassClear.TabType.RETIRE))
						return GContentLockHelper.GetContentsLockType(ContentsLock.CLASS_RETIRE) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
				}

				return false;
			}

			case TutorialCondition.OPEN_PARTY_WINDOW:
			{
				// The argument is a mode keyword mapped to the party page's stage type; the match
				// is exact and case-sensitive. Example: "PVP3" passes only when the open party
				// page is set up for PVP_3VS3, and an unknown keyword falls through to false.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_PartySetting)
				{
					var page = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
					if (page != null)
					{
						StageType currentMode = page.GetPartyStageType();

						switch (value)
						{
							case "NORMAL":
								return (currentMode == StageType.NORMAL);
							case "EVENT":
								return (currentMode == StageType.EVENT_SPOT);
							case "TOWNBATTLE":
								return (currentMode == StageType.TOWN_BATTLE);
							case "PVP1":
								return (currentMode == StageType.PVP_1VS1);
							case "PVP3":
								return (currentMode == StageType.PVP_3VS3);
							case "PVP1_ASYNC":
								return (currentMode == StageType.PVP_ASYNC_1VS1);
							case "PVP3_ASYNC":
								return (currentMode == StageType.PVP_ASYNC_3VS3);
							case "RAID":
								return (currentMode == StageType.RAID_SPOT);
							case "GUILD_WAR_1VS1":
								return (currentMode == StageType.GUILD_WAR_1VS1);
							case "GUILD_WAR_NVSN":
								return (currentMode == StageType.GUILD_WAR_NVSN);
						}
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_PARTY_WINDOW_WITH_STAGE_NAME:
			{
				// The argument is a stage name, and the party page must be set up for exactly that
				// stage's ID.
				if (value.IsNullOrEmtpyOrZero())
				{
					return false;
				}

				Stage_Data data = M2TableDB.Stage.GetDataByNAME(value);
				if (data.ID <= 0)
				{
					return false;
				}

				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_PartySetting)
				{
					var page = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
					if (page != null)
					{
						return page.GetPartyStageId() == data.ID;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_SPOT_INFO_WINDOW:
			{
				// Passes when the spot-info page is on top. It also passes when the spot-info page
				// is anywhere in the additive stack and the top page is the spot list or stage
				// info opened over it.
				UIPageKind currentPage = M2.UI.GetCurrentAdditivePageKind();
				if (currentPage == UIPageKind.Page_WorldMap_NormalSpotInfo)
				{
					return true;
				}

				if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_NormalSpotInfo))
				{
					if (currentPage == UIPageKind.Page_WorldMap_SpotList || currentPage == UIPageKind.Page_WorldMap_StageInfo)
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_EVENT_SPOT_INFO_WINDOW:
			{
				// The argument is an event-spot index, compared with the index shown by the event
				// spot-info page on top.
				if (value.IsNullOrEmtpyOrZero())
				{
					return false;
				}

				int eventSpotIndex;
				if (int.TryParse(value, out eventSpotIndex))
				{
					if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_WorldMap_EventSpotInfo)
					{
						PageWorldMapEventSpotInfo page = M2.UI.GetCurrentAdditivePage<PageWorldMapEventSpotInfo>();
						return page.GetCurrentEventSpotIndex() == eventSpotIndex;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_ABYSSAL_SPOT_INFO_WINDOW:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_WorldMap_AbyssalSpotInfo;
			}

			case TutorialCondition.OPEN_QUEST_DAILY_TAB:
			{
				// The quest-tab conditions look at the top additive page only. They require the
				// quest main page and its view to be on the matching tab.
				var currentPage = M2.UI.GetCurrentAdditivePage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Quest_Main)
					return false;

				PageQuestMain page = M2UIDefine.GetPageView<PageQuestMain>(currentPage);
				return (page != null) && (page.Type == QuestPageType.DAILYPC_TAB);
			}

			case TutorialCondition.OPEN_QUEST_RANDOM_TAB:
			{
				var currentPage = M2.UI.GetCurrentAdditivePage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Quest_Main)
					return false;

				PageQuestMain page = M2UIDefine.GetPageView<PageQuestMain>(currentPage);
				return (page != null) && (page.Type == QuestPageType.RANDOM_TAB);
			}

			case TutorialCondition.OPEN_QUEST_ACHIEVEMENT_TAB:
			{
				var currentPage = M2.UI.GetCurrentAdditivePage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Quest_Main)
					return false;

				PageQuestMain page = M2UIDefine.GetPageView<PageQuestMain>(currentPage);
				return (page != null) && (page.Type == QuestPageType.ACHIEVEMENT_TAB);
			}

			case TutorialCondition.OPEN_QUEST_STORY_TAB:
			{
				var currentPage = M2.UI.GetCurrentAdditivePage();
				if (currentPage == null || currentPage.GetPageKind() != UIPageKind.Page_Quest_Main)
					return false;

				// The story tab is detected by whether the view can be fetched as PageQuestStory
				// at all, not by a tab type.
				PageQuestStory page = M2UIDefine.GetPageView<PageQuestStory>(currentPage);
				return (page != null);
			}

			case TutorialCondition.OPEN_CHARACTER_SKILL_TAB:
			{
				// The character page on top must be on its skill tab and show the player's own
				// character. That character must be a PC class the player owns or an NPC the
				// player owns, identified by its database ID.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharacterInfo)
				{
					var characterPageView = M2.UI.GetCurrentAdditivePage<PageCharacterInfo>();
					if (characterPageView != null)
					{
						if (characterPageView.CharacterContentsInfo.TabType == PageCharacterInfo.TabType.SKILL_TAB)
						{
							BasePlayer player = characterPageView.GetPlayerData();
							if (player == null || player.IsMine() == false)
							{
								return false;
							}

							if (characterPageView.GetClassEnum() == BaseClassEnum.PCCLASS)
							{
								return Player.Instance.HasPcClassByClassId(characterPageView.GetClassId());
							}
							else if (characterPageView.GetClassEnum() == BaseClassEnum.NPC)
							{
								return Player.Instance.HasNpc(characterPageView.GetDbId());
							}
						}
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_CHARACTER:
			{
				// Passes whether the character page is the main page or an additive page.
				return M2.UI.GetCurrentPage<PageCharacterInfo>() != null
					|| M2.UI.GetCurrentAdditivePage<PageCharacterInfo>() != null;
			}

			case TutorialCondition.OPEN_CHARACTER_MANAGE_PAGE:
			{
				UIPageKind currentPage = M2.UI.GetCurrentAdditivePageKind();
				return (currentPage == UIPageKind.Page_Class_Manage);
			}

			case TutorialCondition.OPEN_LOBBY:
			{
				// The lobby, outpost, town and world-map conditions require a bare screen: no
				// additive pages and at most one page on the stack.
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.OUTPOST
					&& WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.TOWN)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				return (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main);
			}

			case TutorialCondition.OPEN_OUTPOST:
			{
				// 마을 타입이 Outpost 일 때.
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.OUTPOST)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				// Outpost also requires that the last town type recorded for the player is
				// Outpost, on top of the controller and page checks.
				return (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && Player.Instance.LastTownType == TownType.Outpost);
			}

			case TutorialCondition.OPEN_OUTPOST_INTERACTION:
			{
				// 마을 타입이 Outpost 일 때.
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.OUTPOST)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}
				
				// After the outpost and bare-screen checks, the result comes entirely from the
				// interaction system's tutorial state.
				return InteractionSystem.Instance.IsOpenTutorialInteractionState();
			}

			case TutorialCondition.OPEN_TOWN:
			{
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.TOWN)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				// Mirrors OPEN_OUTPOST for the TOWN controller and the Town town type.
				return (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && Player.Instance.LastTownType == TownType.Town);
			}

			case TutorialCondition.OPEN_TOWNMAP:
			{
				var currentPage = M2.UI.GetCurrentPage();
				return currentPage != null && currentPage.GetPageKind() == UIPageKind.Page_TownMap_Main;
			}

			case TutorialCondition.OPEN_WORLDMAP_MAIN:
			{
				// The world-map conditions differ only in the target type the world-map controller
				// must be showing.
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				return WorldMapController.Instance.TargetType == WorldMapTargetType.Main;
			}

			case TutorialCondition.OPEN_WORLDMAP_LAND_ROOT:
			{
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				return WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot;
			}

			case TutorialCondition.OPEN_WORLDMAP_SPOT_ROOT:
			{
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				return WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot;
			}
			
			case TutorialCondition.OPEN_WORLDMAP_PVP_ROOT:
			{
				if (WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.WORLDMAP)
				{
					return false;
				}

				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				// The PVP root additionally requires that the player can register for matching at
				// the moment.
				if (Player.Instance.CanRegisterMatching(false) == false)
				{
					return false;
				}

				// PVP(메인) 조건
				return WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot;
			}

			case TutorialCondition.OPEN_RAID_SELECT:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_RaidSelect;
			}

			case TutorialCondition.OPEN_RAID_STAGE_SELECT:
			{
				// Same shape as OPEN_SPOT_INFO_WINDOW for the raid spot-info page, but only stage
				// info counts as a page opened over it.
				UIPageKind currentPage = M2.UI.GetCurrentAdditivePageKind();
				if (currentPage == UIPageKind.Page_RaidSpotInfo)
				{
					return true;
				}

				if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_RaidSpotInfo))
				{
					if (currentPage == UIPageKind.Page_WorldMap_StageInfo)
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.AVAILABLE_AUTO_SKILL_STAGE:
			{
				// 로비 파티 정보, 어빌리티 셋 툴팁 창 힌정
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_PartySetting)
				{
					var partySetting = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
					if (partySetting != null)
					{
						return partySetting.IsAutoSkillBuffUseEnable();
					}
				}

				return false;
			}

			case TutorialCondition.AVAILABLE_ICON_CHATTING_BUTTON_ON:
			{
				// 마을 화면 힌정
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
				{
					var pageTown = M2.UI.GetCurrentPage<PageTown>();
					if (pageTown != null)
					{
						return pageTown.LobbyIconList.WebChattingIcon.gameObject.activeSelf;
					}
				}

				return false;
			}

			case TutorialCondition.AVAILABLE_AUTO_START:
			{
				// The content lock is checked first, so this case fails on any page until auto
				// start is unlocked.
				if (GContentLockHelper.GetContentsLockType(ContentsLock.PARTY_AUTO_START_TUTORIAL) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
				{
					return false;
				}

				// 로비 파티 정보, 어빌리티 셋 툴팁 창 힌정
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_PartySetting)
				{
					var partySetting = M2.UI.GetCurrentAdditivePage() as PagePartySetting;
					if (partySetting != null)
					{
						return GStageHelper.IsClearStageByMaxClearLevel(partySetting.StageId);
					}
				}

				return false;
			}

			case TutorialCondition.AVAILABLE_REALTIME_PVP:
			{
				// The argument is a StageType name that is mapped to a realtime match type. Each
				// known match type must pass its own content lock, and None fails at once. Match
				// types with no case skip the lock check. All remaining types then share the
				// requirement-stage and event-open checks below.
				StageType stageType = M2EnumHelper.ToEnumFast(value, StageType.NONE);
				RealtimeMatchType matchType = GPvpBattleHelper.GetRealtimeMatchTypeByStageType(stageType);
				switch (matchType)
				{
					case RealtimeMatchType.RMU_1VS1:
					{
						if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_PVP_1VS1) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
						{
							return false;
						}

						break;
					}

					case RealtimeMatchType.RMU_3VS3:
					{
						if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_PVP_3VS3) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
						{
							return false;
						}

						break;
					}

					case RealtimeMatchType.RMU_ASYNC_1VS1:
					case RealtimeMatchType.RMU_ASYNC_3VS3:
					{
						if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_PVP_ASYNC) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
						{
							return false;
						}

						break;
					}
					
					case RealtimeMatchType.GuildWar1VS1:
					{
						if (GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_BATTLE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
						{
							return false;
						}

						break;
					}

					case RealtimeMatchType.GuildWarNVSN:
					{
						if (GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_WAR) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
						{
							return false;
						}

						break;
					}

					case RealtimeMatchType.None:
					{
						return false;
					}
				}

				// Both checks are called with false as their second argument, and both must pass.
				Stage_Data data = GPvpBattleHelper.GetRealtimeMatchStageTableData(matchType);
				if (Player.Instance.IsClearStageShowDialog(data.REQUIRE_STAGE, false) && Player.Instance.CheckPvpEventOpenData(stageType, false))
				{
					return true;
				}

				return false;
			}
			case TutorialCondition.AVAILABLE_RANKROB:
			{
				// The stage whose required stage must be cleared is named by the shared
				// configuration; rank rob must also be enabled.
				Stage_Data data = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
				if (Player.Instance.IsClearStageShowDialog(data.REQUIRE_STAGE, false) == false)
				{
					return false;
				}

				if (Player.Instance.IsRankRobEnable() == false)
				{
					return false;
				}

				return true;
			}

			case TutorialCondition.OPEN_LAND_INFO:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_LandInfo;
			}

			case TutorialCondition.OPEN_CASHSHOP:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CashShop;
			}

			case TutorialCondition.OPEN_STAGE_CLEAR_RESULT_BY_SPOT_INDEX:
			{
				// The argument is a spot index. The checks require a bare result page (no additive
				// pages), a cleared stage, a current party spot, and open spot data whose
				// SPOT_INDEX equals the argument.
				if (value.IsNullOrEmtpyOrZero())
					return false;

				if (M2.UI.GetAdditivePageCount() > 0)
					return false;

				int spotIndex;
				if (int.TryParse(value, out spotIndex) == false)
					return false;

				if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Result)
					return false;

				if (GBattleZoneHelper.IsClearStage() == false)
					return false;

				if (Player.Instance.CurrentPartySpotId <= 0)
					return false;

				Spot_Data spotData;
				if (GStageHelper.TryGetOpenSpotData(Player.Instance.CurrentPartySpotId, out spotData) == false)
					return false;

				return spotData.SPOT_INDEX == spotIndex;
			}

			case TutorialCondition.OPEN_RESULT:
			{
				// The result-page conditions test the current main page, and the clear variants
				// also require the stage to be cleared. OPEN_RESULT_CLEAR and
				// OPEN_RESULT_CLEAR_PVP perform the same checks.
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result)
					return true;

				return false;
			}

			case TutorialCondition.OPEN_RESULT_CLEAR:
			{
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result)
				{
					if (GBattleZoneHelper.IsClearStage() == true)
						return true;
				}

				return false;
			}

			case TutorialCondition.OPEN_RESULT_DEFEAT:
			{
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result)
				{
					if (GBattleZoneHelper.IsClearStage() == false)
						return true;
				}

				return false;
			}

			case TutorialCondition.OPEN_RESULT_CLEAR_PVP:
			{
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result)
				{
					if (GBattleZoneHelper.IsClearStage() == true)
						return true;
				}

				return false;
			}

			case TutorialCondition.OPEN_RESULT_CLEAR_LAND_EVENT:
			{
				if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result)
				{
					// Only a cleared stage of type LANDEVENT counts.
					if (GBattleZoneHelper.StageType == StageType.LANDEVENT)
					{
						if (GBattleZoneHelper.IsClearStage() == true)
							return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_RESULT_EXP_PROCESS:
			{
				return false;
			}

			case TutorialCondition.OPEN_ETHEREAL_BOX:
			{
				return false;
			}

			case TutorialCondition.OPEN_NPC_GROWTH_WINDOW:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Develop;
			}

			case TutorialCondition.OPEN_GUILD_JOIN_WINDOW:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild;
			}

			case TutorialCondition.OPEN_ITEM_POWERUP_WINDOW:
			{
				// The item power-up, set-change, level-up and grade-up window conditions check
				// only the item-develop page and its tab, with no content-lock test.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					PageItemDevelop page = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
					if (page.IsOepnTabType(PageItemDevelop.TabType.POWERUP_TAB))
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_COMMUNITY_WINDOW:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Friend_Main;
			}

			case TutorialCondition.OPEN_SKILL_TREE_SELECT_WINDOW:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Skill_SelectSkillTree;
			}

			case TutorialCondition.OPEN_ACTIVE_SKILL_DETAIL_INFO_WINDOW:
			{
				// Only a creator-skill detail page counts, and its owner class must be a PC class.
				// The skill itself must be an active skill of at least level 1 that is neither a
				// signature nor a bust skill.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Skill_DetailInfo)
				{
					PageSkillDetailInfo currentShowSkillPage = M2.UI.GetCurrentAdditivePage<PageSkillDetailInfo>();
					if (currentShowSkillPage != null)
					{
						if (currentShowSkillPage.Type != PageSkillDetailInfo.InfoType.CREATOR_SKILL)
						{
							return false;
						}
						
						var classData = currentShowSkillPage.GetOwnerClassData();
						if (classData == null)
						{
							return false;
						}

						if (classData.ClassEnum != BaseClassEnum.PCCLASS)
						{
							return false;
						}
					
						var skillData = currentShowSkillPage.GetOwnerSkillData();
						if (skillData != null)
						{
							return skillData.Type == SkillType.ACTIVE_SKILL
								&& skillData.SkillLevel >= 1
								&& skillData.IsSignatureOrBustSkill == false;
						}
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_EVENT_SPOT:
			{
				return Player.Instance.CanAllOpenEventSpot(false);
			}

			case TutorialCondition.OPEN_WORLD_BOSS_INFO:
			{
				// Same shape as OPEN_RAID_STAGE_SELECT for the world-boss stage-info page.
				var currentPage = M2.UI.GetCurrentAdditivePageKind();
				if (currentPage == UIPageKind.Page_WorldMap_WorldBossStageInfo)
				{
					return true;
				}

				if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_WorldBossStageInfo))
				{
					if (currentPage == UIPageKind.Page_WorldMap_StageInfo)
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_CLASSINFO_BY_NPC_STORAGE:
			{
				// Passes only when the class-info page on top was opened in its NPC_STORAGE mode.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_ClassInfo)
				{
					var pageView = M2.UI.GetCurrentAdditivePage<PageClassInfo>();
					if (pageView != null)
					{
						return pageView.GetCurrentPageType() == PageClassInfo.PageType.NPC_STORAGE;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_EQUIP_ITEM_INFO_AVAILABLE_EQUIP:
			{
				// Passes when the reward page on top is showing its equip button.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Reward)
				{
					var pageView = M2.UI.GetCurrentAdditivePage<PageReward>();
					if (pageView != null)
					{
						return pageView.IsShowEquipButton();
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_SET_CHANGE_WINDOW:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					PageItemDevelop page = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
					if (page.IsOepnTabType(PageItemDevelop.TabType.CHANGESET_EFFECT_TAB))
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_CREATE_GUILD_WINDOW:
			{
				return false;
			}

			case TutorialCondition.OPEN_TOWNBATTLE:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_TownBattle;
			}

			case TutorialCondition.OPEN_TOWNBATTLE_PREVIEW:
			{
				// Requires a bare screen whose single page is the town-battle preview.
				if (M2.UI.GetAdditivePageCount() > 0 || M2.UI.GetPageCount() > 1)
				{
					return false;
				}

				return M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownBattle_Preview;
			}

			case TutorialCondition.OPEN_TOWNBATTLE_TUTORIAL_START:
			{
				// 공성 전투 실행 중
				if (GBattleZoneHelper.GetCurrentBattleFieldType() != BattleFieldType.OCCUPATION)
					return false;

				// 공성 전투 훈련
				if (GBattleZoneHelper.CurrentTownBattleType != TownBattleType.TUTORIAL)
					return false;

				// 공성전 훈련 확인 팝업 처리시 띄우는 UIPageKind.Page_BattleZone_Battle 는 전투 결과창 팝업이 아님.(공성전 튜토리얼이 시작되면 이 팝업이 닫히면서 시작됨)
				return M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle;
			}

			case TutorialCondition.OPEN_ITEM_LEVELUP_WINDOW:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					PageItemDevelop page = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
					if (page.IsOepnTabType(PageItemDevelop.TabType.LEVELUP_TAB))
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_ITEM_GRADELUP_WINDOW:
			{
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Item_Develop)
				{
					PageItemDevelop page = M2.UI.GetCurrentAdditivePage() as PageItemDevelop;
					if (page.IsOepnTabType(PageItemDevelop.TabType.GRADEUP_TAB))
					{
						return true;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_BUILDING_INFO:
			{
				// The argument is a building name, and the building-info page on top must show
				// that building's table ID.
				var buildingData = M2TableDB.Building.GetDataByNAME(value);
				if (buildingData.ID <= 0)
				{
					return false;
				}

				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BuildingInfo)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageBuildingInfo>();
					if (page != null)
					{
						return page.GetCurrentBuildingTableId() == buildingData.ID;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_GUILD_INFO:
			{
				// The player must be in a guild, and the guild page on top must show that same
				// guild.
				if (Player.Instance.GuildId <= 0)
				{
					return false;
				}

				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild)
				{
					var page = M2.UI.GetCurrentAdditivePage<PageGuild>();
					if (page != null)
					{
						return page.GetCurrentGuildId() == Player.Instance.GuildId;
					}
				}

				return false;
			}

			case TutorialCondition.OPEN_PC_DEVELOP_WITH_REBIRTH_TAB:
			{
				// Passes only when the PC-develop page is on top with its rebirth tab open.
				if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_PC_Develop)
				{
					PagePCDevelop page = M2.UI.GetCurrentAdditivePage<PagePCDevelop>();
					return page != null && page.IsOepnTabType(PagePCDevelop.TabType.PC_REBIRTH_TAB);
				}
				else
				{
					return false;
				}
			}

			case TutorialCondition.OPEN_BATTLE_FIELD:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BattleFieldSpotInfo;
			}

			case TutorialCondition.OPEN_BATTLE_FIELD_SPOT_SELECT:
			{
				return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BattleFieldSelect;
			}
		}

		// Any condition without a case here fails, so a new TutorialCondition needs a case in this
		// switch or it can never pass.
		return false;
	}
}

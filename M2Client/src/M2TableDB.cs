/*
 * Holds one static reference per design-table view and fills them in one pass. LoadTables, run as
 * a coroutine, first reassigns Language through CreateLanguageTable, then calls the generic Load
 * for every other table in sequence, storing each view's static Instance in its field, and sets
 * LoadComplete last. Validate walks the same fields by reflection, so it keeps no list of its own
 * and checks whatever public static fields the class declares. LoadComplete is the only shared
 * flag: while it is true LoadTables returns at once, so a reload needs it cleared first.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The client's design tables, one static member per table (an X_Table view over the M2Table asset
/// "Patch/Table/X"). LoadTables creates and loads them all; Validate reports the ones that failed.
/// </summary>
public static class M2TableDB
{
	/// <summary>
	/// Set once LoadTables has run; a patch clears it so the next LoadTables reads every table again.
	/// </summary>
	public static bool LoadComplete;

	/// <summary>
	/// Every field below stays null until LoadTables, or CreateLanguageTable for Language, assigns
	/// it. Validate finds them by reflection rather than by name, so a new table needs only a field
	/// here plus a Load line in LoadTables; a field added without its Load line is logged by
	/// Validate as not loaded.
	/// </summary>
	public static Abyssal_Clear_Reward_Table Abyssal_Clear_Reward;
	public static Abyssal_Ranking_Reward_Table Abyssal_Ranking_Reward;
	public static Abyssal_Stage_Clear_Table Abyssal_Stage_Clear;
	public static Achievement_Table Achievement;
	public static Achievement_Group_Table Achievement_Group;
	public static Attribute_Table Attribute;
	public static Balloon_Dialog_Table Balloon_Dialog;
	public static Battle_Field_Spot_Table Battle_Field_Spot;
	public static Battle_Field_Stage_Table Battle_Field_Stage;
	public static Building_Table Building;
	public static Building_Color_Table Building_Color;
	public static Building_Craft_Table Building_Craft;
	public static Building_Craft_Reference_Table Building_Craft_Reference;
	public static Building_Function_Table Building_Function;
	public static Building_Generate_Table Building_Generate;
	public static Building_Level_Table Building_Level;
	public static Building_Search_Table Building_Search;
	public static Camera_Table Camera;
	public static Character_Table Character;
	public static CharacterMesh_Pair_Table CharacterMesh_Pair;
	public static Class_AI_Type_Table Class_AI_Type;
	public static Class_Equip_Table Class_Equip;
	public static Contents_Lock_Table Contents_Lock;
	public static Credit_Table Credit;
	public static Cube_Table Cube;
	public static Customize_Face_Table Customize_Face;
	public static Customize_Hair_Table Customize_Hair;
	public static Customize_Hair_Color_Table Customize_Hair_Color;
	public static Customize_Skin_Color_Table Customize_Skin_Color;
	public static DEF_Req_Table DEF_Req;
	public static Defeat_Guide_Table Defeat_Guide;
	public static Dispatch_Table Dispatch;
	public static Effect_Shield_Scale_Table Effect_Shield_Scale;
	public static Emoticon_Table Emoticon;
	public static Env_Object_Table Env_Object;
	public static Env_Object_Stat_Group_Table Env_Object_Stat_Group;
	public static Ethereal_Chest_Point_Table Ethereal_Chest_Point;
	public static Ethereal_Chest_Reward_Table Ethereal_Chest_Reward;
	public static Event_Table Event;
	public static Event_Key_Table Event_Key;
	public static Focus_Guide_Table Focus_Guide;
	public static Friend_Ship_Point_Table Friend_Ship_Point;
	public static Gathering_Table Gathering;
	public static Gathering_Item_Table Gathering_Item;
	public static Goddess_Set_Table Goddess_Set;
	public static Guide_Table Guide;
	public static Guild_Donation_Table Guild_Donation;
	public static Guild_Donation_Reset_Table Guild_Donation_Reset;
	public static Guild_Emblem_Table Guild_Emblem;
	public static Guild_Level_Table Guild_Level;
	public static Guild_Skill_Table Guild_Skill;
	public static Guild_Skill_Level_Up_Table Guild_Skill_Level_Up;
	public static Guild_War_Event_Table Guild_War_Event;
	public static Guild_War_Ranking_Reward_Table Guild_War_Ranking_Reward;
	public static Guild_War_Stage_Table Guild_War_Stage;
	public static Guild_War_Tier_Table Guild_War_Tier;
	public static Item_Table Item;
	public static Item_Break_Limit_Table Item_Break_Limit;
	public static Item_Combine_Table Item_Combine;
	public static Item_Equipment_Acquisition_Table Item_Equipment_Acquisition;
	public static Item_Equipment_Acquisition_Define_Table Item_Equipment_Acquisition_Define;
	public static Item_Grade_Base_Table Item_Grade_Base;
	public static Item_Grade_Current_Table Item_Grade_Current;
	public static Item_Grade_Up_Table Item_Grade_Up;
	public static Item_Rarity_Change_Table Item_Rarity_Change;
	public static Item_Set_Table Item_Set;
	public static Item_Set_Change_Table Item_Set_Change;
	public static Item_Stat_Table Item_Stat;
	public static Item_Stat_Group_Table Item_Stat_Group;
	public static Item_Stat_Up_Table Item_Stat_Up;
	public static Item_Stat_Up_Count_Table Item_Stat_Up_Count;
	public static Item_Title_Table Item_Title;
	public static Land_Table Land;
	public static Land_Event_Table Land_Event;
	public static Land_Event_Type_Table Land_Event_Type;
	public static Land_Income_Table Land_Income;
	/// <summary>
	/// Language is filled only by CreateLanguageTable, which can run on its own before LoadTables;
	/// LoadTables calls it again rather than loading Language in its main list.
	/// </summary>
	public static Language_Table Language;
	public static Loading_Image_Table Loading_Image;
	public static Login_Bonus_Table Login_Bonus;
	public static Login_Bonus_Week_Table Login_Bonus_Week;
	public static Macro_Table Macro;
	public static Market_Achievement_Table Market_Achievement;
	public static Membership_Table Membership;
	public static Message_Restriction_Table Message_Restriction;
	public static Monster_Table Monster;
	public static Monster_Skill_Group_Table Monster_Skill_Group;
	public static Monster_Stat_Group_Table Monster_Stat_Group;
	public static NPC_Class_Table NPC_Class;
	public static NPC_Class_Level_Up_Table NPC_Class_Level_Up;
	public static NPC_Class_Power_Break_Limit_Table NPC_Class_Power_Break_Limit;
	public static NPC_Class_Stat_Table NPC_Class_Stat;
	public static NPC_Exchange_Table NPC_Exchange;
	public static NPC_Grade_Base_Table NPC_Grade_Base;
	public static NPC_Grade_Current_Table NPC_Grade_Current;
	public static NPC_Grade_Up_Table NPC_Grade_Up;
	public static NPC_Search_Table NPC_Search;
	public static NPC_Spawn_Table NPC_Spawn;
	public static NPC_Town_Table NPC_Town;
	public static NPC_Undo_Break_Limit_Table NPC_Undo_Break_Limit;
	public static Name_Restriction_Table Name_Restriction;
	public static PC_Class_Table PC_Class;
	public static PC_Class_Acquire_Table PC_Class_Acquire;
	public static PC_Class_Grade_Table PC_Class_Grade;
	public static PC_Class_Grade_Up_Table PC_Class_Grade_Up;
	public static PC_Class_Level_Up_Table PC_Class_Level_Up;
	public static PC_Class_Power_Break_Limit_Table PC_Class_Power_Break_Limit;
	public static PC_Class_Rebirth_Book_Cost_Table PC_Class_Rebirth_Book_Cost;
	public static PC_Class_Stat_Table PC_Class_Stat;
	public static PC_Preview_Table PC_Preview;
	public static Personality_Table Personality;
	public static Player_Name_Table Player_Name;
	public static Power_Level_Table Power_Level;
	public static Price_Table Price;
	public static PvP_Winning_Rate_1vs1_Reward_Weekly_Table PvP_Winning_Rate_1vs1_Reward_Weekly;
	public static Quest_Table Quest;
	public static Quest_7day_Cash_Charge_Table Quest_7day_Cash_Charge;
	public static Quest_7day_Event_Table Quest_7day_Event;
	public static Quest_7day_Event_Group_Table Quest_7day_Event_Group;
	public static Quest_Accumulate_Table Quest_Accumulate;
	public static Quest_Class_Reward_Table Quest_Class_Reward;
	public static Quest_Connect_Time_Reward_Table Quest_Connect_Time_Reward;
	public static Quest_First_Payment_Table Quest_First_Payment;
	public static Quest_Mission_Table Quest_Mission;
	public static Quest_Outpost_Group_Table Quest_Outpost_Group;
	public static Quest_Reward_Rank_Table Quest_Reward_Rank;
	public static Quest_Scenario_Table Quest_Scenario;
	public static Quick_Matching_Table Quick_Matching;
	public static RANKROB_Preset_Table RANKROB_Preset;
	public static RANKROB_Ranking_Reward_Archievement_Table RANKROB_Ranking_Reward_Archievement;
	public static RANKROB_Ranking_Reward_Daily_Table RANKROB_Ranking_Reward_Daily;
	public static RANKROB_Ranking_Reward_Weekly_Table RANKROB_Ranking_Reward_Weekly;
	public static Race_Table Race;
	public static Raid_Boss_Table Raid_Boss;
	public static Ranking_Report_Table Ranking_Report;
	public static Ranking_Reward_BattleField_Table Ranking_Reward_BattleField;
	public static Ranking_Reward_PvP_1vs1_Table Ranking_Reward_PvP_1vs1;
	public static Ranking_Reward_PvP_3vs3_Table Ranking_Reward_PvP_3vs3;
	public static Ranking_Reward_TownBattle_Table Ranking_Reward_TownBattle;
	public static SharedConfig_Table SharedConfig;
	public static Shop_Bonus_Table Shop_Bonus;
	public static Skill_Table Skill;
	public static Skill_Group_Table Skill_Group;
	public static Skill_Level_Up_Cost_Table Skill_Level_Up_Cost;
	public static Skill_Level_Up_Type_Table Skill_Level_Up_Type;
	public static Skill_Passive_Active_Contents_Table Skill_Passive_Active_Contents;
	public static Skill_Power_Table Skill_Power;
	public static Skill_Switch_Table Skill_Switch;
	public static Special_Display_Reward_Info_Table Special_Display_Reward_Info;
	public static Spot_Table Spot;
	public static Stage_Table Stage;
	public static Stage_Difficulty_Table Stage_Difficulty;
	public static Stage_Offline_Battle_Event_Message_Table Stage_Offline_Battle_Event_Message;
	public static Stage_Reward_Info_Table Stage_Reward_Info;
	public static Storage_Cost_Table Storage_Cost;
	public static Team_Radio_Table Team_Radio;
	public static Tier_PvP_3vs3_Table Tier_PvP_3vs3;
	public static Tier_TownBattle_Table Tier_TownBattle;
	public static TownBattle_NPC_Table TownBattle_NPC;
	public static Town_Level_Table Town_Level;
	public static Town_Set_Table Town_Set;
	public static Trade_Rate_Table Trade_Rate;
	public static Trigger_Table Trigger;
	public static Tutorial_Table Tutorial;
	public static Tutorial_Character_Table Tutorial_Character;
	public static VIP_Login_Bonus_Table VIP_Login_Bonus;
	public static VIP_PACKAGE_Table VIP_PACKAGE;
	public static VIP_Profile_Table VIP_Profile;
	public static VIP_SET_Table VIP_SET;
	public static Weapon_FX_Table Weapon_FX;
	public static World_Boss_Table World_Boss;
	public static World_Boss_Buff_Table World_Boss_Buff;
	public static World_Boss_Reward_Table World_Boss_Reward;
	public static World_Boss_Reward_Faction_Table World_Boss_Reward_Faction;
	public static World_Boss_Reward_Grade_Table World_Boss_Reward_Grade;
	/// <summary>
	/// Last table field. Validate visits fields in reflection order, which is not guaranteed to
	/// match this declaration order, so its log lines may come in a different order.
	/// </summary>
	public static World_Boss_Reward_Guild_Table World_Boss_Reward_Guild;

	/// <summary>
	/// Loads every table afresh (a patch may have replaced the assets); does nothing while LoadComplete is set.
	/// </summary>
	public static IEnumerator LoadTables()
	{
		// With the flag already set, the coroutine ends on its first step without touching any
		// field, so the views already assigned stay as they are.
		if (LoadComplete)
		{
			// Ends the enumerator on its first MoveNext with no value yielded.
			yield break;
		}

		// Language is loaded before any other table here, and again even if CreateLanguageTable
		// already ran, so it is reassigned on each full load like every other field.
		CreateLanguageTable();
		// All the loads run back to back inside the first MoveNext, with no yield between them, so
		// the whole list completes within a single step of the coroutine. Each call goes through
		// Load, which returns the view's static Instance after CreateInstance.
		Abyssal_Clear_Reward = Load<Abyssal_Clear_Reward_Table, Abyssal_Clear_Reward_Data>();
		Abyssal_Ranking_Reward = Load<Abyssal_Ranking_Reward_Table, Abyssal_Ranking_Reward_Data>();
		Abyssal_Stage_Clear = Load<Abyssal_Stage_Clear_Table, Abyssal_Stage_Clear_Data>();
		Achievement = Load<Achievement_Table, Achievement_Data>();
		Achievement_Group = Load<Achievement_Group_Table, Achievement_Group_Data>();
		Attribute = Load<Attribute_Table, Attribute_Data>();
		Balloon_Dialog = Load<Balloon_Dialog_Table, Balloon_Dialog_Data>();
		Battle_Field_Spot = Load<Battle_Field_Spot_Table, Battle_Field_Spot_Data>();
		Battle_Field_Stage = Load<Battle_Field_Stage_Table, Battle_Field_Stage_Data>();
		Building = Load<Building_Table, Building_Data>();
		Building_Color = Load<Building_Color_Table, Building_Color_Data>();
		Building_Craft = Load<Building_Craft_Table, Building_Craft_Data>();
		Building_Craft_Reference = Load<Building_Craft_Reference_Table, Building_Craft_Reference_Data>();
		Building_Function = Load<Building_Function_Table, Building_Function_Data>();
		Building_Generate = Load<Building_Generate_Table, Building_Generate_Data>();
		Building_Level = Load<Building_Level_Table, Building_Level_Data>();
		Building_Search = Load<Building_Search_Table, Building_Search_Data>();
		Camera = Load<Camera_Table, Camera_Data>();
		Character = Load<Character_Table, Character_Data>();
		CharacterMesh_Pair = Load<CharacterMesh_Pair_Table, CharacterMesh_Pair_Data>();
		Class_AI_Type = Load<Class_AI_Type_Table, Class_AI_Type_Data>();
		Class_Equip = Load<Class_Equip_Table, Class_Equip_Data>();
		Contents_Lock = Load<Contents_Lock_Table, Contents_Lock_Data>();
		Credit = Load<Credit_Table, Credit_Data>();
		Cube = Load<Cube_Table, Cube_Data>();
		Customize_Face = Load<Customize_Face_Table, Customize_Face_Data>();
		Customize_Hair = Load<Customize_Hair_Table, Customize_Hair_Data>();
		Customize_Hair_Color = Load<Customize_Hair_Color_Table, Customize_Hair_Color_Data>();
		Customize_Skin_Color = Load<Customize_Skin_Color_Table, Customize_Skin_Color_Data>();
		DEF_Req = Load<DEF_Req_Table, DEF_Req_Data>();
		Defeat_Guide = Load<Defeat_Guide_Table, Defeat_Guide_Data>();
		Dispatch = Load<Dispatch_Table, Dispatch_Data>();
		Effect_Shield_Scale = Load<Effect_Shield_Scale_Table, Effect_Shield_Scale_Data>();
		Emoticon = Load<Emoticon_Table, Emoticon_Data>();
		Env_Object = Load<Env_Object_Table, Env_Object_Data>();
		Env_Object_Stat_Group = Load<Env_Object_Stat_Group_Table, Env_Object_Stat_Group_Data>();
		Ethereal_Chest_Point = Load<Ethereal_Chest_Point_Table, Ethereal_Chest_Point_Data>();
		Ethereal_Chest_Reward = Load<Ethereal_Chest_Reward_Table, Ethereal_Chest_Reward_Data>();
		Event = Load<Event_Table, Event_Data>();
		Event_Key = Load<Event_Key_Table, Event_Key_Data>();
		Focus_Guide = Load<Focus_Guide_Table, Focus_Guide_Data>();
		Friend_Ship_Point = Load<Friend_Ship_Point_Table, Friend_Ship_Point_Data>();
		Gathering = Load<Gathering_Table, Gathering_Data>();
		Gathering_Item = Load<Gathering_Item_Table, Gathering_Item_Data>();
		Goddess_Set = Load<Goddess_Set_Table, Goddess_Set_Data>();
		Guide = Load<Guide_Table, Guide_Data>();
		Guild_Donation = Load<Guild_Donation_Table, Guild_Donation_Data>();
		Guild_Donation_Reset = Load<Guild_Donation_Reset_Table, Guild_Donation_Reset_Data>();
		Guild_Emblem = Load<Guild_Emblem_Table, Guild_Emblem_Data>();
		Guild_Level = Load<Guild_Level_Table, Guild_Level_Data>();
		Guild_Skill = Load<Guild_Skill_Table, Guild_Skill_Data>();
		Guild_Skill_Level_Up = Load<Guild_Skill_Level_Up_Table, Guild_Skill_Level_Up_Data>();
		Guild_War_Event = Load<Guild_War_Event_Table, Guild_War_Event_Data>();
		Guild_War_Ranking_Reward = Load<Guild_War_Ranking_Reward_Table, Guild_War_Ranking_Reward_Data>();
		Guild_War_Stage = Load<Guild_War_Stage_Table, Guild_War_Stage_Data>();
		Guild_War_Tier = Load<Guild_War_Tier_Table, Guild_War_Tier_Data>();
		Item = Load<Item_Table, Item_Data>();
		Item_Break_Limit = Load<Item_Break_Limit_Table, Item_Break_Limit_Data>();
		Item_Combine = Load<Item_Combine_Table, Item_Combine_Data>();
		Item_Equipment_Acquisition = Load<Item_Equipment_Acquisition_Table, Item_Equipment_Acquisition_Data>();
		Item_Equipment_Acquisition_Define = Load<Item_Equipment_Acquisition_Define_Table, Item_Equipment_Acquisition_Define_Data>();
		Item_Grade_Base = Load<Item_Grade_Base_Table, Item_Grade_Base_Data>();
		Item_Grade_Current = Load<Item_Grade_Current_Table, Item_Grade_Current_Data>();
		Item_Grade_Up = Load<Item_Grade_Up_Table, Item_Grade_Up_Data>();
		Item_Rarity_Change = Load<Item_Rarity_Change_Table, Item_Rarity_Change_Data>();
		Item_Set = Load<Item_Set_Table, Item_Set_Data>();
		Item_Set_Change = Load<Item_Set_Change_Table, Item_Set_Change_Data>();
		Item_Stat = Load<Item_Stat_Table, Item_Stat_Data>();
		Item_Stat_Group = Load<Item_Stat_Group_Table, Item_Stat_Group_Data>();
		Item_Stat_Up = Load<Item_Stat_Up_Table, Item_Stat_Up_Data>();
		Item_Stat_Up_Count = Load<Item_Stat_Up_Count_Table, Item_Stat_Up_Count_Data>();
		Item_Title = Load<Item_Title_Table, Item_Title_Data>();
		Land = Load<Land_Table, Land_Data>();
		Land_Event = Load<Land_Event_Table, Land_Event_Data>();
		Land_Event_Type = Load<Land_Event_Type_Table, Land_Event_Type_Data>();
		Land_Income = Load<Land_Income_Table, Land_Income_Data>();
		// Language has no entry here because CreateLanguageTable has already reassigned it at the
		// start of this run.
		Loading_Image = Load<Loading_Image_Table, Loading_Image_Data>();
		Login_Bonus = Load<Login_Bonus_Table, Login_Bonus_Data>();
		Login_Bonus_Week = Load<Login_Bonus_Week_Table, Login_Bonus_Week_Data>();
		Macro = Load<Macro_Table, Macro_Data>();
		Market_Achievement = Load<Market_Achievement_Table, Market_Achievement_Data>();
		Membership = Load<Membership_Table, Membership_Data>();
		Message_Restriction = Load<Message_Restriction_Table, Message_Restriction_Data>();
		Monster = Load<Monster_Table, Monster_Data>();
		Monster_Skill_Group = Load<Monster_Skill_Group_Table, Monster_Skill_Group_Data>();
		Monster_Stat_Group = Load<Monster_Stat_Group_Table, Monster_Stat_Group_Data>();
		NPC_Class = Load<NPC_Class_Table, NPC_Class_Data>();
		NPC_Class_Level_Up = Load<NPC_Class_Level_Up_Table, NPC_Class_Level_Up_Data>();
		NPC_Class_Power_Break_Limit = Load<NPC_Class_Power_Break_Limit_Table, NPC_Class_Power_Break_Limit_Data>();
		NPC_Class_Stat = Load<NPC_Class_Stat_Table, NPC_Class_Stat_Data>();
		NPC_Exchange = Load<NPC_Exchange_Table, NPC_Exchange_Data>();
		NPC_Grade_Base = Load<NPC_Grade_Base_Table, NPC_Grade_Base_Data>();
		NPC_Grade_Current = Load<NPC_Grade_Current_Table, NPC_Grade_Current_Data>();
		NPC_Grade_Up = Load<NPC_Grade_Up_Table, NPC_Grade_Up_Data>();
		NPC_Search = Load<NPC_Search_Table, NPC_Search_Data>();
		NPC_Spawn = Load<NPC_Spawn_Table, NPC_Spawn_Data>();
		NPC_Town = Load<NPC_Town_Table, NPC_Town_Data>();
		NPC_Undo_Break_Limit = Load<NPC_Undo_Break_Limit_Table, NPC_Undo_Break_Limit_Data>();
		Name_Restriction = Load<Name_Restriction_Table, Name_Restriction_Data>();
		PC_Class = Load<PC_Class_Table, PC_Class_Data>();
		PC_Class_Acquire = Load<PC_Class_Acquire_Table, PC_Class_Acquire_Data>();
		PC_Class_Grade = Load<PC_Class_Grade_Table, PC_Class_Grade_Data>();
		PC_Class_Grade_Up = Load<PC_Class_Grade_Up_Table, PC_Class_Grade_Up_Data>();
		PC_Class_Level_Up = Load<PC_Class_Level_Up_Table, PC_Class_Level_Up_Data>();
		PC_Class_Power_Break_Limit = Load<PC_Class_Power_Break_Limit_Table, PC_Class_Power_Break_Limit_Data>();
		PC_Class_Rebirth_Book_Cost = Load<PC_Class_Rebirth_Book_Cost_Table, PC_Class_Rebirth_Book_Cost_Data>();
		PC_Class_Stat = Load<PC_Class_Stat_Table, PC_Class_Stat_Data>();
		PC_Preview = Load<PC_Preview_Table, PC_Preview_Data>();
		Personality = Load<Personality_Table, Personality_Data>();
		Player_Name = Load<Player_Name_Table, Player_Name_Data>();
		Power_Level = Load<Power_Level_Table, Power_Level_Data>();
		Price = Load<Price_Table, Price_Data>();
		PvP_Winning_Rate_1vs1_Reward_Weekly = Load<PvP_Winning_Rate_1vs1_Reward_Weekly_Table, PvP_Winning_Rate_1vs1_Reward_Weekly_Data>();
		Quest = Load<Quest_Table, Quest_Data>();
		Quest_7day_Cash_Charge = Load<Quest_7day_Cash_Charge_Table, Quest_7day_Cash_Charge_Data>();
		Quest_7day_Event = Load<Quest_7day_Event_Table, Quest_7day_Event_Data>();
		Quest_7day_Event_Group = Load<Quest_7day_Event_Group_Table, Quest_7day_Event_Group_Data>();
		Quest_Accumulate = Load<Quest_Accumulate_Table, Quest_Accumulate_Data>();
		Quest_Class_Reward = Load<Quest_Class_Reward_Table, Quest_Class_Reward_Data>();
		Quest_Connect_Time_Reward = Load<Quest_Connect_Time_Reward_Table, Quest_Connect_Time_Reward_Data>();
		Quest_First_Payment = Load<Quest_First_Payment_Table, Quest_First_Payment_Data>();
		Quest_Mission = Load<Quest_Mission_Table, Quest_Mission_Data>();
		Quest_Outpost_Group = Load<Quest_Outpost_Group_Table, Quest_Outpost_Group_Data>();
		Quest_Reward_Rank = Load<Quest_Reward_Rank_Table, Quest_Reward_Rank_Data>();
		Quest_Scenario = Load<Quest_Scenario_Table, Quest_Scenario_Data>();
		Quick_Matching = Load<Quick_Matching_Table, Quick_Matching_Data>();
		RANKROB_Preset = Load<RANKROB_Preset_Table, RANKROB_Preset_Data>();
		RANKROB_Ranking_Reward_Archievement = Load<RANKROB_Ranking_Reward_Archievement_Table, RANKROB_Ranking_Reward_Archievement_Data>();
		RANKROB_Ranking_Reward_Daily = Load<RANKROB_Ranking_Reward_Daily_Table, RANKROB_Ranking_Reward_Daily_Data>();
		RANKROB_Ranking_Reward_Weekly = Load<RANKROB_Ranking_Reward_Weekly_Table, RANKROB_Ranking_Reward_Weekly_Data>();
		Race = Load<Race_Table, Race_Data>();
		Raid_Boss = Load<Raid_Boss_Table, Raid_Boss_Data>();
		Ranking_Report = Load<Ranking_Report_Table, Ranking_Report_Data>();
		Ranking_Reward_BattleField = Load<Ranking_Reward_BattleField_Table, Ranking_Reward_BattleField_Data>();
		Ranking_Reward_PvP_1vs1 = Load<Ranking_Reward_PvP_1vs1_Table, Ranking_Reward_PvP_1vs1_Data>();
		Ranking_Reward_PvP_3vs3 = Load<Ranking_Reward_PvP_3vs3_Table, Ranking_Reward_PvP_3vs3_Data>();
		Ranking_Reward_TownBattle = Load<Ranking_Reward_TownBattle_Table, Ranking_Reward_TownBattle_Data>();
		SharedConfig = Load<SharedConfig_Table, SharedConfig_Data>();
		Shop_Bonus = Load<Shop_Bonus_Table, Shop_Bonus_Data>();
		Skill = Load<Skill_Table, Skill_Data>();
		Skill_Group = Load<Skill_Group_Table, Skill_Group_Data>();
		Skill_Level_Up_Cost = Load<Skill_Level_Up_Cost_Table, Skill_Level_Up_Cost_Data>();
		Skill_Level_Up_Type = Load<Skill_Level_Up_Type_Table, Skill_Level_Up_Type_Data>();
		Skill_Passive_Active_Contents = Load<Skill_Passive_Active_Contents_Table, Skill_Passive_Active_Contents_Data>();
		Skill_Power = Load<Skill_Power_Table, Skill_Power_Data>();
		Skill_Switch = Load<Skill_Switch_Table, Skill_Switch_Data>();
		Special_Display_Reward_Info = Load<Special_Display_Reward_Info_Table, Special_Display_Reward_Info_Data>();
		Spot = Load<Spot_Table, Spot_Data>();
		Stage = Load<Stage_Table, Stage_Data>();
		Stage_Difficulty = Load<Stage_Difficulty_Table, Stage_Difficulty_Data>();
		Stage_Offline_Battle_Event_Message = Load<Stage_Offline_Battle_Event_Message_Table, Stage_Offline_Battle_Event_Message_Data>();
		Stage_Reward_Info = Load<Stage_Reward_Info_Table, Stage_Reward_Info_Data>();
		Storage_Cost = Load<Storage_Cost_Table, Storage_Cost_Data>();
		Team_Radio = Load<Team_Radio_Table, Team_Radio_Data>();
		Tier_PvP_3vs3 = Load<Tier_PvP_3vs3_Table, Tier_PvP_3vs3_Data>();
		Tier_TownBattle = Load<Tier_TownBattle_Table, Tier_TownBattle_Data>();
		TownBattle_NPC = Load<TownBattle_NPC_Table, TownBattle_NPC_Data>();
		Town_Level = Load<Town_Level_Table, Town_Level_Data>();
		Town_Set = Load<Town_Set_Table, Town_Set_Data>();
		Trade_Rate = Load<Trade_Rate_Table, Trade_Rate_Data>();
		Trigger = Load<Trigger_Table, Trigger_Data>();
		Tutorial = Load<Tutorial_Table, Tutorial_Data>();
		Tutorial_Character = Load<Tutorial_Character_Table, Tutorial_Character_Data>();
		VIP_Login_Bonus = Load<VIP_Login_Bonus_Table, VIP_Login_Bonus_Data>();
		VIP_PACKAGE = Load<VIP_PACKAGE_Table, VIP_PACKAGE_Data>();
		VIP_Profile = Load<VIP_Profile_Table, VIP_Profile_Data>();
		VIP_SET = Load<VIP_SET_Table, VIP_SET_Data>();
		Weapon_FX = Load<Weapon_FX_Table, Weapon_FX_Data>();
		World_Boss = Load<World_Boss_Table, World_Boss_Data>();
		World_Boss_Buff = Load<World_Boss_Buff_Table, World_Boss_Buff_Data>();
		World_Boss_Reward = Load<World_Boss_Reward_Table, World_Boss_Reward_Data>();
		World_Boss_Reward_Faction = Load<World_Boss_Reward_Faction_Table, World_Boss_Reward_Faction_Data>();
		World_Boss_Reward_Grade = Load<World_Boss_Reward_Grade_Table, World_Boss_Reward_Grade_Data>();
		// Last table. The list follows the field declarations in the same order, apart from
		// Language, which makes it easy to check that each field has its Load line.
		World_Boss_Reward_Guild = Load<World_Boss_Reward_Guild_Table, World_Boss_Reward_Guild_Data>();

		// Set only after every Load above has returned. If one throws, the coroutine ends before
		// this line and LoadComplete stays false, so the next LoadTables starts again from the
		// top, while fields already reassigned in the failed run keep their new views.
		LoadComplete = true;
		// The single yield leaves one frame between setting the flag and the coroutine finishing;
		// a second LoadTables started in that gap returns at once because the flag is already set.
		yield return null;
	}

	/// <summary>
	/// The language table is needed by the options before the other tables are loaded.
	/// </summary>
	public static void CreateLanguageTable()
	{
		// Replaces whatever Language held with the view returned by Load, whether or not
		// LoadTables has run.
		Language = Load<Language_Table, Language_Data>();
	}

	/// <summary>
	/// Logs every table member that is missing or whose asset did not load; false if any.
	/// </summary>
	public static bool Validate()
	{
		// Starts true and only ever turns false, so one failed table is enough to fail the whole
		// check, while the loop still goes on to log every other one.
		bool valid = true;
		// GetFields with Public and Static returns every public static field, LoadComplete
		// included, so the loop must skip anything that is not a table view.
		foreach (FieldInfo field in typeof(M2TableDB).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			// Only bool is skipped; a public static field of any other non-table type added to
			// this class would fail the cast below and be logged as an unloaded table.
			if (field.FieldType == typeof(bool))
			{
				continue;
			}

			// GetValue(null) reads a static field. The as-cast yields null both for an unassigned
			// field and for a value that is not an ITableView<object>, and both cases are reported
			// the same way.
			ITableView<object> view = field.GetValue(null) as ITableView<object>;
			// A non-null view whose Table is null also fails, so the check covers the loaded data
			// as well as the field assignment.
			if (view == null || view.Table == null)
			{
				// The message carries the field name, e.g. Item for the Item member, rather than
				// the view type name.
				Debug.LogErrorFormat("M2TableDB.Validate: table {0} is not loaded.", field.Name);
				valid = false;
			}
		}
		// True only when every non-bool public static field held a view with a non-null Table.
		return valid;
	}

	/// <summary>
	/// Both constraints refer back to the pair, so each view type is bound to exactly its own row
	/// type, e.g. Item_Table with Item_Data; new() is required of both, so a view or row class
	/// without a public parameterless constructor will not compile here.
	/// </summary>
	static TView Load<TView, TRow>() where TView : M2TableView<TView, TRow>, new() where TRow : M2TableRow<TView, TRow>, new()
	{
		// CreateInstance is called on every Load, not only the first, so a repeated LoadTables
		// after a patch goes through it again for each table.
		M2TableView<TView, TRow>.CreateInstance(true);
		// Instance is read after CreateInstance returns, so the M2TableDB field and the view's
		// static Instance refer to the same object at that moment; the field is a copied reference
		// and does not follow Instance if that is reassigned later.
		return M2TableView<TView, TRow>.Instance;
	}
}

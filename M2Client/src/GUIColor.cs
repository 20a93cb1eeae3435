/*
 * Holds the client's fixed colour palette as static readonly Unity colours, grouped by the screen
 * or feature that names them. It has no methods: callers read fields directly, and the class
 * initializes all of them once, in declaration order, on first access. Most values are built from
 * Color32 byte channels (0–255) and stored either as Color32 or, through Unity's implicit
 * conversion, as float Color, where each byte is divided by 255. Some fields copy others or
 * Unity's built-ins instead of giving their own channels. The arrays at the end are lookup tables
 * read by position, and several come in outline/inner pairs that share one index order.
 */
using UnityEngine;

public static class GUIColor
{
	// Attr Color
	public static readonly Color Orange = new Color32(255, 150, 0, 255);
	/// <summary>
	/// Orange and Purple are read by later fields (StageMonsterNameColor, NeutralObjectNameColor,
	/// BurstSliderNormalColor). Static readonly fields initialize in textual order, so moving
	/// either below a reader would make that reader copy default(Color), which is transparent black
	/// (0,0,0,0). Because Color is a struct, each reader gets its own copy of the value.
	/// </summary>
	public static readonly Color Purple = new Color32(132, 46, 253, 255);

	// Buff Color
	public static readonly Color BuffText = new Color32(0, 255, 77, 255);

	// Rarity Color
	public static readonly Color Rarity_Normal = new Color32(255, 255, 255, 255);
	/// <summary>
	/// The rarity order Normal, Rare, Magic, Legend, Unique matches the five-entry rarity arrays
	/// below. As a worked conversion, Rare (2, 228, 0, 255) becomes a Color of about (0.008, 0.894,
	/// 0, 1).
	/// </summary>
	public static readonly Color Rarity_Rare = new Color32(2, 228, 0, 255);
	public static readonly Color Rarity_Magic = new Color32(30, 136, 255, 255);
	public static readonly Color Rarity_Legend = new Color32(206, 2, 188, 255);
	public static readonly Color Rarity_Unique = new Color32(240, 0, 0, 255);

	public static readonly Color Summon_Duration = new Color32(255, 215, 0, 255);
	public static readonly Color Reduce_Summon_Duration = new Color32(255, 50, 0, 255);

	/// <summary>
	/// Friendly balloons use opaque black and enemy balloons use pure red. Both have alpha 255.
	/// </summary>
	public static readonly Color BalloonDialog_Friendly = new Color32(0, 0, 0, 255);
	public static readonly Color BalloonDialog_Enemy = new Color32(255, 0, 0, 255);


	// ##########################################  UI Color  ##########################################
	// ###########################  1. 토벌 몬스터 아이콘 (랜드 / 퀘스트 정보창)
	public static readonly Color Class_Icon_Center_Label = new Color32(252, 235, 37, 255);

	// ###########################  2. 스킬 습득관련 화면 컬러
	public static readonly Color Skill_CanLearn = new Color32(255, 255, 255, 255);
	public static readonly Color Skill_NotLearn = new Color32(255, 101, 31, 255);

	// ###########################  3. Tap Label Background
	public static readonly Color Disable = new Color32(127, 127, 127, 255);

	// ###########################  5. Button
	public static readonly Color Button_Blue_Cost = new Color32(255, 255, 0, 255);
	public static readonly Color Button_Blue_Background = new Color32(1, 57, 75, 255);
	// ##########################################  UI Color  ##########################################

	// 캐릭터 양측칸 데미지 표출 그라디언트
	public static readonly Color Damage_Gradient_Top = new Color32(255, 255, 255, 255);
	/// <summary>
	/// The gradient runs from full white at the top to 178 per channel at the bottom, which is
	/// about 0.698 as a float.
	/// </summary>
	public static readonly Color Damage_Gradient_Bot = new Color32(178, 178, 178, 255);

	/// <summary>
	/// There are three difficulty tiers. The Select_ variants below keep the same order and use a
	/// darker shade of each tier.
	/// </summary>
	public static readonly Color Difficult_Normal = new Color32(45, 119, 255, 255);
	public static readonly Color Difficult_Hard = new Color32(255, 114, 0, 255);
	public static readonly Color Difficult_Nightmare = new Color32(223, 0, 0, 255);

	public static readonly Color Difficult_Select_Normal = new Color32(29, 97, 141, 255);
	public static readonly Color Difficult_Select_Hard = new Color32(178, 80, 0, 255);
	public static readonly Color Difficult_Select_Nightmare = new Color32(157, 43, 43, 255);


	// ClassIcon
	public static readonly Color ClassIcon_Background = new Color32(255, 255, 255, 255);
	public static readonly Color ClassIcon_Name = new Color32(255, 255, 255, 255);

	/// <summary>
	/// Wanderer overrides both the white ClassIcon background and the white ClassIcon name.
	/// </summary>
	public static readonly Color ClassIcon_Background_Wanderer = new Color32(47, 173, 255, 255);
	public static readonly Color ClassIcon_Name_Wanderer = new Color32(255, 255, 61, 255);

	// UILight
	public static readonly Color UILight_Ambient = new Color32(51, 51, 51, 255);

	// LandEvent
	public static readonly Color LandEvent_Background_Default = new Color32(29, 50, 59, 255);
	public static readonly Color LandEvent_Background_Win = new Color32(0, 73, 105, 255);
	public static readonly Color LandEvent_Background_Lose = new Color32(110, 28, 26, 255);

	// Color Only
	public static readonly Color Light_Cyan = new Color32(223, 255, 255, 255);
	public static readonly Color Light_Magenta = new Color32(194, 142, 234, 255);
	public static readonly Color Light_Red = new Color32(235, 0, 0, 255); 
	public static readonly Color Light_Gray = new Color32(200, 200, 200, 255); 
	
	// DamageFont
	public static readonly Color32 DamageFont_Red = new Color32(255, 65, 20, 255);
	public static readonly Color32 DamageFont_Green = new Color32(0, 255, 78, 255);
	public static readonly Color32 DamageFont_Yellow = new Color32(255, 255, 0, 255);
	/// <summary>
	/// Assigning Color.white to a Color32 field uses Unity's implicit Color-to-Color32 conversion.
	/// Each float channel is clamped and scaled to a byte, so 1.0 becomes 255 and the stored value
	/// is (255, 255, 255, 255).
	/// </summary>
	public static readonly Color32 DamageFont_White = Color.white;
	public static readonly Color32 DamageFont_Gray = new Color32(149, 125, 163, 255);
	
	// Name Color
	public static readonly Color DefaultNameColor = Color.white;
	public static readonly Color EnemyPlayerNameColor = Color.red;
	public static readonly Color LandEventMonsterNameColor = Color.red;
	/// <summary>
	/// These name colours copy Orange by value when the class initializes. Changing Orange's
	/// channels later in this file changes them too, but no runtime assignment could reach them,
	/// because every field is readonly.
	/// </summary>
	public static readonly Color StageMonsterNameColor = Orange;
	public static readonly Color TownNpcNameColor = Color.white;
	/// <summary>
	/// Unity's Color.yellow is (1, 0.92, 0.016, 1), not pure (1, 1, 0). TownFriendNameColor and
	/// BreakInNpcNameColor therefore differ slightly from the byte-built yellows such as
	/// DamageFont_Yellow.
	/// </summary>
	public static readonly Color TownFriendNameColor = Color.yellow;
	
	public static readonly Color BreakInFriendNameColor = Color.white;
	public static readonly Color BreakInNpcNameColor = Color.yellow;
	
	public static readonly Color NeutralObjectNameColor = Orange;
	public static readonly Color EnvironmentNameColor = Color.red;
	public static readonly Color AllyEnvironmentNameColor = Color.white;
	public static readonly Color TownBattleBuildingNameColor = Color.white;

	public static readonly Color BurstSliderNormalColor = Purple;
	/// <summary>
	/// The highlight keeps Purple's green and blue bytes (46, 253) and raises red from 132 to 255.
	/// </summary>
	public static readonly Color BurstSliderHighlightColor = new Color32(255, 46, 253, 255);

	// Stage Buff
	public static readonly Color StageBuff_Normal = new Color32(0, 210, 255, 255);
	/// <summary>
	/// StageBuff_Normal and AbyssalTower_NextStage share the same channels (0, 210, 255). They are
	/// still separate fields, so either can change without affecting the other.
	/// </summary>
	public static readonly Color StageBuff_Select = new Color32(255, 242, 0, 255);
	public static readonly Color StageBuff_Disable = new Color32(255, 255, 255, 255);

	// Abyssal Tower
	public static readonly Color AbyssalTower_ClearStage = new Color32(255, 255, 255, 255);
	public static readonly Color AbyssalTower_CurrentStage = new Color32(0, 255, 255, 255);
	public static readonly Color AbyssalTower_NextStage = new Color32(0, 210, 255, 255);

	public static readonly Color AbyssalTower_CurFloorLabelColor = Color.white;
	/// <summary>
	/// The current-floor and next-floor groups each follow the same layout: a label colour, two
	/// gradation stops, and a sprite colour. Edits that touch one group usually need a matching
	/// entry in the other.
	/// </summary>
	public static readonly Color AbyssalTower_CurFloorLabelGradationColor1 = new Color32(204, 231, 255, 255);
	public static readonly Color AbyssalTower_CurFloorLabelGradationColor2 = new Color32(51, 230, 255, 255);
	public static readonly Color AbyssalTower_CurFloorSpriteColor = new Color32(0, 101, 128, 255);
	
	public static readonly Color AbyssalTower_CleardFloorLabelColor = new Color32(188, 188, 188, 255);
	public static readonly Color AbyssalTower_CleardFloorSpriteColor = Color.black;

	public static readonly Color AbyssalTower_Color = Color.white;
	public static readonly Color AbyssalTower_CleardColor = new Color32(186, 186, 186, 255);

	public static readonly Color AbyssalTower_NextFloorLabelColor = Color.white;
	public static readonly Color AbyssalTower_NextFloorLabelGradationColor1 = new Color32(249, 244, 203, 255);
	public static readonly Color AbyssalTower_NextFloorLabelGradationColor2 = new Color32(255, 95, 53, 255);
	public static readonly Color AbyssalTower_NextFloorSpriteColor = new Color32(88, 51, 17, 255);

	// SkyIsle MapObject Name, Info BG
	public static readonly Color SKyIsleInfo_Disable = new Color32(255, 96, 0, 255);

	public static readonly Color SkyIsleInfo_Update = new Color32(210, 210, 210, 255);

	/// <summary>
	/// Alpha 200 is about 0.784 as a float, so this background is partly see-through. The other
	/// SkyIsleInfo entries here are opaque.
	/// </summary>
	public static readonly Color SkyIsleInfo_Update_Background = new Color32(120, 120, 120, 200);
	public static readonly Color SkyIsleInfo_Artifact = new Color32(66, 208, 255, 255);
	public static readonly Color SkyIsleInfo_Dispatch = new Color32(66, 208, 255, 255);
	public static readonly Color SkyIsleInfo_AbyssalTower = new Color32(255, 242, 0, 255);
	/// <summary>
	/// Many SkyIsleInfo fields repeat either (66, 208, 255) or (255, 242, 0). Each is its own
	/// field, so a single map object's colour can change without affecting the rest.
	/// </summary>
	public static readonly Color SkyIsleInfo_LandRoot = new Color32(66, 208, 255, 255);
	public static readonly Color SkyIsleInfo_Town = new Color32(66, 208, 255, 255);
	public static readonly Color SkyIsleInfo_SpotRoot = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_EventSpotRoot = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_PvpRoot = new Color32(255, 242, 0, 255);
	
	public static readonly Color SkyIsleInfo_Pvp = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_Guild = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_BattleField = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_TroubledAreas = new Color32(255, 242, 0, 255);

	public static readonly Color SkyIsleInfo_RaidRoot = new Color32(255, 242, 0, 255);
	public static readonly Color SkyIsleInfo_Raid = new Color32(255, 242, 0, 255);

	public static readonly Color SkyIsleInfo_AsyncPvp = new Color32(255, 242, 0, 255);
	
	/// <summary>
	/// Both break-in gradations use alpha 180, about 0.706, so what lies underneath shows through.
	/// </summary>
	public static readonly Color BreakIn_Friend_Gradation = new Color32(0, 71, 101, 180);
	public static readonly Color BreakIn_Enemy_Gradation = new Color32(101, 0, 4, 180);
	public static readonly Color BreakIn_Enemy_Label = new Color32(255, 248, 190, 255);

	public static readonly Color SKyIsleInfo_Harvest = new Color32(255, 242, 0, 255);
	
	public static readonly Color SkyIsle_Spot_Disable_NameColor = new Color32(150, 150, 150, 255);
	/// <summary>
	/// Black at alpha 150 (about 0.588) dims whatever it is drawn over rather than hiding it.
	/// </summary>
	public static readonly Color SkyIsleDimedColor = new Color32(0, 0, 0, 150);
	
	public static readonly Color32 BroadCast_GuildPromotion = new Color32(0, 255, 180, 255);
	public static readonly Color32 BroadCast_Npc = new Color32(255, 248, 190, 255);
	public static readonly Color32 BroadCast_Land = new Color32(141, 255, 141, 255);
	
	public static readonly Color32 Self_NameColor = new Color32(205, 255, 84, 255);
	public static readonly Color32 User_NameColor = new Color32(255, 211, 172, 255);
	
	public static readonly Color32 Star_Yellow = new Color32(238, 225, 0, 255);
	public static readonly Color32 Star_Purple = new Color32(229, 0, 251, 255);
	public static readonly Color32 Star_Red = new Color32(235, 60, 49, 255);
	
	public static readonly Color32 Npc_Skill_CoolTime_Outline_Color = new Color32(0, 255, 255, 255);
	/// <summary>
	/// The glow colours have alpha 0, so used unchanged they are fully transparent, and only their
	/// RGB channels carry the tint. The outline colours above them are opaque.
	/// </summary>
	public static readonly Color32 Npc_SkillIcon_Glow_Color = new Color32(37, 245, 255, 0);
	
	public static readonly Color32 Friend_Skill_CoolTime_Outline_Color = new Color32(199, 46, 253, 255);
	/// <summary>
	/// The friend glow repeats the friend outline's RGB (199, 46, 253) with alpha 0, in the same
	/// way the NPC pair repeats (0, 255, 255) against (37, 245, 255).
	/// </summary>
	public static readonly Color32 Friend_SkillIcon_Glow_Color = new Color32(199, 46, 253, 0);
	
	public static readonly Color32 TOPBARCOST_AP_COLOR = new Color32(255, 255, 255, 255);
	public static readonly Color32 TOPBARCOST_EVENTKEY_COLOR = new Color32(120, 214, 227, 255);
	
	public static readonly Color32 COMBATPOWER_UP = new Color32(100, 244, 87, 255);
	public static readonly Color32 COMBATPOWER_DOWN = new Color32(255, 103, 103, 255);
	
	public static readonly Color32 SCENARIO_CLEAR_COLOR = new Color32(0, 202, 255, 255); 
	public static readonly Color32 SCENARIO_DEFEAT_COLOR = new Color32(255, 0, 0, 255); 
	
	public static readonly Color32 Server_Condition_Basic_Label = new Color32(125, 255, 125, 255);
	public static readonly Color32 Server_Condition_Busy_Label = new Color32(255, 210, 61, 255);
	public static readonly Color32 Server_Condition_Full_Label = new Color32(255, 143, 143, 255);
	public static readonly Color32 Server_Condition_Maintenance_Label = new Color32(197, 197, 197, 255);
	
	/// <summary>
	/// Each server condition has an opaque label colour and a background at alpha 200. The Basic,
	/// Busy, Full and Maintenance order is the same in both groups.
	/// </summary>
	public static readonly Color32 Server_Condition_Basic_BG = new Color32(0, 193, 41, 200);
	public static readonly Color32 Server_Condition_Busy_BG = new Color32(255, 218, 45, 200);
	public static readonly Color32 Server_Condition_Full_BG = new Color32(193, 0, 0, 200);
	public static readonly Color32 Server_Condition_Maintenance_BG = new Color32(131, 131, 131, 200);
	
	public static readonly Color32 MAXLEVEL_SLOT_GRADIENT_BOTTOM_COLOR = new Color32(255, 153, 0, 255);
	public static readonly Color32 MAXLEVEL_SLOT_COLOR = new Color32(255, 194, 34, 255);
	
	public static readonly Color PC_HEALTH_BAR_COLOR = new Color32(255, 216, 0, 255);
	public static readonly Color FRIENDLY_HEALTH_BAR_COLOR = new Color32(235, 120, 6, 255);
	/// <summary>
	/// The three health bar fills are opaque. The flash colour is a separate pale red meant to be
	/// applied on top of a fill.
	/// </summary>
	public static readonly Color ENEMY_HEALTH_BAR_COLOR = new Color32(207, 10, 18, 255);
	public static readonly Color HEALTH_BAR_FLASH_COLOR = new Color32(255, 186, 186, 255);
	
	public static readonly Color32 ALARM_BOARD_FRIENDLY = new Color32(0, 255, 0, 255); 
	public static readonly Color32 ALARM_BOARD_ENEMY = new Color32(240, 0, 0, 255); 
	
	public static readonly Color32 ITEM_UNLOCK_LABEL_COLOR = new Color32(153, 187, 241, 255); 
	public static readonly Color32 ITEM_LOCK_LABEL_COLOR = new Color32(255, 255, 0, 255); 
	
	/// <summary>
	/// The user colours and the broadcast tab colour share (255, 242, 0) with CHAT_GM_USER_COLOR,
	/// so GM names and the broadcast tab look the same.
	/// </summary>
	public static readonly Color32 CHAT_CELEOS_USER_COLOR = new Color32(153, 255, 251, 255);
	public static readonly Color32 CHAT_HADESIAN_USER_COLOR = new Color32(202, 88, 255, 255);
	public static readonly Color32 CHAT_GM_USER_COLOR = new Color32(255, 242, 0, 255);

	public static readonly Color32 CHAT_ALL_TAB_COLOR = new Color32(255, 255, 255, 255);
	public static readonly Color32 CHAT_NORMAL_TAB_COLOR = new Color32(90, 160, 255, 255);
	public static readonly Color32 CHAT_OUTPOST_TAB_COLOR = new Color32(174, 231, 0, 255);
	public static readonly Color32 CHAT_GUILD_TAB_COLOR = new Color32(255, 165, 0, 255);
	public static readonly Color32 CHAT_PARTY_TAB_COLOR = new Color32(255, 96, 0, 255);
	public static readonly Color32 CHAT_WHISPER_TAB_COLOR = new Color32(255, 64, 64, 255); 
	public static readonly Color32 CHAT_BROADCAST_TAB_COLOR = new Color32(255, 242, 0, 255); 
	
	/// <summary>
	/// Both boss-name backgrounds use alpha 150. Normal bosses get a translucent white and world
	/// bosses a translucent black.
	/// </summary>
	public static readonly Color NORMAL_BOSS_NAME_BACKGROUND_COLOR = new Color32(255, 255, 255, 150);
	public static readonly Color WORLD_BOSS_NAME_BACKGROUND_COLOR = new Color32(0, 0, 0, 150);
	
	public static readonly Color32 EQUIP_ITEM_EQUIP_COLOR = new Color32(255, 240, 0, 255);
	public static readonly Color32 PRESET_EQUIP_ITEM_COLOR = new Color32(84, 255, 38, 255);

	/// <summary>
	/// The table has three entries, indexed 0 to 2. Entry 0 is white at alpha 50 (about 0.196), so
	/// it is nearly invisible. Any index outside 0–2 throws IndexOutOfRangeException. `readonly`
	/// fixes only the array reference, so writing an element changes it for every reader.
	/// </summary>
	public static readonly Color32[] MatchingIconColors = new Color32[]
	{
		new Color32(255, 255, 255, 50),
		new Color32(255, 255, 255, 255),
		new Color32(255, 0, 0, 255),
	};
	
	/// <summary>
	/// The table holds five opaque entries in the order red, yellow, orange, magenta, violet.
	/// Readers pick an entry by position, so reordering the entries changes which colour each index
	/// yields.
	/// </summary>
	public static readonly Color[] BossHpSliderColors = new Color[]{
		new Color32(255, 0, 0, 255),
		new Color32(255, 242, 0, 255),
		new Color32(255, 138, 0, 255),
		new Color32(255, 0, 234, 255),
		new Color32(174, 0, 255, 255),

	};
	
	/// <summary>
	/// There are three slot colours. The first has alpha 120 (about 0.47) and the other two have
	/// alpha 250, which is nearly opaque.
	/// </summary>
	public static readonly Color32[] BuildingInfoSlotColors = new Color32[]
	{
		new Color32(54, 67, 104, 120),
		new Color32(53, 106, 28, 250),
		new Color32(76, 19, 19, 250),
	};
	
	public static readonly Color32 BuildingInfoSlotRightValue_Normal = new Color32(255, 255, 255, 255);
	public static readonly Color32 BuildingInfoSlotRightValue_LevelUp = new Color32(66, 255, 130, 255);
	
	// Item Slot
	/*
	 Normal Outline Color: 178	178	178
	 Normal Inner Color: 88	88	88
	 Rare Outline Color: 144	223	68
	 Rare Inner Color: 13	135	49
	 Magic Outline Color: 114	189	255
	 Magic Inner Color: 50	105	213
	 Legendary Outline Color: 193	158	255
	 Legendary Inner Color: 166	68	227
	 Unique Outline Color: 255	86	86
	 Unique Inner Color: 214	41	41
	 Equip Outline Color: 255	123	204	
	 Equip Inner Color: 255	49	175
	 Wearable Outline Color: 39	205	211	
	 Wearable Inner Color: 0	186	184

	 */
	public static readonly Color[] RarityIconOutLineColors = new Color[]
	{
		new Color32(178, 178, 178, 255),
		new Color32(144, 223, 68, 255),
		new Color32(114, 189, 255, 255),
		new Color32(193, 158, 255, 255),
		new Color32(255, 86, 86, 255),
	};
	/// <summary>
	/// This array is parallel to RarityIconOutLineColors: the same index holds the same rarity,
	/// from 0 for Normal to 4 for Unique. Its values match the inner rows of the block comment
	/// above, so adding a rarity means appending to both arrays.
	/// </summary>
	public static readonly Color[] RarityIconInnerColors = new Color[]
	{
		new Color32(88, 88, 88, 255),
		new Color32(13, 135, 49, 255),
		new Color32(50, 105, 213, 255),
		new Color32(166, 68, 227, 255),
		new Color32(214, 41, 41, 255),
	};
	
	/// <summary>
	/// Index 0 is plain white. Indices 1 and 2 match the Equip and Wearable outline rows in the
	/// item-slot comment, and EquipableClassIconInnerColors follows the same index order.
	/// </summary>
	public static readonly Color[] EquipableClassIconOutLineColors = new Color[]
	{
		new Color32(255, 255, 255, 255),
		new Color32(255, 123, 204, 255),
		new Color32(39, 205, 211, 255),
	};
	
	public static readonly Color[] EquipableClassIconInnerColors = new Color[]
	{
		new Color32(255, 255, 255, 255),
		new Color32(255, 49, 175, 255),
		new Color32(0, 186, 184, 255),
	};
	
	/// <summary>
	/// Despite the plural names, these are single colours, not arrays. The outline is gray 128 and
	/// the inner colour equals the Normal inner entry (88, 88, 88). The RarityTextOutLineColors
	/// array that follows uses the same five-rarity index order as the icon arrays.
	/// </summary>
	public static readonly Color RandomRarityIconOutLineColors = new Color32(128, 128, 128, 255);
	public static readonly Color RandomRarityIconInnerColors = new Color32(88, 88, 88, 255);
	
	// Item Text
	/*
	 Normal Outline: 0	0	0
	 Rare Outline        :  16	53	0
	 Magic Outline   :  0	3	53
	 Legendary Outline:  	83	16	113
	 Unique Outline  :   107	24	0

	 */
	public static readonly Color[] RarityTextOutLineColors = new Color[]
	{
		new Color32(0, 0, 0, 255),
		new Color32(16, 53, 0, 255),
		new Color32(0, 3, 53, 255),
		new Color32(83, 16, 113, 255),
		new Color32(107, 24, 0, 255),
	};
}

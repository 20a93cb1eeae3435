/// <summary>
/// Sort contexts for NPC and item screens, numbered 0 to 13, with MAX at 14 and NPC at 15;
/// CUSTOM_SORT_TYPE adds custom sort keys, with NONE as the zero default.
/// </summary>
public enum CONTENT_SORT_TYPE
{
    NPC_INVENTORY	         = 0,
    NPC_PARTY_SETTING       = 1,
    NPC_STORAGE			    = 2,
	NPC_SOULSTONE		    = 3,
	NPC_SELL			    = 4,
	NPC_DEVELOP				= 5,
	NPC_DEVELOP_FEED        = 6,
    NPC_SOUL_STONE_SUMMON	= 7,
    ITEM_INVENTORY			= 8,
    ITEM_DEVELOP			= 9,
	ITEM_DEVELOP_FEED		= 10,
	NPC_DEFENSE_DECK        = 11,
    NPC_ILLUSTRATE          = 12,
    NPC_GUILD_SHARE         = 13,
    MAX,
    NPC = 15,
}

public enum CUSTOM_SORT_TYPE
{
	NONE,
	NPC_CLASS_ID,
	ITEM,
}

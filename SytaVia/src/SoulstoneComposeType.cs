/*
 * Soulstone compose modes take distinct values: SIMPLE 0, MULTIPLE 1, Collect 2,
 * ARRANGE_SOUL_STONE 3, TO_NPC 4.
 */
namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum SoulstoneComposeType
	{
		SIMPLE 	= 0
		,MULTIPLE	= 1,
		Collect = 2,
		ARRANGE_SOUL_STONE = 3,
		TO_NPC = 4,
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

/*
 * Numbers the part slots HAIR 0 through WING 3, with MAX 4 as their count. Later names reuse those
 * values as aliases.
 */
namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum PartsNameDef
	{
		HAIR	= 0
		,FACE	= 1
		,BODY	= 2
		,WING	= 3
		,MAX	= 4,
		Helmet = HAIR,
		Face = FACE,
		Body = BODY,
		Back = WING,
		/// <summary>
		/// Weapon is 7, past MAX, so a loop from 0 to below MAX never reaches it.
		/// </summary>
		Weapon = 7,
		Wing = WING,
		PARTS_WING = WING,
		PARTS_BODY = BODY,
		Check = WING,
		EquipWP_LEFT = WING,
		Henir = WING,
		CHEST = FACE,
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

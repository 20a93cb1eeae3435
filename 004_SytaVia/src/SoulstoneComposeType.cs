namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum SoulstoneComposeType
	{
		/// <summary>
		/// SIMPLE is 0 and the default.
		/// </summary>
		SIMPLE 	= 0
		,MULTIPLE	= 1
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

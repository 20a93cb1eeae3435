namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum PartsNameDef
	{
		/// <summary>
		/// MAX equals the number of parts, so it can size arrays indexed by part.
		/// </summary>
		HAIR	= 0
		,FACE	= 1
		,BODY	= 2
		,WING	= 3
		,MAX	= 4
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

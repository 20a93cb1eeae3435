/*
 * Platform codes run 0 through 5, with NONE at -1, so the default PlatformType is ANDROID (0), not
 * NONE.
 */
namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum PlatformType
	{
		ANDROID         = 0
		,IOS            = 1
		,PC_WINDOWS     = 2
		,MOBILE_WINDOWS = 3
		,ETC            = 4
        ,ALL            = 5,
		NONE = -1,
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

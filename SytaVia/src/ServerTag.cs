/*
 * Server tags are NONE 0, NEW 1 and RECOMMEND 2, while RECOMMENDED is a separate value, 3.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ServerTag
    {
		NONE
		,NEW
		,RECOMMEND,
		RECOMMENDED = 3,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

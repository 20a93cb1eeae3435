/*
 * Random shop categories are numbered implicitly as WEEKLY 0, NORMAL 1 and SPECIAL 2, so the
 * default value is WEEKLY.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum RandomShopCategory
    {
         WEEKLY
        ,NORMAL
        ,SPECIAL
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

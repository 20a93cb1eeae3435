/*
 * Two shop check kinds: INPUT is 0 and OUTPUT is 1.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ShopFunctionCheckType
    {
         INPUT
        ,OUTPUT
    }
//</GENERATED>
}

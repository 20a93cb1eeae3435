/*
 * Three shop process kinds are numbered implicitly: CONDITION 0, PAYMENT 1, PROVIDE 2.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ShopFunctionProcessType
    {
         CONDITION
        ,PAYMENT
        ,PROVIDE
    }
//<GENERATED>
}

/*
 * Server load states are BASIC 0, BUSY 1 and FULL 2, with NONE at -1. Busy and Full alias BUSY and
 * FULL.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ServerCondition
    {
         BASIC
        ,BUSY
        ,FULL,
         NONE = -1,
         Busy = BUSY,
         Full = FULL,
         Smooth = 3,
         NORMAL = 4,
    }
//<GENERATED>
    //<USER_MAKING>

    //</USER_MAKING>
}

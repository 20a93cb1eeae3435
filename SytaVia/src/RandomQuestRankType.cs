/*
 * Random quest ranks rise from RANK_C 1 to RANK_SS_PLUS 7, with NONE at 0. The short names alias
 * those values, and BEGINNER takes 8.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum RandomQuestRankType
    {
         NONE
        ,RANK_C
        ,RANK_B
        ,RANK_A
        ,RANK_S
        ,RANK_S_PLUS
        ,RANK_SS
        ,RANK_SS_PLUS,
         /// <summary>
         /// C equals RANK_C, so converting 1 to a string may return either name.
         /// </summary>
         C = RANK_C,
         B = RANK_B,
         A = RANK_A,
         S = RANK_S,
         SPLUS = RANK_S_PLUS,
         SS = RANK_SS,
         SSPLUS = RANK_SS_PLUS,
         BEGINNER = 8,
    }
//</GENERATED>

    //=============================================================================
    //<USER_MAKING>
    //</USER_MAKING>
}

namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum PvpSearchDirection
    {
         /// <summary>
         /// Zero means no search. UP and DOWN name the direction being searched.
         /// </summary>
         NONE         = 0			// 탐색 없음.
        ,UP			  = 1			// 현재 탐색 진행 방향과 다른 방향으로 탐색하고 있음.
        ,DOWN		  = 2			// 현재 탐색 진행 방향과 다른 방향으로 탐색하고 있음.
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

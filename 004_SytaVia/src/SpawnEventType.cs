namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 이벤트 타입
    /// </summary>
    public enum SpawnEventType
    {
         /// <summary>
         /// MAX equals 3, the count of kinds.
         /// </summary>
         STAGE
        ,MONSTER
		,DRACONIAN
		,MAX
    }
}

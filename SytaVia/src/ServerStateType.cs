namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 서버 상태
    /// </summary>
    public enum ServerStateType
    {
         /// <summary>
         /// The default value 0 is MAINTENANCE. LOADING was added last, as 3.
         /// </summary>
         MAINTENANCE // 정검중
        ,WORKING // 동작중
        ,STOP // 멈춤
		,LOADING
    }
//<GENERATED>
}

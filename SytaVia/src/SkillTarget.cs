namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    ///  이 스킬을 사용하는 대상 
    /// </summary>
    public enum SkillTarget
    {
         /// <summary>
         /// ME and PET each mean a single target. ALLY means the whole side.
         /// </summary>
         NONE       = 0 // none
        ,FRIEND     = 1 // 아군. 대부분 메모리는 아군 메모리에 사용된다.
        ,ENEMY      = 2 // 적군
        ,ME         = 3 // 나 (단일 대상)
        ,PET        = 4 // 펫 (단일 대상)
        ,ALLY       = 5 // 아군 전체
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

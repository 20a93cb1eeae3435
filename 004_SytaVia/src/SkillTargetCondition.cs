namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 스킬 타겟팅 조건
    /// </summary>
    public enum SkillTargetCondition
    {
         /// <summary>
         /// NONE is 0, meaning no targeting filter.
         /// </summary>
         NONE
        ,ATTRIBUTE
        ,CLASS_TYPE
        ,CLASS
        ,RACE
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// SkillCondition 취용 조건
    /// </summary>
    public enum SkillConditionType
    {
         /// <summary>
         /// NONE is -1, so ATTACKED is 0, the default, and MAX equals 9.
         /// </summary>
         NONE           = -1         //  조건 없음
        ,ATTACKED                     //    공격 당함
        ,EVADE                        //    회피
        ,PARRY                        //    패링
        ,BLOCK                        //    블럭
        ,ATTACK                       //    공격
        ,CRITICAL                     //    크리티컬 공격 성공
        ,SKILL_USED                   //    스킬 사용
        ,FIRST_ATTACK                 //    선공
        ,FIRST_ATTACKED               //    선제공격 당함
        ,MAX,
         NORMAL = 10,
    }
//<GENERATED>
}

/*
 * Targeting conditions NONE through RACE take 0 to 4, and the mixed-case names alias them. Role
 * and ROLE share 5, while CLASS_ATTRIBUTE, CLASS_ROLE and ALLY take 6, 7 and 9.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 스킬 타겟팅 조건
    /// </summary>
    public enum SkillTargetCondition
    {
         NONE
        ,ATTRIBUTE
        ,CLASS_TYPE
        ,CLASS
        ,RACE,
         Attribute = ATTRIBUTE,
         Role = 5,
         Class = CLASS,
         Race = RACE,
         CLASS_ATTRIBUTE = 6,
         CLASS_ROLE = 7,
         ROLE = Role,
         ALLY = 9,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

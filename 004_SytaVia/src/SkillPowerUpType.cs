namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum SkillPowerUpType
    {
         /// <summary>
         /// NONE is 0, and the rest are numbered implicitly from 1. Append new members at the end
         /// only.
         /// </summary>
         NONE
        ,REDUCE_COOLTIME
        ,INCREASE_DAMAGE
        ,INCREASE_HEAL
        ,INCREASE_BUFF
        ,INCREASE_DEBUFF
        ,INCREASE_RESURRECT_HP
        ,INCREASE_RUNE
        ,INCREASE_RUBIT
        ,INCREASE_EXP
        ,INCREASE_FOOD    
        ,INCREASE_RESOURCES
        ,INCREASE_LAND_FOOD
        ,INCREASE_LAND_RESOURCES
        ,DECREASE_LAND_FOOD_TIME
		,DECREASE_LAND_RESOURCES_TIME
        ,DECREASE_SEARCH_TIME
        ,INCREASE_SKILL_RATE
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

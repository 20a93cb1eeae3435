/*
 * Gives each skill power-up type an integer code. NONE is 0 and the implicit members count up to
 * INCREASE_SKILL_RATE at 17. Explicit values follow from 18 to 33 in steps of one.
 */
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
        ,INCREASE_SKILL_RATE,
         /// <summary>
         /// DAMAGE 18 through RUNE 23 are codes of their own and never equal INCREASE_DAMAGE 2
         /// through INCREASE_RUNE 7.
         /// </summary>
         DAMAGE = 18,
         HEAL = 19,
         BUFF = 20,
         DEBUFF = 21,
         RESURRECT = 22,
         RUNE = 23,
         INCREASE_OCCUR_RATE = 24,
         /// <summary>
         /// The GUILD_BASE_ members fill 25 to 33 in one block.
         /// </summary>
         GUILD_BASE_DMG_R = 25,
         GUILD_BASE_HEAL_R = 26,
         GUILD_BASE_HEAL_RECV_R = 27,
         GUILD_BASE_DMG_RECV_R = 28,
         GUILD_BASE_TOWER_DMG_R = 29,
         GUILD_BASE_INCOME_CRYSTAL_R = 30,
         GUILD_BASE_DMG_DYNAMIC_RECV_R = 31,
         GUILD_BASE_INT_A = 32,
         GUILD_BASE_DEX_A = 33,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}

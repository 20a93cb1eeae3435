/*
 * Skill tree slots are NONE 0, SKILL_TREE1 1 and SKILL_TREE2 2, and many alias names map onto
 * those three values. SIGNATURE, BUST, ChampionSkill, Normal and Special take their own values 3,
 * 4, 9, 10 and 13.
 */
namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum SkillTreeType
	{
    	 NONE			// 아무것도 아님
		,SKILL_TREE1	// 스킬트리 1
		,SKILL_TREE2,	// 스킬트리 2
    	 None = NONE,
    	 TREE1 = SKILL_TREE1,
    	 TREE2 = SKILL_TREE2,
    	 SIGNATURE = 3,
    	 BUST = 4,
    	 First = SKILL_TREE1,
    	 Second = SKILL_TREE2,
    	 TYPE1 = SKILL_TREE1,
    	 TYPE2 = SKILL_TREE2,
    	 NotSet = NONE,
    	 ChampionSkill = 9,
    	 Normal = 10,
    	 SKILL_TREE_TYPE1 = SKILL_TREE1,
    	 SKILL_TREE_TYPE2 = SKILL_TREE2,
    	 Special = 13,
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

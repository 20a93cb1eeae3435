namespace SytaVia {
//=============================================================================
//<GENERATED>
	public enum SkillTreeType
	{
    	 /// <summary>
    	 /// NONE is 0, so tree numbers 1 and 2 equal their values.
    	 /// </summary>
    	 NONE			// 아무것도 아님
		,SKILL_TREE1	// 스킬트리 1
		,SKILL_TREE2	// 스킬트리 2
	}
//</GENERATED>

	//=============================================================================
	//<USER_MAKING>
	
	//</USER_MAKING>
}

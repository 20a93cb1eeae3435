/*
 * Shows the icon for the stat a skill refers to, hiding it for NONE and picking a sprite for
 * MAX_HP, ATK or DEF.
 */
using UnityEngine;

public class UISkillReferenceType : MonoBehaviour
{
	public UISprite	Icon	= null;

	public void SetReferenceType(SkillReferenceType type)
	{
		if(type == SkillReferenceType.NONE)
			Icon.gameObject.SetActive(false);
		else
		{
			Icon.gameObject.SetActive(true);
			// Any other value leaves the icon visible with its previous sprite.
			switch(type) 
			{
				case SkillReferenceType.MAX_HP:
					Icon.spriteName = "ICON_SKILL_MAXHP";
					break;
				case SkillReferenceType.ATK:
					Icon.spriteName = "ICON_SKILL_ATTACK";
					break;
				case SkillReferenceType.DEF:
					Icon.spriteName = "ICON_SKILL_DEFENCE";
					break;
			}
		}
	}
}

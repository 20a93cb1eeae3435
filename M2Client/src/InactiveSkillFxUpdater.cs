/*
 * Keeps characters whose skill effects need updating while their object is inactive, and calls
 * UpdateSkillFx each LateUpdate until it returns false or the object becomes active or is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class InactiveSkillFxUpdater
{
	private List<M2CombatCharacterBase> mUpdateCharacterList = new List<M2CombatCharacterBase>();

	public void Reset()
	{
		mUpdateCharacterList.Clear();
	}

	public void AddCharacter(M2CombatCharacterBase character)
	{
		if (character.NeedUpdateSkillFx() == false)
		{
			return;
		}

		if (mUpdateCharacterList.Contains(character) == false)
		{
			mUpdateCharacterList.Add(character);
		}
	}

	public void LateUpdate()
	{
		// Walking backwards lets RemoveAt run without skipping entries.
		for (int i = mUpdateCharacterList.Count - 1; i >= 0; --i)
		{
			M2CombatCharacterBase character = mUpdateCharacterList[i];
			if (character == null || character.gameObject.activeSelf == true || character.UpdateSkillFx() == false)
			{
				mUpdateCharacterList.RemoveAt(i);
			}
		}
	}
}

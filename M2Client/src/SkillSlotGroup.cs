/*
 * Holds five skill slots. The group is usable if any non-null slot reports IsAvailable.
 */
using UnityEngine;

public class SkillSlotGroup
{
	public SkillSlotInfo[] Slot = new SkillSlotInfo[5];

	public bool IsAvailableSkillSlotGroup()
	{
		for ( int i = 0; i < Slot.Length; ++i )
		{
			if ( Slot[i] == null )
				continue;

			if ( Slot[i].IsAvailable() == true )
				return true;
		}

		return false;
	}
}

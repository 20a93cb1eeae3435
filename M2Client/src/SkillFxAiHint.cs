/*
 * Sets Range to the smallest melee Scale or ammo Range among entries whose collision type is not
 * None.
 */
using UnityEngine;

public class SkillFxAiHint
{
	public float Range;

	public void Build(SkillFxData data)
	{
		// Starts at float.MaxValue, so Range stays at MaxValue when no entry collides. For
		// example, a melee Scale of 3 and an ammo Range of 8 give 3.
		this.Range = float.MaxValue;

		if (data.Melees != null)
		{
			for (int i = 0; i < data.Melees.Count; ++i)
			{
				SkillFxMeleeData meleeData = data.Melees[i];

				// 현재 충돌체를 사용하지 않을 경우, 검색 안 됨.
				if (meleeData.CollisionType == SkillFxMeleeCollisionType.None)
				{
					continue;
				}

				float scale = meleeData.Scale;
				if (this.Range > scale)
				{
					this.Range = scale;
				}
			}
		}

		if (data.Ammos != null)
		{
			for (int i = 0; i < data.Ammos.Count; ++i)
			{
				SkillFxAmmoData ammoData = data.Ammos[i];

				if (ammoData.CollisionType == SkillFxAmmoCollisionType.None)
				{
					continue;
				}

				float ammoRange = ammoData.Range;
				if (this.Range > ammoRange)
				{
					this.Range = ammoRange;
				}
			}
		}
	}
}

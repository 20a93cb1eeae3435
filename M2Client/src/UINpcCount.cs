/*
 * Shows either the NPC storage count or the soul stone count. Each setter turns on its own root
 * and hides the other, so at most one is visible.
 */
using UnityEngine;

public class UINpcCount : MonoBehaviour
{
	public GameObject NpcStorageCountRoot;
	public UILabel NpcStorageCountLabel;

	public GameObject NpcSoulStoneCountRoot;
	public UILabel NpcSoulStoneCountLabel;

	public void SetNpcStorageCount(int count)
	{
		NpcSoulStoneCountRoot.SetActive(false);
		NpcStorageCountRoot.SetActive(true);

		GUIHelper.SetNpcStorageCountLabel(NpcStorageCountLabel, count, true);
	}

	public void SetNpcSoulStoneCount(int count, int useCount)
	{
		NpcSoulStoneCountRoot.SetActive(true);
		NpcStorageCountRoot.SetActive(false);

		// A count of 3 and a useCount of 10 show "3/10".
		NpcSoulStoneCountLabel.text = string.Format("{0}/{1}", count, useCount);
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class UIItemInfoArrow : MonoBehaviour
{
	public UIItemInfo EquipInfo;
	public GameObject EquipItemLeftArrow;
	public GameObject EquipItemRightArrow;
	public UIEventListener EquipItemLeftArrowListener;
	public UIEventListener EquipItemRightArrowListener;
	public UIEventListener EquipItemSlideListener;
	public float DragX
	{
		get;
		private set;
	}


	public void SetDragX(float value)
	{
		DragX = value;
	}

	/// <summary>
	/// Both arrows are shown only when there are two or more items to page through; a count of 0 or
	/// 1 hides them.
	/// </summary>
	public void ShowArrow(int count)
	{
		if (count > 1)
		{
			EquipItemLeftArrowListener.SafeSetActive(true);
			EquipItemRightArrowListener.SafeSetActive(true);
			UITweenReset.Reset(EquipItemLeftArrow);
			UITweenReset.Reset(EquipItemRightArrow);
		}
		else
		{
			EquipItemLeftArrowListener.SafeSetActive(false);
			EquipItemRightArrowListener.SafeSetActive(false);
		}
	}

	/// <summary>
	/// Picks the neighbouring id in list for a swipe or arrow press, passes it to action, then
	/// slides the info panel back to zero from the side the drag direction selects.
	/// </summary>
	public void RefreshItemInfo(bool left, float distance, long dbid, List<M2Int64> list, BasePlayer playerData, Action<long> action)
	{
		if (list.Count == 0)
		{
			return;
		}
		long onlyId;
		if (list.Count == 1)
		{
			// With one entry, only a drag longer than 3 units switches, and only when that entry
			// differs from dbid.
			if (Mathf.Abs(distance) > 3f)
			{
				onlyId = list[0];
				if (onlyId != dbid)
				{
					if (action != null)
					{
						action(onlyId);
					}
					TweenPosition.Begin((EquipInfo).gameObject, 0.15f, Vector3.zero).from = ((!(distance > 0f)) ? new Vector3(450f, 0f) : new Vector3(-450f, 0f));
				}
			}
			return;
		}
		// If dbid is not positive or not found, currentIndex stays -1, so right selects index 0
		// and left selects the last index.
		int currentIndex = -1;
		if (dbid > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == dbid)
				{
					currentIndex = i;
				}
			}
		}
		int nextIndex = currentIndex + 1;
		int prevIndex = currentIndex - 1;
		// Wraps at both ends: with 4 items at index 3, next becomes 0; at index 0, previous
		// becomes 3.
		int wrappedNext = (nextIndex >= list.Count) ? 0 : nextIndex;
		int wrappedPrev = (prevIndex >= 0) ? prevIndex : (list.Count - 1);
		int targetIndex;
		if (!left)
		{
			targetIndex = wrappedNext;
		}
		else
		{
			targetIndex = wrappedPrev;
		}
		if (targetIndex < list.Count)
		{
			if (list[targetIndex] == dbid)
			{
				return;
			}
			if (action != null)
			{
				action(list[targetIndex]);
			}
			TweenPosition.Begin((EquipInfo).gameObject, 0.15f, Vector3.zero).from = ((!(distance > 0f)) ? new Vector3(500f, 0f) : new Vector3(-500f, 0f));
		}
	}
}

/*
 * Plays the tweeners under a set of target objects when an attached slot is released, and hides
 * those objects again once every tweener is disabled. Start hides the targets and collects their
 * tweeners. StartTween shows the targets and replays the tweeners from the start. Update hides the
 * targets when all of the tweeners are disabled. Init must supply the slot before OnPress runs,
 * because OnPress reads Slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITweenStarter : MonoBehaviour
{
	public GameObject[] TweenerObj;
	UISlot Slot;

	List<UITweener> Tweener = new List<UITweener>();
	
	public void Start()
	{
		for (int i = 0; i < TweenerObj.Length; ++i)
		{
			TweenerObj[i].SetActive(false);
		}

		for (int i = 0; i < TweenerObj.Length; ++i)
		{
			// Inactive children are included because the targets were just deactivated.
			var em = TweenerObj[i].GetComponentsInChildren<UITweener>(true);

			for (int j = 0; j < em.Length; ++j)
			{
				Tweener.Add(em[j]);
			}
		}
	}

	public void Init(UISlot slot)
	{
		Slot = slot;
	}

	public void Update()
	{
		int count = 0;
		for (int i = 0; i < Tweener.Count; ++i)
		{
			if (false == Tweener[i].enabled)
			{
				++count;

				// Reached only when the last disabled tweener brings the count to the total; with
				// no tweeners collected, the targets are never hidden here.
				if (Tweener.Count == count)
				{
					for (int j = 0; j < TweenerObj.Length; ++j)
					{
						TweenerObj[j].SetActive(false);
					}
				}
			}
		}
	}

	public void StartTween()
	{
		for (int i = 0; i < TweenerObj.Length; ++i)
		{
			TweenerObj[i].SetActive(true);
		}

		for (int i = 0; i < Tweener.Count; ++i)
		{
			Tweener[i].ResetToBeginning();
			Tweener[i].PlayForward();
		}
	}

	public void OnPress(bool isPressed)
	{
		if (null != Slot.Listener.onClick || null != Slot.Listener.onPress)
		{			
			// Plays only on release, for slots other than TYPE_1 that have a click or press
			// handler.
			if(UISlot.UISlotType.TYPE_1 != Slot.SlotType && false == isPressed)
			{
				StartTween();
			}
		}
	}
}

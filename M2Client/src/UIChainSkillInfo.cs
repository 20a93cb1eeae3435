/*
 * Shows the chain of skills just used: a row of icons with arrows between them, a slider that
 * counts down the chain window, and copies of the other skill buttons that fly to a goal point and
 * fade out. AddChain fills the next free icon, with a fly-in from the skill's button. A chainable
 * skill keeps the slider running for its cancellable time, at least 2 seconds; otherwise the icons
 * are cleared after 1.5 seconds. SetEventChain resets the chain and shows one evade, parry or
 * block icon with a 2-second window. The entry methods call StopAllCoroutines on this component,
 * but the icon and fade animations run on the sprites, so that call does not stop them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIChainSkillInfo : MonoBehaviour
{
	public UISkillButton[]		SkillButtons;
	public UISprite[]			FadeAwayIcons;
	public Transform			FadeAwayGoalTm;

	public UISprite[]			SkillIcons;
	public GameObject[]			ArrowObjects;

	public UISlider				ChainTimeSlider;


	UIWidget													mWidget = null;
	/// <summary>
	/// Icon positions are cached once because Co_SetIcon moves the icons; SetIcon and Co_SetIcon
	/// restore these positions.
	/// </summary>
	List<Vector3>												mOriginalSkillIconLocalPosition = new List<Vector3>();

	void Awake()
	{
		UIFocusInfo.SetFocusInfo(ChainTimeSlider.gameObject, UIFocusKind.CHAINSKILL_INFO_GAUGE);

		mWidget = GetComponent<UIWidget>();

		for (int i = 0; i < SkillIcons.Length; i++)
		{
			mOriginalSkillIconLocalPosition.Add(SkillIcons[i].transform.localPosition);
		}

		for (int i = 0; i < SkillButtons.Length; i++)
		{
			UIDisableInfo.SetDisableInfo(SkillButtons[i], UIDisableKind.SKILL_BUTTON);

			// Focus indices for the skill buttons start at 1.
			UIFocusInfo.SetFocusInfo(SkillButtons[i].Listener, UIFocusKind.SKILL_BUTTON, 1 + i);
		}
	}

	void OnDisable()
	{
		for (int i = 0; i < FadeAwayIcons.Length; i++)
			FadeAwayIcons[i].gameObject.SetActive(false);
	}

	bool IsActiveInHierarchy()
	{
		return this.gameObject.activeInHierarchy;
	}

	bool IsVisible()
	{
		// Effects are only created when the widget has a visible alpha and is active in the
		// hierarchy.
		return mWidget.finalAlpha > 0.0f && IsActiveInHierarchy();
	}

	public void ResetChain()
	{
		StopAllCoroutines();

		ChainTimeSlider.gameObject.SetActive(false);

		for (int i = 0; i < SkillIcons.Length; i++)
		{
			SkillIcons[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < ArrowObjects.Length; i++)
		{
			ArrowObjects[i].SetActive(false);
		}

		if (!IsActiveInHierarchy())
			return;

		// -1 matches no slot, so every available skill button fades away.
		FadeAwaySkillSlots(-1);
	}

	public void SetEventChain(SytaVia.AttackResult eventType)
	{
		ResetChain();

		if (!IsActiveInHierarchy())
			return;

		switch (eventType)
		{
			case SytaVia.AttackResult.HIT_EVADE:
				SetIcon((0), "ICON_SKILL@EVENT_EVADE");
				StartCoroutine(Co_RetainChainTime(2.0f));
				break;
			case SytaVia.AttackResult.HIT_PARRY:
				SetIcon((0), "ICON_SKILL@EVENT_PARRY");
				StartCoroutine(Co_RetainChainTime(2.0f));
				break;
			case SytaVia.AttackResult.HIT_PROTECT:
				SetIcon((0), "ICON_SKILL@EVENT_BLOCK");
				StartCoroutine(Co_RetainChainTime(2.0f));
				break;
		}
	}

	public void AddChain(SkillSlotInfo slotInfo, bool chainable)
	{
		if (!IsActiveInHierarchy())
			return;

		StopAllCoroutines();

		// An inactive slider means the last chain window has ended, so all icons and arrows are
		// cleared and the new chain starts at icon 0.
		if (!ChainTimeSlider.gameObject.activeSelf)
		{
			for (int i = 0; i < SkillIcons.Length; i++)
			{
				SkillIcons[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < ArrowObjects.Length; i++)
			{
				ArrowObjects[i].SetActive(false);
			}
		}

		string skillIconName = null;
		float cancellableTime = 1.0f;

		if (slotInfo != null)
		{
			skillIconName = slotInfo.SkillData.SkillTableData.ICON;
			// With an ActionCancellableTime of 0.5, TimeScale 1 and AttackUpdateSpeed 1.2, the
			// time is 1 + 0.6 = 1.6, which Co_RetainChainTime raises to 2.0 seconds.
			cancellableTime += slotInfo.SkillDesc.ActionCancellableTime * M2.Player.Instance.TimeScale * M2.Player.Instance.AttackUpdateSpeed;
		}

		// Uses the first inactive icon; when every icon is already active, no icon is added.
		for (int i = 0; i < SkillIcons.Length; i++)
		{
			if (!SkillIcons[i].gameObject.activeSelf)
			{
				SkillIcons[i].gameObject.SetActive(true);
				if (slotInfo != null)
					SkillIcons[i].StartCoroutine(Co_SetIcon(i, skillIconName, slotInfo.SlotIndex));
				else
					SetIcon(i, skillIconName);
				break;
			}
		}

        FadeAwaySkillSlots(slotInfo != null ? slotInfo.SlotIndex : -1);

		if (chainable)
		{
			StartCoroutine(Co_RetainChainTime(cancellableTime));
		}
		else
		{
			StartCoroutine(Co_DelayDisable(1.5f));
		}
	}

	IEnumerator Co_SetIcon(int index, string name, int originIndex)
	{
		// An index past the icon array falls back to SetIcon, which can still turn on an arrow if
		// the index is within the arrow count.
		if (index >= SkillIcons.Length)
		{
			SetIcon(index, name);
			yield break;
		}

		SkillIcons[index].spriteName = SkillButtons[originIndex].SkillIcon.spriteName;
		SkillIcons[index].transform.position = SkillButtons[originIndex].transform.position;
		SkillIcons[index].transform.localScale = Vector3.one * 2.0f;
		
		float time = 0.2f;
		float inverseTime = 5.0f;
		
		Vector3 startPos = SkillIcons[index].transform.localPosition;
		Vector3 goalPos = mOriginalSkillIconLocalPosition[index];

		// time falls from 0.2 to 0, so time * inverseTime falls from 1 to 0. The icon moves from
		// the button's position to its cached slot and shrinks from 2x to 1x over about 0.2
		// seconds.
		while (time > 0.0f)
		{
			SkillIcons[index].transform.localPosition = Vector3.Lerp(goalPos, startPos, time * inverseTime);
			SkillIcons[index].transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 2.0f, time * inverseTime);
			
			yield return null;

			time -= Time.deltaTime;
		}

		SkillIcons[index].transform.localPosition = goalPos;
		SkillIcons[index].transform.localScale = Vector3.one;

		if (IsVisible())
		{
			var iconFx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_S01", SkillIcons[index].transform, FxUsage.UI);

			iconFx.SetTargetUIWidget(mWidget);

			UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mWidget, iconFx.gameObject);
		}

		// Arrow i-1 sits between icon i-1 and icon i, so icon 0 turns on no arrow.
		if (index > 0 && index <= ArrowObjects.Length)
		{
			ArrowObjects[index - 1].SetActive(true);
		}
	}

	void SetIcon(int index, string name)
	{
		if (index < 0)
			return;
		
		// Stops any chain timer running on this component; coroutines running on the sprites are
		// not affected.
		StopAllCoroutines();

		if (index < SkillIcons.Length)
		{
			SkillIcons[index].transform.localPosition = mOriginalSkillIconLocalPosition[index];
			SkillIcons[index].transform.localScale = Vector3.one;
			
			SkillIcons[index].spriteName = name;
			SkillIcons[index].gameObject.SetActive(true);

			if (IsVisible())
			{
				var iconFx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_S01", SkillIcons[index].transform, FxUsage.UI);

				iconFx.SetTargetUIWidget(mWidget);

				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mWidget, iconFx.gameObject);
			}
		}

		if (index > 0 && index <= ArrowObjects.Length)
		{
			ArrowObjects[index - 1].SetActive(true);
		}
	}

	IEnumerator Co_RetainChainTime(float duration)
	{
		// The window is never shorter than 2 seconds. For 2 seconds the slider starts at 1.0 and
		// reads 0.5 after one second of gameplay time.
		duration = Mathf.Max(duration, 2.0f);

		ChainTimeSlider.gameObject.SetActive(true);

		for (float time = duration; time > 0.0f; time -= LevelController.Instance.GamePlayDeltaTime)
		{
			ChainTimeSlider.value = time / duration;

			yield return null;
		}

		ChainTimeSlider.gameObject.SetActive(false);
	}

	IEnumerator Co_DelayDisable(float duration)
	{
		// The slider is hidden at once, and the icons and arrows are hidden after the delay, which
		// uses scaled time.
		ChainTimeSlider.gameObject.SetActive(false);

		yield return new WaitForSeconds(duration);

		for (int i = 0; i < SkillIcons.Length; i++)
		{
			SkillIcons[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < ArrowObjects.Length; i++)
		{
			ArrowObjects[i].SetActive(false);
		}
	}

	public void UpdateChainSKillInfo(SkillSlotInfo slotInfo)
	{
		StopAllCoroutines();

		// Only takes effect while a chain is shown; a null slotInfo just stops the timers and
		// starts no new window.
		if (!SkillIcons[0].gameObject.activeSelf)
			return;

		float cancellableTime = 1.0f;

		if (slotInfo != null)
		{
			cancellableTime += slotInfo.SkillDesc.ActionCancellableTime * M2.Player.Instance.TimeScale * M2.Player.Instance.AttackUpdateSpeed;
			StartCoroutine(Co_RetainChainTime(cancellableTime));
		}
	}

	public void FadeAwaySkillSlots(int ignoreSlot)
	{
		for (int i = 0; i < SkillButtons.Length; i++)
		{
			// The used skill's own slot and any button with no available skill are skipped.
			if (i == ignoreSlot)
				continue;

            var skillButton = SkillButtons[i];

            if (false == skillButton.IsAvailableSkill)
                continue;

			FadeAwayIcons[i].gameObject.SetActive(true);
            // Runs on the fade sprite, so StopAllCoroutines on this component does not cut the
            // fade short.
            FadeAwayIcons[i].StartCoroutine(Co_FadeAwaySkillSlot(FadeAwayIcons[i], skillButton));
		}
	}

	IEnumerator Co_FadeAwaySkillSlot(UISprite fadeSprite, UISkillButton skillButton)
	{
		fadeSprite.spriteName = skillButton.SkillIcon.spriteName;
		fadeSprite.transform.position = skillButton.transform.position;
		fadeSprite.transform.localScale = Vector3.one;

		float time = 0.2f;
		float inverseTime = 5.0f;

		Vector3 startPos = fadeSprite.transform.position;
		Vector3 goalPos = FadeAwayGoalTm.position;
		
		while (time > 0.0f)
		{
			// Over about 0.2 seconds the copy moves to FadeAwayGoalTm, shrinks from 1x to 0.35x,
			// and fades from full alpha to zero.
			fadeSprite.transform.position = Vector3.Lerp(goalPos, startPos, time * inverseTime);
			fadeSprite.transform.localScale = Vector3.Lerp(Vector3.one * 0.35f, Vector3.one, time * inverseTime);

			fadeSprite.alpha = Mathf.Lerp(0.0f, 1.0f, time * inverseTime);
			
			yield return null;
			
			time -= Time.deltaTime;
		}

		// The sprite is cleared and hidden so it can be used for the next fade.
		fadeSprite.spriteName = string.Empty;
		fadeSprite.gameObject.SetActive(false);
	}
}

/*
 * Shows and fires the skill in one slot of the player's skill system. OnEnable subscribes to skill
 * group changes on each of the player's changeable characters and loads the current slot;
 * OnChangeSkillSlot reloads it on a change, and OnDisable unsubscribes from the same list. Update
 * runs every frame to dim the button during cooldown or when the skill can't be used, to toggle
 * the glow, and to play the ready effect once when a cooldown ends. A click goes through
 * ActivateSkill, which tries an auto-target task before using the skill directly.
 */
using System.Collections.Generic;
using UnityEngine;

using M2;

public class UISkillButton : MonoBehaviour
{
	public UICooltimer	Cooltimer;
	public UISprite		SkillIcon;
	public GameObject	Lock;
	public UILabel		RequireLabel;
	public GameObject	GlowObject;
	public UIEventListener Listener;
	/// <summary>
	/// Index into the player's skill slots and into SkillSlotGroup.Slot; ActivateSkill uses the
	/// same index.
	/// </summary>
	public int			SlotIndex;

	SkillSlotInfo mSlotInfo;

	UIWidget		mWidget;
	UITweener		mTweener;

	// Effect
	private Fx	mSkillEnableFx;
	/// <summary>
	/// Set while the slot is cooling down, so SetSkillEnableFx plays the ready effect once when the
	/// slot becomes available.
	/// </summary>
	private bool	mSkillEnableEffectReady	= false;

	// The characters' list that OnEnable subscribed to; the manager forgets its lists before the
	// battle page is disabled, so OnDisable unsubscribes from this one.
	List<M2CombatCharacterBase> mChangeableList;

	/// <summary>
	/// Alpha 0 marks an empty slot in RenewSkillSlot; a UI-disabled slot at alpha 0.5 still counts
	/// as available.
	/// </summary>
	public bool IsAvailableSkill { get { return ( mWidget.alpha > 0 ); }}

	private void Awake()
	{
		mWidget = GetComponent<UIWidget>();
		mTweener = GetComponent<UITweener>();
		mTweener.DisableDirty = false;

		Listener.onClick = OnClickSkillButton;
		Listener.onPress = OnPressSkillButton;
	}

	void OnEnable()
	{
		UITweener tweener = GlowObject.GetComponent<UITweener>();
		if (tweener != null)
			tweener.ResetToBeginning();

		mChangeableList = LevelController.Instance.PcClassChangeManager.GetMyPcChangeableList();
		for (int i = 0; i < mChangeableList.Count; ++i)
		{
			// Subscribes on every enable; OnDisable removes these handlers again.
			mChangeableList[i].SkillSystem.OnChangeSkillGroup += OnChangeSkillSlot;
		}

		var slotInfo = M2.Player.Instance.SkillSystem.GetSkillSlot(SlotIndex);
		RenewSkillSlot(slotInfo);
	}

	void OnDisable()
	{
		for (int i = 0; i < mChangeableList.Count; ++i)
		{
			mChangeableList[i].SkillSystem.OnChangeSkillGroup -= OnChangeSkillSlot;
		}
	}

	/// <summary>
	/// Blocks activation while the global effect animation speed is zero or less, or while
	/// player.IsDisableCced() is true.
	/// </summary>
	bool CanActivateSkill()
	{
		if (M2CombatCharacterBase.GlobalFxAnimationSpeed <= 0)
			return false;

		M2Player player = M2.Player.Instance;

		if (player.IsDisableCced())
			return false;

		return true;
	}

	/// <summary>
	/// True when the current task is a forced heal or attack task reserved for this slot; Update
	/// then shows the button fully dimmed.
	/// </summary>
	private bool IsForcedTaskSkillSlot()
	{
		ITask task = M2.Player.Instance.TaskSystem.GetCurrentTask();
		if (task == null)
			return false;

		if (task.GetTaskType() == TaskType.HEAL_TARGET)
		{
			TaskHealTarget healTarget = task as TaskHealTarget;
			if (healTarget.ForcedTask && healTarget.GetSkillSlotInfo() == mSlotInfo)
			{
				return true;
			}
		}
		else if (task.GetTaskType() == TaskType.ATTACK_TARGET )
		{
			TaskAttackTarget attackTarget = task as TaskAttackTarget;
			if (attackTarget.ForcedTask && attackTarget.GetReserverdSkillSlot() == mSlotInfo)
			{
				return true;
			}
		}

		return false;
	}

	void Update()
	{
		bool glowEnable = false;

		if (mSlotInfo != null)
		{
            // Slots at skill level 0 skip the rest of Update, so the glow keeps its last state and
            // the dim set in RenewSkillSlot stays.
            if ((int)mSlotInfo.SkillData.SkillLevel == 0)
                return;


            if ( mSlotInfo.IsAvailable() )
			{
				if (IsForcedTaskSkillSlot())
				{
					Cooltimer.UpdateCooltime(0, 1);
				}
				else if (!CanActivateSkill())
				{
					Cooltimer.UpdateCooltime(0, 1);
				}
				else
				{
					// The dim is cleared only when some remains, which avoids a call every frame.
					if (Cooltimer.Dimmed.fillAmount > 0)
						Cooltimer.UpdateCooltime(0, 0);
				}

				glowEnable = true;
				SetSkillEnableFx(true);
			}
			else
			{
				// Remaining seconds and their share of the cooldown, e.g. 4 s left of a 10 s
				// cooldown gives a fill of 0.4.
				float time = mSlotInfo.NextAvaliableTime - LevelController.Instance.ElapasedTime;
				Cooltimer.UpdateCooltime(time, (time / mSlotInfo.SkillData.CoolTime));
				mSkillEnableEffectReady = true;
				SetSkillEnableFx(false);
			}
		}

		if (GlowObject.activeSelf != glowEnable)
			GlowObject.SetActive(glowEnable);
	}

	/// <summary>
	/// Stores the slot and updates lock, alpha and icon. A null slot hides the button with alpha 0
	/// and skips the rest.
	/// </summary>
	void RenewSkillSlot(SkillSlotInfo slotInfo)
	{
		mSlotInfo = slotInfo;

		if (slotInfo == null)
		{
			mWidget.alpha = 0;
			return;
		}

		if ((int)slotInfo.SkillData.SkillLevel == 0)
		{
            Lock.gameObject.SetActive(true);
            RequireLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, slotInfo.SkillData.RequireLevel);
            Cooltimer.UpdateCooltime(0, 1);
		}
        else
        {
            Lock.gameObject.SetActive(false);
        }

		if (UIMgr.Instance.DisableSystem.IsDisableUI(UIDisableKind.SKILL_BUTTON))
		{
			mWidget.alpha = 0.5f;
		}
		else
		{
			mWidget.alpha = 1.0f;
		}

		Skill_Data skill = slotInfo.SkillData.SkillTableData;
		SetIcon(skill.ICON);
	}

	void SetIcon(string name)
	{
		SkillIcon.spriteName = name;
	}

	/// <summary>
	/// Plays the ready effect only on the first available frame after a cooldown, and only if the
	/// button is visible; the flag is cleared first so later frames don't repeat it.
	/// </summary>
	private void SetSkillEnableFx(bool enable)
	{
		if (enable && mSkillEnableEffectReady)
		{
			mSkillEnableEffectReady = false;
			
			if (mWidget.finalAlpha > 0.0f)
			{
				mSkillEnableFx = Fx.CreateAndPlay("UI_EFFECT@SKILL_ENABLE", SkillIcon.transform, FxUsage.UI);

				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(SkillIcon as UIWidget, mSkillEnableFx.gameObject, false);
			}
		}
	}

	private void OnClickSkillButton(GameObject obj)
	{
		ActivateSkill();
	}

	/// <summary>
	/// Reads the slot fresh from the player's skill system and does nothing if the player is dead
	/// or the slot isn't ready.
	/// </summary>
	private void ActivateSkill()
	{
		M2Player player = M2.Player.Instance;

		if (player.IsDead)
		{
			return;
		}

		var slotInfo = player.SkillSystem.GetSkillSlot(SlotIndex);
		if (slotInfo == null || !slotInfo.IsAvailable())
		{
			return;
		}

		bool added = TaskHelper.AddAutoTargetSkillTask(player, slotInfo);
		if (!added)
		{
			player.TryUseSkill(SlotIndex);
		}
	}

	/// <summary>
	/// Forwards the press state to the tooltip with this slot's skill data; empty slots show
	/// nothing.
	/// </summary>
	void OnPressSkillButton(GameObject obj, bool state)
	{
		if (mSlotInfo != null && mSlotInfo.SkillData != null)
			M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, mSlotInfo.SkillData, state, false));
	}

	/// <summary>
	/// Reloads this button from the new group and resets its tween. A forceIndex below 0 animates
	/// every button; otherwise only the button whose SlotIndex matches plays the tween, and the
	/// swap effect appears only when that button is visible and active.
	/// </summary>
	public void OnChangeSkillSlot(SkillSlotGroup slotGroup, int forceIndex = -1)
	{
		RenewSkillSlot(slotGroup.Slot[SlotIndex]);

		mTweener.ResetToBeginning();

		if (forceIndex < 0 || SlotIndex == forceIndex)
		{
			mTweener.PlayForward();

			if (mWidget.finalAlpha > 0.0f && gameObject.activeInHierarchy)
			{
				Fx fx = Fx.CreateAndPlay("UI_EFFECT@ICON_SKILL_B01", transform, FxUsage.UI);
				fx.SetTargetUIWidget(mWidget);

				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mWidget, fx.gameObject, true);
			}
		}
	}
}

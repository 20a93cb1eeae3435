/*
 * Drives the burst-skill button: the cooldown fill, the outline colour, a ready effect, and click
 * and press handling. SetValue takes a charge from 0 to 1, and only a full charge enables the
 * button and requests the ready effect. Each frame, Update creates or stops the effect from that
 * request and from whether the widget is visible. A click casts the burst skill through an
 * auto-target task, and uses the skill directly when the task is not added.
 */
using UnityEngine;

public class UIBurstButton : MonoBehaviour
{
	public UICooltimer Cooltimer;
	public UISprite SkillIcon;
	public UIWidget ButtonWidget;

	SkillSlotInfo mSlotInfo;
	bool mEnableReadyFx;

	Fx mReadyFx;

	public UIEventListener Listener;

	bool mEnable;

	void Awake()
	{
		Listener.onClick = OnClickBurst;
		Listener.onPress = OnPressBurst;
	}

	void OnEnable()
	{
		mEnableReadyFx = false;
		CheckBurstSkillInfo();
	}

	void OnDisable()
	{
		mEnableReadyFx = false;
		UpdateReadyFx();
	}

	void Update()
	{
		UpdateReadyFx();
	}

	void UpdateReadyFx()
	{
		if (UIMgr.Instance.DisableSystem.IsDisableUI(UIDisableKind.BURST_BUTTON))
			return;

		// The effect exists only while it is requested and the widget has a visible alpha; it is
		// created once and reused, and is stopped when either condition turns false. Nothing
		// changes while the disable system blocks the burst button.
		bool enableFx = mEnableReadyFx && ButtonWidget.finalAlpha > 0;

		if (enableFx)
		{
			if (null == mReadyFx)
			{
				mReadyFx = Fx.CreateAndPlay("UI_EFFECT@BURST_READY", transform, FxUsage.UI);

				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(ButtonWidget, mReadyFx.gameObject);
			}
		}
		else
		{
			if (mReadyFx != null)
				Fx.StopImmediately(ref mReadyFx);
		}
	}

	public void OnShowUI()
	{
		// Applies the stored enable state again, which requests the ready effect again if the
		// button was enabled.
		SetEnable(mEnable);
	}

	public void SetValue(float value)
	{
		// A value of 0.25 leaves 0.75 of the cooldown showing, and tints the outline a quarter of
		// the way from the normal colour to the highlight colour.
		Cooltimer.UpdateCooltime(0.0f, 1.0f - value);
		Cooltimer.Outline.color = Color.Lerp(GUIColor.BurstSliderNormalColor, GUIColor.BurstSliderHighlightColor, value);

		if (value >= 1.0f)
			SetEnable(true);
		else
			SetEnable(false);
	}

	public void SetEnableReadyFx(bool enable)
	{
		mEnableReadyFx = enable;
	}

	public void SetEnable(bool enable)
	{
		mEnable = enable;
		SetEnableReadyFx(enable);
	}

	/// <summary>
	/// Returns false when the player is dead or has no burst skill. The slot is cached, and the
	/// icon is changed only when a different slot object comes back.
	/// </summary>
	public bool CheckBurstSkillInfo()
	{
		if (M2.Player.Instance.IsDead)
			return false;

		SkillSlotInfo slotInfo = M2.Player.Instance.SkillSystem.GetBurstSkill();

		if (null == slotInfo)
			return false;

		if (mSlotInfo != slotInfo)
		{
			mSlotInfo = slotInfo;
			SkillIcon.spriteName = mSlotInfo.SkillData.SkillTableData.ICON;
		}

		return true;
	}

	void OnClickBurst(GameObject obj)
	{
		if (!CheckBurstSkillInfo())
			return;

		// If the auto-target task cannot be added, the skill is used directly instead.
		bool success = TaskHelper.AddAutoTargetSkillTask(M2.Player.Instance, mSlotInfo);

        if (success == false)
        {
            M2.Player.Instance.TryUseBurstSkill();
        }
		
		// The ready effect is switched off after a click until SetValue or SetEnable requests it
		// again.
		SetEnableReadyFx(false);
	}

	void OnPressBurst(GameObject obj, bool state)
	{
		if (mSlotInfo != null && mSlotInfo.SkillData != null)
			M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, mSlotInfo.SkillData, state));
	}
}

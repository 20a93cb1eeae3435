/*
 * Drives one summon-deck button in the battle UI. DeckUpdate asks the summon manager which key
 * sits at this slot index. When that key changes, it rebinds the button through SetTarget and
 * slides the button in from a neighbour's position. Update runs every frame and copies the bound
 * character's HP into the slider, raising a low-HP warning when needed. For buttons that are not
 * the last one and have a skill, it also shows cooldown, dimming and a rotating glow that swaps
 * the class icon for the skill icon. A click tries to fire that skill and a press shows its
 * tooltip. Init must run before DeckUpdate, because it stores the slot index, both positions and
 * the summon manager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIAsyncDeckBattleCharacterSummonButton : UseUIPool
{
	private UISlot mSlot;
	/// <summary>
	/// The slot is fetched from the UI pool on first read; it stays null if UIMgr.Instance is null
	/// at that moment.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
			{
				SetPool();
			}
			
			return mSlot;
		}
	}
	
	public UICooltimer Cooltimer;
	public TweenRotation Tweener;
	public UISkillIcon SkillIcon;
	public UISlider HPSlider;
	
	public GameObject WarningObject;
	public UILabel HealEffectLabel;
	public TweenPosition HealTweener;
	
	public UIEventListener Listener;
	
	private SytaVia.StageObjectKey mSummonObjectKey = null;
	
	private M2CombatCharacterBase mOwner = null;
	private M2CombatCharacterBase mSummonObject = null;
	private SummonData mSummonData = null;
	
	/// <summary>
	/// Init sets this to -1, so the first DeckUpdate that finds an unchanged key always records the
	/// manager's current count.
	/// </summary>
	private int mLastUsedTownBattleDeckCount = 0;
	
	private SkillSlotInfo mSkill = null;
	
	private UIButtonScale mButtonScale;
	public UITexture GlowTexture;
	
	/// <summary>
	/// Armed when the skill icon replaces the class icon and cleared once the enable effect plays,
	/// so the effect plays at most once per swap.
	/// </summary>
	private bool mSkillEnableEffectReady = false;
	private Fx mSkillEnableFx = null;
	
	private PageBattleZoneBattle mBattleUI;
	private SummonManager mSummonManager;
	
	/// <summary>
	/// Co_Move interpolates from mStartPosition to mEndPosition; both are captured in Init.
	/// </summary>
	Vector3 mStartPosition = Vector3.zero;
	Vector3 mEndPosition = Vector3.zero;
	
	int mSlotIndex;
	
	/// <summary>
	/// True when Init received no source button; such a button gets no click or press handlers,
	/// hides its HP slider and never shows cooldown in Update.
	/// </summary>
	bool mLastIndex = false;
	
	public override void SetPool()
	{
		if (UIMgr.Instance != null) 
			UIMgr.Instance.SetPool<UISlot, UIAsyncDeckBattleCharacterSummonButton>(ref mSlot, this, Tweener, null);
	}
	
	public override void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref mSlot);
	}
	
	void Awake()
	{
		HealTweener.DisableDirty = false;
		HealTweener.SetOnFinishedAction(OnTweenFinished);
		
		mButtonScale = GetComponent<UIButtonScale>();
	}

	/// <summary>
	/// Clears any bound character and resets the visuals; src is the neighbouring button whose
	/// position this one slides in from on a deck change.
	/// </summary>
	public void Init(PageBattleZoneBattle battleUI, int index, UIAsyncDeckBattleCharacterSummonButton src)
	{
		UIFocusInfo.SetFocusInfo(Listener, UIFocusKind.TOWNBATTLE_NPC_SUMMON_BUTTON, index + 1, false);
		
		mOwner = null;
		mSummonObject = null;
		mSummonData = null;
		
		Cooltimer.UpdateCooltime(0, 0);
		
		HealEffectLabel.gameObject.SetActive(false);
		HPSlider.value = 1;
		
		Tweener.enabled = false;
		
		ShowClassIcon();

		mBattleUI = battleUI;
		
		mSlotIndex = index;

		// With no source there is nothing to slide from, so the start and end positions are the
		// same and the slide is a no-op.
		if (src == null)
		{
			mLastIndex = true;
			mStartPosition = transform.localPosition;
			Listener.onClick = null;			
			Listener.onPress = null;
			HPSlider.SafeSetActive(false);
		}
		else
		{
			mLastIndex = false;
			mStartPosition = src.transform.localPosition;
			Listener.onClick = OnClickSkillButton;	
			Listener.onPress = OnPressSkillButton;
			HPSlider.SafeSetActive(true);
		}
		
		// The end position is this button's own layout position, read before any slide has moved
		// it.
		mEndPosition = transform.localPosition;
		

		Slot.ResetSlot();
		
		mSummonManager = LevelController.Instance.SummonManager;
		
		mLastUsedTownBattleDeckCount = -1;
	}
	
	public void ResetSummonObjectKey()
	{
		gameObject.SafeSetActive(false);

		mSummonObjectKey = null;
	
		HPSlider.value = 1;
	}

	public void DeckUpdate()
	{
		SytaVia.StageObjectKey summonObjectKeyInDeck = mSummonManager.GetAsyncDeckBattleDeckInfo(mSlotIndex);
		// A new key rebinds the button and restarts the slide; an unchanged key only refreshes the
		// stored deck-usage count.
		if (summonObjectKeyInDeck != mSummonObjectKey)
		{
			// Stops a slide that is still running, so two Co_Move loops never write the position
			// at once.
			StopAllCoroutines();
			transform.localPosition = mEndPosition;
			
			SetTarget(summonObjectKeyInDeck);
			
			StartCoroutine(Co_Move());
		}
		else
		{
			int usedTownBattleDeckCount = mSummonManager.GetUsedTownBattleDeckCount();
			if (usedTownBattleDeckCount != mLastUsedTownBattleDeckCount)
			{
				mLastUsedTownBattleDeckCount = usedTownBattleDeckCount;
			}		
		}
		
		//update 편리성을 위해서.
		if (summonObjectKeyInDeck == null)
		{
			gameObject.SafeSetActive(false);
		}
	}
	
	void Update()
	{
		if (mSummonObject != null)
		{
			Slot.SetDimmed(false);
			Slot.SetDeath(false);
			
			SetButtonScale(true);
			
			// With no skill, or on the last-index button, the cooldown overlay is hidden
			// completely.
			if (mSkill != null && !mLastIndex)
			{
				ShowCooltime(true);
				// While the character is under a forced-target task, the skill is shown as fully
				// cooled-down and dimmed, even if it is ready.
				if (TaskHelper.IsForcedTargetTask(mSummonObject) == true)
				{
					ShowCooltimeDimmed(true);
					Cooltimer.UpdateCooltime(0, 1);
				}
				else if (mSkill.IsAvailable() == true)
				{
					if (false == mSummonObject.CanAvailableSkill(mSkill))
					{
						ShowCooltimeDimmed(true);
						Cooltimer.UpdateCooltime(0, 1);
					}
					else
					{
						ShowCooltimeDimmed(false);
						Cooltimer.UpdateCooltime(0, 0);
					}
					
					// The glow only turns on while the HP slider's foreground is actually visible
					// (final alpha above 0), so a faded-out panel shows no glow.
					SetActiveFx(HPSlider.foregroundWidget.finalAlpha > 0);
					SetSkillEnableFx(true);
				}
				else
				{
					ShowCooltimeDimmed(true);
					
					// The second argument is the remaining-cooldown ratio that the cooltimer
					// draws.
					Cooltimer.UpdateCooltime(0, mSkill.GetCooltimeRatio());

					SetActiveFx(false);
					SetSkillEnableFx(false);
				}
			}
			else
			{
				ShowCooltime(false);
			}
			
		}
		
		if (mOwner != null)
		{
			// For example, 300 current HP over 1200 max HP gives 0.25; the float casts keep this
			// from becoming integer division.
			HPSlider.value = (float)mOwner.Stat.CUR_HP / (float)mOwner.Stat.MAX_HP;
			
			// A dead owner never shows the warning, even though its ratio is low.
			if (mOwner.IsDead == false && HPSlider.value <= M2SharedConfig.Instance.HP_WORRYING_PERCENT)
			{
				// SetActive is only called when the state actually changes.
				if (!WarningObject.activeSelf)
				{
					WarningObject.SetActive(true);
				}
			}
			else
			{
				if (WarningObject.activeSelf)
				{
					WarningObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// A null key clears the key, summon data and skill and returns early; DeckUpdate hides the
	/// button afterwards.
	/// </summary>
	void SetTarget(SytaVia.StageObjectKey summonObjectKey)
	{
		if(summonObjectKey == null)
		{
			mSummonObjectKey = null;
			mSummonData = null;
			mSkill = null;
			return;
		}

		gameObject.SafeSetActive(true);
		
		mSummonObjectKey = summonObjectKey;
		
		mSummonData = null;
		mOwner = null;
		mSummonObject = null;
		mSkill = null;
		HPSlider.value = 1;
		Cooltimer.UpdateCooltime(0, 0);
		SetActiveFx(false);
		
		// Summon data is looked up only when a LevelController exists.
		if (mSummonData == null && LevelController.Instance != null && mSummonObjectKey != null)
		{
			mSummonData = LevelController.Instance.SummonManager.GetSummonData(mSummonObjectKey);
		}
		
		M2Client.NpcClassData classData = Player.Instance.GetNpcClassData(mSummonObjectKey.Id);
		
		// Without class data the method returns early, leaving owner, summon object and skill
		// null, so Update only keeps its base state.
		if (classData == null)
		{
			return;
		}
		
		// Binds the character, its callbacks and its skill before the class icon and colours are
		// applied.
		InitSummonCharacter();

		Slot.SetClassByClassData(classData);		
		SetSkillIconColor(GUIColor.Npc_Skill_CoolTime_Outline_Color, GUIColor.Npc_SkillIcon_Glow_Color);
	}

	void SetSkillIconColor(Color32 outLineColor, Color32 GlowColor)
	{
		Cooltimer.Outline.color = outLineColor;
		GlowTexture.color = GlowColor;
	}

	/// <summary>
	/// Turning the effect on acts only on the hidden-to-shown change of the glow: it restarts the
	/// rotation tween and switches to the skill icon. Turning it off resets the rotation to
	/// identity and restores the class icon.
	/// </summary>
	private void SetActiveFx(bool active)
	{
		if (active == true)
		{
			if (GlowTexture.gameObject.activeSelf == false)			
			{
				Tweener.ResetToBeginning();
				Tweener.PlayForward();

				ShowSignatureSkillIcon();
				GlowTexture.gameObject.SetActive(true);
			}
		}
		else
		{
			Tweener.enabled = false;
			Tweener.transform.localRotation = Quaternion.identity;
			
			ShowClassIcon();
			GlowTexture.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The ready flag is consumed even when the slider is invisible, so a swap made while hidden
	/// never plays the effect later.
	/// </summary>
	private void SetSkillEnableFx(bool enable)
	{
		if (enable == true && mSkillEnableEffectReady == true)
		{
			mSkillEnableEffectReady = false;
			
			if (HPSlider.foregroundWidget.finalAlpha > 0)
			{
				mSkillEnableFx = Fx.CreateAndPlay("UI_EFFECT@H_SKILL_ENABLE", SkillIcon.transform, FxUsage.UI);
				
				// Orders the effect's render queue relative to the skill icon background, so the
				// effect draws over it.
				UIAutoRenderQueue.SetAutoRenderQueuePanelForward(SkillIcon.Background, mSkillEnableFx.gameObject);
			}
		}
	}
	
	private void ShowSignatureSkillIcon()
	{
		Slot.gameObject.SetActive(false);
		SkillIcon.gameObject.SetActive(true);
		
		mSkillEnableEffectReady = true;
	}
	
	private void ShowClassIcon()
	{
		Slot.gameObject.SetActive(true);
		SkillIcon.gameObject.SetActive(false);
		
		mSkillEnableEffectReady = false;
	}
	
	/// <summary>
	/// A signature skill is blocked during a forced-target task. It is first offered to the
	/// auto-target task queue and used directly only when that call returns false. A burst skill is
	/// tried directly, and other skill kinds do nothing.
	/// </summary>
	private void ActivateSkill()
	{
		if (mSummonObject != null && mSkill != null)
		{
			if (false == mSummonObject.CanAvailableSkill(mSkill))
			{
				return;
			}

			if (mSkill.GetSkillKind() == SkillKind.SIGNATURE)
			{
				if (TaskHelper.IsForcedTargetTask(mSummonObject) == true)
				{
					return;
				}

				bool isUniqueSignatureSkill = TaskHelper.AddAutoTargetSkillTask(mOwner, mSkill);
				if (isUniqueSignatureSkill == false)
				{
					mSummonObject.TryUseSignatureSkill();
				}
				
			}
			else if (mSkill.GetSkillKind() == SkillKind.BURST)
			{
				mSummonObject.TryUseBurstSkill();
			}
		}
	}

	/// <summary>
	/// Scale is reset to one whenever the scale component is toggled, so the button never stays at
	/// a partly tweened size.
	/// </summary>
	void SetButtonScale(bool enable)
	{
		if(mButtonScale != null && mButtonScale.enabled != enable)
		{
			mButtonScale.enabled = enable;
			transform.localScale = Vector3.one;
		}
	}
	
	void OnClickSkillButton( GameObject obj )
	{
		ActivateSkill();
	}

	void OnPressSkillButton(GameObject obj, bool state)
	{
		if(mSkill == null)
			return;
		M2.UI.OnPress (new M2ToolTip.SkillInfoData (obj, Player.Instance, mSkill.SkillData, state, false));
	}

	/// <summary>
	/// Owner and summon object both point to the same character. The callbacks stay on the
	/// character so heal labels still arrive after death and resurrection.
	/// </summary>
	void InitSummonCharacter()
	{
		mSummonData = LevelController.Instance.SummonManager.GetSummonData(mSummonObjectKey);	
		mOwner = mSummonObject = mSummonData.Character;
		
		// 죽었을 때를 대비해서...
		mOwner.EffectLabelFinishCallback(OnEffectLabelFinished);
		mOwner.ResurrectFinishCallback(OnRegenerationFisnished);
		
		SkillSlotInfo signatureSkill = null;
		
		// Friend-type characters use their burst skill and all others use their signature skill;
		// with neither, mSkill is null and no cooldown is shown.
		if(mSummonObject.Type == M2ObjectType.Friend)
		{
			signatureSkill = mSummonObject.SkillSystem.GetBurstSkill();
		}
		else
		{
			signatureSkill = mSummonObject.SkillSystem.GetSignatureSkill();
		}
		
		
		if(signatureSkill != null)
		{
			mSkill = signatureSkill;
			SkillIcon.SetData(mSkill.SkillData);
		}
		else
		{
			mSkill = null;
		}						
		
	}
		
	void OnSummonCharacter(SummonData data)
	{
		mSummonData = data;
		mOwner = mSummonObject = data.Character;
	}
		
	/// <summary>
	/// The resurrection heal amount is shown as an ordinary heal label.
	/// </summary>
	void OnRegenerationFisnished(int amount)
	{
		OnEffectLabelFinished(amount, EffectLabelType.Heal);
	}
	/// <summary>
	/// Only Heal labels are shown; OnTweenFinished, registered in Awake, hides the label again when
	/// the heal tween ends.
	/// </summary>
	private void OnEffectLabelFinished(int amount, EffectLabelType type)
	{
		switch(type)
		{
		case EffectLabelType.Heal:

			HealTweener.ResetToBeginning();
			HealTweener.PlayForward();
			HealEffectLabel.gameObject.SetActive(true);
			HealEffectLabel.text = M2Util.OutputStringFormat( M2StrID.COMMON_TEXT_HEAL_VALUE, amount);
			break;
		}
	}
	
	public void OnTweenFinished()
	{
		HealEffectLabel.gameObject.SetActive(false);
	}
	
	void ShowCooltime(bool enable)
	{
		Cooltimer.SetAlpha(enable == false ? 0 : 1);
	}
	
	void ShowCooltimeDimmed(bool enable)
	{
		// The dim overlay is drawn at half opacity when enabled and is invisible otherwise.
		Cooltimer.Dimmed.alpha = enable == false ? 0 : 0.5f;
	}

	/// <summary>
	/// The loop counts time down from 0.3 seconds, so the lerp factor runs from 1 to 0 and the
	/// button moves from the start to the end position. With 0.15 seconds left, the factor is 0.5,
	/// which is the midpoint. The final assignment snaps the button to the end, because the loop
	/// exits before the factor reaches 0.
	/// </summary>
	IEnumerator Co_Move()
	{
		
		float duration = 0.3f;
		
		for(float time = duration; time > 0 ; time -= Time.deltaTime)
		{
			float value = time/duration;
			
			transform.localPosition = Vector3.Lerp(mEndPosition, mStartPosition, value);
			
			yield return null;			
		}
		
		transform.localPosition = mEndPosition;
	}
}

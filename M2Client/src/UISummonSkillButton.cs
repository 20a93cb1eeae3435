/*
 * Drives one HUD button that follows a summoned, allied or spectated character. It shows that
 * character's class icon, HP bar, low-HP warning and heal popups, shows the cooldown of its
 * signature or burst skill, and fires that skill when clicked. A Set* method (SetFriendData,
 * SetRemotePlayerData or a SetNpcClass overload) must run first. Each one builds mSummonObjectKey,
 * resolves the character through LevelController and registers callbacks, so later summons or
 * class changes can replace mOwner and mSummonObject. Update then reads that character every frame
 * to set the visuals. mIsDead keeps the dead look until OnEnable, a class change or a resurrect
 * callback clears it.
 */
using UnityEngine;

public class UISummonSkillButton : UseUIPool
{
    // 슬롯
    UISlot mSlot = null;
    /// <summary>
    /// Fetches the slot from the UI pool on first access, so any read of Slot, including those in
    /// Update, may call SetPool. If UIMgr.Instance is null, the slot stays null.
    /// </summary>
    public UISlot Slot
    {
        get {
            if (mSlot == null) {
                SetPool();
            }
            return mSlot;
        }
    }
    /// <summary>
    /// Asks UIMgr to fill mSlot by reference for this button, passing Tweener along. Does nothing
    /// when UIMgr.Instance is null.
    /// </summary>
    public override void SetPool() {
        if (UIMgr.Instance != null) {
            UIMgr.Instance.SetPool<UISlot, UISummonSkillButton>(ref mSlot, this, Tweener);
        }
    }

    /// <summary>
    /// Returns the slot to the pool through the reference, so the next Slot access pools a new one.
    /// </summary>
    public override void FreePool() {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    // 쿨타임
    [SerializeField]
    public UICooltimer Cooltimer;

    [SerializeField]
    public TweenRotation Tweener;

    [SerializeField]
    public UISkillIcon SkillIcon;

    /// <summary>
    /// Kind, database id and class table id of the tracked character. It is built by the Set*
    /// methods and used to look up summon data and to key the callbacks.
    /// </summary>
    SytaVia.StageObjectKey mSummonObjectKey;
	/// <summary>
	/// mOwner feeds the HP slider and warning, and mSummonObject feeds death and skill state. The
	/// Init methods set both to the same character, and OnFriendPcClassChange replaces only the
	/// ones that are already non-null.
	/// </summary>
	M2CombatCharacterBase mOwner;
    M2CombatCharacterBase mSummonObject;
	SummonData mSummonData;
	/// <summary>
	/// Once true, Update draws the dead look and skips all other work every frame.
	/// </summary>
	bool mIsDead;
	
	// 소환수 체력 슬라이더
	[SerializeField]
	public UISlider HPSlider;
	
	// 소환수가 회복될 때 쓰이는 데미지 레이블
	[SerializeField]
	public UILabel HealEffectLabel;
	
	// 걱정되는 상황입니다. (체력)
	[SerializeField]
	public UnityEngine.GameObject WarningObject;

    /// <summary>
    /// Skill shown and fired by this button. It stays null when spectating in PvP, so the cooldown
    /// is hidden.
    /// </summary>
    SkillSlotInfo mSkill;
    UIButtonScale mButtonScale;

    public TweenPosition HealTweener;
	
	public UIEventListener Listener;

    public UITexture GlowTexture;

    /// <summary>
    /// Set by ShowSignatureSkillIcon and cleared by SetSkillEnableFx, so the enable effect plays at
    /// most once each time the skill icon appears.
    /// </summary>
    bool mSkillEnableEffectReady = false;
    Fx mSkillEnableFx = null;

    void Awake()
	{
		HealTweener.DisableDirty = false;
		// When the heal popup tween ends, OnTweenFinished hides the heal label.
		HealTweener.SetOnFinishedAction(OnTweenFinished);
    	Listener.onClick = OnClickSkillButton;
        Listener.onPress = OnPressSkillButton;
        mButtonScale = GetComponent<UIButtonScale>();
	}

    /// <summary>
    /// Clears the tracked characters but keeps mSummonObjectKey and mSkill. After re-enabling,
    /// Update can only find the summon data again through the key until a Set* call or
    /// OnSummonCharacter restores the characters.
    /// </summary>
    void OnEnable()
	{	
        mIsDead = false;
        mOwner = null;
        mSummonObject = null;
		mSummonData = null;
		
		HPSlider.value = 1f;
        Cooltimer.UpdateCooltime(0f, 0f);
        HealEffectLabel.gameObject.SetActive(false);
		Tweener.enabled = false;
        ShowClassIcon();
	}

    /// <summary>
    /// Also clears mStagePcData, so OnFriendPcClassChange ignores class changes until SetFriendData
    /// or SetRemotePlayerData runs again.
    /// </summary>
    protected override void OnDisable()
	{
        base.OnDisable();
        mOwner = null;
        mSummonObject = null;
		mSummonData = null;
        mStagePcData = null;
        SetActiveFx(false);
        HealEffectLabel.gameObject.SetActive(false);
        WarningObject.SetActive(false);
	}

    void Update()
    {
        // Redraws the dead look every frame and returns before the HP step, so the slider stays at
        // the 0 that SetDead set.
        if (mIsDead)
        {
            SetActiveFx(false);
            ShowCooltime(false);
            Slot.SetDimmed(true);
            Slot.SetDeath(true);
            SetButtonScale(false);
            WarningObject.SetActive(false);
            return;
        }

		if(mSummonObject != null)
		{
            // Death found here only sets the flag. The dead visuals are drawn from the next frame.
            if(mSummonObject.IsDead)
            {
                SetDead();
                return;
            }
            Slot.SetDimmed(false);
            Slot.SetDeath(false);
            SetButtonScale(true);

			if( mSkill != null)
			{
                ShowCooltime(true);

                // While the character is under a forced-target task, the overlay is dimmed and
                // filled to ratio 1 even if the skill is ready.
                if (TaskHelper.IsForcedTargetTask(mSummonObject))
                {
                    ShowCooltimeDimmed(true);
                    Cooltimer.UpdateCooltime(0f, 1f);
                }
                else if (mSkill.IsAvailable())
                {
                    // The skill is off cooldown but the character cannot use it right now, so it
                    // is shown as blocked. Otherwise the overlay is cleared.
                    if (mSummonObject.CanAvailableSkill(mSkill, false) == false)
                    {
                        ShowCooltimeDimmed(true);
                        Cooltimer.UpdateCooltime(0f, 1f);
                    }
                    else
                    {
                        ShowCooltimeDimmed(false);
                        Cooltimer.UpdateCooltime(0f, 0f);
                    }

                    // The glow only runs while the HP bar foreground is visible (final alpha above
                    // 0). A hidden HUD therefore never starts the rotating glow.
                    SetActiveFx(HPSlider.foregroundWidget.finalAlpha > 0f);
                    // Called every frame while ready, but the effect only plays after SetActiveFx
                    // has set the ready flag.
                    SetSkillEnableFx(true);
                }
                else
                {
                    ShowCooltimeDimmed(true);
                    // On cooldown the overlay follows the skill's remaining ratio, and the glow
                    // and enable effect are turned off.
                    Cooltimer.UpdateCooltime(0f, mSkill.GetCooltimeRatio());
                    SetActiveFx(false);
                    SetSkillEnableFx(false);
                }
			}
            else
            {
                ShowCooltime(false);
            }
		}
		else
		{
			// Without a live character, looks up the summon data through the key once. If that
			// data's character is dead, the button is marked dead.
			if( mSummonData == null && LevelController.Instance != null && mSummonObjectKey != null)
			{
				mSummonData = LevelController.Instance.SummonManager.GetSummonData(mSummonObjectKey);
			}
			// 현재 관전할 캐릭터에 대한 data가 없고, summon character도 죽어있으면
			// dead로 설정
			if( mSummonData != null && mSummonData.Character.IsDead)
			{
                SetDead();
                return;
			}
		}
		if(mOwner != null)
		{
            // Casting before dividing keeps the fraction. For example, 300 of 1200 HP gives 0.25.
            HPSlider.value = (float)mOwner.Stat.CUR_HP / mOwner.Stat.MAX_HP;
			// The warning appears only for a living owner at or below HP_WORRYING_PERCENT. The
			// activeSelf checks avoid calling SetActive every frame.
			if(!mOwner.IsDead && HPSlider.value <= M2SharedConfig.Instance.HP_WORRYING_PERCENT)
			{
                if (!WarningObject.activeSelf)
                {
                    WarningObject.SetActive(true);
                }
			}
			else if ( WarningObject.activeSelf)
			{
				WarningObject.SetActive(false);
			}
		}
    }
    /// <summary>
    /// Class list of a friend or remote player. OnFriendPcClassChange uses it to find slot data for
    /// the new class.
    /// </summary>
    M2Client.StagePcData mStagePcData = null;
    public void SetFriendData(M2Client.StagePcData data)
    {
        if (data == null)
        {
            return;
        }

        mStagePcData = data;
	
		// The slot shows the first listed class, while the key below uses
		// data.PpcClassData.ClassId.
		Slot.SetClassByFriendData(data.PpcClassDataList[0]);
        
        SetSkillIconColor(GUIColor.Friend_Skill_CoolTime_Outline_Color, GUIColor.Friend_SkillIcon_Glow_Color);

		mSummonObjectKey = new SytaVia.StageObjectKey(SytaVia.StageObjectKind.FRIEND, data.PcDbId, data.PpcClassData.ClassId);

		// InitSummonCharacter reads mSummonData.Character directly, so summon data for this key
		// must already exist.
		InitSummonCharacter();
		// Assigning through the indexer replaces any earlier handler for this key. Only the last
		// button set for it gets summon notifications.
		LevelController.Instance.SummonManager.OnSummonCharacter[mSummonObjectKey] = OnSummonCharacter;
		LevelController.Instance.PcClassChangeManager.AddOnChangePcClass(SytaVia.StageObjectKind.FRIEND,
			data.PcDbId, OnFriendPcClassChange);
    }

    /// <summary>
    /// Spectator setup for a PvP player. It uses a PC key built from BattlePcDbId and does not
    /// register for summons. InitPvPCharacter leaves mSkill null, so only HP and death are shown.
    /// </summary>
    public void SetRemotePlayerData(M2Client.BattlePlayerInfo playerInfo, M2Client.StagePcData data)
    {
        if (data == null)
        {
            return;
        }

        mStagePcData = data;

        Slot.SetClassByFriendData(data.PpcClassDataList[0]);

        SetSkillIconColor(GUIColor.Friend_Skill_CoolTime_Outline_Color, GUIColor.Friend_SkillIcon_Glow_Color);

        mSummonObjectKey = new SytaVia.StageObjectKey(SytaVia.StageObjectKind.PC, playerInfo.BattlePcDbId, data.PpcClassData.ClassId);

        InitPvPCharacter();
        LevelController.Instance.PcClassChangeManager.AddOnChangePcClass(SytaVia.StageObjectKind.PC,
            playerInfo.BattlePcDbId, OnFriendPcClassChange);
    }

	/// <summary>
	/// Updates the slot icon to the class in mStagePcData whose ClassId matches the new character's
	/// TableId; if none matches, the old icon stays. It then replaces only the references that are
	/// already tracked, rereads death and hooks the heal and resurrect callbacks on the new
	/// character. mSkill is not refreshed.
	/// </summary>
	void OnFriendPcClassChange( M2CombatCharacterBase prev, M2CombatCharacterBase next)
	{
        if (mStagePcData == null)
        {
            return;
        }
        int id = next.ObjectKey.TableId;
        for (int i = 0; i < mStagePcData.PpcClassDataList.Count; ++i)
        {
            M2Client.PpcClassData classData = mStagePcData.PpcClassDataList[i];
            if (classData.ClassId == id)
            {
                Slot.SetClassByFriendData(classData);
                break;
            }
        }
		
		if( mOwner != null)
		{
			mOwner = next;
		}
		if(mSummonObject != null)
		{
			mSummonObject = next;
			mIsDead = mSummonObject.IsDead;
		}
        next.EffectLabelFinishCallback(OnEffectLabelFinished);
        next.ResurrectFinishCallback(OnRegenerationFisnished);
    }
	
	// 요건 개인던전용
    public void SetNpcClass(long npcDbId)
    {
        M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcDbId);
		if( npcClassData == null){ return;}

        Slot.SetClassByClassData(npcClassData);
        
        SetSkillIconColor(GUIColor.Npc_Skill_CoolTime_Outline_Color, GUIColor.Npc_SkillIcon_Glow_Color);

        mSummonObjectKey = new SytaVia.StageObjectKey(SytaVia.StageObjectKind.NPC, npcDbId, npcClassData.ClassId);
        InitSummonCharacter();
		LevelController.Instance.SummonManager.OnSummonCharacter[mSummonObjectKey] = OnSummonCharacter;
    }

    // 튜토리얼용
    public void SetNpcClass(Tutorial_Character_Data data)
    {
        // Builds the NPC key from the tutorial row id and the table id of its NPC class.
        Slot.SetClassByNpcTutorialData(data);

        SetSkillIconColor(GUIColor.Npc_Skill_CoolTime_Outline_Color, GUIColor.Npc_SkillIcon_Glow_Color);
        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByCLASS(data.NPC_CLASS);
        mSummonObjectKey = new SytaVia.StageObjectKey(SytaVia.StageObjectKind.NPC, (int)data.ID, (int)classData.ID);
        InitSummonCharacter();
        LevelController.Instance.SummonManager.OnSummonCharacter[mSummonObjectKey] = OnSummonCharacter;
    }

    /// <summary>
    /// Outline and glow colors tell friend buttons apart from NPC buttons.
    /// </summary>
    void SetSkillIconColor(Color32 outLineColor, Color32 GlowColor)
    {
        Cooltimer.Outline.color = outLineColor;
        GlowTexture.color = GlowColor;
    }

    /// <summary>
    /// Empties HP and fills the overlay. The latched flag makes Update draw the rest.
    /// </summary>
    void SetDead()
	{
		HPSlider.value = 0f;
		mIsDead = true;
        Cooltimer.UpdateCooltime(0f, 1f);
	}
	
    void SetActiveFx(bool active)
    {
        // Starts only while the glow is hidden, so calling this every frame does not restart the
        // rotation tween.
        if (active)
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
            // Stops the rotation and snaps it back to identity so the icon is not left tilted,
            // then shows the class icon again.
            if (Tweener.enabled)
            {
                Tweener.enabled = false;
            }

            Tweener.transform.localRotation = Quaternion.identity;
            ShowClassIcon();
            GlowTexture.gameObject.SetActive(false);
        }
    }

    void SetSkillEnableFx(bool enable)
    {
        // Clears the ready flag before the visibility check. If the HUD is hidden at that moment,
        // the effect is skipped until the skill icon is shown again.
        if (enable && mSkillEnableEffectReady)
        {
            mSkillEnableEffectReady = false;

            if (HPSlider.foregroundWidget.finalAlpha > 0f)
            {
                mSkillEnableFx = Fx.CreateAndPlay("UI_EFFECT@H_SKILL_ENABLE", SkillIcon.transform, FxUsage.UI);
                // Places the effect's render queue forward of the skill icon background so it
                // draws above the icon.
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(SkillIcon.Background, mSkillEnableFx.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Signature Skill Icon을 보여줌, Effect 활성화 시 사용
    /// </summary>
    void ShowSignatureSkillIcon()
    {
        Slot.gameObject.SetActive(false);
        SkillIcon.gameObject.SetActive(true);
        mSkillEnableEffectReady = true;
    }
    /// <summary>
    /// 캐릭터 class Icon을 보여줌, Effect 비활성화 시 사용
    /// </summary>
    void ShowClassIcon()
    {
        Slot.gameObject.SetActive(true);
        SkillIcon.gameObject.SetActive(false);
        mSkillEnableEffectReady = false;
    }

    // 스킬 실행 시도.
    private void ActivateSkill()
    {
        if (mSummonObject != null && mSkill != null)
        {
            if (mSummonObject.CanAvailableSkill(mSkill, false) == false)
            {
                return;
            }

            // 오토 타겟 설정
            if (mSkill.GetSkillKind() == SkillKind.SIGNATURE)
            {
                if (TaskHelper.IsForcedTargetTask(mSummonObject))
                {
                    return;
                }

                bool useAutoTarget = 
					TaskHelper.AddAutoTargetSkillTask(mOwner, mSkill);
                
                if (useAutoTarget == false)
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
    /// Changes only on a state change and resets localScale to one, so turning the scaler off does
    /// not leave the button at a pressed scale.
    /// </summary>
    void SetButtonScale(bool enable)
    {
        if(mButtonScale != null)
        {
            if (mButtonScale.enabled != enable)
            {
                mButtonScale.enabled = enable;
                transform.localScale = Vector3.one;
            }
        }
    }

	void OnClickSkillButton(UnityEngine.GameObject obj)
	{
		ActivateSkill();
	}

    /// <summary>
    /// Forwards the skill tooltip press only when a skill is set and the character is alive.
    /// </summary>
    void OnPressSkillButton(UnityEngine.GameObject obj, bool state)
    {
        if (mSkill == null)
        {
            return;
        }

        if (mIsDead)
        {
            return;
        }

        M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, mSkill.SkillData, state));
    }		
	#region Init Summon

    // PvP 관전시 플레이어 설정용.

    private void InitPvPCharacter()
    {
        // If the character is missing, logs the key and returns, leaving both references null so
        // Update falls back to the summon-data lookup.
        mOwner = mSummonObject = LevelController.Instance.GetCharacterData(mSummonObjectKey);
        if(mSummonObject == null)
        {
            Debug.LogErrorFormat("StageObjectKey {0}/{1}/{2} is null", mSummonObjectKey.Kind, mSummonObjectKey.Id, mSummonObjectKey.TableId);
            return;
        }
        mOwner.EffectLabelFinishCallback(OnEffectLabelFinished);
        mOwner.ResurrectFinishCallback(OnRegenerationFisnished);
        mSkill = null;
    }

    /// <summary>
    /// Friend-type characters use their burst skill and all others their signature skill. SkillIcon
    /// gets data only when a skill exists.
    /// </summary>
    private void InitSummonCharacter()
    {
        mSummonData = LevelController.Instance.SummonManager.GetSummonData(mSummonObjectKey);

        mOwner = mSummonObject = mSummonData.Character;

        mOwner.EffectLabelFinishCallback(OnEffectLabelFinished);
        mOwner.ResurrectFinishCallback(OnRegenerationFisnished);

        {
            SkillSlotInfo signatureSkillInfo = null;
            if (mSummonObject.Type == M2ObjectType.Friend)
            {
                signatureSkillInfo = mSummonObject.SkillSystem.GetBurstSkill();
            }
            else
            {
                signatureSkillInfo = mSummonObject.SkillSystem.GetSignatureSkill();
            }

            if (signatureSkillInfo != null)
            {
                mSkill = signatureSkillInfo;
                SkillIcon.SetData(mSkill.SkillData);
            }
            else
            {
                mSkill = null;
            }
        }
    }

    /// <summary>
    /// SummonManager handler for this key. It swaps the summon data and both tracked characters to
    /// the newly summoned one.
    /// </summary>
    private void OnSummonCharacter(SummonData data)
    {
        mSummonData = data;

        mOwner = mSummonObject = data.Character;
    }
	#endregion	

	/// <summary>
	/// Resurrecting clears the dead flag and shows the restored amount as a heal popup.
	/// </summary>
	private void OnRegenerationFisnished(int amount)
	{
		mIsDead = false;
		OnEffectLabelFinished(amount, EffectLabelType.Heal);
	}
	
	// damage, heal, evade
	private void OnEffectLabelFinished(int amount, EffectLabelType type)
	{
		// Only heal labels are shown. The popup tween restarts, and OnTweenFinished hides the
		// label at its end.
		if( type != EffectLabelType.Heal){ return;}
		
		HealTweener.ResetToBeginning();
		HealTweener.PlayForward();
		
		HealEffectLabel.gameObject.SetActive(true);
        HealEffectLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_HEAL_VALUE, amount);
	}
    public void OnTweenFinished()
    {
        HealEffectLabel.gameObject.SetActive(false);
    }


	private void ShowCooltime(bool enable)
    {
		// Hides the cooldown through alpha, so the object stays active.
		Cooltimer.SetAlpha( (enable ) ? 1f : 0f);
	}    

    private void ShowCooltimeDimmed(bool enable)
    {
        // 0.5 shows a half-dark overlay, and 0 removes it.
        Cooltimer.Dimmed.alpha = (enable) ? 0.5f : 0f;
    }
    
}

/*
 * Auto-play button that cycles the LevelController between manual, semi-auto and full-auto play.
 * On enable, it decides whether auto play is allowed from config, tutorial mode, a membership
 * power and stage clear state, shows a lock if not, and may switch auto play on by default. Update
 * copies the controller's level into the label, the opacity and one glow effect per auto level. A
 * click on a locked button posts the stored error message instead of cycling.
 */
using UnityEngine;


public class UIAutoPlayButton : MonoBehaviour
{
	public UILabel StatusLabel;
	public UISprite LockImg;
	/// <summary>
	/// Set by OnEnable; ChangeAutoState refuses to act before that.
	/// </summary>
	bool mEnable = false;


	private Fx mActiveFullAutoFx;
	private Fx mActiveSemiAutoFx;
	private UIWidget mWidget;

	private string mAutoPlayErrorMsg;
	private bool mAutoPlayEnable = true;

	private AutoPlayLevel mAutoPlayLevel = AutoPlayLevel.MANUAL;

	void Awake()
	{
		mWidget = GetComponent<UIWidget>();
		UIFocusInfo.SetFocusInfo(this.gameObject, UIFocusKind.AUTO_PLAY_BUTTON, 0, false);
	}
	
	void OnEnable() 
	{
		StatusLabel.text = M2Util.OutputString(M2StrID.BATTLEZONE_AUTO_PLAY_BUTTON_STATUS_OFF);
		
		mEnable = true;

		InitAutoBuff();
		SetDefaultAutoBuff();
	}

	private void InitAutoBuff()
	{
		mAutoPlayEnable = true;

		// The stage-clear limit applies only when the config flag is set; tutorial mode and the
		// membership auto-play power are both exempt.
		if (M2SharedConfig.Instance.AUTO_SKILL_USE_LIMIT == true)
		{
			bool chekAuto = true;

			if (LevelController.Instance.IsTutorialMode == true)
			{
				chekAuto = false;
			}
			else if (Player.Instance.HasGoddessMemberShip() == true && Player.Instance.IsGoddessSetPowerEnable(SytaVia.VIPPowerType.AUTO_PLAY_ENABLE) == true)
			{
				chekAuto = false;
			}

			if (chekAuto == true)
			{
				// Party stages need the max clear level, and arena and town need the stage
				// cleared; any other stage type stays enabled.
				if( Player.Instance.CurrentStageType == SytaVia.StageType.PARTY )
				{
					mAutoPlayEnable = GStageHelper.IsClearStageByMaxClearLevel(Player.Instance.CurrentPartyStageId);
					if(mAutoPlayEnable == false)
					{
						mAutoPlayErrorMsg = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_ALLCLEAR_REQIRE_DISPATCH, GStageHelper.GetStageNameWithDifficulty(Player.Instance.CurrentPartyStageId));
					}
				}
				else if (Player.Instance.CurrentStageType == SytaVia.StageType.ARENA || Player.Instance.CurrentStageType == SytaVia.StageType.TOWN)
				{
					mAutoPlayEnable = GStageHelper.IsClearStage(Player.Instance.CurrentPartyStageId);
					if(mAutoPlayEnable == false)
					{
						mAutoPlayErrorMsg = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty(Player.Instance.CurrentPartyStageId));
					}
				}
			}
		}

		LockImg.SafeSetActive(!mAutoPlayEnable);
	}
	
	private void SetDefaultAutoBuff()
	{
		if (mAutoPlayEnable == false)
		{
			return;
		}

		// 튜토리얼 에서는 매뉴얼로 기본적용
		// 그리고 자동으로 넘어가는 옵션을 고려하여 자동초기화중 사용할 수도 있음
		if(LevelController.Instance.IsTutorialMode == true)
		{
			if(M2SharedConfig.Instance.DEFAULT_ACTIVATE_AUTO == true)
			{
				// ChangeAutoState advances one step of the cycle, so this switches auto on only
				// when the current level is MANUAL.
				ChangeAutoState(false);
			}
		}
		else if (GBattleZoneHelper.AutoPlay == true 
				|| GBattleZoneHelper.IsContinuousBattle == true
				|| Player.Instance.GetLastAutoPlayStatus() == true)
		{
			ChangeAutoState(false);
		}

		// Refreshes the label and opacity even when no state change happened.
		ChangeButtonUI();
	}
	
	void OnDisable() 
	{
		SetEnableActiveFx(false);
	}
	
	void Update()
	{
		// The level is polled every frame, so changes made elsewhere also update the label.
		if(mAutoPlayLevel != LevelController.Instance.AutoPlayLevel)
		{
			mAutoPlayLevel = LevelController.Instance.AutoPlayLevel;
			ChangeButtonUI();
		}


		// Effects only run while the label is actually visible.
		bool activeFx = StatusLabel.finalAlpha > 0;
		SetEnableActiveFx(activeFx);
		
	}
	
	void SetEnableActiveFx(bool enable)
	{
		if (enable == true)
		{
			if (gameObject.activeSelf == false)
				return;
			
			if (mAutoPlayLevel == AutoPlayLevel.FULL_AUTO)
			{
				if (mActiveFullAutoFx == null)
				{
					mActiveFullAutoFx = Fx.CreateAndPlay("UI_EFFECT@BUTTON_GLOW_09", transform, FxUsage.UI);
					if (mActiveFullAutoFx != null)
						UIAutoRenderQueue.SetAutoRenderQueuePanelForward(StatusLabel, mActiveFullAutoFx.gameObject);
				}

				// Only the effect for the current level is kept alive.
				Fx.StopImmediately(ref mActiveSemiAutoFx);
			}
			else if (mAutoPlayLevel == AutoPlayLevel.SEMI_AUTO)
			{
				if (mActiveSemiAutoFx == null)
				{
					mActiveSemiAutoFx= Fx.CreateAndPlay("UI_EFFECT@AutoPlayFX", transform, FxUsage.UI);
					if (mActiveSemiAutoFx != null)
						UIAutoRenderQueue.SetAutoRenderQueuePanelForward(StatusLabel, mActiveSemiAutoFx.gameObject);
				}

				Fx.StopImmediately(ref mActiveFullAutoFx);
			}
			else
			{
				Fx.StopImmediately(ref mActiveFullAutoFx);
				Fx.StopImmediately(ref mActiveSemiAutoFx);
			}
		}
		else
		{
			Fx.StopImmediately(ref mActiveFullAutoFx);
			Fx.StopImmediately(ref mActiveSemiAutoFx);
		}
	}
	
	private void ChangeButtonUI()
	{
		switch(mAutoPlayLevel)
		{
		case AutoPlayLevel.MANUAL:
			StatusLabel.text = M2Util.OutputString (M2StrID.BATTLEZONE_AUTO_PLAY_BUTTON_STATUS_OFF);
			break;
		case AutoPlayLevel.SEMI_AUTO:
			StatusLabel.text = M2Util.OutputString (M2StrID.BATTLEZONE_AUTO_PLAY_BUTTON_STATUS_AUTO);
			break;
		case AutoPlayLevel.FULL_AUTO:
			StatusLabel.text = M2Util.OutputString (M2StrID.BATTLEZONE_AUTO_PLAY_BUTTON_STATUS_SKILL_AUTO);
			break;
		}
				
		// Manual mode is drawn slightly faded.
		if (mAutoPlayLevel == AutoPlayLevel.MANUAL)
			mWidget.alpha = 0.8f;
		else
			mWidget.alpha = 1;
	}
	
	/// <summary>
	/// The cycle is MANUAL to FULL_AUTO when the helper's AutoPlay is true, otherwise to SEMI_AUTO;
	/// SEMI_AUTO goes back to MANUAL and FULL_AUTO to SEMI_AUTO. SetAutoPlay is only called when
	/// leaving or returning to manual. The method returns false without changes while disabled or
	/// locked.
	/// </summary>
	private bool ChangeAutoState(bool userInput)
	{
		if (mEnable == false)
		{
			return false;
		}

		if (mAutoPlayEnable == false)
		{
			return false;
		}

		if (userInput)
		{
			// Only real taps count for the tutorial condition; default activation passes false.
			GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.TOUCH_AUTO_PLAY_BUTTON);
		}
		
		switch (LevelController.Instance.AutoPlayLevel)
		{
		case AutoPlayLevel.MANUAL:
			LevelController.Instance.AutoPlayLevel = GBattleZoneHelper.AutoPlay == true ? AutoPlayLevel.FULL_AUTO : AutoPlayLevel.SEMI_AUTO;
			LevelController.Instance.SetAutoPlay(true);
			break;
		case AutoPlayLevel.SEMI_AUTO:
			LevelController.Instance.AutoPlayLevel = AutoPlayLevel.MANUAL;
			LevelController.Instance.SetAutoPlay(false);
			break;
		case AutoPlayLevel.FULL_AUTO:
			LevelController.Instance.AutoPlayLevel = AutoPlayLevel.SEMI_AUTO;
			break;
		}
		
		return true;
	}
	
	private void OnClick()
	{		
		if (mAutoPlayEnable == false)
		{			
			SystemMessageData systemData = new SystemMessageData(mAutoPlayErrorMsg, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
			NotifyMgr.Instance.AddNotifyData (systemData);

			return;
		}


		ChangeAutoState(true);
	}
}

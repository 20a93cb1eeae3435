/*
 * Shows the compact result panel of a battle zone stage: a victory, draw or defeat image, up to
 * ClearLevel stars and, for some stage types, a one-line summary. Initialize hides the object and
 * prepares every widget from GBattleZoneHelper.BattleResultData. SetCutSceneData later queues
 * Co_StarEffect, which makes the object visible, scales in the result image and then reveals the
 * stars one at a time. A ClearLevel of -1 or lower means the stage has no star rating: no star
 * backgrounds, no stars, and the image sits at ClearImgCenter instead of ClearImgBottom.
 */
using UnityEngine;
using System.Collections;

public class UIBattleZoneResultMiniInfoSlot : UIBattleZoneResultBaseSlot
{
    public GameObject[] StarImg;
    public GameObject[] StarBGImg;

    public UITexture ClearImg;
    public UILabel ClearLabel;

    public Transform ClearImgCenter;
    public Transform ClearImgBottom;

	//캐싱할 것
	UIWidget InfoWidget;

    #region Func

    /// <summary>
    /// Drops the loaded result texture on disable; SetResultImg assigns a fresh one on the next
    /// Initialize.
    /// </summary>
    void OnDisable()
    {
        ClearImg.mainTexture = null;
    }

    /// <summary>
    /// Star backgrounds show for any ClearLevel of 0 or more, so a failed rated stage still shows
    /// empty star slots; filled stars stay off until Co_StarEffect or SetResultStar turns them on.
    /// </summary>
    public void ResetUI()
    {
        for (int i = 0; i < StarImg.Length; i++)
        {
            StarImg[i].SetActive(false);
        }

        for(int i = 0; i < StarBGImg.Length; i++)
        {
            StarBGImg[i].SetActive(GBattleZoneHelper.BattleResultData.ClearLevel >= 0);    
        }

        ClearImg.SafeSetActive(false);
    }

    public override void Initialize()
    {
		// The panel stays hidden until Co_StarEffect activates it, so nothing appears before the
		// cut scene runs.
		this.gameObject.SafeSetActive(false);
        SetWidgetShow(true);
        // SetBaseData runs before SetResultDesc and SetResultImg, which read mStageType and
        // mStageId.
        SetBaseData();
        ResetUI();
        SetResultDesc();
		SetResultImg();
    }

    public void SetWidgetShow(bool show)
    {
        if (InfoWidget == null)
        {
            InfoWidget = gameObject.GetComponent<UIWidget>();
        }

        // Alpha toggles visibility without deactivating the GameObject; the UIWidget is looked up
        // once and cached.
        InfoWidget.alpha = show ? 1.0f : 0.0f;
    }

	protected void SetResultImg()
	{
		// Unrated stages pick the image from the battle outcome: PvP-style types compare the
		// real-time winning team with the local team (TIE gives the draw image), the two
		// asynchronous PvP types read AsyncBattleResult, and every other type is a victory only
		// when FinishReason is BATTLE_MONSTER.
		if(GBattleZoneHelper.BattleResultData.ClearLevel <= -1)
		{
			switch(mStageType)
			{
				case SytaVia.StageType.PVP_ARENA:
				case SytaVia.StageType.PVP_ASYNC_ARENA:
				case SytaVia.StageType.MILITARY_ACADEMY:
				case SytaVia.StageType.ARMED_OCCURRENCE:
                case SytaVia.StageType.PVP_GVG:
                case SytaVia.StageType.PVP_TIME_ATTACK:
                case SytaVia.StageType.PVP_FREE:
                case SytaVia.StageType.PVP_CONSORTIUM:
					if(GBattleZoneHelper.BattleResultData.RealTimeBattleResult == GPvpBattleHelper.GetMyTeamType())
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_VICTORY_001");
					}
					else if(GBattleZoneHelper.BattleResultData.RealTimeBattleResult == SytaVia.BattleTeamType.TIE)
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DRAW_001");
					}
					else
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DEFEAT_001");
					}
					break;

				case SytaVia.StageType.ACROPOLIS_ASYNC_PVP:
				case SytaVia.StageType.EPIPHANY_ASYNC_PVP:
					if(GBattleZoneHelper.BattleResultData.AsyncBattleResult == SytaVia.BattleResult.WIN)
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_VICTORY_001");
					}
					else if(GBattleZoneHelper.BattleResultData.AsyncBattleResult == SytaVia.BattleResult.DRAW)
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DRAW_001");
					}
					else
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DEFEAT_001");
					}
					break;
				default:
					if(GBattleZoneHelper.BattleResultData.FinishReason == SytaVia.StageFinishReason.BATTLE_MONSTER)
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_VICTORY_001");
					}
					else
					{
						ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DEFEAT_001");
					}
					break;
			}
			
			ClearImg.gameObject.transform.SetPosition(ClearImgCenter);
		}
		else
		{
			// Rated stages: any ClearLevel above 0 is a victory and 0 a defeat; e.g. ClearLevel 2
			// gives the victory image at the bottom anchor, and two stars follow later.
			if(GBattleZoneHelper.BattleResultData.ClearLevel > 0)
			{
				ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_VICTORY_001");
			}
			else
			{
				ClearImg.mainTexture = LocalizeMgr.Instance.LoadTexture("LOCALIZATION@IMG_TXT_DEFEAT_001");
			}
			
			ClearImg.gameObject.transform.SetPosition(ClearImgBottom);
		}
	}

    void SetResultDesc()
    {
        if (ClearLabel == null)
        {
            return;
        }

        // Only ACROPOLIS_ASYNC_PVP gets the full summary; EPIPHANY_ASYNC_PVP shows just the stage
        // name and every other type clears the label.
        if (mStageType == SytaVia.StageType.ACROPOLIS_ASYNC_PVP)
        {
            Stage_Data data = M2TableDB.Stage.GetDataByID(mStageId);
            string stage_diff = GStageHelper.GetStageDifficultyName(data);
            // TimeSpan.Minutes and Seconds are components, so 125 s is passed as 2 and 5, and
            // whole hours are not part of the formatted time.
            System.TimeSpan span = System.TimeSpan.FromSeconds(GBattleZoneHelper.GetBattleZoneStagePlayTimeSeconds());
            // Format arguments in order: stage name with spot, fail text for ClearLevel 0 or below
            // or clear text otherwise, difficulty name, play time, and the stage's REWARD_TIMER as
            // a digital time string.
            ClearLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_MINI_INFO,
                                                        GStageHelper.GetStageNameWithSpot(mStageId),
                                                        GBattleZoneHelper.BattleResultData.ClearLevel <= 0 ? M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MINI_INFO_STAGE_FAIL, StringType.UI)
                                                                                                           : M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MINI_INFO_STAGE_CLEAR, StringType.UI),
                                                        stage_diff,
                                                        M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_MINI_INFO_STAGE_TIME,
                                                                                  span.Minutes,
                                                                                  span.Seconds),
                                                        GUIHelper.GetDigitalTimeString((int)data.REWARD_TIMER)
                                                        );
        }
        else if (mStageType == SytaVia.StageType.EPIPHANY_ASYNC_PVP)
        {
            ClearLabel.text = GStageHelper.GetStageName(mStageId);
        }
        else
        {
            ClearLabel.text = string.Empty;
        }
    }
	#endregion

	#region Cut_Scene
	public void SetCutSceneData()
	{
		// Co_StarEffect() only creates the iterator here; its body runs when the notify system
		// starts the cut scene, with SetResultStar passed as the end function that sets the final
		// star state.
		CutSceneEndFuncData data = new CutSceneEndFuncData(Co_StarEffect(), SetResultStar, PriorityType.RESULT_STAR);
		data.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
		data.SetContinuousCutSceneImmedeately(true);
		NotifyMgr.Instance.AddNotifyData(data);
	}

	/// <summary>
	/// Turns on the first ClearLevel stars without animation; skip is not read. ClearLevel must not
	/// exceed StarImg.Length, and 0 or below turns none on.
	/// </summary>
	public void SetResultStar(bool skip)
	{
		for(int i = 0; i < GBattleZoneHelper.BattleResultData.ClearLevel; i++)
		{
            StarImg[i].SetActive(true);
		}
	}

	IEnumerator Co_StarEffect()
	{
        gameObject.SafeSetActive(true);
		// The clear image needs a TweenScale; its duration, waited in real time, sets the pause
		// before the stars.
		var clearImgScaleTween = ClearImg.GetComponent<TweenScale>();
		ClearImg.SafeSetActive(true);
		clearImgScaleTween.ResetToBeginning();
		clearImgScaleTween.PlayForward();
		yield return new WaitForSecondsRealtime(clearImgScaleTween.duration);

		// Unrated stages end after the image; no stars are animated.
		if(GBattleZoneHelper.BattleResultData.ClearLevel <= -1)
		{
			yield break;
		}

		// Each star needs TweenScale, TweenRotation and TweenAlpha; all three restart together,
		// and the next star waits for the scale tween's duration plus a sound cue.
		for(int i = 0; i < GBattleZoneHelper.BattleResultData.ClearLevel; i++)
		{
            StarImg[i].SetActive(true);
            var starImgTween = StarImg[i].GetComponent<TweenScale>();
            starImgTween.ResetToBeginning();
			starImgTween.PlayForward();

            var starImgTween2 = StarImg[i].GetComponent<TweenRotation>();
            starImgTween2.ResetToBeginning();
			starImgTween2.PlayForward();

            var starImgTween3 = StarImg[i].GetComponent<TweenAlpha>();
            starImgTween3.ResetToBeginning();
			starImgTween3.PlayForward();

			yield return new WaitForSecondsRealtime(starImgTween.duration);
			SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_15_STAGERESULT_SUCCESS_STAR, 1f);
		}

		// Leaves the stars in the same state SetResultStar gives when the cut scene ends.
		SetResultStar(false);
    }
	#endregion
}

/*
 * Drives the raid result page as a chain of cut scenes. On each enable, the page records the
 * resting positions of the reward slots the first time only. It then hides the reward widgets and
 * registers coroutines with NotifyMgr, each tagged with its own PriorityType: the win or lose
 * pose, a background slide paired with a camera offset, the button reveal, three reward slot
 * slide-ins, a higher-equipment check and a final shop step. The slides move widgets from 1000
 * units off-screen back to the saved positions, and the camera projection changed by the
 * background step is reset when the page is disabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using M2;
using SytaVia;

public class PageBattleZoneRaidResult : PageView
{
    public class PageData : PageBaseData
    {
        public PageData()
            : base( UIPageKind.Page_BattleZone_Raid_Result )
        {
        }
    }
    
    /// <summary>
    /// Stage id, spot id and stage type are copied from Player in SetPageData; the pageData
    /// argument itself is never read.
    /// </summary>
    [NonSerialized] public int ResultStageId;
    [NonSerialized] public int ResultSpotId;
    [NonSerialized] public StageType ResultStageType;
    /// <summary>
    /// Reset to false on every Initalize.
    /// </summary>
    [NonSerialized] public bool IsTopbarVisible = false;
    public GameObject RewardRoot = null;
    // 보상들 보여질떄 정렬되는 
    public GameObject RewardMidRoot = null;
    public UISprite RewardBackground = null;
    public Transform CharacterCenterPositionRoot = null;
    public UIGoodsBonusList GoodsBonusList = null;
    public UIBattleZoneResultRewardBoxSlot ResultRewardBoxSlot = null;
    public UIBattleZoneResultMiniInfoSlot ResultMiniInfoSlot = null;
    public UIBattleZoneResultGuildRewardSlot ResultGuildRewardInfoSlot = null;
    public UIBattleZoneResultRewardSlot ResultRewardSlot = null;
    public UIBattleZoneResultButtons ResultBottons = null;
    public UIEventListener DamageMeterListener = null;
    /// <summary>
    /// Guards the one-time capture of the three slot positions in OnPostEnable.
    /// </summary>
    private bool mPosSet = false;
    /// <summary>
    /// Resting positions of the reward slots; each slide coroutine starts 1000 units away from one
    /// of these and snaps to it at the end.
    /// </summary>
    private Vector3 mResultRewardBoxSlotOriginPos;
    private Vector3 mRewardGuildRewardRootOriginPos;
    private Vector3 mResultRewardSlotOriginPos;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_Raid_Result;
    }

    public override void SetPageData (PageBaseData pageData)
    {
        ResultStageId = Player.Instance.CurrentPartyStageId;
        ResultSpotId = Player.Instance.CurrentPartySpotId;
        ResultStageType = Player.Instance.CurrentStageType;
    }

    /// <summary>
    /// Positions are captured before Initalize because the slide coroutines it queues target these
    /// saved values; capturing only on the first enable keeps the targets at the positions found
    /// then, even when the page is shown again.
    /// </summary>
    public override void OnPostEnable ()
    {
        if( false == mPosSet )
        {
            mPosSet = true;
            mResultRewardBoxSlotOriginPos = ResultRewardBoxSlot.gameObject.transform.localPosition;
            mResultRewardSlotOriginPos = ResultRewardSlot.gameObject.transform.localPosition;
            mRewardGuildRewardRootOriginPos = ResultGuildRewardInfoSlot.gameObject.transform.localPosition;
        }

        Initalize();
    }

    public override void OnPostDisable ()
    {
        // Co_PlayBackGround writes a custom projection matrix to this camera; resetting it returns
        // the camera to the projection Unity derives from its settings, so the horizontal offset
        // does not outlive this page.
        OrbitGameObject.Instance.Cam.ResetProjectionMatrix();
    }
    
    void Awake()
    {
        // Clicking the damage meter opens the damage info page as an additive page over this
        // result.
        DamageMeterListener.onClick = OnClickDamageMeter;
    }

    public void Initalize()
    {
        M2.UI.OffRestrictESC();
        IsTopbarVisible = false;

        InitalizeRewardUI();
    }
    
    public void InitalizeRewardUI()
    {
        PageSystem.Instance.UpdateStopContinuousBattle(false);
        
        // The mid root, buttons and bonus list stay hidden until Co_VisibleButton turns them on.
        RewardMidRoot.SafeSetActive( false );


        ResultBottons.SafeSetActive(false);
        GoodsBonusList.SafeSetActive(false);

        // This page's own cut scenes are registered before the mini info and reward box slots add
        // theirs through their own SetCutSceneData calls.
        SetCutSceneData();

        ResultMiniInfoSlot.Initialize();
        ResultMiniInfoSlot.SetCutSceneData();
        ResultRewardBoxSlot.Initialize();
        ResultRewardBoxSlot.SetCutSceneData();

        // The bonus list is filled from Player's current stage type, faction and stage id while it
        // is still hidden.
        GoodsBonusList.UpdateBonusList(new StageContentInfo(Player.Instance.CurrentStageType, Player.Instance.Faction, Player.Instance.CurrentPartyStageId), true);
        ResultRewardSlot.Initialize();
        ResultGuildRewardInfoSlot.Initialize();
    }

    /// <summary>
    /// Hides the background and the three sliding slots, then registers eight cut scenes. Calling a
    /// Co_ method here only builds its iterator; none of its body, including its SafeSetActive
    /// calls, runs until NotifyMgr steps it. Every entry except the higher-equipment check and the
    /// end process sets the input and ESC restriction flags.
    /// </summary>
    public void SetCutSceneData()
    {
        RewardBackground.gameObject.SafeSetActive(false);

        ResultRewardBoxSlot.gameObject.SafeSetActive(false);
        ResultRewardSlot.gameObject.SafeSetActive(false);
        ResultGuildRewardInfoSlot.gameObject.SafeSetActive(false);
        
        CutSceneBaseData resultReady = new CutSceneBaseData(Co_PlayCharacterMotion(), PriorityType.RESULT_READY);
        resultReady.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultReady.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultReady);

        CutSceneBaseData resultStart = new CutSceneBaseData(Co_PlayBackGround(), PriorityType.RESULT_START);
        resultStart.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultStart.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultStart);

        CutSceneBaseData resultVisibleButton = new CutSceneBaseData(Co_VisibleButton(), PriorityType.RESULT_END);
        resultVisibleButton.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultVisibleButton.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultVisibleButton);
        
        CutSceneBaseData resultRewardBoxUIMove = new CutSceneBaseData(Co_ResultRewardBoxUIMove(), PriorityType.RESULT_BOX_SLOT_MOVE);
        resultRewardBoxUIMove.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultRewardBoxUIMove.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultRewardBoxUIMove);

        CutSceneBaseData resultRewardUIMove = new CutSceneBaseData(Co_RewardUIMove(), PriorityType.RESULT_REWARD_SLOT_MOVE);
        resultRewardUIMove.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultRewardUIMove.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultRewardUIMove);

        CutSceneBaseData resultGuildReward = new CutSceneBaseData(Co_GuildReward(), PriorityType.RESULT_GUILD_REWARD);
        resultGuildReward.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        resultGuildReward.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(resultGuildReward);

        CutSceneBaseData checkHigherEquipItem = new CutSceneBaseData(GBattleZoneHelper.Co_CheckHigherEquipList(), PriorityType.RESULT_CHECK_HIGHER_EQUIP_LIST);
        // While the higher-equipment list is the current additive page, ESC pops it; the handler
        // returns true in every case.
        checkHigherEquipItem.OnHandleESC = () => {
                               if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
                                   M2.UI.PopAdditivePage(UIPageKind.Page_HigherEquipItemList);
                               return true;
                           };
        checkHigherEquipItem.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(checkHigherEquipItem);

        CutSceneBaseData endProcess = new CutSceneBaseData(Co_EndProcess(), PriorityType.RESULT_ENDPROCESS);
        endProcess.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(endProcess);
    }

    /// <summary>
    /// Only a FinishReason of WIN plays the win pose; any other reason takes the lose branch. Both
    /// branches wait one unscaled second, start their sounds, then wait on the Player's pose
    /// coroutine; the second wing-flap sound is given a 0.5 delay.
    /// </summary>
    public IEnumerator Co_PlayCharacterMotion()
    {
        if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.WIN)
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_44_STAGE_FINISH_POSE);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_A);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1f, delay: 0.5f);
            
            yield return M2.Player.Instance.PlayWin();
        }
        else
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_16_STAGERESULT_FAIL);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1f, delay: 0.5f);

            yield return M2.Player.Instance.PlayLose();
        }
    }

    public IEnumerator Co_PlayBackGround()
    {
        // 중앙 배경
        RewardBackground.gameObject.SafeSetActive(true);
        // The background is re-anchored right after activation so that the localPosition read next
        // is its anchored position, which becomes the slide target.
        RewardBackground.ResetAndUpdateAnchors();
        Vector3 pos = RewardBackground.transform.localPosition;

        UIPanel panel = GetComponent<UIPanel>();
        // The window size from this page's UIPanel converts the character center's local x into a
        // horizontal projection offset.
        Vector2 windowSize = panel.GetWindowSize();

        // 오른쪽 1/3 부분에 센터를 잡고.
        Camera camera = OrbitGameObject.Instance.Cam;
        Matrix4x4 camProjMat = camera.projectionMatrix;
        // Zeroing [1,2] removes any vertical off-center shift; [0,2] is then driven each frame to
        // shift the view horizontally.
        camProjMat[1, 2] = 0;
        float startHorizontal = 0;
        // The offset is the character root's x as a fraction of half the window width, negated.
        // Example: width 1280 and x 320 give -320 / 640 = -0.5.
        float endHorizontal = -CharacterCenterPositionRoot.localPosition.x / (windowSize.x * 0.5f);
        float duration = 0.3f;
        float time = 0;
        // The background starts 1000 units to the right of its anchored position.
        Vector3 fromPos = pos + Vector3.right * 1000;
        Vector3 toPos = pos;
        // Background position and camera offset both follow time / duration; at time 0.15 of 0.3,
        // the background is 500 units right and the offset is half of endHorizontal. Time grows by
        // Time.deltaTime, so the slide follows the game time scale.
        while( time < duration )
        {
            // The background moves linearly from fromPos to toPos, which it reaches when time
            // reaches duration.
            RewardBackground.gameObject.transform.localPosition = fromPos + (toPos - fromPos) * time / duration;

            // 오른쪽 1/3 부분에 센터를 잡고 있다가,원래 센터로 카메라 옵셋 조정
            camProjMat[0, 2] = Mathf.Lerp( startHorizontal, endHorizontal, time / duration );
            camera.projectionMatrix = camProjMat;

            time += Time.deltaTime;
            yield return null;
        }
        
        // The loop exits before time / duration reaches 1, so the exact final position and offset
        // are written here.
        RewardBackground.gameObject.transform.localPosition = toPos;
        camProjMat[0, 2] = endHorizontal;
        camera.projectionMatrix = camProjMat;
    }

    /// <summary>
    /// Shows the mid root, buttons and bonus list hidden in InitalizeRewardUI, initializing the
    /// buttons after activation, then holds the step for 0.2 seconds of scaled time.
    /// </summary>
    public IEnumerator Co_VisibleButton()
    {
        RewardMidRoot.SafeSetActive( true );
        ResultBottons.SafeSetActive(true);
        ResultBottons.Initialze();
        GoodsBonusList.SafeSetActive(true);
        yield return new WaitForSeconds( 0.2f );
    }

    public IEnumerator Co_ResultRewardBoxUIMove()
    {
        // 보상창 화면 밖에서 가운데로 모셔오기
        if( ResultRewardBoxSlot.BoxRewardItemList.Count <= 0 )
            yield break;

        // Reaching here means the box list has at least one item; an empty list ends the coroutine
        // with the slot still hidden by SetCutSceneData.
        ResultRewardBoxSlot.gameObject.SafeSetActive(true);
        float duration = 0.3f;
        float time = 0;
        Vector3 fromPos = mResultRewardBoxSlotOriginPos + Vector3.up * 1000;
        Vector3 toPos = mResultRewardBoxSlotOriginPos;

        while( time <= duration )
        {
            // Only y is interpolated, dropping from 1000 above; x comes from the saved position,
            // and z is held at 0 until the final snap.
            ResultRewardBoxSlot.gameObject.transform.localPosition = new Vector3( toPos.x, fromPos.y + (toPos.y - fromPos.y) * time / duration, 0 );

            time += Time.deltaTime;
            yield return null;
        }
        
        // The last loop frame can stop short of the saved spot, so the exact position, z included,
        // is set here.
        ResultRewardBoxSlot.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Same 0.3 second slide as the box slot, but horizontal: the reward slot enters from 1000
    /// units to the right while y stays at its saved value.
    /// </summary>
    public IEnumerator Co_RewardUIMove()
    {
        ResultRewardSlot.gameObject.SafeSetActive(true);
        float duration = 0.3f;
        float time = 0;
        Vector3 fromPos = mResultRewardSlotOriginPos + Vector3.right * 1000;
        Vector3 toPos = mResultRewardSlotOriginPos;
        while( time <= duration )
        {
            ResultRewardSlot.gameObject.transform.localPosition = new Vector3(  fromPos.x + (toPos.x - fromPos.x) * time / duration, toPos.y, 0 );
            time += Time.deltaTime;
            yield return null;
        }
        
        ResultRewardSlot.gameObject.transform.localPosition = toPos;
    }
    
    /// <summary>
    /// Slides the guild reward slot in from the right exactly as Co_RewardUIMove does, using the
    /// position saved in OnPostEnable.
    /// </summary>
    public IEnumerator Co_GuildReward()
    {
        ResultGuildRewardInfoSlot.gameObject.SafeSetActive(true);
        float duration = 0.3f;
        float time = 0;
        Vector3 fromPos = mRewardGuildRewardRootOriginPos + Vector3.right * 1000;
        Vector3 toPos = mRewardGuildRewardRootOriginPos;
        while( time <= duration )
        {
            ResultGuildRewardInfoSlot.gameObject.transform.localPosition = new Vector3(  fromPos.x + (toPos.x - fromPos.x) * time / duration, toPos.y, 0 );
            time += Time.deltaTime;
            yield return null;
        }
        
        ResultGuildRewardInfoSlot.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// All of its work runs on the first step. The work happens only when CheckTutorial(false,
    /// NONE) returns false: a DEFEATED result first reserves a STAGE_FAIL shop accumulation, then
    /// OpenShopCondAccumulate is called for any result.
    /// </summary>
    IEnumerator Co_EndProcess()
    {
        if( false == GameManager.Instance.TutorialSystem.CheckTutorial( false, TutorialCondition.NONE ) )
        {
            if( GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.DEFEATED )
            {
                Player.Instance.ReserveShopCondAccumulate( AccumulateType.STAGE_FAIL );
            }
            // 여기서 모든 리워드 처리가 끝나고, 모든 관련 UI 가 뜬 상태 까지 도달 한다.
            Player.Instance.OpenShopCondAccumulate();
        }
        yield break;
    }
    
    
    /// <summary>
    /// The clicked object is ignored; the damage info page is pushed with null page data.
    /// </summary>
    public void OnClickDamageMeter( GameObject obj )
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_DamegeInfo, null);
    }
}

/*
 * Shows the world boss result screen as a chain of cut scenes queued on NotifyMgr. The chain
 * covers the character win or lose motion, a sliding background with a horizontal camera shift,
 * and the buttons. It also slides in the rank info, NPC list and reward panels, and runs the
 * higher equipment and quest completion checks. The slide-in targets are the panels' local
 * positions recorded the first time the page is enabled. The camera projection matrix is changed
 * during the background slide and reset when the page is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;


/// <summary>
/// Result page for world boss stages, opened with the world boss result page kind.
/// </summary>
public class PageBattleZoneWorldBossResult : PageView
{
    [NonSerialized]
    public int          ResultStageId;
    [NonSerialized]
    public int          ResultSpotId;
    [NonSerialized]
    public StageType    ResultStageType;

    /// <summary>
    /// RewardMidRoot is shown only by the button cut scene. RewardBackground is the panel slid in
    /// by Co_PlayBackGround.
    /// </summary>
    public GameObject   RewardRoot;
    public GameObject   RewardMidRoot;
    public UISprite     RewardBackground;
    
    public Transform    CharacterCenterPositionRoot;

    public UIGoodsBonusList                                 GoodsBonusList;
    public UIBattleZoneWorldBossResultRankInfo              ResultRankInfo;
    public UIBattleZoneWorldBossResultNpcList               ResultNpcList;
    public UIBattleZoneResultRewardSlot                     ResultRewardSlot;
    public UIBattleZoneResultButtons                        ResultBottons;
    public UIBattleZoneResultRewardSlotBundleData[]         ResultRewardBundleData;

    /// <summary>
    /// Click target that opens the damage info page. Its handler is wired in Awake.
    /// </summary>
    public  UIEventListener                                 DamageMeterListener;
    
    /// <summary>
    /// Reset to false on each Initalize.
    /// </summary>
    [NonSerialized]
    public bool IsTopbarVisible;

    /// <summary>
    /// Set on the first OnPostEnable, so the three origin positions below are recorded only once
    /// for the life of this component.
    /// </summary>
    private bool    mPosSet;
    /// <summary>
    /// These are the resting positions that each slide-in tween moves its panel back to.
    /// </summary>
    private Vector3 mResultRankInfoOriginPos;     // localPosition 값
    private Vector3 mResultNpcListOriginPos;      // localPosition 값
    private Vector3 mResultRewardSlotOriginPos;   // localPosition 값

    public override UIPageKind  GetPageKind() { return (UIPageKind.Page_BattleZone_World_Boss_Result); }
    /// <summary>
    /// Ignores the passed page data and copies the player's current stage id, spot id and stage
    /// type.
    /// </summary>
    public override void        SetPageData(PageBaseData pageData)
    {
        ResultStageId   = Player.Instance.CurrentPartyStageId;
        ResultSpotId    = Player.Instance.CurrentPartySpotId;
        ResultStageType = Player.Instance.CurrentStageType;
    }

    public override void OnPostEnable()
    {
        // Records the origins before Initalize queues any slide, so every slide ends at the first
        // recorded layout position.
        if (false == mPosSet)
        {
            mPosSet                         = true;
            mResultRankInfoOriginPos        = ResultRankInfo.gameObject.transform.localPosition;
            mResultNpcListOriginPos         = ResultNpcList.gameObject.transform.localPosition;
            mResultRewardSlotOriginPos      = ResultRewardSlot.gameObject.transform.localPosition;
        }

        Initalize();
    }

    /// <summary>
    /// Undoes the off-center projection set by Co_PlayBackGround.
    /// </summary>
    public override void OnPostDisable()
    {
        OrbitGameObject.Instance.Cam.ResetProjectionMatrix();
    }

    //=========================================================================
    private void Awake()
    {
        // Wires the damage meter click once per component instead of on every enable.
        DamageMeterListener.onClick    = OnClickDamageMeter;
    }
    
    //=========================================================================
    public void Initalize()
    {
        // Turns the ESC restriction off. The queued cut scenes apply their own RESTRIC_ESC flags.
        M2.UI.OffRestrictESC();
        IsTopbarVisible = false;
        InitalizeRewardUI();
    }

    public void InitalizeRewardUI()
    {
        // The buttons and bonus list stay hidden until Co_VisibleButton runs.
        ResultBottons.SafeSetActive(false);
        GoodsBonusList.SafeSetActive(false);

        // Cut scenes are queued before the panels are initialized, and SetCutSceneData hides those
        // panels first.
        SetCutSceneData();

        ResultRankInfo.Initialize();
        ResultNpcList.Initialize();
        ResultRewardSlot.Initialize();
        // The bonus list uses the player's current stage type, faction and party stage id.
        GoodsBonusList.UpdateBonusList(new StageContentInfo(Player.Instance.CurrentStageType, Player.Instance.Faction, Player.Instance.CurrentPartyStageId), true);
    }
    
    /// <summary>
    /// Hides every animated panel and then queues the cut scenes, each with its own PriorityType.
    /// The buttons cut scene is queued before the panel slides but uses the RESULT_END priority.
    /// </summary>
    public void SetCutSceneData()
    {
        ResultRankInfo.SafeSetActive(false);
        ResultNpcList.SafeSetActive(false);
        RewardBackground.SafeSetActive(false);
        RewardMidRoot.SafeSetActive(false);
        ResultRewardSlot.SafeSetActive(false);

        CutSceneBaseData PlayMotion = new CutSceneBaseData(this.Co_PlayCharacterMotion(), PriorityType.RESULT_READY);
        PlayMotion.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        PlayMotion.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(PlayMotion);

        CutSceneBaseData PlayBackGround = new CutSceneBaseData(this.Co_PlayBackGround(), PriorityType.RESULT_START);
        PlayBackGround.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        PlayBackGround.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(PlayBackGround);

        CutSceneBaseData VisibleButton = new CutSceneBaseData(this.Co_VisibleButton(), PriorityType.RESULT_END);
        VisibleButton.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        VisibleButton.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(VisibleButton);
        
        CutSceneBaseData RankInfoMove = new CutSceneBaseData(this.Co_RankInfoMove(), PriorityType.RESULT_WORLD_BOSS_RANK_INFO);
        RankInfoMove.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        RankInfoMove.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(RankInfoMove);
        
        CutSceneBaseData NpcListMove = new CutSceneBaseData(this.Co_NpcListMove(), PriorityType.RESULT_WORLD_BOSS_NPC_LIST);
        NpcListMove.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        NpcListMove.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(NpcListMove);
        
        CutSceneBaseData Reward = new CutSceneBaseData(this.Co_RewardUIMove(), PriorityType.RESULT_WORLD_BOSS_REWARD);
        Reward.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        Reward.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(Reward);

        // The equipment and quest checks do not block input. Their ESC handlers only pop their own
        // page when it is on top, and always return true.
        CutSceneBaseData CheckHigherEquipList = new CutSceneBaseData(GBattleZoneHelper.Co_CheckHigherEquipList(), PriorityType.RESULT_CHECK_HIGHER_EQUIP_LIST);
        CheckHigherEquipList.OnHandleESC = delegate ()
        {
            if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_HigherEquipItemList);
            }
            return true;
        };
        CheckHigherEquipList.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(CheckHigherEquipList);

        CutSceneBaseData CheckQuestComplete = new CutSceneBaseData(GBattleZoneHelper.Co_CheckQuestComplete(), PriorityType.RESULT_CHECK_QUEST_COMPLETE);
        CheckQuestComplete.OnHandleESC = delegate ()
        {
            if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Complete);
            }
            return true;
        };
        CheckQuestComplete.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(CheckQuestComplete);
    }

    /// <summary>
    /// Skips the motion if the player is dead. Otherwise it waits 1 real-time second, unaffected by
    /// Time.timeScale, plays win or lose sounds, and yields until the motion coroutine ends.
    /// </summary>
    public IEnumerator Co_PlayCharacterMotion()
    {
        if (M2.Player.Instance.IsDead == true)
            yield break;
        if(GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.WIN)
        { 
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_44_STAGE_FINISH_POSE);
            // The two wing flap sounds are given different last arguments, 0 and 0.5.
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_A, 1f, 0); 
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, 1f, 0.5f);
            yield return M2.Player.Instance.PlayWin();
        }
        else
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_16_STAGERESULT_FAIL);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, 1f, 0.5f);
            yield return M2.Player.Instance.PlayLose();
        }
    }

    /// <summary>
    /// Over 0.3 seconds, slides the background in from 1000 units to the right while shifting the
    /// 3D camera view sideways.
    /// </summary>
    public IEnumerator Co_PlayBackGround()
    {
        RewardBackground.SafeSetActive(true);

        // Anchors are refreshed first, so the position read next is the laid-out target.
        RewardBackground.ResetAndUpdateAnchors();
        Vector3 pos = RewardBackground.transform.localPosition;
        
        UIPanel panel = GetComponent<UIPanel>();
        Vector2 windowSize = panel.GetWindowSize();
        Camera camera = (OrbitGameObject.Instance.Cam);
        
        Matrix4x4 camProjMat = camera.projectionMatrix;
        // Element m12 is cleared so there is no vertical off-center shift. Element m02 below
        // controls the horizontal shift.
        camProjMat.m12 = 0f;

        float startHorizontal = 0f;
        // Turns the character center's local x into a fraction of half the window width. For
        // example, x = 200 in a 1280-wide window gives -200 / 640 = -0.3125, which moves the
        // projected scene by 200 pixels toward that point.
        float endHorizontal = -CharacterCenterPositionRoot.localPosition.x / (windowSize.x * 0.5f); ;
        float duration = 0.3f;
        float time = 0f;

        Vector3 fromPos = pos + Vector3.right * 1000;
        Vector3 toPos = pos;
        
        // The loop exits before t reaches 1, so the final position and offset are set after it.
        while ( time < duration )
        {
            RewardBackground.gameObject.transform.localPosition = Vector3.Lerp(fromPos, toPos, time / duration);
            camProjMat.m02 = Mathf.Lerp(startHorizontal, endHorizontal, time / duration);
            camera.projectionMatrix = camProjMat;
            time += Time.deltaTime;
            yield return null;
        }
        RewardBackground.gameObject.transform.localPosition = toPos;
        
        // Keeps the full offset after the slide. OnPostDisable resets it.
        camProjMat.m02 = endHorizontal;
        camera.projectionMatrix = camProjMat;
    }

    /// <summary>
    /// Shows the buttons, mid panel and bonus list, then waits 0.2 seconds.
    /// </summary>
    public IEnumerator Co_VisibleButton()
    {
        RewardMidRoot.SafeSetActive(true);
        ResultBottons.SafeSetActive(true);
        ResultBottons.Initialze();
        GoodsBonusList.SafeSetActive(true);
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Slides the rank info panel in from 1000 units right of its recorded origin over about 0.3
    /// seconds.
    /// </summary>
    public IEnumerator Co_RankInfoMove()
    {
        ResultRankInfo.SafeSetActive(true);

        float duration = 0.3f;
        float time = 0f;
        
        Vector3 fromPos = mResultRankInfoOriginPos + Vector3.right * 1000;
        Vector3 toPos = mResultRankInfoOriginPos;

        while (time <= duration)
        {
            // Only x is interpolated, and z is held at 0 during the slide. The snap after the loop
            // restores the full original position, z included.
            ResultRankInfo.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(fromPos.x, toPos.x, time / duration), toPos.y, 0);
            time += Time.deltaTime;
            yield return null;
        }
        ResultRankInfo.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Same slide as the rank info, applied to the NPC list.
    /// </summary>
    public IEnumerator Co_NpcListMove()
    {
        ResultNpcList.SafeSetActive(true);

        float duration = 0.3f;
        float time = 0f;

        Vector3 fromPos = mResultNpcListOriginPos + Vector3.right * 1000;
        Vector3 toPos = mResultNpcListOriginPos;

        while (time <= duration)
        {
            ResultNpcList.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(fromPos.x, toPos.x, time / duration), toPos.y, 0);
            time += Time.deltaTime;
            yield return null;
        }
        ResultNpcList.gameObject.transform.localPosition = toPos;
    }

    /// <summary>
    /// Slides in the reward slot and then plays the bonus effect of every reward bundle entry.
    /// </summary>
    public IEnumerator Co_RewardUIMove()
    {
        ResultRewardSlot.SafeSetActive(true);

        float duration = 0.3f;
        float time = 0f;

        Vector3 fromPos = mResultRewardSlotOriginPos + Vector3.right * 1000;
        Vector3 toPos = mResultRewardSlotOriginPos;

        while (time <= duration)
        {
            ResultRewardSlot.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(fromPos.x, toPos.x, time / duration), toPos.y, 0);
            time += Time.deltaTime;
            yield return null;
        }
        ResultRewardSlot.gameObject.transform.localPosition = toPos;
        for (int i = 0; i < ResultRewardBundleData.Length; i++)
        {
            ResultRewardBundleData[i].PlayBonusFx();
        }
    }

    #region Handler
    /// <summary>
    /// Opens the damage info page as an additive page on top of this one, with no page data.
    /// </summary>
    public void OnClickDamageMeter(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_DamegeInfo, null);
    }
    #endregion

    /// <summary>
    /// Page data that carries only the world boss result page kind.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData() : base(UIPageKind.Page_BattleZone_World_Boss_Result) { }
    }
}

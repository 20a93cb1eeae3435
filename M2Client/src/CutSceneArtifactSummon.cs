/*
 * Runs the reward reveal cut scene for cube results: a summoning model plays a camera skill
 * effect, then result cards fly in, flip open and lead to reward popups. The page data supplies
 * the result list, and OnPostEnable reads it to pick the motion by best grade, so
 * SetCutScenePageData must run first. OnPostEnable saves unit visibility, orbit camera state,
 * projection matrix and bloom, and OnDisable and OnPostDisable put them back. Co_ShowCutScene
 * moves the best result to the last slot and runs ResultStep1 then ResultStep2. Card tween
 * callbacks (ResultStep2End, ResultStep3End) wait until every active card reaches the same tween
 * type before advancing, and card opening ends in ShowPopup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;
using LandData = M2Client.LandData;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;

public class CutSceneArtifactSummon : CutScenePageView<CutSceneArtifactSummon>
{
    public class CutSceneData : CutScenePageData
    {
        /// <summary>
        /// Results shown as cards; index k fills CardList[k], so there must be no more results than
        /// cards.
        /// </summary>
        public List<GCCubeResultAnsPacket> ResultList = new List<GCCubeResultAnsPacket>();

        /// <summary>
        /// Every public constructor chains here so the page kind and cut scene flags are always
        /// set.
        /// </summary>
        private CutSceneData()
            : base(UIPageKind.CutScene_ArtifactSummon, true)
        {
            this.SetFlag(CutSceneBitFlag.DISABLE_3DPANEL_ALPHA, CutSceneBitFlag.JOYSTICk);
        }
        public CutSceneData(List<GCCubeResultAnsPacket> resultList)
            : this()
        {
            this.ResultList = resultList;
        }
        public CutSceneData(GCCubeResultAnsPacket result)
            : this()
        {
            this.ResultList.Add(result);
        }
        /// <summary>
        /// Converts a single reward into a result packet; reward types other than the three mapped
        /// keep the packet's default RewardType.
        /// </summary>
        public CutSceneData(IRewardData rewardData)
            : this()
        {
            GCCubeResultAnsPacket resultAnsPacket = new GCCubeResultAnsPacket();
            resultAnsPacket.RewardAmount = rewardData.GetRewardAmount();
            resultAnsPacket.RewardId = rewardData.GetRewardDbId();
            resultAnsPacket.RewardTableId = rewardData.GetRewardTableId();
            switch (rewardData.GetRewardType())
            {
                case PageRewardListItemType.ITEM:
                    resultAnsPacket.RewardType = RewardType.ITEM;
                    break;
                case PageRewardListItemType.EQUIPMENT:
                    resultAnsPacket.RewardType = RewardType.EQUIPMENT;
                    break;
                case PageRewardListItemType.NPC:
                    resultAnsPacket.RewardType = RewardType.NPC;
                    break;
            }
            this.ResultList.Add(resultAnsPacket);
        }
    }

    public UIArtifactResultCard[] CardList;

    [Tooltip("캐릭터 우측 구매 보석 버튼")]
    public UIGoodsPointButton GoodsPointButton;

    [Tooltip("배경 클릭시 캐릭터 선택창으로 가는 버튼")]
    public UIEventListener BackListener;
    [Tooltip("하단 돌아가기 버튼")]
    public UIEventListener BackCenterListener;
    [Tooltip("카드 모두 뒤집기 버튼")]
    public UIEventListener AllOpenListener;
    public UIEventListener SkipListener;

    public UIPanel RootPanel;
    public UIPanel CardPanel;
    public UIPanel FxPanel;

    public GameObject SkipRoot;

    private Fx mResultFx = null;
    /// <summary>
    /// Index of the last result, which holds the highest grade after SortResultCardList; that card
    /// gets the extra delay and the panel shake.
    /// </summary>
    private int mResultLastIndex = 0;

    private CutSceneData mData = null;

    // 스킬 연출 관련
    private M2CombatCharacterBase mGachaModel = null;
    private SkillFxDesc mGachaSkillFx = null;
    /// <summary>
    /// Values captured in OnPostEnable and written back on disable so the world view returns to its
    /// previous state.
    /// </summary>
    private bool mBackupUnitRoot = false;
    private bool mBackupVisibleClearCamera = false;
    private bool mBackupOrbitEnable = false;
    private Vector3 mBackupOrbitPosition = Vector3.zero;
    private Quaternion mBackupOrbitRotation = Quaternion.identity;
    private Matrix4x4 mBackupCameraMatrix = Matrix4x4.identity;

    /// <summary>
    /// Set by the skip button and polled each frame while the summon skill effect plays.
    /// </summary>
    private bool mReservedSkip = false;

    /// <summary>
    /// True when the camera had the default projection on enable, so disable resets it instead of
    /// restoring a custom matrix.
    /// </summary>
    private bool mCameraReset = false;
    private Vector3 mPos = Vector3.zero;
    /// <summary>
    /// Position and card saved while a land acquire effect plays, used by PlayLandAcquireEnd.
    /// </summary>
    private UIArtifactResultCard mCurrentCard = null;

    private class GachaMotionData
    {
        public int MinGrade;
        public string SkillFxName;
        public string IdleMotionName;

        public GachaMotionData(int minGrade, string skillFxName, string idleMotionName)
        {
            this.MinGrade = minGrade;
            this.SkillFxName = skillFxName;
            this.IdleMotionName = idleMotionName;
        }
    }
    /// <summary>
    /// Ordered by descending MinGrade; GetGachaMotionData returns the first entry the best grade
    /// reaches.
    /// </summary>
    private GachaMotionData[] GRADE_BY_SKILL_FX_NAME;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.CutScene_ArtifactSummon;
    }

    /// <summary>
    /// The best grade starts at 1 and takes the maximum over all results. Example: if the high
    /// threshold is 5 and the best result grades 4, the high entry fails and the MinGrade 1 entry
    /// (MIDLEVEL) is chosen.
    /// </summary>
    private GachaMotionData GetGachaMotionData()
    {
        int grade = 1;
        for(int i = 0; i < mData.ResultList.Count; ++i)
        {
            GCCubeResultAnsPacket resultAnsPacket = mData.ResultList[i];
            grade = Mathf.Max(grade, this.GetResultGrade(resultAnsPacket.RewardType, resultAnsPacket.RewardTableId, resultAnsPacket.RewardId));
        }

        for(int i = 0; i < this.GRADE_BY_SKILL_FX_NAME.Length; ++i)
        {
            if(grade >= this.GRADE_BY_SKILL_FX_NAME[i].MinGrade)
            {
                return this.GRADE_BY_SKILL_FX_NAME[i];
            }
        }
        // Falls back to the last, lowest entry.
        return this.GRADE_BY_SKILL_FX_NAME[this.GRADE_BY_SKILL_FX_NAME.Length - 1];
    }

    private void Awake()
    {
        // Built in Awake because the high threshold comes from the shared config at run time.
        this.GRADE_BY_SKILL_FX_NAME = new GachaMotionData[]
        {
            new GachaMotionData((int)M2SharedConfig.Instance.GACHA_MOTION_GRADE_HIGH, "HIGHLEVEL", "HIGHLEVEL_IDLE"),
            new GachaMotionData(1, "MIDLEVEL", "MIDLEVEL_IDLE"),
        };

        GoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        GoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.WORLDMAP_CONSECUTION_ACTIVE_END_LABEL, StringType.UI, true));
        this.BackCenterListener.onClick = this.OnClickClose;
        this.AllOpenListener.onClick = this.OnClickAllOpen;
        this.SkipListener.onClick = this.OnClickSkip;
    }

    void OnEnable()
	{
        PageSystem.Instance.EnableUILight(PageSystem.UILightType.Gacha);
        // Time scale entry keyed by this object's hash code; OnDisable removes it with the same
        // key.
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 1f);
    }
    public override void OnPostEnable()
    {
        base.OnPostEnable();

        PageSystem.Instance.SetScreenShotMakerForceInvisible(true);

        // Saved before forcing units and the world camera on so OnPostDisable can restore them.
        this.mBackupUnitRoot = WorldMgr.Instance.IsShowUnit;
        this.mBackupVisibleClearCamera = WorldMgr.Instance.IsShowClearCamera();
        WorldMgr.Instance.ShowUnit(true);
        WorldMgr.Instance.ShowWorldCamera(true);
        if(WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
        {
            // The world map camera is turned off during the scene and turned back on in
            // OnPostDisable.
            WorldMapController.Instance.WorldMapCamera.enabled = false;
        }

        this.mGachaModel = WorldMgr.Instance.SpawnMonster(M2SharedConfig.Instance.CUBE_SUMMON_GACHAGIRL, false);
        if(this.mGachaModel != null)
        {
            this.mGachaModel.MoveSystem.Agent.enabled = false;
            // Vector3.down * -500 is (0, 500, 0), placing the spawned model 500 units above the
            // origin.
            this.mGachaModel.Tm.position = Vector3.down * -500f;
            this.mGachaModel.DisplayMaxDistance = 0f;

            GachaMotionData gachaMotionData = this.GetGachaMotionData();
            SkillFxDesc skillFxDesc = SkillFxManager.Instance.QuerySkillFxDesc(this.mGachaModel, gachaMotionData.SkillFxName);
            // The skill effect is used only when it has a motion; otherwise mGachaSkillFx stays
            // null and Co_ShowCutScene skips the camera sequence.
            if(skillFxDesc != null && StringExt.IsNullOrEmtpyOrZero(skillFxDesc.Data.MotionName) == false)
            {
                this.mGachaSkillFx = skillFxDesc;
                SkillFxCamera.ForceEnableSkillFxCamera = true;
                
                // Registers the skill motion as a custom action and sets the idle motion the model
                // returns to.
                this.mGachaModel.AnimSystem.AddCustomActionAnimList(new List<string>() { skillFxDesc.Data.MotionName });
                this.mGachaModel.AnimSystem.SetCustomBaseMotion(gachaMotionData.IdleMotionName);
                this.mGachaModel.FxAnimationSpeed = 1f;
            }
        }

        // 오브 컨트롤 카메라 잠시 기억하고 있다가 OnDisable 때 복구 시킴
        OrbitGameObject orbit = OrbitGameObject.Instance;
        Camera cachedCam = orbit.Cam;
        this.mBackupOrbitEnable = orbit.enabled;
        this.mBackupOrbitPosition = cachedCam.transform.position;
        this.mBackupOrbitRotation = cachedCam.transform.rotation;
        this.mBackupCameraMatrix = cachedCam.projectionMatrix;
        // Resetting and comparing tells whether the saved matrix was already the default
        // projection.
        cachedCam.ResetProjectionMatrix();
        if(this.mBackupCameraMatrix == cachedCam.projectionMatrix)
        {
            this.mCameraReset = true;
        }
        else
        {
            this.mCameraReset = false;
        }

        // 블룸 임시 적용, OnDisable에서 복구
        OptionData.Instance.ApplyWorldBloomTemporary("POSTEFFECT@BLOOM_GACHA");
        OptionData.Instance.ApplyTemporaryVeryHigh(true, 10f);
    }
    void OnDisable()
	{
        // Removes the entry added in OnEnable with the same hash key.
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        PageSystem.Instance.DisableUILight();
        // The character UI light is turned back on only when a character info or select page is
        // current or additive.
        if(M2.UI.GetCurrentPageKind() == UIPageKind.Page_CharacterInfo
            || M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_CharacterInfo)
            || M2.UI.GetCurrentPageKind() == UIPageKind.Page_CharacterSelect 
            || M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_CharacterSelect))
        {
            PageSystem.Instance.EnableUILight(PageSystem.UILightType.Characater);
        }
        Fx.StopImmediately(ref this.mResultFx);

        // 오브 컨트롤 카메라 복구 시킴
        OrbitGameObject orbit = OrbitGameObject.Instance;
        Camera cachedCam = orbit.Cam;
        // An orbit camera that was enabled is just re-enabled and reset; otherwise the saved
        // position and rotation are written back.
        if (this.mBackupOrbitEnable)
        {
            orbit.enabled = true;
            orbit.Reset();
        }
        else
        {
            orbit.enabled = false;
            cachedCam.transform.position = this.mBackupOrbitPosition;
            cachedCam.transform.rotation = this.mBackupOrbitRotation;
        }
        if (this.mCameraReset)
        {
            cachedCam.ResetProjectionMatrix();
        }
        else
        {
            cachedCam.projectionMatrix = this.mBackupCameraMatrix;
        }

        PageSystem.Instance.SetScreenShotMakerForceInvisible(false);
    }
    public override void OnPostDisable()
    {
        base.OnPostDisable();

        // Clears the global flag set in OnPostEnable and despawns the summoning model.
        SkillFxCamera.ForceEnableSkillFxCamera = false;
        if(this.mGachaModel != null)
        {
            WorldMgr.Instance.DespawnObject(this.mGachaModel);
            this.mGachaModel = null;
        }
        this.mGachaSkillFx = null;
        WorldMgr.Instance.ShowUnit(this.mBackupUnitRoot);
        WorldMgr.Instance.ShowWorldCamera(!this.mBackupVisibleClearCamera);
        if(WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
        {
            WorldMapController.Instance.WorldMapCamera.enabled = true;
        }
        // 블룸 복구
        OptionData.Instance.UpdateWorldBloom();
        OptionData.Instance.Apply();
    }

    //-----------------------------------------------------------------------------

    protected override void SetCutScenePageData(CutScenePageData data)
    {
        // Stays null if the data is of another type, and later members read mData without
        // checking.
        this.mData = data as CutSceneData;
    }

    //-----------------------------------------------------------------------------

    public void OnClickAllOpen(GameObject obj)
    {
        // Disables the button first so repeated clicks do nothing; inactive cards are left alone.
        GUIHelper.UpdateButtonEnable(this.AllOpenListener, false);
        for(int i = 0; i < this.CardList.Length; ++i)
        {
            if(this.CardList[i].isActiveAndEnabled == false)
            {
                continue;
            }
            this.CardList[i].CardOpen(true);
        }
    }

    private void OnClickSkip(GameObject obj)
    {
        this.mReservedSkip = true;
    }

    protected override void OnClickClose(GameObject obj)
    {
        base.OnClickClose(obj);

        // After closing, equipment results that the player now owns are checked against the main
        // deck class; results not found in the player's equipment are dropped from the list.
        if(this.mData.ResultList != null && this.mData.ResultList.Count > 0)
        {
            List<EquipItem> equipItemList = new List<EquipItem>();
            PcClassData mainClassData = Player.Instance.GetDeckMainPcClassData();
            for (int i = 0; i < this.mData.ResultList.Count; i++)
            {
                if (this.mData.ResultList[i].RewardType == RewardType.EQUIPMENT || this.mData.ResultList[i].RewardType == RewardType.EQUIPMENT_DEDUP)
                {
                    EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(this.mData.ResultList[i].RewardId);
                    if (equipItem != null)
                    {
                        equipItemList.Add(equipItem);
                    }
                }
            }
            GItemHelper.CheckHigherEquipItemList(mainClassData, equipItemList);
        }
    }
    
    protected override IEnumerator Co_ShowCutScene()
	{
		// Fades in from black while the root panel is hidden at alpha 0, so only the 3D summon is
		// visible.
		PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, true, 0.5f, 0, 0.0f, true);

        this.CanSkip = false;
        this.mReservedSkip = false;
        this.RootPanel.alpha = 0f;
        this.SkipRoot.SetActive(true);
        yield return new WaitForEndOfFrame();
        // Input is released after one frame so the skip button can be clicked during the skill
        // effect.
        M2.UI.OffRestrictInput();

        // 시점연출
        if(this.mGachaSkillFx != null)
        {
            // mGachaSkillFx is set only when the model spawned, so mGachaModel is present here.
            SkillFx skillFx = this.mGachaModel.FireSkillFx(this.mGachaSkillFx, true, true);
            skillFx.SetKeepCamera(true);

            // The effect plays for ActionCancellableTime seconds, counted down by frame delta.
            float skillFxTime = this.mGachaSkillFx.ActionCancellableTime;
            while(skillFxTime > 0f)
            {
                if(this.mReservedSkip == true)
                {
                    skillFx.StopImmediatelyWithLastCameraData();
                    // On skip the effect stops with its final camera and the animator is advanced
                    // 100 seconds in one step, so the model is not left in the middle of the
                    // motion.
                    this.mGachaModel.AnimSystem.Animator.Update(100f);
                    break;
                }

                skillFxTime -= Time.deltaTime;
                yield return null;
            }
        }

        this.RootPanel.alpha = 1f;
        this.SkipRoot.SetActive(false);
        // Input stays restricted while cards are set up and tweened; all buttons are hidden until
        // the tween callbacks show them again.
        M2.UI.OnRestrictInput();

        this.GoodsPointButton.EventListener.SafeSetActive(false);
        this.BackListener.SafeSetActive(false);
        this.BackCenterListener.SafeSetActive(false);
        this.AllOpenListener.SafeSetActive(false);

        // Moves the highest grade result to the end before the cards are filled, so the last card
        // is the best one.
        this.SortResultCardList(ref this.mData.ResultList);
        this.mResultLastIndex = this.mData.ResultList.Count - 1;

        // 1:Prepare 카드 세팅
        this.ResultStep1();
        
        // 1:Prepare -->> 2:Result 진행
        yield return new WaitForSeconds(0.5f);

        // 2:Result 카드 한장씩 위치, 회전
        this.ResultStep2();

        M2.UI.OffRestrictInput();
        yield return null;
    }

    // 1:Prepare 카드 세팅 
    public void ResultStep1()
    {
        // Every card is hidden first; only the first ResultList.Count cards are shown again and
        // filled.
        int i = 0;
        for (i = 0; i < this.CardList.Length; i++)
        {
            this.CardList[i].SafeSetActive(false);
        }
        
        System.Action<UIArtifactResultCard> returnActionDele = null;
        // With one result the card gets ShowArtifactItemResult as its return action, so its popup
        // opens from the card; with several, only the show-up sound plays.
        if (this.mData.ResultList.Count == 1)
            returnActionDele = this.ShowArtifactItemResult;
        else
            SoundMgr.Instance.PlayGUISound("SE_UI_11_GACHAPLAYNG_4cardshowup");

        for (int k = 0; k < this.mData.ResultList.Count; k++)
        {
            GCCubeResultAnsPacket dataSource = this.mData.ResultList[k];
            this.CardList[k].SafeSetActive(true);
            long key = dataSource.RewardId;
            switch (dataSource.RewardType)
            {
                case RewardType.ITEM:
                case RewardType.EQUIPMENT:
                case RewardType.EQUIPMENT_DEDUP:
                    // Item and equipment cards use the database id, or the table id when RewardId
                    // is 0; NPC and land cards keep RewardId.
                    key = dataSource.RewardId == 0 ? dataSource.RewardTableId : dataSource.RewardId;
                    break;
                case RewardType.NPC:
                    break;
                case RewardType.LAND:
                    break;
            }
            this.CardList[k].SetData(dataSource.RewardType, dataSource.RewardAmount, key, k, this.CardPanel, this.CardPanel, returnActionDele);
           
        }

        // Only the first pass runs before the break, so one preview effect is placed at the last
        // card's position.
        for (i = 0; i < this.CardList.Length; i++)
        {
            // prev fx
            if (i == 0)
            {
                this.SetResultFx(this.CardList[this.CardList.Length - 1].transform.position, "UI_EFFECT@ARTIFACT_ONE_RESULT_SPLIT_PREV_EFFECT");
                break;
            }
        }
    }

    // 2:Result 카드 한장씩 위치, 회전 
    public void ResultStep2()
    {
        Vector3 toScale = new Vector3(0.01f, 0.01f, 1f);
        Vector3 toAngle = new Vector3(0f, 0f, 0f);
        Vector3 endScale = new Vector3(1f, 1f, 1f);
        Vector3 endLastScale = new Vector3(1f, 1f, 1f);
        float flashWaitTime = 0.1f;
        float startTotalTime = 0.3f;
        float totalDelay = 0.0f;
        float nextTime = 0.1f;
        // Cards enter one after another with a growing delay. Each card adds max(0.1, 0.3 - i /
        // CardList.Length); with 10 cards the steps are 0.3, 0.2, 0.1, 0.1, giving total delays
        // 0.3, 0.5, 0.6, 0.7, and the last result card gets 0.1 more.
        for (int i = 0; i < this.CardList.Length; i++)
        {
            this.CardList[i].SafeSetActive(true);
            this.CardList[i].TweenStep1(toScale, toAngle);
            
            // A single result tweens only the first card, with no delay, to the last card's
            // LastPosition, then stops the loop.
            if (this.mData.ResultList.Count == 1)
            {
                UIArtifactResultCard lastCard = this.CardList[this.CardList.Length - 1];
                this.CardList[i].TweenStep2(endScale, flashWaitTime, totalDelay, this.ResultStep2End, lastCard.LastPosition);
                break;
            }
            else
            {
                if (i == this.mResultLastIndex)
                {
                    totalDelay += Mathf.Max(0.1f, (startTotalTime - (float)i / (float)this.CardList.Length));
                    totalDelay += nextTime;
                    this.CardList[i].TweenStep2(endLastScale, flashWaitTime, totalDelay, this.ResultStep2End);
                }
                else
                {
                    totalDelay += Mathf.Max(0.1f, (startTotalTime - (float)i / (float)this.CardList.Length));
                    this.CardList[i].TweenStep2(endScale, flashWaitTime, totalDelay, this.ResultStep2End);
                }
            }
        }
    }

    // 2:Result 카드 모두 뒤집어 졌을때 콜백 
    public bool ResultStep2End(UIArtifactResultCard card, UIArtifactResultCard.CardTweenType type)
    {
        // Called as each card finishes; the shake runs when the last result card reports, even if
        // others are still tweening.
        bool tweenEnd = this.AllCardTweenActionEnd(type);
        if (card.CardIndex == this.mResultLastIndex)
        {
            TweenPositionShake.Begin(this.CardPanel.gameObject, 0.3f, 10f);
        }
        
        // Returning false means not every active card has reached this tween type yet; only the
        // call that completes the set goes on.
        if (tweenEnd == false)
            return false;

        float scaleTime = 0.25f;

        for(int i = 0; i < this.CardList.Length; i++)
        {
            if (this.CardList[i].isActiveAndEnabled == false)
                continue;

            // A single card is forced open with manual opening disabled and rotates with no
            // callback; several cards become clickable, the All Open button appears, and
            // ResultStep3End follows the rotation.
            if (this.mData.ResultList.Count == 1)
            {
                this.CardList[i].CardOpenEnable(false, this.OnClickCardOpen);
                this.CardList[i].CardForceOpen();
                this.CardList[i].TweenRotationData(scaleTime, null);
            }
            else
            {
                this.CardList[i].CardOpenEnable(true);
                this.AllOpenListener.SafeSetActive(true);
                GUIHelper.UpdateButtonEnable(this.AllOpenListener, true);
                this.CardList[i].TweenRotationData(scaleTime, this.ResultStep3End);
            }
        }

        return true;
    }

    public bool ResultStep3End(UIArtifactResultCard card, UIArtifactResultCard.CardTweenType type)
    {
        // Runs after every active card finishes its rotation; only then does the back button
        // appear and skipping and ESC become allowed.
        bool tweenEnd = this.AllCardTweenActionEnd(type);

        if(tweenEnd == false)
            return false;

        this.AllOpenListener.SafeSetActive(false);
        this.BackCenterListener.SafeSetActive(true);

        this.CanSkip = true;
        M2.UI.OffRestrictESC();
        return true;
    }

    public void SetResultFx(Vector3 worldPos, string fxName)
    {
        // One effect instance is reused: it is created on first use and replayed afterwards, then
        // drawn ahead of FxPanel and moved to worldPos.
        if(this.mResultFx == null)
        {
            this.mResultFx = Fx.CreateAndPlay(fxName, this.transform, FxUsage.CutScene);
        }
        else
        {
            this.mResultFx.Play();
        }
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(this.FxPanel, this.mResultFx.gameObject, false);
        this.mResultFx.SetPosition(worldPos, true);
    }

    /// <summary>
    /// True when every active card's current tween type equals type; inactive cards are ignored,
    /// and with no active cards the result is true.
    /// </summary>
    public bool AllCardTweenActionEnd(UIArtifactResultCard.CardTweenType type)
    {
        bool tweenEnd = true;

        for (int i = 0; i < this.CardList.Length; i++)
        {
            if (this.CardList[i].isActiveAndEnabled == false)
                continue;

            if (this.CardList[i].CardTweenActionType != type)
            {
                tweenEnd = false;
                break;
            }
        }

        return tweenEnd;
    }

    private int GetResultGrade(RewardType type, int itemTableId, long dbId)
    {
        // Item grade comes from the item table by table id; equipment and NPC grades are looked up
        // through the player's data by database id. EQUIPMENT_DEDUP and LAND grade 0.
        int grade = 0;
        switch(type)
        {
            case RewardType.ITEM:
                Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
                grade = (int)itemData.GRADE;
                break;
            case RewardType.EQUIPMENT_DEDUP:
                break;
            case RewardType.EQUIPMENT:
                EquipItem item = Player.Instance.GetEquipDataByEquipItemDbId(dbId);
                Item_Data itemData2 = M2TableDB.Item.GetDataByID((int)item.ItemTableId);
                grade = (int)itemData2.GRADE;
                break;
            case RewardType.NPC:
                NpcStorageData npcData = Player.Instance.GetNpcStorageData(dbId);                
                grade = (int)npcData.Grade;
                break;
            case RewardType.LAND:

                break;
        }
        return grade;
    }

    /// <summary>
    /// Swaps the first card with the strictly highest grade into the last slot, leaving the others
    /// where they are. Example: grades [3, 5, 2, 5] pick index 1, whose packet swaps with index 3.
    /// When every grade is 0, index stays -1 and the list is unchanged.
    /// </summary>
    private void SortResultCardList(ref List<GCCubeResultAnsPacket> list)
    {
        int highGrade = 0;
        int index = -1;
        for(int i = 0; i < list.Count; ++i)
        {
            int resultGrade = this.GetResultGrade(list[i].RewardType, list[i].RewardTableId, list[i].RewardId);
            if (highGrade < resultGrade)
            {
                highGrade = resultGrade;
                index = i;
            }
        }

        if(index < 0)
        {
            return;
        }

        if(index < list.Count - 1)
        {
            GCCubeResultAnsPacket lastData = list[list.Count - 1];
            list[list.Count - 1] = list[index];
            list[index] = lastData;
        }
    }
    
    //카드 오픈 종료 후 ...
    private void ShowPopup(RewardType type, long key, int amount)
    {
        // The shared result effect is stopped before any popup opens.
        Fx.StopImmediately(ref this.mResultFx);

        switch (type)
        {
            case RewardType.ITEM:
                PageReward.ArtifactItemPageData itemPageData = new PageReward.ArtifactItemPageData((int)key, amount);
                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, itemPageData);
                // With a single result, closing the reward popup also pops this cut scene page;
                // with several, the page stays for the other cards.
                if(this.mData.ResultList.Count == 1)
                {
                    PageReward page = M2.UI.GetAdditivePage(UIPageKind.Page_Reward) as PageReward;
                    if(page != null)
                    {
                        page.PageDisableAction = delegate ()
                        {
                            M2.UI.PopAdditivePage(GetPageKind());
                        };
                    }
                }
                break;
            // EQUIPMENT_DEDUP opens no popup but still plays the success sound below.
            case RewardType.EQUIPMENT_DEDUP:
                break;
            case RewardType.EQUIPMENT:
                PageReward.ArtifactEquipPageData equipPageData = new PageReward.ArtifactEquipPageData(key);
                M2.UI.PushAdditivePage(UIPageKind.Page_Reward, equipPageData);
                if (this.mData.ResultList.Count == 1)
                {
                    PageReward page = M2.UI.GetAdditivePage(UIPageKind.Page_Reward) as PageReward;
                    if (page != null)
                    {
                        page.PageDisableAction = delegate ()
                        {
                            M2.UI.PopAdditivePage(GetPageKind());
                        };
                    }
                }
                break;

            case RewardType.NPC:
                NpcStorageData npcData = Player.Instance.GetNpcStorageData(key);
                System.Action npcEndAction = null;
                if (this.mData.ResultList.Count == 1)
                {
                    npcEndAction = delegate ()
                    {
                        M2.UI.PopAdditivePage(GetPageKind());
                    };
                }

                PageClassInfo.NpcStoragePageData npcData2 = new PageClassInfo.NpcStoragePageData(npcData, npcEndAction);
                M2.UI.PushAdditivePage(UIPageKind.Page_ClassInfo, npcData2);
                break;

            case RewardType.LAND:
                LandData landData = Player.Instance.GetLandData((int)key);
                // For land, the close callback pops this page only when there is a single result.
                PageLandInfo.PopupLandInfoRewardData landData2 = new PageLandInfo.PopupLandInfoRewardData(null, landData, delegate (GameObject obj)
                {
                    if (this.mData.ResultList.Count == 1)
                    {
                        M2.UI.PopAdditivePage(GetPageKind());
                    }
                });
                M2.UI.PushAdditivePage(UIPageKind.Page_LandInfo, landData2);
                break;
        }

        SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);
    }

    //카드 오픈 완료시까지 대기 처리할 것인지 여부 판단
    public bool OnClickCardOpen(UIArtifactResultCard card, UIArtifactResultCard.CardTweenType type)
    {
        //card info
        bool isOpen = true;
        switch(card.CardRewardType)
        {
            case RewardType.ITEM:
            case RewardType.EQUIPMENT:
            case RewardType.EQUIPMENT_DEDUP:
            case RewardType.NPC:
                this.StartCoroutine(this.Co_ArtifactItemResult(card));
                isOpen = false;
                break;
            case RewardType.LAND:
                this.ArtifactLandResult(card);
                isOpen = false;
                break;
        }
        return isOpen;
    }

    private void ArtifactLandResult(UIArtifactResultCard card)
    {

        // The result effect is moved far off screen while the land effect plays and put back in
        // PlayLandAcquireEnd.
        this.mPos = this.mResultFx.GetPosition();
        this.mCurrentCard = card;
        this.mResultFx.SetPosition(new Vector3(1000f, 1000f, 0), true);

        // Queues the land acquire effect as a top priority cut scene with input restricted, and
        // processes the queue at once.
        CutSceneBaseData csBase = new CutSceneEndFuncData(WorldMapController.Instance.Co_PlayLandAcquireEffect((int)card.CardRewardKey), this.PlayLandAcquireEnd, PriorityType.CUTSCENE_FIRST_PRIORITY);
        csBase.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.DISABLE_3DPANEL_ALPHA);
        NotifyMgr.Instance.AddNotifyData(csBase);
        NotifyMgr.Instance.UpdateImmedeately();
    }

    private void PlayLandAcquireEnd(bool enable)
    {
        this.mResultFx.SetPosition(this.mPos, true);
        // With several results the popup is shown here; with one, it comes through the card's
        // return action.
        if (this.mData.ResultList.Count != 1)
            this.ShowPopup(this.mCurrentCard.CardRewardType, this.mCurrentCard.CardRewardKey, this.mCurrentCard.CardRewardAmount);
        this.mCurrentCard.CardOpen(false);
    }

    private IEnumerator Co_ArtifactItemResult(UIArtifactResultCard card)
    {
        card.CardOpen(false);
        yield return null;
    }

    private void ShowArtifactItemResult(UIArtifactResultCard card)
    {
        this.ShowPopup(card.CardRewardType, card.CardRewardKey, card.CardRewardAmount);
    }
}

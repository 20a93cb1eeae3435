/*
 * Fills a world-map stage info panel for one stage. SetPageData supplies the stage id and the
 * placement widgets, and OnPostEnable then runs Initialze. Initialze resets the scroll view and
 * loads the Stage_Data row in UpdateUI. It then fills the boss, clear time, star time, reward and
 * bottom description sections from table lookups, and either slides the panel in or snaps it to a
 * target widget. Every Set* helper reads the loaded mStageData, so UpdateUI must load it before
 * any of them run. On disable the page runs the caller's callback once and pops several related
 * world-map info pages.
 */
using SytaVia;
using UnityEngine;
using System;
using System.Collections.Generic;
using M2;

public class PageWorldMapStageInfo : PageView
{
    public UIEventListener CloseListener;

    public UIWidget InfoRoot;

    public UILabel StageName;

    public UISlot BossIcon;

    public UILabel BossNameLabel;

    public GameObject RecommendAttributeRoot;
    public UISprite RecommendAttributeIcon;
    public UILabel RecommendAttributeLabel;

    public UILabel BossBattlePoint;

    public UILabel BestClearTime;
    public GameObject ClearTimeStarRoot;
    public UILabel ClearTimeStar;

    public UIEventListener AttributeInfoListener;

    [System.NonSerialized]
    public int StageId;

    [System.NonSerialized]
    public List<M2Int, M2Int> StageRewardItemList = new List<M2Int, M2Int>();
    public GameObject RewardSlotRoot;
    public UIRecyclingContent RecyclingContent;

    /// <summary>
    /// Row for StageId, loaded by UpdateUI; every Set* helper below reads it and assumes it is not
    /// null.
    /// </summary>
    Stage_Data mStageData;

    UIWidget mTargetWidget;
    UIWidget mTargetStartWidget;
    UIWidget mTargetEndWidget;
    /// <summary>
    /// Copied from page data; false makes Initialze hide the close button.
    /// </summary>
    private bool mCloseButtonEnable = true;

    /// <summary>
    /// Callback from page data, invoked once when the page is disabled and then cleared.
    /// </summary>
    System.Action mOnDisableDelegate;

    /// <summary>
    /// Cached TweenPosition on InfoRoot, assigned only on the slide path, so it stays null until
    /// the page first slides in.
    /// </summary>
    TweenPosition mTweener;

    // Set Desc
    public UIEventListener SetDescWebHelp;
    public GameObject SetDescRoot;
    public GameObject AllSetDescRoot;
    public UISetDescBundleData SetDesc;
    public GameObject GuildRewardRoot;
    public UIScrollView ScrollView;

    /// <summary>
    /// Arguments for opening this page. The start and end widgets are optional; unless both are
    /// given, the panel is snapped to TargetWidget instead of sliding in.
    /// </summary>
    public class PageData : PageBaseData
    {
        public int StageId;
        public UIWidget TargetWidget;
        public UIWidget TargetStartWidget;
        public UIWidget TargetEndWidget;
        public System.Action OnDisableDelegate;
        public bool CloseButtonEnable;

        public PageData(int stageId, UIWidget targetWidget, System.Action onDisableDelegate, UIWidget targetStartWidget = null, UIWidget targetEndWidget = null, bool closeButtonEnable = true)
            : base( UIPageKind.Page_WorldMap_StageInfo )
        {
            StageId = stageId;
            TargetWidget = targetWidget;
            TargetStartWidget = targetStartWidget;
            TargetEndWidget = targetEndWidget;
            OnDisableDelegate = onDisableDelegate;
            CloseButtonEnable = closeButtonEnable;
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_StageInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Expects this page's own PageData; any other type leaves data null and the field reads
        // below throw. These values must be stored before OnPostEnable, because Initialze reads
        // all of them.
        PageData data = pageData as PageData;

        StageId = data.StageId;
        mTargetWidget = data.TargetWidget;
        mOnDisableDelegate = data.OnDisableDelegate;
        mTargetStartWidget = data.TargetStartWidget;
        mTargetEndWidget = data.TargetEndWidget;
        mCloseButtonEnable = data.CloseButtonEnable;
    }

    public override void OnPostEnable()
    {
        Initialze();
    }

    public override void OnPostDisable()
    {
        if (mOnDisableDelegate != null)
            mOnDisableDelegate();

        // Cleared so that a later disable without new page data does not call the same callback
        // again.
        mOnDisableDelegate = null;

        // Closes the other world-map info pages along with this one. PageWorldMapWorldBossInfo
        // opens this page as a child, so closing this page also closes that one.
        M2.UI.PopAdditivePage( UIPageKind.Page_RaidSpotInfo );
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo);
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_WorldBossStageInfo);
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_EpicHeroSpotInfo);
    }

    private void Awake()
    {
        CloseListener.onClick = delegate (GameObject obj)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        AttributeInfoListener.onClick = OnClickAttributeInfo;

        UIWebHelp.SetWebHelp(SetDescWebHelp, UIWebHelpKind.NOT_EXIST);
    }

    public void Initialze()
    {
        CloseListener.SafeSetActive(mCloseButtonEnable);

        // Reset before UpdateUI refills the content, so a reopened page does not keep the previous
        // stage's scroll offset.
        ScrollView.ResetPosition();

        UpdateUI(StageId);

        ShowSlideAnimation();
    }

    private void ShowSlideAnimation()
    {
        bool isTutorial = GameManager.Instance.TutorialSystem.IsPlayingTutorial();
        // Sliding needs both a start and an end widget and is skipped while a tutorial plays;
        // otherwise the panel is placed directly at mTargetWidget.
        if (isTutorial == false && mTargetStartWidget != null && mTargetEndWidget != null)
        {
            mTweener = InfoRoot.SafeGetComponent<TweenPosition>();

            UIPanel uiPanel = GetComponent<UIPanel>();
            uiPanel.GetWindowSize();

            // x lies left of the origin by the window width plus half the panel width. For
            // example, window width 1280 and InfoRoot width 400 give x = -1 * (1280 + 200) =
            // -1480; y is taken from the start widget.
            Vector3 startPostion = new Vector3(Vector3.left.x * (uiPanel.GetWindowSize().x + InfoRoot.width / 2), mTargetStartWidget.transform.localPosition.y, 0);
            Vector3 endPostion = mTargetEndWidget.transform.localPosition;

            // The tween is disabled while its endpoints are set, then runs on unscaled time for
            // 0.25 seconds from the start to the end widget's position.
            mTweener.enabled = false;
            mTweener.ignoreTimeScale = true;
            mTweener.from = startPostion;
            mTweener.to = endPostion;
            mTweener.duration = 0.25f;

            InfoRoot.transform.localPosition = startPostion;
            UITweenReset.Reset(InfoRoot.gameObject);
        }
        else
        {
            // Stops any slide left over from an earlier showing so it cannot move the panel away
            // from the snapped position.
            if (mTweener != null)
                mTweener.enabled = false;

            InfoRoot.transform.SetPosition(mTargetWidget.transform);
        }
    }

    public void UpdateUI(int stageId)
    {
        StageId = stageId;
        mStageData = M2TableDB.Stage.GetDataByID(StageId);

        // Unknown stage id: the page closes itself and no section is filled.
        if (mStageData == null)
        {
            M2.UI.PopAdditivePage(GetPageKind());
            return;
        }

        // Stage info replaces an open spot list page on the world map.
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_SpotList);

        StageName.text = GStageHelper.GetStageName(StageId);

        SetBossData();
        SetBestClearTime();
        SetClearTimeStar();
        SetStageReward();
        SetBottomDesc();
    }

    public void SetBossData()
    {
        // The boss comes from the stage's spawn data. A missing spawn file logs the stage id and
        // falls back to SetBossMonster(null), which shows the default icon.
        var stageSpawnData = ResourceMgr.LoadSpawnData(mStageData.SPAWN);
        if (stageSpawnData == null)
        {
            Debug.LogErrorFormat("StageId - {0}", StageId);

            SetBossMonster(null);
            return;
        }

        var bossSpawnEvent = SpawnDataUtil.GetBossSpawnEventData(stageSpawnData);
        if (bossSpawnEvent != null)
        {
            var instanceName = SpawnDataUtil.GetRandomSpawnInstanceName(bossSpawnEvent);

            // A MONSTER event is shown as a monster; an event of any other kind is looked up in
            // the gathering table.
            if (bossSpawnEvent.Kind == SpawnEventKind.MONSTER)
                SetBossMonster(instanceName);
            else
                SetBossGathering(instanceName);
        }
        else
        {
            SetBossMonster(null);
        }        
    }

    public void SetBossMonster(string name)
    {
        // The slot is cleared first so nothing of the previous boss remains. An empty name, or a
        // name not found in the monster table, ends at the default knight icon below.
        BossIcon.ResetSlot();

        if (!name.IsNullOrEmtpyOrZero())
        {
            Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(name);

            if (monsterData != null)
            {
                BossIcon.SetIconWithoutMask(monsterData.ICON);
                BossIcon.SetLabelLevel((int)monsterData.LEVEL);
                BossIcon.SetGrade((int)monsterData.GRADE);

                // An empty attribute name means NORMAL. Otherwise the attribute table row gives
                // the type, which drives both the slot badge and the recommended attribute row.
                ClassAttribute attributeType = ClassAttribute.NORMAL;
                string attributeName = monsterData.ATTRIBUTE;
                if (attributeName.IsNullOrEmtpyOrZero())
                {
                    attributeType = ClassAttribute.NORMAL;
                    BossIcon.SetAttribute(attributeType);
                }
                else
                {
                    Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(attributeName);
                    attributeType = M2Util.GetClassAttribute(attributeData.ATTRIBUTE_TYPE);

                    BossIcon.SetAttribute(attributeType);
                }

                BossIcon.SetRole(M2Util.GetClassRole(monsterData.CLASS_TYPE));

                BossNameLabel.text = M2Util.OutputString(monsterData.STRING);

                SetBossAttribute(attributeType);

                // Shown power is the integer mean of the stage's NORMAL and ELITE power entries;
                // for example, 1000 and 1401 give 2401 / 2 = 1200.
                SetBossPower( ( (int)mStageData.POWER[(int)EnemyGrade.NORMAL] + (int)mStageData.POWER[(int)EnemyGrade.ELITE] ) / 2 );
                return;
            }
        }
        else
        {
            Debug.LogErrorFormat("PageWorldStageInfo Boss Name is Null StageId : {0}", StageId);
        }

        BossIcon.SetIconWithoutMask("ICON_CLASS@KNIGHT_01");
    }

    public void SetBossGathering(string name)
    {
        BossIcon.ResetSlot();

        if (!name.IsNullOrEmtpyOrZero())
        {
            Gathering_Data gatheringData = M2TableDB.Gathering.GetDataByNAME(name);
            if (gatheringData != null)
            {
                BossIcon.SetIconWithoutMask(gatheringData.ICON);
                BossIcon.SetGrade((int)gatheringData.GRADE);
                // Gathering bosses get no attribute or role display, so that slot part and the
                // recommended attribute row are hidden.
                BossIcon.AttributeRole.SafeSetActive(false);

                BossNameLabel.text = M2Util.OutputString(gatheringData.STRING);

                RecommendAttributeRoot.SafeSetActive(false);

                SetBossPower( ((int)mStageData.POWER[(int)EnemyGrade.NORMAL] + (int)mStageData.POWER[(int)EnemyGrade.ELITE] ) / 2 );
            }
        }
    }

    private void SetBossAttribute(SytaVia.ClassAttribute attributeType)
    {
        // NONE hides the recommend row; every other type, NORMAL included, shows its buff icon and
        // label.
        if (attributeType == SytaVia.ClassAttribute.NONE)
        {
            RecommendAttributeRoot.SafeSetActive(false);
        }
        else
        {
            RecommendAttributeRoot.SafeSetActive(true);
            GUIHelper.SetAttributeBuffIcons(attributeType, RecommendAttributeIcon);
            GUIHelper.SetAttributeBuffLabels(attributeType, RecommendAttributeLabel);
        }
    }

    private void SetBossPower(int power)
    {
        // The stage type string is parsed with NONE as the fallback. The enhanced world boss story
        // type shows a fixed text instead of a number.
        if ( mStageData.TYPE.ToEnumFast(StageType.NONE) == StageType.ENHANCE_WORLD_BOSS_STORY)
        {
            BossBattlePoint.text = M2Util.OutputString(M2StrID.STAGE_INFO_WORLD_BOSS_COMBAT_POWER);
        }
        else
        {
            BossBattlePoint.text = GUIHelper.GetLabelByNumberFormat(power);
        }
    }

    private void SetBestClearTime()
    {
        BestClearTime.text = GUIHelper.GetDigitalTimeString((int)mStageData.REWARD_TIMER);        
    }

    private void SetClearTimeStar()
    {
        // A three-star limit of zero hides the star time row. Otherwise the row shows REWARD_TIMER
        // minus the limit; for example, 300 and 60 show the digital string for 240.
        int limitTime = (int)mStageData.CLEAR_TIMER_STAR3;

        if (limitTime == 0)
        {
            ClearTimeStarRoot.SetActive(false);
        }
        else
        {
            ClearTimeStarRoot.SetActive(true);
            ClearTimeStar.text = GUIHelper.GetDigitalTimeString((int)mStageData.REWARD_TIMER - limitTime);
        }
    }

    private void OnClickAttributeInfo(GameObject obj )
    {
        M2.UI.PushAdditivePage( UIPageKind.Page_AttributeInfo, null);
    }

    private void OnPressAttributeInfo(GameObject obj, bool state)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_AttributeInfo, null);
    }

    private void SetStageReward()
    {
        // Rebuilt from scratch each time, in a fixed order: priority rewards, ruby, experience,
        // food, resources, then the extra rewards from the same reward info row.
        StageRewardItemList.Clear();

        // 선착순 보상
        if (!mStageData.REWARD_INFO.IsNullOrEmtpyOrZero())
        {
            Stage_Reward_Info_Data rewardInfoData = M2TableDB.Stage_Reward_Info.GetDataByNAME(mStageData.REWARD_INFO);

            // Names and values are paired by index. An empty name is skipped while the index still
            // advances, so each value stays matched to its name.
            for (int i = 0; i < rewardInfoData.PRIORITY_REWARD_.Length; ++i)
            {
                if (rewardInfoData.PRIORITY_REWARD_[i].IsNullOrEmtpyOrZero())
                    continue;

                Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardInfoData.PRIORITY_REWARD_[i]);
                StageRewardItemList.Add(itemData.ID, rewardInfoData.PRIORITY_REWARD_VALUE_[i]);
            }
        }

        // 루비 보상
        if (mStageData.RUBIT_STAR3 > 0)
        {
            // Ruby, food and resource rewards are shown as the first item of their category;
            // experience uses the item named in the shared config.
            var rubyItemTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.CASH);
            StageRewardItemList.Add(rubyItemTableId, mStageData.RUBIT_STAR3);
        }

        // 경험치 보상
        if (mStageData.EXP_STAR3 > 0)
        {
            M2Int expItemTableId = M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.ITEM_ETC_EXP_NAME).ID;
            StageRewardItemList.Add(expItemTableId, mStageData.EXP_STAR3);
        }

        // 음식 보상
        if (mStageData.FOOD_REWARD_INFO > 0)
        {
            var foodItemTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.FOOD);
            StageRewardItemList.Add(foodItemTableId, mStageData.FOOD_REWARD_INFO);
        }

        // 자원 보상
        if (mStageData.RESOURCE_REWARD_INFO > 0)
        {
            var resourceItemTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.RESOURCES);
            StageRewardItemList.Add(resourceItemTableId, mStageData.RESOURCE_REWARD_INFO);
        }

        // 추가 보상
        if (!mStageData.REWARD_INFO.IsNullOrEmtpyOrZero())
        {
            Stage_Reward_Info_Data rewardInfoData = M2TableDB.Stage_Reward_Info.GetDataByNAME(mStageData.REWARD_INFO);

            for (int i = 0; i < rewardInfoData.REWARD_.Length; ++i)
            {
                if (rewardInfoData.REWARD_[i].IsNullOrEmtpyOrZero())
                    continue;

                Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardInfoData.REWARD_[i]);
                StageRewardItemList.Add(itemData.ID, rewardInfoData.REWARD_VALUE_[i]);
            }
        }

        // The reward section is hidden when no entry was added.
        RewardSlotRoot.SafeSetActive(StageRewardItemList.Count > 0);
        RecyclingContent.SortAlphabetically();
    }

    public void OnPressRewardItem( GameObject obj, bool state )
    {
        UISlot slot = obj.GetComponent<UISlot>();
        // A slot with a negative Key, or an entry whose item id is 0, shows no tooltip. The press
        // state and the entry's amount are passed on to the tooltip.
        if (slot.Key < 0)
            return;

        var itemTableId = StageRewardItemList[(int)slot.Key].Key;
        if (itemTableId == 0)
            return;

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true, StageRewardItemList[(int)slot.Key].Value));
    }

    private void SetBottomDesc()
    {
        // Both roots are hidden first, so only the branch chosen below turns one back on.
        SetDescRoot.SafeSetActive(false);
        GuildRewardRoot.SafeSetActive(false);

        // Raid patrol stages show the guild reward note; all other stages show item set info.
        if (mStageData.TYPE.ToEnumFast(StageType.NONE) == StageType.ENHANCE_RAID_PATROL)
        {
            SetGuildRewardDesc();
        }
        else
        {
            SetSetDesc();
        }
    }

    private void SetGuildRewardDesc()
    {
        GuildRewardRoot.SafeSetActive(true);
    }

    private void SetSetDesc()
    {
        string itemSetInfoName = mStageData.ITEM_SET_INFO;

        if (!itemSetInfoName.IsNullOrEmtpyOrZero())
        {
            SetDescRoot.SafeSetActive(true);

            // "ALL" shows the all-sets panel instead of a single set. A named set is looked up and
            // shown by its table id.
            if (itemSetInfoName == "ALL")
            {
                AllSetDescRoot.SafeSetActive(true);
                SetDesc.SafeSetActive(false);
            }
            else
            {
                Item_Set_Data setData = M2TableDB.Item_Set.GetDataByNAME(itemSetInfoName);
                if (setData != null)
                {
                    AllSetDescRoot.SafeSetActive(false);
                    SetDesc.SafeSetActive(true);
                    SetDesc.SetData((int)setData.ID, false);
                }
            }
        }
        else
        {
            SetDescRoot.SafeSetActive(false);
        }
    }
}

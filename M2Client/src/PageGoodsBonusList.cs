/*
 * Lists the bonuses that apply to a given content. SetPageData stores the ContentInfo and whether
 * the page was opened from a battle result. UpdateUI clears BonusInfoList and appends entries in
 * order: battle buffs (result view only), then owned-item bonuses, point bonuses and event
 * bonuses. It then sorts the recycling content. The list is rebuilt on enable, after a table
 * refresh, on an operation event notice and on a VIP level-up.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class PageGoodsBonusList : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public ContentInfo Info;            // 정보 확인 상태
        public bool ResultUI;               // 배틀 결과 창 상태

        public PageData(ContentInfo info, bool resultUI) : base(UIPageKind.Page_GoodsBonusList)
        {
            Info = info;                    // 전투에 들어가 있는 정보에 따라서 보는 화면이 다르다.
            ResultUI = resultUI;            // 본 정보가 전투 화면에서 오는 건지에 따라서 다르다.
        }
    }
    #region UnityComponent

    public UIRecyclingContent RecyclingContent;

    #endregion

    ContentInfo mInfo;
    bool mResultUI;

    /// <summary>
    /// Emptied at the start of every UpdateUI. Only bonuses with a percent above zero are added.
    /// </summary>
    public List<BonusInfo> BonusInfoList = new List<BonusInfo>();           // 출력할 보상 정보 리스트

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_GoodsBonusList;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Expects this page's PageData type. It stores the content info and the result flag that
        // UpdateUI and its helpers read.
        PageData data = pageData as PageData;
        mInfo = data.Info;
        mResultUI = data.ResultUI;
    }

    public override void OnPostEnable()
    {
        UpdateUI();

        CheckSequence();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return new UIEventListener.VoidDelegate(OnClickClose);
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.OPERATION_INFOLIST_TITLE);
        }
    }

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreshOperationEventNotifyPacketId, RefreshOperationEventNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
    }

    //-----------------------------------------------------------------------

    // 보상정보를 리스트에 추가.
    void UpdateUI()
    {
        // 초기화
        BonusInfoList.Clear();

        // 버프 정보 추가
        if (mResultUI == true)
            UpdateBuffList(GBattleZoneHelper.BattleEnterBuffIndex);

        // 1) 보유아이템을 통해서 받는 보너스 리스트 추가
        UpdateGoodsList();

        // 2) 보유 포인트를 통해서 받는 보너스 리스트 추가
        UpdatePointList();

        // 3) 이벤트 보상 아이템 보너스
        UpdateEventList();

        // 정렬
        RecyclingContent.SortAlphabetically();
    }
    //----------------------------------------------------------------------
    // 보유아이템을 통해서 받는 보너스 리스트 추가
    void UpdateGoodsList()
    {
        // Drop and EXP bonus categories in pairs, one pair for each of the three bonus kinds. Each
        // category is queried once against mInfo.
        ItemCategory[] goods = new ItemCategory[] {
        ItemCategory.BONUS_DROP_ITEM_PERCENT, ItemCategory.BONUS_EXP_PERCENT, // Core
        ItemCategory.BONUS_FRIENDSHIP_DROP_ITEM_PERCENT, ItemCategory.BONUS_FRIENDSHIP_EXP_PERCENT, //Luna
        ItemCategory.BONUS_RIDING_DROP_ITEM_PERCENT, ItemCategory.BONUS_RIDING_EXP_PERCENT,     // Horseshoe
        };

        for (int i = 0; i < goods.Length; ++i)
        {
            ItemCategory category = goods[i];
            float percent = Player.Instance.GetAllGoodsBonusPercent(category, mInfo);
            // A percent of zero or less means the bonus is inactive, and it is left out of the
            // list.
            if (percent > 0.0f)
            {
                BonusInfoList.Add(new GoodsBonusInfo(category, percent));
            }
        }
    }
    //----------------------------------------------------------------------
    // 보유 포인트를 통해서 받는 보너스 리스트 추가
    void UpdatePointList()
    {
        // Point bonuses are checked for the two PVP modes and the town battle, again against
        // mInfo.
        TexturePointType[] points = new TexturePointType[] { TexturePointType.PVP1VS1, TexturePointType.PVP3VS3, TexturePointType.TOWNBATTLE };

        for (int i = 0; i < points.Length; ++i)
        {
            TexturePointType point = points[i];
            float percent = Player.Instance.GetAllPointBonusPercent(point, mInfo);
            if (percent > 0.0f)
            {
                BonusInfoList.Add(new PointBonusInfo(point, percent));
            }
        }
    }
    //----------------------------------------------------------------------
    // 배틀 버프 리스트 추가
    void UpdateBuffList(short buffEnableIndex)
    {
        // Returns with no entries when there is no party stage, the stage row is missing or has no
        // positive ID, or the buff index is not positive.
        if (Player.Instance.CurrentPartyStageId <= 0)
            return;

        Stage_Data StageData = M2TableDB.Stage.GetDataByID(Player.Instance.CurrentPartyStageId);

        if (StageData == null || StageData.ID <= 0)
            return;

        if (buffEnableIndex <= 0)
            return;

        // Walks BUFF_SKILL in order and stops at the first empty or zero name or unknown skill, so
        // no entry after a gap is checked. Entry i is listed when its first effect is
        // BattleResultIncreasePercent with a positive amount and bit i is set in
        // BattleEnterBuffIndex. Example: an index of 5 (binary 101) allows entries 0 and 2.
        for (int i = 0; i < StageData.BUFF_SKILL.Length; i++)
        {
            string SkillName = StageData.BUFF_SKILL[i];
            if (SkillName.IsNullOrEmtpyOrZero())
                break;

            Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(SkillName);
            if (skillData == null) break;

            if (skillData.EFFECT[0].ToEnumFast(EffectType.NONE) == EffectType.BattleResultIncreasePercent &&
                skillData.GetEffectAmount(0) > 0 &&
                0 < (GBattleZoneHelper.BattleEnterBuffIndex & (1 << i)))
            {
                BonusInfoList.Add(new BuffBonusInfo((int)skillData.ID));
            }
        }
    }
    //---------------------------------------------------------------------
    // 이벤트 보상 아이템 보너스
    void UpdateEventList()
    {
        // Only the clear-reward item event is checked, against mInfo.
        OperationEventType[] operations = new OperationEventType[] {
        OperationEventType.BONUS_CLEAR_REWARD_ITEM,  // Core Bottle
        };

        for (int i = 0; i < operations.Length; ++i)
        {
            OperationEventType type = operations[i];
            float percent = Player.Instance.GetAllClearRewardBonusPercent(type, mInfo);
            if (percent > 0.0f)
            {
                BonusInfoList.Add(new ClearRewardBonusInfo(operations[i], percent));
            }
        }
    }

    /// <summary>
    /// Rebuilds the list only after the info tables finish updating.
    /// </summary>
    void CheckSequence()
    {
        TableDataMgr.Instance.UpdateAllInfoTable(() =>
        {
            UpdateUI();
        });
    }

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_GoodsBonusList);
    }

    //---------------------------------------------------------------------------

    void RefreshOperationEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        // An operation event change can alter event bonuses, so the list is rebuilt after a table
        // refresh.
        CheckSequence();
    }

    void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

        if (!packet.IsLevelup)
        {
            return;
        }

        // Only a VIP level-up triggers this rebuild, and it happens at once without a table
        // refresh.
        UpdateUI();
    }
}

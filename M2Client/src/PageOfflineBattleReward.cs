/*
 * Shows the result of an offline battle, using values copied from
 * Player.Instance.OfflineBattleRewardPacket when a PageData is built. SetPageData stores that
 * data; OnPostEnable then fills the labels, the four asset slots and the item list. OnPostDisable
 * sets the packet on the player to null. Both the close callback and the confirm button close the
 * page through OnClickClose.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public class PageOfflineBattleReward : CutScenePageWindow<PageRewardList>
{
    public class PageData : PageBaseData
    {
        public int      GainExp;
        public int      GainRubit;
        public int      GatheringFood;
        public int      GatheringResources;
        public int      UseSec;
        public int      UseAp;
        public RewardItem RewardObject;

        /// <summary>
        /// The constructor reads every field from the player's current packet, so that packet must
        /// be set when a PageData is created.
        /// </summary>
        public PageData() 
            : base(UIPageKind.Page_OfflineBattleReward)
        {
            GainExp             = Player.Instance.OfflineBattleRewardPacket.GainExp;
            GainRubit           = Player.Instance.OfflineBattleRewardPacket.GainRubit;
            GatheringFood       = Player.Instance.OfflineBattleRewardPacket.GatheringFood;
            GatheringResources  = Player.Instance.OfflineBattleRewardPacket.GatheringResources;
            RewardObject        = Player.Instance.OfflineBattleRewardPacket.RewardItem;
            UseSec              = Player.Instance.OfflineBattleRewardPacket.ConsumeSec;
            UseAp               = Player.Instance.OfflineBattleRewardPacket.UseAp;
        }
    }

    public  GameObject          RibbonRoot;
    public  UILabel             RibbonInfoLabel;
    public  UILabel             MidDescLabel;

    public  UIInstantRewardAssetSlot[]  AssetReward;

    public  UIRecyclingContent  ItemRecyclingContent;

    public  UILabel             OfflineBattleUseSec;
    public  UILabel             OfflineBattleUseAp;

    public  UIEventListener     ConfirmListener;
    private PageData            mPageData;

    [System.NonSerialized] 
    public List<RewardItem>     RewardList = new List<RewardItem>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_OfflineBattleReward;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        this.mPageData = pageData as PageData;

        // A null or wrong-typed page data makes the page pop itself and skip any further setup.
        if (this.mPageData == null)
        {
            M2.UI.PopAdditivePage(GetPageKind());
            return;
        }
    }

    public override void OnPostEnable()
    {
        Initialze();
        M2.UI.OnFocusFx(gameObject, "UI_EFFECT@FOCUS");
    }

    public override void OnPostDisable()
    {
        // The packet is nulled only after this page has closed, so the reward values stay readable
        // while the page is shown.
        Player.Instance.OpenShopCondAccumulate();

        M2.UI.OffFocusFx();

        Player.Instance.OfflineBattleRewardPacket = null;
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }

    void Awake()
    {
        ItemRecyclingContent.SetCalculateBoundByGrid();
        // The confirm button and CloseCallback share one close handler.
        ConfirmListener.onClick = OnClickClose;
    }

    void Initialze()
    {
        this.RibbonRoot.SetActive(true);
        this.RibbonInfoLabel.text = M2Util.OutputString(M2StrID.OFFLINE_BATTLE_REWARD_TITLE, StringType.UI);
        this.MidDescLabel.text = M2Util.OutputString(M2StrID.OFFLINE_BATTLE_REWARD_DESC, StringType.UI);


        // The list is cleared first so that enabling the page again does not add the reward a
        // second time.
        RewardList.Clear();

        if (this.mPageData.RewardObject != null)
        {
            RewardList.Add(this.mPageData.RewardObject);
        }

        // Runs after RewardList is rebuilt, so the content is refreshed with the current reward.
        ItemRecyclingContent.SortAlphabetically();


        OfflineBattleUseSec.text = GUIHelper.GetDigitalTimeString(this.mPageData.UseSec);
        // AP is shown as a spent amount: UseAp 30 is formatted from -30.
        OfflineBattleUseAp.text = GUIHelper.GetLabelByNumberFormat(-this.mPageData.UseAp);


        // AssetReward needs at least four slots, filled in a fixed order: rubit, exp, food,
        // mineral.
        AssetReward[0].Initialze(ItemCategory.RUBIT, mPageData.GainRubit);
        AssetReward[1].Initialze(ItemCategory.EXP, mPageData.GainExp);
        AssetReward[2].Initialze(ItemCategory.FOOD, mPageData.GatheringFood);
        AssetReward[3].Initialze(ItemCategory.MINERAL, mPageData.GatheringResources);
    }
}

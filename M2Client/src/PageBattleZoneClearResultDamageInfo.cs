/*
 * Shows a per-combatant battle statistics list with one tab per statistic: damage dealt and
 * received, healing dealt and received, evade count, parry damage and block damage. OnPostEnable
 * fetches the entries for player, mercenary, player-servant and partner objects, and records each
 * statistic's largest value. It then calls ResetUI, which opens the total-damage tab. Each tab
 * handler re-sorts DamageInfoList by its statistic and refreshes the recycling content. Type holds
 * the active tab and selects which recorded maximum GetMaxSliderValue returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageBattleZoneClearResultDamageInfo : PageViewWithPageWindow
{
    public enum TabType
    {
        NONE,
        TOTAL_DAMAGE_TAB,
        TOTAL_RECV_DAMAGE_TAB,
        TOTAL_HEAL_TAB,
        TOTAL_RECV_HEAL_TAB,
        TOTAL_EVADE_COUNT_TAB,
        TOTAL_PARRY_DAMAGE_TAB,
        TOTAL_BLOCK_DAMAGE_TAB,
    }

    /// <summary>
    /// Active tab; NONE only between ResetUI's reset and its first tab call, and GetMaxSliderValue
    /// returns 0 for it.
    /// </summary>
    public TabType Type;

    // UI
    public UIEventListener SortButton;
    public GameObject SortType;
    public UIEventListener SortTotalDamage;
    public UIEventListener SortTotalRecvDamage;
    public UIEventListener SortHeal;
    public UIEventListener SortRecvHeal;
    public UIEventListener SortEvadeCount;
    public UIEventListener SortParryDamage;
    public UIEventListener SortBlockDamage;
    public UIRecyclingContent DamageRecyclingContent;
    public UILabel SortTypeLabel;

    /// <summary>
    /// Unity does not serialize this list, so it is never filled from the scene or prefab and is
    /// replaced on every enable.
    /// </summary>
    [System.NonSerialized]
    public List<ResultStageDamageInfo> DamageInfoList = new List<ResultStageDamageInfo>();

    /// <summary>
    /// Per-statistic maxima over DamageInfoList, rebuilt in OnPostEnable and served by
    /// GetMaxSliderValue for the active tab.
    /// </summary>
    private int mMaxDamageValue;
    private int mMaxRecvDamageValue;
    private int mMaxHealValue;
    private int mMaxRecvHealValue;
    private int mMaxEvadeCountValue;
    private int mMaxParryDamageValue;
    private int mMaxBlockDamageValue;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_DamegeInfo;
    }

    public override void OnPostEnable()
    {
        // Zeroing first keeps maxima from a previous showing from carrying over; with an empty
        // list they all stay 0.
        mMaxDamageValue = 0;
        mMaxRecvDamageValue = 0;
        mMaxHealValue = 0;
        mMaxRecvHealValue = 0;
        mMaxEvadeCountValue = 0;
        mMaxParryDamageValue = 0;
        mMaxBlockDamageValue = 0;

        DamageInfoList = GBattleZoneHelper.GetDamageInfoList(SytaVia.StageObjectKind.PLAYER, SytaVia.StageObjectKind.MERCENARY, SytaVia.StageObjectKind.PLAYER_SERVANT, SytaVia.StageObjectKind.PARTNER);
        
        // Running maximum per statistic, e.g. TotalDamage values 120, 300 and 80 leave
        // mMaxDamageValue at 300.
        for(int i = 0; i < DamageInfoList.Count; ++i)
        {
            mMaxDamageValue = Mathf.Max(DamageInfoList[i].TotalDamage, mMaxDamageValue);
            mMaxRecvDamageValue = Mathf.Max(DamageInfoList[i].TotalRecvDamage, mMaxRecvDamageValue);
            mMaxHealValue = Mathf.Max(DamageInfoList[i].TotalHeal, mMaxHealValue);
            mMaxRecvHealValue = Mathf.Max(DamageInfoList[i].TotalRecvHeal, mMaxRecvHealValue);
            mMaxEvadeCountValue = Mathf.Max(DamageInfoList[i].TotalEvadeCount, mMaxEvadeCountValue);
            mMaxParryDamageValue = Mathf.Max(DamageInfoList[i].TotalParryDamage, mMaxParryDamageValue);
            mMaxBlockDamageValue = Mathf.Max(DamageInfoList[i].TotalBlockDamage, mMaxBlockDamageValue);
        }
        
        // Must come after the maxima are computed, because it sets Type and so selects which
        // maximum GetMaxSliderValue returns.
        ResetUI();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            // A new delegate is built on each read and only pops this additive page.
            return delegate (GameObject obj)
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_DAMAGE_METER, StringType.UI); }
    }

    private void Awake()
    {
        // Every tab button gets its own handler, while SortButton only opens the SortType panel.
        SortButton.onClick = OnClickSortButton;
        SortTotalDamage.onClick = OnClickTotalDamageTab;
        SortTotalRecvDamage.onClick = OnClickTotalRecvDamageTab;
        SortHeal.onClick = OnClickTotalHealTab;
        SortRecvHeal.onClick = OnClickTotalRecvHealTab;
        SortEvadeCount.onClick = OnClickTotalEvadeCountTab;
        SortParryDamage.onClick = OnClickTotalParryDamageTab;
        SortBlockDamage.onClick = OnClickTotalBlockDamageTab;
    }

    public void ResetUI()
    {
        // Setting NONE defeats the same-tab early return, so the total-damage handler always
        // re-sorts the freshly fetched list.
        Type = TabType.NONE;
        OnClickTotalDamageTab(null);
        // Redundant with the handler's own hide, but it leaves the sort panel closed after a
        // reset.
        SortType.SetActive(false);
    }

    private void OnChangeTab()
    {
        // Runs after DamageInfoList has been re-sorted, so the content is reordered against the
        // new list order.
        DamageRecyclingContent.SortAlphabetically();
    }

    /// <summary>
    /// Returns the maximum for the active tab, e.g. 300 on the total-damage tab in the example
    /// above; NONE or any unlisted value gives 0.
    /// </summary>
    public int GetMaxSliderValue()
    {
        switch (Type)
        {
            case TabType.TOTAL_DAMAGE_TAB:
                return mMaxDamageValue;
            case TabType.TOTAL_RECV_DAMAGE_TAB:
                return mMaxRecvDamageValue;
            case TabType.TOTAL_HEAL_TAB:
                return mMaxHealValue;
            case TabType.TOTAL_RECV_HEAL_TAB:
                return mMaxRecvHealValue;
            case TabType.TOTAL_EVADE_COUNT_TAB:
                return mMaxEvadeCountValue;
            case TabType.TOTAL_PARRY_DAMAGE_TAB:
                return mMaxParryDamageValue;
            case TabType.TOTAL_BLOCK_DAMAGE_TAB:
                return mMaxBlockDamageValue;
        }

        return 0;
    }

    public void OnClickSortButton(GameObject obj)
    {
        SortType.SetActive(true);
    }

    public void OnClickTotalDamageTab(GameObject obj)
    {
        // The sort panel closes on every tab click, even when the click selects the tab that is
        // already active.
        SortType.SetActive(false);

        // Reselecting the active tab skips the sort, the refresh and the label update.
        if (Type == TabType.TOTAL_DAMAGE_TAB)
        {
            return;
        }
        
        // Type changes before sorting, so GetMaxSliderValue reports the new tab's maximum from
        // here on.
        Type = TabType.TOTAL_DAMAGE_TAB;

        // The primary key is the tab's statistic, followed by the PC, NPC and EnemyPC sort types.
        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.AttackDamage, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_ATK_DAMAGE_DESC, StringType.UI);
    }

    public void OnClickTotalRecvDamageTab(GameObject obj)
    {
        SortType.SetActive(false);

        // Reselecting the same tab does nothing beyond closing the panel.
        if (Type == TabType.TOTAL_RECV_DAMAGE_TAB)
        {
            return;
        }

        Type = TabType.TOTAL_RECV_DAMAGE_TAB;

        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.RecvDamage, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_RECV_DAMAGE_DESC, StringType.UI);
    }

    public void OnClickTotalHealTab(GameObject obj)
    {
        SortType.SetActive(false);

        // Same guard as the other tabs: one sort per tab switch.
        if (Type == TabType.TOTAL_HEAL_TAB)
        {
            return;
        }

        Type = TabType.TOTAL_HEAL_TAB;

        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.Heal, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_HEAL_DESC, StringType.UI);
    }

    public void OnClickTotalRecvHealTab(GameObject obj)
    {
        SortType.SetActive(false);

        if (Type == TabType.TOTAL_RECV_HEAL_TAB)
        {
            return;
        }

        Type = TabType.TOTAL_RECV_HEAL_TAB;

        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.RecvHeal, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_RECV_HEAL_DESC, StringType.UI);
    }

    public void OnClickTotalEvadeCountTab(GameObject obj)
    {
        SortType.SetActive(false);

        // The evade tab sorts on a count rather than an amount; otherwise it follows the same
        // steps as the other tabs.
        if (Type == TabType.TOTAL_EVADE_COUNT_TAB)
        {
            return;
        }

        Type = TabType.TOTAL_EVADE_COUNT_TAB;

        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.EvadeCount, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_EVADE_COUNT_DESC, StringType.UI);
    }

    public void OnClickTotalParryDamageTab(GameObject obj)
    {
        SortType.SetActive(false);

        if (Type == TabType.TOTAL_PARRY_DAMAGE_TAB)
        {
            return;
        }
        
        Type = TabType.TOTAL_PARRY_DAMAGE_TAB;

        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.ParryDamage, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));

        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_PARRY_DAMAGE_DESC, StringType.UI);
    }

    public void OnClickTotalBlockDamageTab(GameObject obj)
    {
        SortType.SetActive(false);

        if (Type == TabType.TOTAL_BLOCK_DAMAGE_TAB)
        {
            return;
        }

        Type = TabType.TOTAL_BLOCK_DAMAGE_TAB;

        // The order is the same in every tab handler: set Type, sort, refresh the content, then
        // set the label.
        DamageInfoList.Sort(Player.Instance.GetDamageComparison(DamegeSortType.BlockDamage, DamegeSortType.PC, DamegeSortType.NPC, DamegeSortType.EnemyPC));
        
        OnChangeTab();
        SortTypeLabel.text = M2Util.OutputString(M2StrID.DAMAGE_INFO_BLOCK_DAMAGE_DESC, StringType.UI);
    }
}

/*
 * Shows a ranked list of damage or heal totals for player, NPC and totem objects in the current
 * battle; a third tab hands the display to an alarm board. Init resets all state and opens the
 * meter unfolded on the damage tab. While unfolded on a meter tab, Update refreshes the list at
 * most once per elapsed whole second. Each refresh fetches and sorts DamageInfoList, takes
 * MeterMaxValue from the top entry and redraws the recycling content, whose rows read that list,
 * that maximum and IsShowFx. Per-tab snapshots of the previous ranking let IsShowFx flag entries
 * that moved up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDamageMeter : MonoBehaviour
{
    public GameObject ListRoot;
    public GameObject DamageMeterRoot;
    public UIRecyclingContent DamageMeterRecyclingContent;
    public UIAlarmBoard AlarmBoard;
    public GameObject DamageTabSelectBackground;
    public GameObject DamageTabDeselectBackground;
    public GameObject HealTabSelectBackground;
    public GameObject HealTabDeselectBackground;
    public GameObject AlarmTabSelectBackground;
    public GameObject AlarmTabDeselectBackground;
    public GameObject FoldIcon;
    public GameObject UnfoldIcon;

    public UIEventListener DamageTab;
    public UIEventListener HealTab;
    public UIEventListener AlarmTab;
    public UIEventListener FoldListener;

    public enum DamageMeterFoldState
    {
        FOLD,
        UNFOLD
    }

    public enum DamageMeterType
    {
        DAMAGE,
        HEAL,
        ALARM,
    }

    public DamageMeterType MeterType;
    public DamageMeterFoldState FoldState;
    /// <summary>
    /// The top entry's total on the current tab, which rows use as the full mark of their sliders.
    /// </summary>
    public int MeterMaxValue;

    /// <summary>
    /// Reference time for the once-per-second refresh, set by Init.
    /// </summary>
    private DateTime mStandardTime;
    /// <summary>
    /// Whole seconds since mStandardTime at the last periodic refresh.
    /// </summary>
    private int mLastUpdateSeconds;

    /// <summary>
    /// Each fetch replaces this list instead of clearing it, so rows must read it through this
    /// component every time.
    /// </summary>
    public List<ResultStageDamageInfo> DamageInfoList = new List<ResultStageDamageInfo>();
    /// <summary>
    /// Object IDs in rank order from the previous damage refresh; heal has its own list, so
    /// switching tabs never compares one meter's ranks with the other's.
    /// </summary>
    private List<long> mPrevDamageRankObjectIdList = new List<long> ();
    private List<long> mPrevHealRankObjectIdList = new List<long> ();

    private void Awake()
    {
        DamageTab.onClick = OnClickDamageTab;
        HealTab.onClick = OnClickHealTab;
        AlarmTab.onClick = OnClickAlarmTab;
        FoldListener.onClick = OnClickFold;
    }

    void Update()
    {
        // When folded, or on the alarm tab, nothing is refreshed per frame.
        if (FoldState == DamageMeterFoldState.FOLD)
        {
            return;
        }

        if (MeterType != DamageMeterType.ALARM)
        {
            if (CheckUpdateTime() == false)
            {
                return;
            }
            UpdateMeterList(false);
        }
    }

    private bool CheckUpdateTime()
    {
        // For example, at 2.4 s with a last value of 1 this returns true and records 2, while at
        // 2.9 s it returns false. The first refresh comes at 1 s, since 0 is not above 0.
        TimeSpan span = TimeUtil.GetDiffPastTime(mStandardTime);
        int seconds = (int)span.TotalSeconds;
        if (seconds > mLastUpdateSeconds)
        {
            mLastUpdateSeconds = seconds;
            return true;
        }
        return false;
    }

    public void Init(SytaVia.StageType stageType)
    {
        // The alarm tab is shown only when GBattleZoneHelper.IsSyncContents is true; otherwise
        // only the damage and heal tabs appear.
        if (GBattleZoneHelper.IsSyncContents())
        {
            AlarmTab.gameObject.SetActive(true);
            AlarmBoard.ResetAlarm();
        }
        else
        {
            AlarmTab.gameObject.SetActive(false);
        }
        
        // Clears totals and both rank snapshots and restarts the one-second clock before the fold
        // and tab setup refresh the list.
        MeterMaxValue = 0;
        DamageInfoList.Clear();
        mPrevDamageRankObjectIdList.Clear();
        mPrevHealRankObjectIdList.Clear();

        mStandardTime = TimeUtil.GetCurrentDateTime();
        mLastUpdateSeconds = 0;

        FoldState = DamageMeterFoldState.UNFOLD;
        OnChangeFoldState();

        MeterType = DamageMeterType.DAMAGE;
        OnChangeTab();
    }

    private void OnClickFold(GameObject obj)
    {
        switch (FoldState)
        {
        case DamageMeterFoldState.FOLD:
            FoldState = DamageMeterFoldState.UNFOLD;
            OnChangeFoldState();
            break;
        case DamageMeterFoldState.UNFOLD:
            FoldState = DamageMeterFoldState.FOLD;
            OnChangeFoldState();
            break;
        }
    }

    private void OnChangeFoldState()
    {
        // FoldIcon shows while unfolded and UnfoldIcon while folded; unfolding on a meter tab also
        // refreshes with reset positions.
        bool fold = (FoldState == DamageMeterFoldState.FOLD) ? true : false;
        bool unfold = (FoldState == DamageMeterFoldState.UNFOLD) ? true : false;
        FoldIcon.SetActive(unfold);
        UnfoldIcon.SetActive(fold);
        ListRoot.SetActive(unfold);
        if (unfold == true && MeterType != DamageMeterType.ALARM)
        {
            UpdateMeterList(true);
        }
    }

    private void OnClickDamageTab(GameObject obj)
    {
        // Clicking the tab already selected returns early, so the list is neither refetched nor
        // reset.
        if (MeterType == DamageMeterType.DAMAGE)
        {
            return;
        }
        MeterType = DamageMeterType.DAMAGE;
        OnChangeTab();
    }

    private void OnClickHealTab(GameObject obj)
    {
        if (MeterType == DamageMeterType.HEAL)
        {
            return;
        }
        MeterType = DamageMeterType.HEAL;
        OnChangeTab();
    }

    private void OnClickAlarmTab(GameObject obj)
    {
        if (MeterType == DamageMeterType.ALARM)
        {
            return;
        }
        MeterType = DamageMeterType.ALARM;
        OnChangeTab();
    }

    private void OnChangeTab()
    {
        bool selectDamage = (MeterType == DamageMeterType.DAMAGE);
        bool selectHeal = (MeterType == DamageMeterType.HEAL);
        bool selectAlarm = (MeterType == DamageMeterType.ALARM);

        DamageTabSelectBackground.SetActive(selectDamage);
        DamageTabDeselectBackground.SetActive(!selectDamage);
        HealTabSelectBackground.SetActive(selectHeal);
        HealTabDeselectBackground.SetActive(!selectHeal);
        AlarmTabSelectBackground.SetActive(selectAlarm);
        AlarmTabDeselectBackground.SetActive(!selectAlarm);

        // The alarm board is reset each time its tab opens; the meter tabs instead refresh with
        // reset positions.
        if (selectAlarm == true)
        {
            AlarmBoard.gameObject.SetActive(true);
            AlarmBoard.ResetAlarm();
            DamageMeterRoot.SetActive(false);
        }
        else
        {
            AlarmBoard.gameObject.SetActive(false);
            DamageMeterRoot.SetActive(true);
            UpdateMeterList(true);
        }

    }

    public void ReserveDeadAlarm(M2CombatCharacterBase attacker, M2CombatCharacterBase target)
    {
        AlarmBoard.ReserveDeadAlarm (attacker, target);
    }

    public void ReserveSpawnAlarm(M2CombatCharacterBase spawn)
    {
        AlarmBoard.ReserveSpawnAlarm (spawn);
    }

    public void ShowAlarm()
    {
        AlarmBoard.ShowAlarm();
    }

    private void UpdateMeterList(bool resetPosition)
    {
        // On a reset the snapshot is taken after the fetch, so it matches the new order and
        // IsShowFx flags nothing. A periodic refresh snapshots the old order first, so rows that
        // climbed since the last second are flagged.
        if (resetPosition == true)
        {
            SetDamageInfoList();
            SetPrevRankObjectIdList();
        }
        else
        {
            SetPrevRankObjectIdList();
            SetDamageInfoList();
        }

        
        // An empty list leaves MeterMaxValue at its previous value.
        if (DamageInfoList.Count > 0)
        {
            switch (MeterType)
            {
                case DamageMeterType.DAMAGE:
                    MeterMaxValue = DamageInfoList[0].TotalDamage;
                    break;
                case DamageMeterType.HEAL:
                    MeterMaxValue = DamageInfoList[0].TotalHeal;
                    break;
                default:
                    break;
            }

        }

        if (resetPosition == true)
        {
            DamageMeterRecyclingContent.SortAlphabetically();
        }
        else
        {
            DamageMeterRecyclingContent.ResetChild();
        }
    }

    private void SetPrevRankObjectIdList()
    {
        switch (MeterType)
        {
            case DamageMeterType.DAMAGE:
                {
                    mPrevDamageRankObjectIdList.Clear();
                    for (int i = 0; i < DamageInfoList.Count; ++i)
                    {
                        // Snapshots hold only object IDs, so IsShowFx matches entries by ID.
                        mPrevDamageRankObjectIdList.Add(DamageInfoList[i].ObjectKey.Id);
                    }
                }
                break;
            case DamageMeterType.HEAL:
                {
                    mPrevHealRankObjectIdList.Clear();
                    for (int i = 0; i < DamageInfoList.Count; ++i)
                    {
                        mPrevHealRankObjectIdList.Add(DamageInfoList[i].ObjectKey.Id);
                    }
                }
                break;
            default:
                break;
        }
    }

    private void SetDamageInfoList()
    {
        // Fetches player, NPC and totem entries as a new list.
        DamageInfoList = GBattleZoneHelper.GetDamageInfoList
            (new SytaVia.StageObjectKind[] {
                SytaVia.StageObjectKind.PP,
                SytaVia.StageObjectKind.NPC,
                SytaVia.StageObjectKind.TOTEM
            });

        DamageInfoList.Sort(SortDamageInfoList);

    }

    /// <summary>
    /// Sorts descending by TotalDamage or TotalHeal. Ties, and every pair on the alarm tab, compare
    /// equal, and List.Sort is not stable, so tied entries keep no fixed order between refreshes.
    /// </summary>
    private int SortDamageInfoList(ResultStageDamageInfo x, ResultStageDamageInfo y)
    {
        switch (MeterType)
        {
            case DamageMeterType.DAMAGE:
                if (x.TotalDamage > y.TotalDamage)
                {
                    return -1;
                }
                else if (x.TotalDamage < y.TotalDamage)
                {
                    return 1;
                }
                break;
            case DamageMeterType.HEAL:
                if (x.TotalHeal > y.TotalHeal)
                {
                    return -1;
                }
                else if (x.TotalHeal < y.TotalHeal)
                {
                    return 1;
                }
                break;
        }
     
        return 0;
    }

    public bool IsShowFx(int index)
    {
        if (index < 0 || index >= DamageInfoList.Count)
        {
            return false;
        }

        // True only when the entry now ranks above its previous position; for example, previous
        // [A, B, C] and current [B, A, C] flag B at index 0 but not A. FindIndex returns -1 for an
        // entry missing from the snapshot, so it is not flagged; on the alarm tab prevIndex stays
        // equal to index and nothing is flagged.
        long objectId = DamageInfoList[index].ObjectKey.Id;
        int prevIndex = index;  // 이전 순위에 없을 경우 상승이 아니라 제자리.

        switch (MeterType)
        {
            case DamageMeterType.DAMAGE:
                prevIndex = mPrevDamageRankObjectIdList.FindIndex( x => x == objectId);
                break;
            case DamageMeterType.HEAL:
                prevIndex = mPrevHealRankObjectIdList.FindIndex( x => x == objectId);
                break;
        }

        return (index < prevIndex);
    }
}

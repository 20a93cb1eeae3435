/*
 * Shows a selectable list of characters for party setup, built from Player.Instance according to
 * CHAR_LIST_TYPE: owned PC classes plus unowned class ids, owned NPCs, or guild shared NPCs.
 * Initialize stores the type and the caller's callbacks. SetCharList then fills the id lists,
 * RefreshSortList orders them and the recycling contents redraw. A coroutine counts down to the
 * next NPC reset or guild NPC availability and rebuilds the list when that time passes; world boss
 * info and NPC delete answers also rebuild it. Clicks go to the caller's select callback, gated by
 * an optional predicate, and disabling the component clears all state.
 */
using System.Collections;
using System.Collections.Generic;
using M2;
using UnityEngine;
using System;
using M2Client;
using SytaVia;
using M2Share.Packet.CGPacket;
using NpcClassData = M2Client.NpcClassData;
using GuildShareNpcData = M2Client.GuildShareNpcData;

public class UIPartySettingCharList : MonoBehaviour
{
    public UIContentSort ContentSort;

    /// <summary>
    /// Sort criteria handed to the NPC comparer; the first NPC-type SetCharList fills it from the
    /// defaults for ContentSort's sort type when it is null or empty, and the sort control's
    /// callback replaces it later.
    /// </summary>
    public ContentDetailSortType[] ContentSortList;

    public GameObject GuildNpcScrollRoot;
    public UIRecyclingContent GuildNpcRecyclingContent;
    public UILabel AvailableGuildAleatLabel;

    public GameObject CharScrollRoot;
    public UIRecyclingContent CharRecyclingContent;
    public UILabel ListNameLabel;
    public UILabel RegenTimeLabel;
    public GameObject RaidGuildRewardDesc;

    [NonSerialized]
    public StageType PartyStageType = StageType.DUNGEON_PARTY;

    [NonSerialized]
    public CHAR_LIST_TYPE PartySettingCharListType;

    [NonSerialized]
    public List<long> PartySettingCharList = new List<long>();
    [NonSerialized]
    public List<int> PartySettingNoneCharList = new List<int>();
    [NonSerialized]
    public List<GuildShareNpcData> PartySettingGuildNpcList = new List<GuildShareNpcData>();


    private Action<M2Int64> CharSelectAction;
    private Func<bool> CharIsSelectAction;

    [NonSerialized]
    public List<long> SelectCharList = new List<long>();

    [NonSerialized]
    public UIPartySettingCharListSlot SelectPartySettingInfoSlot;

    [NonSerialized]
    public int SelectSlotIndex = -1;
    public enum CHAR_LIST_TYPE
    {
        NONE = 0,
        PC_CLASS,
        NPC,
        NPC_DISPATCH,
        WORLD_BOSS_NPC,
        GUILD_NPC,
        GUILD_NPC_DISPATCH,
        TEAM_PVP,
    }

    void Awake()
    {
        // Both answers only trigger RefreshList, so the list is rebuilt from Player.Instance after
        // a world boss info or NPC delete reply.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_WorldBossInfoAnsPacketId,
            WorldBossInfoAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_DeleteNpcAnsPacketId,
            DeleteNpcAnsPacketHandler);
    }

    void OnDisable()
    {
        // Because ResetData sets the type to NONE, the next Initialize with any real list type
        // takes the full setup branch instead of the cheap re-sort branch.
        ResetData();
    }

    public void ResetData()
    {
        SelectCharList.Clear();
        PartySettingCharList.Clear();
        PartySettingNoneCharList.Clear();
        PartySettingGuildNpcList.Clear();
        CharSelectAction = null;
        PartySettingCharListType = CHAR_LIST_TYPE.NONE;
        SelectPartySettingInfoSlot = null;
        SelectSlotIndex = -1;
        RefreshRecycling();
    }

    public void Initialize(CHAR_LIST_TYPE type, StageType stageType, List<long> selectList, UIPartySettingCharListSlot infoSlot, int selectSlotIndex, Action<M2Int64> selectAction = null, Func<bool> isSelectAction = null)
    {
        // Calling again with the same list type only moves the target slot and re-sorts, and skips everything
        // when the slot index is also unchanged. The select callbacks, the selected ids and the
        // stage type are therefore kept from the first call until the list type changes.
        if (PartySettingCharListType == type)
        {
            if (SelectSlotIndex == selectSlotIndex)
                return;

            SelectPartySettingInfoSlot = infoSlot;
            SelectSlotIndex = selectSlotIndex;
            RefreshSortList(ContentSortList);
        }
        else
        {
            ResetData();

            PartyStageType = stageType;
            PartySettingCharListType = type;
            CharSelectAction = selectAction;
            CharIsSelectAction = isSelectAction;
            SelectCharList = new List<long>(selectList);
            SelectPartySettingInfoSlot = infoSlot;
            SelectSlotIndex = selectSlotIndex;

            // The sort control starts hidden, and SetCharList shows it again only for the NPC
            // types.
            ContentSort.SafeSetActive(false);

            ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_PARTY_SETTING, true, RefreshSortList);

            // SetCharList has to run before UpdateCharListRemainTimeLabel, because the guild
            // branch there reads PartySettingGuildNpcList to decide whether to start the
            // countdown.
            SetCharList();
            ViewRecycling();

            UpdateCharListRemainTimeLabel();

            SetGuildRewardDesc();
        }
    }

    public void UpdateCharListRemainTimeLabel()
    {
        // Stops every coroutine on this component, so at most one Co_UpdateTimer runs after each
        // call. This also ends the timer that called RefreshList from inside itself.
        StopAllCoroutines();

        RegenTimeLabel.SafeSetActive(false);
        AvailableGuildAleatLabel.gameObject.SetActive(false);

        if (PartySettingCharListType == CHAR_LIST_TYPE.NPC || PartySettingCharListType == CHAR_LIST_TYPE.WORLD_BOSS_NPC)
        {
            // For the NPC types the regen countdown is shown only when the stage has a death list;
            // otherwise both labels stay hidden.
            bool IsExistenceDeathList = Player.Instance.ExistenceStageDeathList(PartyStageType);
            if (IsExistenceDeathList)
            {
                RegenTimeLabel.SafeSetActive(true);
                StartCoroutine(Co_UpdateTimer());
            }
        }
        else if (PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC || PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC_DISPATCH)
        {
            List<GuildShareNpcData> list = Player.Instance.GetGuildShareNpcDataList();
            // The guild messages have a fixed priority: not in a guild, then the guild has no
            // shared NPCs, then none is available right now, which starts a countdown. If at least
            // one is available, the label stays hidden.
            if (Player.Instance.GuildPosition == GuildPosition.NONE)
            {
                AvailableGuildAleatLabel.gameObject.SetActive(true);
                AvailableGuildAleatLabel.text = M2Util.OutputString(M2StrID.PARTY_SETTING_DISPATCH_NOGUILD, StringType.UI);
            }
            else if(list.Count == 0)
            {
                AvailableGuildAleatLabel.gameObject.SetActive(true);
                AvailableGuildAleatLabel.text = M2Util.OutputString(M2StrID.PARTY_SETTING_DISPATCH_GUILD_NOAVAILABLE, StringType.UI);
            }
            else if(PartySettingGuildNpcList.Count == 0)
            {
                AvailableGuildAleatLabel.gameObject.SetActive(true);
                StartCoroutine(Co_UpdateTimer());
            }
        }
    }

    public void SetSelectList(List<long> selectList)
    {
        SelectCharList = new List<long>(selectList);
        // resetChild true makes RefreshRecycling call ResetChild instead of SortAlphabetically on
        // the active content, so the visible slots redraw with the new selection.
        RefreshRecycling(true);
    }

    public void RefreshList()
    {
        // Used by the timer when it expires and by both packet handlers: rebuild the lists,
        // redraw, then restart the countdown for the current type.
        SetCharList();
        RefreshRecycling();
        UpdateCharListRemainTimeLabel();
    }

    public void SetCharList()
    {
        PartySettingNoneCharList.Clear();
        PartySettingCharList.Clear();

        switch (PartySettingCharListType)
        {
            case CHAR_LIST_TYPE.PC_CLASS:
            case CHAR_LIST_TYPE.TEAM_PVP:
                ContentSort.SafeSetActive(false);
                ListNameLabel.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_CHAR_LIST_TITLE_PC, StringType.UI);

                // Owned classes are listed by DbId. The loop over the PC_Class table then adds
                // every class id the player lacks, so the two lists split the table between owned
                // and unowned classes.
                for (int i = 0; i < Player.Instance.PcClassDic.List.Count; i++)
                {
                    PartySettingCharList.Add(Player.Instance.PcClassDic.List[i].DbId);
                }

                foreach (var item in M2TableDB.PC_Class.rowsByID)
                {
                    if (!Player.Instance.HasPcClassByClassId((int)item.Key))
                    {
                        PartySettingNoneCharList.Add((int)item.Key);
                    }
                }
                break;
            case CHAR_LIST_TYPE.NPC:
            case CHAR_LIST_TYPE.NPC_DISPATCH:
            case CHAR_LIST_TYPE.WORLD_BOSS_NPC:
                ContentSort.SafeSetActive(true);
                ListNameLabel.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_CHAR_LIST_TITLE_NPC, StringType.UI);

                // Every NPC the player holds is listed for all three NPC types; the order comes
                // from RefreshSortList at the end of this method.
                foreach (KeyValuePair<M2Int64, NpcClassData> item in Player.Instance.NpcDic)
                {
                    PartySettingCharList.Add(item.Value.DbId);
                }

                if (ContentSortList == null || ContentSortList.Length <= 0)
                {
                    ContentSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
                }
                break;
            case CHAR_LIST_TYPE.GUILD_NPC_DISPATCH:
                {
                    ContentSort.SafeSetActive(false);

                    PartySettingGuildNpcList = Player.Instance.GetAvailableGuildShareNpcDataList(GuildNpcContentsType.DISPATCH);
                    List<GuildShareNpcData> originalGuildNpcList = Player.Instance.GetGuildShareNpcDataList();

                    // The title shows the available count against the guild's total; for example,
                    // 3 of 5 shared NPCs free for dispatch formats as 3 and 5.
                    ListNameLabel.text = M2Util.OutputStringFormat(M2StrID.PARTY_SETTING_DISPATCH_GUILD_NPC_COUNT, PartySettingGuildNpcList.Count, originalGuildNpcList.Count);
                }
                break;
            case CHAR_LIST_TYPE.GUILD_NPC:
                {
                    ContentSort.SafeSetActive(false);

                    PartySettingGuildNpcList = Player.Instance.GetAvailableGuildShareNpcDataList(GuildNpcContentsType.RAID);
                    List<GuildShareNpcData> originalGuildNpcList = Player.Instance.GetGuildShareNpcDataList();

                    ListNameLabel.text = M2Util.OutputStringFormat(M2StrID.PARTY_SETTING_DISPATCH_GUILD_NPC_COUNT, PartySettingGuildNpcList.Count, originalGuildNpcList.Count);
                }
                break;
        }

        // Sorting also ends in RefreshRecycling, so the caller does not need a separate redraw
        // after SetCharList.
        RefreshSortList(ContentSortList);
    }

    public void SetCharListEmpty()
    {
        PartySettingCharListType = CHAR_LIST_TYPE.NONE;
        PartySettingNoneCharList.Clear();
        PartySettingCharList.Clear();
        ContentSort.SafeSetActive(false);
        ListNameLabel.text = string.Empty;
        // With the type NONE, ViewRecycling hides both scroll roots.
        ViewRecycling();
        SetGuildRewardDesc();
    }
    private IEnumerator Co_UpdateTimer()
    {
        DateTime remainTime = GetRemainTime();
        // MinValue means there is no time to count toward, as with the PC types and NPC_DISPATCH
        // in GetRemainTime, so the coroutine ends without touching a label.
        if (remainTime <= DateTime.MinValue)
        {
            yield break;
        }

        if (remainTime.Ticks != 0)
        {
            while (true)
            {
                // Once the target time has passed, the loop waits one frame and rebuilds.
                // RefreshList restarts the countdown through UpdateCharListRemainTimeLabel, which
                // also stops this coroutine.
                if (remainTime < TimeUtil.GetCurrentDateTime())
                {
                    yield return null;
                    RefreshList();
                    yield break;
                }
                TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(remainTime);
                // If the remaining time is not yet past but rounds to zero seconds, the loop
                // waits one frame and checks the clock again.
                if (timeDiff.TotalSeconds > 0)
                {
                    if (PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC || PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC_DISPATCH)
                    {
                        AvailableGuildAleatLabel.text = M2Util.OutputStringFormat(M2StrID.PARTY_SETTING_DISPATCH_GUILD_AVAILABLE_ALERT, timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds);
                    }
                    else if (PartySettingCharListType == CHAR_LIST_TYPE.NPC || PartySettingCharListType == CHAR_LIST_TYPE.WORLD_BOSS_NPC)
                    {
                        RegenTimeLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_PARTY_SETTING_NPC_REGENTIME_LABEL, timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds);
                    }
                    // Real-time seconds are used, so the countdown keeps ticking even when
                    // Time.timeScale changes.
                    yield return new WaitForSecondsRealtime(1.0f);
                }
                else
                {
                    yield return null;
                }
            }
        }
    }

    private DateTime GetRemainTime()
    {
        DateTime remainTime = DateTime.MinValue;

        if (PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC)
        {
            // GUILD_NPC counts toward the nearest raid availability and GUILD_NPC_DISPATCH toward
            // the nearest dispatch availability. NPC and WORLD_BOSS_NPC use the reset time
            // TimeUtil computes from the current time.
            remainTime = Player.Instance.GetNearTimeAvailableGuildShareNpc(GuildNpcContentsType.RAID);
        }
        else if (PartySettingCharListType == CHAR_LIST_TYPE.GUILD_NPC_DISPATCH)
        {
            remainTime = Player.Instance.GetNearTimeAvailableGuildShareNpc(GuildNpcContentsType.DISPATCH);
        }
        else if (PartySettingCharListType == CHAR_LIST_TYPE.NPC || PartySettingCharListType == CHAR_LIST_TYPE.WORLD_BOSS_NPC)
        {
            remainTime = TimeUtil.GetNextResetTime03HourUtc(TimeUtil.GetCurrentDateTime());
        }

        return remainTime;
    }

    public void RefreshSortList(ContentDetailSortType[] sortType)
    {
        switch (PartySettingCharListType)
        {
            case CHAR_LIST_TYPE.PC_CLASS:
            case CHAR_LIST_TYPE.TEAM_PVP:
                // PC lists keep the order in which SetCharList added them.
                break;
            case CHAR_LIST_TYPE.NPC:
            case CHAR_LIST_TYPE.NPC_DISPATCH:
            case CHAR_LIST_TYPE.WORLD_BOSS_NPC:
                ContentSortList = sortType;
                // The comparer is built from the target slot index and slot, so the NPC order can
                // change when only the slot changes. That is why Initialize re-sorts when it is
                // called with the same type and a new index.
                PartySettingCharList.Sort(Player.Instance.GetNpcComparisonByPartySetting(SelectSlotIndex, SelectPartySettingInfoSlot, CONTENT_SORT_TYPE.NPC_INVENTORY, ContentSortList));
                break;
            case CHAR_LIST_TYPE.GUILD_NPC:
            case CHAR_LIST_TYPE.GUILD_NPC_DISPATCH:
                ContentSortList = sortType;
                // Guild lists are always ordered by combat point; the sortType argument is stored
                // but does not affect this order.
                PartySettingGuildNpcList.Sort(Player.Instance.GetGuildShareNpcComparison(GuildMemberSortType.COMBAT_POINT));
                break;
        }

        RefreshRecycling();
    }

    public void OnClickSelectChar(GameObject obj)
    {
        UISlot uiSlot = obj.GetComponent<UISlot>();
        // For character slots the UISlot Key holds the DB id, and keys of 0 or below are ignored.
        M2Int64 charDBId = (M2Int64)uiSlot.Key;

        if (charDBId <= 0)
        {
            return;
        }

        // The optional predicate can veto any selection before the caller's select callback runs.
        if (CharIsSelectAction != null)
        {
            if (!CharIsSelectAction())
            {
                return;
            }
        }

        if (CharSelectAction != null)
        {
            CharSelectAction(charDBId);
        }
    }

    public void OnClickSelectNonePcClass(GameObject obj)
    {
        UISlot uiSlot = obj.GetComponent<UISlot>();
        // Here the Key is a PC class table id, from PartySettingNoneCharList, not a DB id. Only
        // classes the player still lacks open the acquisition page.
        int classId = (int)uiSlot.Key;

        if (!Player.Instance.HasPcClassByClassId(classId))
        {
            GUIHelper.ShowGainPcClassPage(classId);
        }
    }

    public void OnClickSelectGuildNpc(GameObject obj)
    {
        UIPartySettingGuildNpcBundleData bundleData = obj.GetComponent<UIPartySettingGuildNpcBundleData>();
        // The id passed on is the guild NPC's OwnerPcId from the bundle's data, not a UISlot key.
        M2Int64 charDBId = bundleData.OwnerPcId;

        if (charDBId <= 0)
        {
            return;
        }

        if (CharIsSelectAction != null)
        {
            if (!CharIsSelectAction())
            {
                return;
            }
        }

        if (CharSelectAction != null)
        {
            CharSelectAction(charDBId);
        }
    }

    public void OnPressSelectChar(GameObject obj, bool state)
    {
        UISlot uiSlot = obj.GetComponent<UISlot>();
        M2Int64 charDBId = (M2Int64)uiSlot.Key;

        if (charDBId <= 0)
        {
            return;
        }

        switch (PartySettingCharListType)
        {
            case CHAR_LIST_TYPE.PC_CLASS:
            case CHAR_LIST_TYPE.TEAM_PVP:
                // PC types show a PC tooltip and NPC types an NPC tooltip, both keyed by DB id;
                // guild types show no tooltip.
                M2.UI.OnPress(new M2ToolTip.PcDbIdData(obj, Player.Instance, (long)charDBId, state)); 
                break;
            case CHAR_LIST_TYPE.NPC:
            case CHAR_LIST_TYPE.NPC_DISPATCH:
            case CHAR_LIST_TYPE.WORLD_BOSS_NPC:
                M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, (long)charDBId, BaseClassEnum.NPC, state)); 
                break;
            case CHAR_LIST_TYPE.GUILD_NPC:
            case CHAR_LIST_TYPE.GUILD_NPC_DISPATCH:
                break;
        }
    }

    public void ViewRecycling()
    {
        // Exactly one scroll root is visible for each real type, and both are hidden for NONE.
        switch (PartySettingCharListType)
        {
            case CHAR_LIST_TYPE.PC_CLASS:
            case CHAR_LIST_TYPE.NPC:
            case CHAR_LIST_TYPE.NPC_DISPATCH:
            case CHAR_LIST_TYPE.WORLD_BOSS_NPC:
            case CHAR_LIST_TYPE.TEAM_PVP:
                CharScrollRoot.SafeSetActive(true);
                GuildNpcScrollRoot.SafeSetActive(false);
                break;
            case CHAR_LIST_TYPE.GUILD_NPC:
            case CHAR_LIST_TYPE.GUILD_NPC_DISPATCH:
                CharScrollRoot.SafeSetActive(false);
                GuildNpcScrollRoot.SafeSetActive(true);
                break;
            case CHAR_LIST_TYPE.NONE:
                CharScrollRoot.SafeSetActive(false);
                GuildNpcScrollRoot.SafeSetActive(false);
                break;
            default:
                break;
        }
    }

    public void RefreshRecycling(bool resetChild = false)
    {
        // A type of NONE matches no case, so nothing is redrawn; this is the case when ResetData
        // calls it.
        switch (PartySettingCharListType)
        {
            case CHAR_LIST_TYPE.PC_CLASS:
            case CHAR_LIST_TYPE.NPC:
            case CHAR_LIST_TYPE.NPC_DISPATCH:
            case CHAR_LIST_TYPE.WORLD_BOSS_NPC:
            case CHAR_LIST_TYPE.TEAM_PVP:
                if(resetChild)
                    CharRecyclingContent.ResetChild();
                else
                    CharRecyclingContent.SortAlphabetically();
                break;
            case CHAR_LIST_TYPE.GUILD_NPC:
            case CHAR_LIST_TYPE.GUILD_NPC_DISPATCH:
                if (resetChild)
                    GuildNpcRecyclingContent.ResetChild();
                else
                    GuildNpcRecyclingContent.SortAlphabetically();
                break;
        }
    }

    #region Packet
    private void WorldBossInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCWorldBossInfoAnsPacket Ans = recvedPacket as GCWorldBossInfoAnsPacket;

        RefreshList();
    }

    private void DeleteNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteNpcAnsPacket Ans = recvedPacket as GCDeleteNpcAnsPacket;

        RefreshList();
    }
    #endregion Packet

    private void SetGuildRewardDesc()
    {
        // The guild reward description is visible only when the stage type is GUILD_PARTY_RAID.
        RaidGuildRewardDesc.SafeSetActive(PartyStageType == StageType.GUILD_PARTY_RAID);
    }
}

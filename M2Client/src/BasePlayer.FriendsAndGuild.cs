/*
 * Keeps the player's social and membership state on the client: the 7-day cash-charge reward
 * check, the filters for the NPC and item illustration screens, the friend lists, the town
 * friends, the goddess membership perks and the guild data. Server answer packets flow into the
 * Set/Init methods, which clear and rebuild collections held mostly in mPcData. Friend changes
 * then call SearchEnterStageFriendList to rebuild the in-stage friend pick, and goddess perk
 * lookups fill GoddessPowerList from table row 1 on first use. Guild share-NPC reuse times live in
 * a map keyed by owner id and then by content type, which the availability queries read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Client;
using M2Share.Packet.CBPacket;
using UnityEngine;
using M2Share.Packet.CGPacket;
using M2;
using GuildInfo = SytaVia.GuildInfo;
using GuildMemberInfo = SytaVia.GuildMemberInfo;

public partial class BasePlayer
{

    #region 7일 충전이벤트

    public bool HasEvent7DayCashChargeReward()
    {
        // Returns false while the event content is locked. Once unlocked, the event reports a
        // reward if any daily entry is complete but unclaimed, or if the consecutive-charge goal
        // is met and its reward is still unclaimed.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.Event7DayCashCharge) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            // Scans every daily entry and stops at the first one that is complete but not yet
            // received.
            Dictionary<int, Event7DayCashCharge>.Enumerator receiveDataEnumer = mPcData.Event7DayCashChargeDic.GetEnumerator();
            while (receiveDataEnumer.MoveNext())
            {
                Event7DayCashCharge data = receiveDataEnumer.Current.Value;
                if (data.IsComplete == true && data.IsReceiveReward == false)
                {
                    return true;
                }
            }

            // The consecutive-charge rules come from table row 1, and an ID of 0 or less skips
            // this check. Example: with EVENT_STRAIGHT_CLEAR_COUNT 5, a straight count of 5 and
            // the reward not taken, the method returns true.
            Quest_7day_Cash_Charge_Data event7daysCashChargeStraightData = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);
            if (((int)event7daysCashChargeStraightData.ID) > 0)
            {
                int cashCount = GetEvent7DayCashChargeStraightCount(DataMasterQuestType.ACC_CHAEGE_CASH);
                if (cashCount >= (int)event7daysCashChargeStraightData.EVENT_STRAIGHT_CLEAR_COUNT && mPcData.IsReceiveEvent7DayCashChargeStraightReward == false)
                {
                    return true;
                }
            }
        }

        return false;
    }
    #endregion 7일충전

    #region 조합 일러스트

    public void InitIllustratedNpcFilter()
    {
        // Resets all four NPC illustration filters to their select-all state, so every NPC passes
        // CheckIllustratedNpcFilter until new filters are set.
        IllusNpcGradeFilterState.SelectNpcAll();
        IllusAttributeFilterState.SelectIllustrationAll();
        IllusClassRoleFilterState.SelectIllustrationAll();
        IllusCollectedFilterState.SelectIllustationAll();
    }

    public void SetIllustratedNpcFilter(GradeFilter gradeNpcFilterState, ClassAttributeFilter attributeNpcFilterState,
        ClassRoleFilter roleNpcFilterState, CollectedFilter collectedNpcFilterState)
    {
        // Stores the given filter objects as they are; CheckIllustratedNpcFilter reads these same
        // fields.
        IllusNpcGradeFilterState = gradeNpcFilterState;
        IllusAttributeFilterState = attributeNpcFilterState;
        IllusClassRoleFilterState = roleNpcFilterState;
        IllusCollectedFilterState = collectedNpcFilterState;
    }

    public bool CheckIllustratedNpcFilter(NpcIllustrateData data)
    {
        // An NPC is shown only if it passes all four filters: grade, attribute, class role and
        // collected state. The checks stop at the first filter that rejects it.
        if (!IllusNpcGradeFilterState.CheckCondition((int)data.Grade))
        {
            return false;
        }
        if (!IllusAttributeFilterState.CheckCondition(data.Attribute))
        {
            return false;
        }
        if (!IllusClassRoleFilterState.CheckCondition(data.Role))
        {
            return false;
        }
        if (!IllusCollectedFilterState.CheckCondition(data.IsGain))
        {
            return false;
        }

        return true;
    }

    public void InitIllustratedItemFilter()
    {
        // Resets the grade, equip-type and equipable filters used by CheckIllustratedItemFilter to
        // select-all.
        IllusItemGradeFilterState.SelectEqualAll();
        IllusEquipTypeFilterState.SelectIllustationAll();
        IllusItemEquipableFilterState.SelectIllustationAll();
    }

    public void SetIllustratedItemFilter(GradeFilter gradeItemFilterState, EquipTypeFilter itemEquipFilterState, ItemEquipableFilter itemEquipableFilterState)
    {
        IllusItemGradeFilterState = gradeItemFilterState;
        IllusEquipTypeFilterState = itemEquipFilterState;
        IllusItemEquipableFilterState = itemEquipableFilterState;
    }

    public bool CheckIllustratedItemFilter(Item_Data data, string selectClass)
    {
        // An item passes only if its grade, equip type and class fit the filters. The class check
        // compares the selected class string with the item's CLASS field.
        if (!IllusItemGradeFilterState.CheckCondition((int)data.GRADE))
        {
            return false;
        }
        if (!IllusEquipTypeFilterState.CheckCondition(data.EQUIP_TYPE))
        {
            return false;
        }
        if (!IllusItemEquipableFilterState.CheckCondition(selectClass, data.CLASS))
        {
            return false;
        }

        return true;
    }

    #endregion 조합 일러스트

    #region Friend

    public ListableDictionary<M2Int64, M2Client.FriendData> FriendDic
    {
        // Exposes the live friend dictionary from mPcData, so callers see changes made by the
        // methods below.
        get { return mPcData.FriendDic; }
    }

    public bool IsFriend(long pcDbId)
    {
        return mPcData.FriendDic.ContainsKey(pcDbId);
    }

    public bool IsApprovalWaitFriend(long pcDbId)
    {
        return mPcData.ApprovalWaitDic.ContainsKey(pcDbId);
    }

    public bool IsRequestFriend(long pcDbId)
    {
        // Request state is kept in a separate list of target ids, filled by AddRequestFriend and
        // cleared by RemoveRequestFriend.
        return mPcData.RequestFriendList.Contains(pcDbId);
    }

    public int GetFriendCount()
    {
        return mPcData.FriendDic.Count;
    }

    public int GetApprovalFriendCount()
    {
        return mPcData.ApprovalWaitDic.Count;
    }

    public long GetFriendPcDbIdbyIndex(int index)
    {
        // Index lookups use the dictionary's List view, so an index is only meaningful against the
        // order of the most recent Sort or rebuild. An index outside that list is not checked
        // here.
        return mPcData.FriendDic.List[index].Id;
    }

    public long GetApprovalFriendPcDbIdByIndex(int index)
    {
        return mPcData.ApprovalWaitDic.List[index].Id;
    }

    public M2Client.FriendData GetFriendDataByDbId(long pcDbId)
    {
        // Returns null when pcDbId is not in the friend dictionary, so callers must handle a
        // missing friend.
        M2Client.FriendData friendData = null;
        mPcData.FriendDic.TryGetValue(pcDbId, out friendData);
        return friendData;
    }

    public M2Client.FriendData GetFriendDataByIndex(int index)
    {
        return mPcData.FriendDic.List[index];
    }

    public SytaVia.SimplePcData GetConnectedFriendDataByIndex(int index)
    {
        // Reads ConnectedFriendDic, a collection that no method here fills or changes.
        return mPcData.ConnectedFriendDic.List[index];
    }

    public List<long> GetFriendPcDbIdList()
    {
        // Builds a new list of ids in the friend dictionary's List order; changing the returned
        // list does not change the dictionary.
        List<long> pcDbIdList = new List<long>();
        List<M2Client.FriendData> frendDataList = mPcData.FriendDic.List;
        for (int i = 0; i < frendDataList.Count; i++)
        {
            pcDbIdList.Add(frendDataList[i].Id);
        }
        return pcDbIdList;
    }

    public List<long> GetApprovalFriendPcDbIdList()
    {
        // Same as GetFriendPcDbIdList, but over the friends waiting for approval.
        List<long> pcDbIdList = new List<long>();
        List<M2Client.FriendData> frendDataList = mPcData.ApprovalWaitDic.List;
        for (int i = 0; i < frendDataList.Count; i++)
        {
            pcDbIdList.Add(frendDataList[i].Id);
        }
        return pcDbIdList;
    }

    public void ChangeSendLastFriendshipPointTime(long friendId, DateTime lastUpdateFrienshipPointTime)
    {
        // An update for an id that is no longer a friend is ignored, so no entry is created here.
        if (mPcData.FriendDic.ContainsKey(friendId))
        {
            mPcData.FriendDic[friendId].LastUpdateFriendShipPointTime = lastUpdateFrienshipPointTime;
        }
    }

    public void ChangeFriendDataByData(SytaVia.FriendData friendData)
    {
        // An existing friend is replaced by a new wrapper built from the server data. An unknown
        // id is recorded in NewFriendPcIds and added with the second constructor argument set to
        // true. The dictionary is not re-sorted here, but the in-stage pick is rebuilt.
        long pcId = friendData.Id;
        if (mPcData.FriendDic.ContainsKey(pcId))
        {
            mPcData.FriendDic[pcId] = new M2Client.FriendData(friendData);
        }
        else
        {
            // The Contains check keeps NewFriendPcIds free of duplicates when the same friend
            // arrives more than once.
            if (!mPcData.NewFriendPcIds.Contains(pcId))
            {
                mPcData.NewFriendPcIds.Add(pcId);
            }

            mPcData.FriendDic.Add(pcId, new M2Client.FriendData(friendData, true));
        }

        SearchEnterStageFriendList();
        SortEnterStageList();
    }

    public M2Client.FriendData GetApprovalFriendDataByIndex(int index)
    {
        return mPcData.ApprovalWaitDic.List[index];
    }

    /// <summary>
    /// Returns null when no approval request exists for pcDbId.
    /// </summary>
    public M2Client.FriendData GetApprovalFriendDataByDbId(long pcDbId)
    {
        M2Client.FriendData friendData = null;
        mPcData.ApprovalWaitDic.TryGetValue(pcDbId, out friendData);
        return friendData;
    }

    public void SetFriendList(GCSendFriendListDataAnsPacket packet)
    {
        // A packet without a map only clears the current friends when Refresh is set; otherwise
        // the existing list is kept as it is.
        if (packet.FriendDataMap == null)
        {
            if (packet.Refresh)
            {
                mPcData.FriendDic.Clear();
            }
            return;
        }

        // Rebuilds the friend dictionary from scratch, so friends missing from the packet are
        // dropped.
        mPcData.FriendDic.Clear();
        Dictionary<long, SytaVia.FriendData>.Enumerator enumer = packet.FriendDataMap.GetEnumerator();
        while (enumer.MoveNext())
        {
            long key = enumer.Current.Key;
            M2Client.FriendData data = new M2Client.FriendData(enumer.Current.Value);
            // Entries with RepresentClassId 0 are logged and skipped, so they never appear in
            // FriendDic.
            if (data.RepresentClassId == 0)
            {
                Debug.LogErrorFormat("friendData Error - RepresentClassId = 0, name = {0}", data.Name);
                continue;
            }

            // Restores the new-friend mark for ids recorded by ChangeFriendDataByData or
            // ApprovalFriend, so the mark survives a full list refresh.
            foreach (M2Int64 pcId in mPcData.NewFriendPcIds)
            {
                if (pcId == key)
                {
                    data.IsNewFriend = true;
                    break;
                }
            }

            mPcData.FriendDic.Add(key, data);
        }

        // Orders the list first by the Newer key and then by representative level, the same order
        // that DeleteFriend and ApprovalFriend apply.
        mPcData.FriendDic.Sort(GetFriendComparison(FriendSortType.Newer, FriendSortType.RepresentLevel));

        SearchEnterStageFriendList();
        SortEnterStageList();
    }

    public void SetApprovalFriendList(GCSendApprovalFriendListDataAnsPacket packet)
    {
        // As in SetFriendList, a null map only clears the approval list when Refresh is set. The
        // indicator below is not reset in that case.
        if (packet.ApprovalFriendDataMap == null)
        {
            if (packet.Refresh)
            {
                mPcData.ApprovalWaitDic.Clear();
            }
            return;
        }

        mPcData.ApprovalWaitDic.Clear();
        Dictionary<long, SytaVia.FriendData>.Enumerator enumer = packet.ApprovalFriendDataMap.GetEnumerator();
        while (enumer.MoveNext())
        {

            KeyValuePair<long, SytaVia.FriendData> pair = enumer.Current;
            // Requests whose RepresentClassId is 0 are logged and left out of ApprovalWaitDic.
            if (pair.Value.RepresentClassId == 0)
            {
                Debug.LogErrorFormat("friendData Error - RepresentClassId = 0, name = {0}", enumer.Current.Value.Name);
                continue;
            }

            mPcData.ApprovalWaitDic.Add(enumer.Current.Key, new M2Client.FriendData(enumer.Current.Value));
        }

        // Sorts by the enum's zero value of FriendSortType, whatever member that is.
        mPcData.ApprovalWaitDic.Sort(GetFriendComparison(default(FriendSortType)));

        // After a non-null rebuild, the pending-approval indicator is turned off.
        IndicatorMgr.Instance.HasNotCheckedApprovalWait = false;
    }

    public void SetFriendRecommendList(GCFriendRecommendListAnsPacket packet)
    {
        // The recommendation list is always emptied first, so a null or empty packet leaves no
        // recommendations.
        FriendRecommendList.Clear();
        if (packet.RecommendList == null || packet.RecommendList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < packet.RecommendList.Count; i++)
        {
            FriendRecommendList.Add(new M2Client.FriendData(packet.RecommendList[i]));
        }

        // Recommendations are ordered by the LastLogin key.
        FriendRecommendList.Sort(GetFriendComparison(FriendSortType.LastLogin));
    }

    public void AddRequestFriend(GCRequestFriendAnsPacket packet)
    {
        mPcData.RequestFriendList.Add(packet.TargetPcId);
    }

    public void RemoveRequestFriend(long pcID)
    {
        mPcData.RequestFriendList.Remove(pcID);
    }

    public void DeleteFriend(long pcDbId)
    {
        // An id of 0 is treated as no target and changes nothing, not even the sort or the
        // in-stage list.
        if (pcDbId == 0)
        {
            return;
        }

        if (mPcData.FriendDic.ContainsKey(pcDbId))
        {
            mPcData.FriendDic.Remove(pcDbId);
        }

        // The re-sort and the in-stage rebuild run even when the id was not a friend.
        mPcData.FriendDic.Sort(GetFriendComparison(FriendSortType.Newer, FriendSortType.RepresentLevel));

        SearchEnterStageFriendList();
        SortEnterStageList();
    }

    public void ApprovalFriend(SytaVia.FriendData friendData)
    {
        // A null argument is ignored. Otherwise the request is always removed from the waiting
        // list before the friend is added.
        if (friendData == null)
        {
            return;
        }

        long pcDbId = friendData.Id;

        if (mPcData.ApprovalWaitDic.ContainsKey(pcDbId))
        {
            mPcData.ApprovalWaitDic.Remove(pcDbId);
        }

        // An id already present in FriendDic is only logged, so the existing entry and its
        // new-friend state stay unchanged.
        if (mPcData.FriendDic.ContainsKey(pcDbId))
        {
            Debug.LogErrorFormat("Already FriendDic has key : {0}", pcDbId);
        }
        else
        {
            // Data with RepresentClassId 0 is rejected with a log, matching the filtering in
            // SetFriendList.
            if (friendData.RepresentClassId == 0)
            {
                Debug.LogErrorFormat("friendData Error - RepresentClassId = 0, name = {0}", friendData.Name);
            }
            else
            {
                if (!mPcData.NewFriendPcIds.Contains(pcDbId))
                {
                    mPcData.NewFriendPcIds.Add(pcDbId);
                }

                mPcData.FriendDic.Add(pcDbId, new M2Client.FriendData(friendData, true));
            }
        }

        // Runs on every non-null call, even when nothing was added, so the list order and the
        // in-stage pick are refreshed.
        mPcData.FriendDic.Sort(GetFriendComparison(FriendSortType.Newer, FriendSortType.RepresentLevel));

        SearchEnterStageFriendList();
        SortEnterStageList();
    }

    public void RefuseFriend(long pcDbId)
    {
        // An id of 0 is ignored; otherwise the approval request is dropped if it exists.
        if (pcDbId == 0)
        {
            return;
        }

        if (mPcData.ApprovalWaitDic.ContainsKey(pcDbId))
        {
            mPcData.ApprovalWaitDic.Remove(pcDbId);
        }
    }

    public void SearchEnterStageFriendList()
    {
        // Both the result list and the shuffle buffer are cleared first, so each call builds a
        // fresh pick.
        InstageFriendList.Clear();
        InstageRndFriendList.Clear();

        // With more than 10 friends, up to 10 eligible friends are chosen at random; with 10 or
        // fewer, every eligible friend is taken.
        if (FriendDic.Count > 10)
        {
            ShuffleFriendList();
        }
        else
        {
            AddFriendList();
        }
    }

    private void ShuffleFriendList()
    {
        // Copies every friend into the buffer that serves as the pool for random draws.
        Dictionary<M2Int64, M2Client.FriendData>.Enumerator enumer = FriendDic.GetEnumerator();
        while (enumer.MoveNext())
        {
            InstageRndFriendList.Add(enumer.Current.Value);
        }

        // maxFriendCount is the size of the pool that has not been drawn yet, and it shrinks by
        // one on each draw.
        int maxFriendCount = FriendDic.Count;
        int resultCount = 0;
        int randomNumber = 0;
        DateTime currentDateTime = TimeUtil.GetCurrentDateTime();

        for (int i = 0; i < InstageRndFriendList.Count; i++)
        {
            // Random.Range with int arguments excludes the upper bound, so the draw always falls
            // inside the remaining pool.
            randomNumber = UnityEngine.Random.Range(0, maxFriendCount);

            // A drawn friend whose stage cooldown has passed is added, and the drawn slot is
            // overwritten with the last pool element, so no friend can be drawn twice. Example:
            // with 15 friends, drawing slot 3 copies slot 14 into slot 3 and leaves 14 in the
            // pool.
            if (CheckFriendLimitTime(InstageRndFriendList[randomNumber].LastEnteredStageTime, currentDateTime) == true)
            {
                InstageFriendList.Add(InstageRndFriendList[randomNumber]);
                InstageRndFriendList[randomNumber] = InstageRndFriendList[--maxFriendCount];
                resultCount++;
                // Stops as soon as 10 friends have been picked.
                if (resultCount >= 10)
                {
                    break;
                }
            }
            else
            {
                // An ineligible friend is removed from the pool in the same way, so each loop pass
                // uses up exactly one pool entry.
                InstageRndFriendList[randomNumber] = InstageRndFriendList[--maxFriendCount];
            }
        }
    }

    private void AddFriendList()
    {
        DateTime currentDateTime = TimeUtil.GetCurrentDateTime();

        Dictionary<M2Int64, M2Client.FriendData>.Enumerator enumer = FriendDic.GetEnumerator();
        while (enumer.MoveNext())
        {
            // Takes each friend whose cooldown has passed, and the IsInstageFriend check keeps any
            // id from being added twice.
            if (CheckFriendLimitTime(enumer.Current.Value.LastEnteredStageTime, currentDateTime) == true)
            {
                if (IsInstageFriend(enumer.Current.Value.Id) == false)
                {
                    InstageFriendList.Add(enumer.Current.Value);
                }
            }
        }
    }

    private bool CheckFriendLimitTime(DateTime time, DateTime currentTime)
    {
        // Returns true once the last stage entry plus EnterStageLimitMinutes is at or before now.
        // Example: with a limit of 30, an entry at 10:00 counts from 10:30 on; at 10:29 the
        // difference is still 60 seconds, so the result is false.
        DateTime limitMinutes = time;
        limitMinutes = limitMinutes.AddMinutes((int)M2SharedConfig.Instance.EnterStageLimitMinutes);
        TimeSpan timeDiffResult = limitMinutes - currentTime;
        if (timeDiffResult.TotalSeconds <= 0)
        {
            return true;
        }

        return false;
    }

    public void SortEnterStageList(bool isSort = false)
    {
        // Called without an argument, as all the friend methods here do, it returns at once and
        // the pick keeps its selection order. Only an argument of true sorts the pick by
        // representative level.
        if (isSort == false)
        {
            return;
        }

        InstageFriendList.Sort(GetFriendComparison(FriendSortType.RepresentLevel));
    }

    private bool IsInstageFriend(M2Int64 pcDbId)
    {
        // Linear scan that compares the ids as long values.
        for (int i = 0; i < InstageFriendList.Count; i++)
        {
            if ((long)InstageFriendList[i].Id == (long)pcDbId)
            {
                return true;
            }
        }

        return false;
    }

    #endregion Friend

    #region TownFriend

    public void InitTownFriendList(List<SytaVia.TownPcData> townFriendList)
    {
        // A null list leaves the current town friends unchanged. Any other list replaces them
        // completely.
        if (townFriendList != null)
        {
            mTownFriendList.Clear();
            for (int i = 0; i < townFriendList.Count; i++)
            {
                // Entries without cache data, or with a class id or representative class id of 0,
                // are logged and skipped.
                if (townFriendList[i].PcCacheData == null)
                {
                    Debug.LogErrorFormat("TownPcData Error - PcCacheData == null, name = {0}", townFriendList[i].Name);
                    continue;
                }
                if (townFriendList[i].PcCacheData.PcClassData.ClassId == 0 || townFriendList[i].RepresentClassId == 0)
                {
                    Debug.LogErrorFormat("TownPcData Error - RepresentClassId = 0, name = {0}", townFriendList[i].Name);
                    continue;
                }                
                // A friend whose class attribute does not match this player's faction is only
                // logged and is still added.
                if (townFriendList[i].PcCacheData.PcClassData.AttrType != GClassHelper.GetPcClassAttributeByFaction(Faction))
                {
                    Debug.LogErrorFormat("친구가 다른 종족 입니다. : PcId : {0}", townFriendList[i].Id);
                }

                mTownFriendList.Add(new M2Client.TownPcData(townFriendList[i]));
            }
        }
    }

    public List<M2Client.TownPcData> GetTownFriendList()
    {
        // Returns the live internal list, not a copy.
        return mTownFriendList;
    }

    public M2Client.TownPcData GetTownFriendData(long pcId)
    {
        // Returns the first entry with a matching id; a missing id is logged and yields null.
        for (int i = 0; i < mTownFriendList.Count; i++)
        {
            if (pcId == mTownFriendList[i].Id)
            {
                return mTownFriendList[i];
            }
        }

        Debug.LogErrorFormat("mTownFriendList에 pcId가 존재하지 않습니다. pcId - {0}", pcId);
        return null;
    }

    #endregion TownFriend

    #region Goddess

    public DateTime GoddessExpireTime
    {
        // A membership is active only while this expiry time lies in the future; see
        // HasGoddessMemberShip.
        get { return mPcData.GoddessExpireTime; }
    }

    public void SetGoddessExpireTime(DateTime time)
    {
        mPcData.GoddessExpireTime = time;
    }

    public bool HasGoddessMemberShip()
    {
        // True while time is still left before GoddessExpireTime; a time that is exactly reached
        // or already past means no membership.
        return TimeUtil.GetDiffRemainTime(mPcData.GoddessExpireTime) > TimeSpan.Zero;
    }

    public bool IsGoddessMemberShipBuyLimited()
    {
        // The first sale package that has a direct-payment function and a user-level function
        // decides the result, and no later package is examined.
        foreach (KeyValuePair<int, SalePackageData> pair in TableDataMgr.Instance.SalePackageTable)
        {
            SalePackageData salePackageTableData = pair.Value;

            if (salePackageTableData.Function.Exists(item => item.Function == ShopFunctionType.DirectPayment))
            {
                ShopFunctionData levelFunc = salePackageTableData.Function.Find(item => item.Function == ShopFunctionType.UserLevel);
                if (levelFunc != null)
                {
                    // The level range comes from the first Value and first SubValue entries.
                    // Example: with a range of 10 to 50, a highest class level of 55 and no
                    // membership, the method returns true.
                    int minLevel = levelFunc.Value[0];
                    int maxLevel = levelFunc.SubValue[0];
                    // The level is read from Player.Instance, not from this object.
                    int maxClassLevel = Player.Instance.GetHighestPcClassLevel();

                    // The result is true only if the level is outside the range and no membership
                    // is active; inside the range, or with a membership, the result is false.
                    bool outOfLevelRange = maxClassLevel < minLevel || maxClassLevel > maxLevel;
                    bool hasNotGoddessMemberShip = !HasGoddessMemberShip();     //여신30일회원권미소지

                    if (outOfLevelRange && hasNotGoddessMemberShip)
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        return false;
    }

    public bool IsGoddessStageAutoSkillEnable(int stageId)
    {
        // Auto-skill needs all of the following: a stage row that exists, a stage of type NORMAL,
        // an active membership and the AutoSkill_Normal_Stage power in the goddess set table.
        Stage_Data tableStageData = M2TableDB.Stage.GetDataByID(stageId);
        if (tableStageData == null)
        {
            return false;
        }

        StageType stageType = M2EnumHelper.ToEnumFast(tableStageData.TYPE, StageType.NORMAL);
        if (stageType != StageType.NORMAL)
        {
            return false;
        }

        if (!HasGoddessMemberShip())
        {
            return false;
        }

        if (!IsGoddessSetPowerEnable(VIPPowerType.AutoSkill_Normal_Stage))
        {
            return false;
        }

        return true;
    }

    public void UpdateSearchGoddess(GameObject icon)
    {
        // Shows the given icon only while the membership is active.
        if (HasGoddessMemberShip() == false)
        {
            icon.SetActive(false);
            return;
        }
        icon.SetActive(true);
    }

    //여신 시간 감소 비율
    public double GetSearchTimeDecreaseGoddessRatio(BuildingCategory category)
    {
        // Without a membership the ratio is 0. With one, the building category picks a power name,
        // and a category with no case here leaves the name empty.
        if (HasGoddessMemberShip() == true)
        {
            Goddess_Set_Data goddessSetedData = GetGoddessSetTableData();
            int powerValue = 100;
            string powerValueType = string.Empty;
            string powerName = string.Empty;

            switch (category)
            {
                case BuildingCategory.Neutral:
                    powerName = VIPPowerType.ReduceSearchTime_NPC_Guardian_Relic.ToString();
                    break;
                case BuildingCategory.War:
                    powerName = VIPPowerType.ReduceSearchTime_BattleField.ToString();
                    break;
                case BuildingCategory.Guild:
                    powerName = VIPPowerType.ReduceSearchTime_GuildMine.ToString();
                    break;
            }

            // POWER_, VALUE_TYPE_ and POWER_VALUE_ are parallel arrays, so the same index reads
            // the name, the value type and the value of one power.
            for (int i = 0; i < goddessSetedData.POWER_.Length; i++)
            {
                if (goddessSetedData.POWER_[i] == powerName)
                {
                    powerValueType = goddessSetedData.VALUE_TYPE_[i];
                    powerValue = (int)goddessSetedData.POWER_VALUE_[i];
                    break;
                }
            }

            // Only Rate values are accepted, and they are converted from a percent: a value of 20
            // gives 0.2. If no power matched, the value type stays empty, so an error is logged
            // and 0 is returned.
            if (powerValueType == VIPPowerValueType.Rate.ToString())
            {
                return powerValue * 0.01;
            }
            else
            {
                Debug.LogErrorFormat("GoddessPowerValueType 오류 : {0} 파워에 {1} 타입 사용 불가", powerName, powerValueType);
            }
        }

        return 0;
    }

    public int GetRewardExpAddPercentGoddess()
    {
        // The experience bonus is the table value of REWARD_EXP_ADD_PERCENT while the membership
        // is active, and 0 otherwise.
        if (HasGoddessMemberShip() == true)
        {
            return GetGoddessSetPowerValue(VIPPowerType.REWARD_EXP_ADD_PERCENT);
        }

        return 0;
    }

    private void InitGoddessSetPowerList()
    {
        // The table is read into GoddessPowerList once, on first use. Each name is parsed into a
        // VIPPowerType with NONE as the fallback, and the value is truncated to int. If the table
        // has no powers, the read is repeated on every call.
        if (GoddessPowerList.Count <= 0)
        {
            Goddess_Set_Data goddessSetedData = GetGoddessSetTableData();
            for (int i = 0; i < goddessSetedData.POWER_.Length; i++)
            {
                GoddessPowerList.Add(M2EnumHelper.ToEnumFast(goddessSetedData.POWER_[i], VIPPowerType.NONE),
                    (int)goddessSetedData.POWER_VALUE_[i]);
            }
        }
    }

    public Goddess_Set_Data GetGoddessSetTableData()
    {
        // The goddess set rules always come from table row 1.
        return M2TableDB.Goddess_Set.GetDataByID(1);
    }

    public bool IsGoddessSetPowerEnable(VIPPowerType type)
    {
        // This only tests whether the table has the power; it does not check whether a membership
        // is active.
        InitGoddessSetPowerList();
        return GoddessPowerList.ContainsKey(type);
    }

    public int GetGoddessSetPowerValue(VIPPowerType type)
    {
        // A power that is not in the table yields 0.
        InitGoddessSetPowerList();
        if (GoddessPowerList.ContainsKey(type))
        {
            return GoddessPowerList[type];
        }
        return 0;
    }

    #endregion Goddess

    #region Guild

    public void SetGuildName(string guildName)
    {
        mPcData.GuildName = guildName;
    }

    public void SetGuildLevel(int level)
    {
        mPcData.GuildLevel = level;
    }

    public void SetGuildPosition(GuildPosition position)
    {
        mPcData.GuildPosition = position;
    }

    public void SetGuildEmblem(SytaVia.GuildEmblem emblem)
    {
        // Stores a client-side wrapper built from the server emblem.
        mPcData.GuildEmblem = new M2Client.GuildEmblem(emblem);
    }

    public void SetGuildSkillLevel(byte[] guildSkillLevel)
    {
        // A null array resets every skill level to 0, which also recomputes the goods bonus and
        // the combat power.
        if (guildSkillLevel == null)
        {
            SetGuildSkillLvDefault();
            return;
        }

        // Fills the list with zeros first, so the index writes below hit existing slots.
        if (GuildSkillLv.Count == 0)
        {
            SetGuildSkillLvDefault();
        }

        // Copies the levels by index; slots beyond the array's length keep their previous values.
        for (int i = 0; i < guildSkillLevel.Length; i++)
        {
            GuildSkillLv[i] = guildSkillLevel[i];
        }

        // The combat power and the goods bonus are recomputed so they match the new skill levels.
        UpdateGuildSkillCombatPower();
        UpdateGoodsBonusOfGuildSkill();
    }

    private void SetGuild(long guildId, string guildName, int guildLevel, GuildPosition position)
    {
        // GuildId is stored directly, and the name, level and position go through their setters.
        mPcData.GuildId = guildId;
        SetGuildName(guildName);
        SetGuildLevel(guildLevel);
        SetGuildPosition(position);
    }

    public void CreateGuild(long guildId, string guildName)
    {
        // Clears all previous guild state before the new guild is set; the creator becomes Master
        // at level 1.
        RemoveGuild();

        SetGuild(guildId, guildName, 1, GuildPosition.Master);
    }

    public void JoinGuild(long guildId, string guildName, int guildLevel)
    {
        // A joining player becomes a Normal member at the level the caller passes in.
        RemoveGuild();

        SetGuild(guildId, guildName, guildLevel, GuildPosition.Normal);
    }

    public void RemoveGuild()
    {
        // Zero id, empty name and level 0 with GuildPosition.NONE mark the player as having no
        // guild.
        SetGuild(0, string.Empty, 0, GuildPosition.NONE);
        // The skill levels, the member map, the share NPCs, the battlefield spot and the guild
        // chat are all reset, so no data from the old guild remains.
        SetGuildSkillLvDefault();
        SetGuildMemberList(null);
        SetGuildShareNpcDataList(null);
        SetBattleFieldSelectSpotIndex(0);
        ClearGuildChat();
    }


    public void ClearGuildChat()
    {
        // Clears the guild chat channel and turns off its new-message indicator.
        ChattingMgr.Instance.ClearChatData(ChatChannelType.GUILD);
        IndicatorMgr.Instance.SetNewGuildChat(false);
    }

    public void SetGuildSkillLevel(GuildSkillValue skillValue)
    {
        // The defaults are filled before the null checks, so a null value still leaves one zero
        // level per skill when the list was empty.
        if (GuildSkillLv.Count == 0)
        {
            SetGuildSkillLvDefault();
        }
        if (skillValue == null)
        {
            return;
        }
        if (skillValue.LvExpList == null)
        {
            return;
        }

        // Each entry's Level is written to the matching slot; slots beyond the list keep their
        // values.
        for (int i = 0; i < skillValue.LvExpList.Count; i++)
        {
            GuildSkillLv[i] = skillValue.LvExpList[i].Level;
        }

        UpdateGuildSkillCombatPower();
        UpdateGoodsBonusOfGuildSkill();
    }

    public void UpdateGuildSkillCombatPower()
    {
        // Returns without doing anything when mPcData is not set, so this is safe to call before
        // the player data is loaded.
        if (mPcData == null)
        {
            return;
        }

        mPcData.UpdateAllCombatPower();
    }

    public void SetGuildSkillLvDefault()
    {
        // Builds one zero level for each row of the Guild_Skill table, so the list length follows
        // the table.
        GuildSkillLv.Clear();
        var data = M2TableDB.Guild_Skill.rowsByID;
        for (int i = 0; i < data.Count; i++)
        {
            GuildSkillLv.Add((byte)0);
        }

        UpdateGoodsBonusOfGuildSkill();
        UpdateGuildSkillCombatPower();
    }

    public void SetGuildInfo(GuildInfo info)
    {
        // The position is worked out here: Master when this player's id equals MasterPcId, Normal
        // otherwise. GuildId itself is not changed.
        GuildPosition position = GuildPosition.Normal;
        if (PcDbId == info.MasterPcId)
        {
            position = GuildPosition.Master;
        }
        SetGuildName(info.GuildName);
        SetGuildLevel(info.GuildLevel);
        SetGuildPosition(position);
        SetGuildEmblem(info.Emblem);

        // Also stores the battlefield spot selected by the guild.
        SetBattleFieldSelectSpotIndex(info.SelectedBattleField);
    }

    public void SetGuildMemberList(List<GuildMemberInfo> memberList)
    {
        // The member map is always cleared, so passing null, as RemoveGuild does, leaves it empty.
        mGuildMemberList.Clear();
        if (memberList == null)
        {
            return;
        }

        for (int i = 0; i < memberList.Count; i++)
        {
            M2Client.SimplePcData memberInfo = new M2Client.SimplePcData(memberList[i]);
            // Members are keyed by Id, so a later entry with the same Id replaces an earlier one.
            mGuildMemberList[memberInfo.Id] = memberInfo;
        }
    }

    public M2Client.SimplePcData GetGuildMemberSimplePcdata(long pcDbId)
    {
        M2Client.SimplePcData simplePcdata = null;
        // Returns null for a player who is not in the member map.
        mGuildMemberList.TryGetValue(pcDbId, out simplePcdata);
        return simplePcdata;
    }

    // 길드 이름 변경 설정한 후에 해제가 되었는지 체크
    public bool CheckGuildChangeName()
    {
        // A positive amount means a guild name change is available.
        return mPcData.GuildChangeName > 0;
    }

    public void SetGuildChangeName(int amount)
    {
        // 길드 이름 변경에 설정 되어져 있지 않은 상황에서 설정 되었다면
        if (mPcData.GuildChangeName == 0 && amount > 0)
        {
            // 설정후에 해제가 되었는지 체크 하기 위해 각 값을 설정함. (이값은 스테이지 변경시에 초기화 됨)
            mFristCheckGuildChangeName = true;
        }
        // The one-time flag is set only when the amount goes from 0 to a positive number. Example:
        // a change from 0 to 3 sets the flag, while a later change from 3 to 5 does not set it
        // again.
        mPcData.GuildChangeName = amount;
    }

    /// <summary>
    /// 최초로 길드 변경 상태를 체크하는 함수.
    /// </summary>
    /// <returns>길드 이름 변경에 설정 후에 해제가 된 시점에 true, 이외는 false.</returns>
    public bool FirstCheckGuildNameChange()
    {
        // Returns true once, while the flag is set and the amount is still positive, and then
        // clears the flag, so the next call returns false.
        if (mFristCheckGuildChangeName && CheckGuildChangeName())
        {
            mFristCheckGuildChangeName = false;
            return true;
        }

        return false;
    }

    public M2Int64 GetMyGuildShareNpcDbId()
    {
        return mMyGuildShareNpcDbId;
    }

    public void SetMyGuildShareNpcDbId(long npcDbId)
    {
        mMyGuildShareNpcDbId = npcDbId;
    }

    public void InitGuildShareNpcNextAvailableTime(long myShareNpcDbId, List<GuildShareNpcReuseTimeData> reuseTimeDataList)
    {
        // Stores this player's own share NPC id and then replaces all reuse-time data.
        SetMyGuildShareNpcDbId(myShareNpcDbId);

        // The map is cleared even when the list is null, so a null list leaves no reuse times.
        mGuildShareNpcNextAvailableTime.Clear();

        if (reuseTimeDataList == null)
        {
            return;
        }

        for (int i = 0; i < reuseTimeDataList.Count; i++)
        {
            GuildShareNpcReuseTimeData data = reuseTimeDataList[i];
            // Each owner's whole content-time map is stored as given, and a later entry for the
            // same owner replaces an earlier one.
            mGuildShareNpcNextAvailableTime[data.OwnerPcId] = data.ReuseTimeMap; //콘텐츠시간맵
        }
    }

    private void UpdateGuildShareNpcAvailableTime(GuildNpcContentsType type, long targetPcDbId, DateTime nextAvailableTime)
    {
        // An owner that is not yet known gets a new inner map that uses
        // GuildNpcContentsTypeComparer.
        if (!mGuildShareNpcNextAvailableTime.ContainsKey(targetPcDbId))
        {
            mGuildShareNpcNextAvailableTime.Add(targetPcDbId,
                new Dictionary<GuildNpcContentsType, DateTime>(new GuildNpcContentsTypeComparer()));
        }

        // Sets or overwrites the time for this one content type, leaving the owner's other types
        // unchanged.
        mGuildShareNpcNextAvailableTime[targetPcDbId][type] = nextAvailableTime;   //특정 컨텐츠의 재사용 시간 리스트
    }

    public void UpdateGuildShareNpcAvailableTime(GuildNpcContentsType type, List<GuildShareNpcReuseTimeUpdateData> list)
    {
        // A null list changes nothing. Each entry writes the given content type's time for its
        // owner.
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            UpdateGuildShareNpcAvailableTime(type, list[i].OwnerPcId, list[i].ReuseTime);
        }
    }

    public bool IsAvailableGuildShareNpc(long targetPcDbId, GuildNpcContentsType type)
    {
        // An owner or content type with no stored time counts as available; only a time still in
        // the future blocks use.
        Dictionary<GuildNpcContentsType, DateTime> nextAvailableTime = null;
        if (mGuildShareNpcNextAvailableTime.TryGetValue(targetPcDbId, out nextAvailableTime))
        {
            if (nextAvailableTime != null)
            {
                DateTime time;
                if (nextAvailableTime.TryGetValue(type, out time))
                {
                    if (TimeUtil.GetDiffRemainTime(time) > TimeSpan.Zero)
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    public DateTime GetNearTimeAvailableGuildShareNpc(GuildNpcContentsType type)
    {
        // The default DateTime, with Ticks equal to 0, marks that no time has been found yet, and
        // it is also the result when nothing matches.
        DateTime result = new DateTime();
        Dictionary<GuildNpcContentsType, DateTime> nextAvailableTime = null;
        // Only owners in mGuildShareNpcDataList are checked. The earliest stored time wins, even
        // one already in the past. Example: times of 11:50 and 12:05 give 11:50.
        for (int i = 0; i < mGuildShareNpcDataList.Count; i++)
        {
            M2Client.GuildShareNpcData data = mGuildShareNpcDataList[i];
            if (mGuildShareNpcNextAvailableTime.TryGetValue(data.OwnerPcDbId, out nextAvailableTime))
            {
                if (nextAvailableTime != null)
                {
                    DateTime time;
                    if (nextAvailableTime.TryGetValue(type, out time))
                    {
                        if (result.Ticks == 0 || result > time)
                        {
                            result = time;
                        }
                    }
                }
            }
        }

        return result;
    }

    public List<M2Client.GuildShareNpcData> GetGuildShareNpcDataList()
    {
        // Returns the live internal list, not a copy.
        return mGuildShareNpcDataList;
    }

    public void SetGuildShareNpcDataList(List<SytaVia.GuildShareNpcData> list)
    {
        // The list is always cleared first, so a null argument, as passed by RemoveGuild, leaves
        // it empty.
        mGuildShareNpcDataList.Clear();

        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            M2Client.GuildShareNpcData data = new M2Client.GuildShareNpcData(list[i]);
            mGuildShareNpcDataList.Add(data);
        }
    }

    public List<M2Client.GuildShareNpcData> GetAvailableGuildShareNpcDataList(GuildNpcContentsType type)
    {
        List<M2Client.GuildShareNpcData> resultList = new List<M2Client.GuildShareNpcData>();
        for (int i = 0; i < mGuildShareNpcDataList.Count; i++)
        {
            // Filters on each NPC entry's own IsAvailable check, not on the reuse-time map above.
            if (mGuildShareNpcDataList[i].IsAvailable(type) == true)
            {
                resultList.Add(mGuildShareNpcDataList[i]);
            }
        }

        return resultList;
    }

    public M2Client.GuildShareNpcData GetGuildShareNpcData(long ownerPcDbId)
    {
        // Linear search that returns the first entry whose owner matches, or null.
        for (int i = 0; i < mGuildShareNpcDataList.Count; i++)
        {
            if ((long)mGuildShareNpcDataList[i].OwnerPcDbId == ownerPcDbId)
            {
                return mGuildShareNpcDataList[i];
            }
        }

        return null;
    }

    public M2Client.NpcClassData GetGuildShareNpcClassData(long ownerPcDbId)
    {
        M2Client.GuildShareNpcData data = GetGuildShareNpcData(ownerPcDbId);
        // Returns null when the owner has no share NPC entry.
        if (data != null)
        {
            return data.NpcData;
        }

        return null;
    }

    #endregion Guild

}

/*
 * Keeps the player's client-side land, mail, membership and NPC state in sync with server data and
 * answers questions about it. Server lists arrive through the Set and Update methods, which
 * rebuild the dictionaries that the Has, Get and Can queries read. Membership expiry is noticed
 * lazily: remain-time checks queue expired types and HasMembership() removes them and rebuilds the
 * merged power table. NPC lock flags and per-NPC look hiding are saved to small binary files per
 * user, and the lock files can only be applied after the NPC dictionaries are filled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using SytaVia;
using M2Client;

using LandData = M2Client.LandData;
using NpcClassData = M2Client.NpcClassData;
using NpcStorageData = M2Client.NpcStorageData;
using M2;
using EquipItem = M2Client.EquipItem;

public partial class BasePlayer
{
    #region Pc data
    /// <summary>
    /// Refreshes the player's single active land event from a server stage. Every land's event is
    /// cleared first, so at most the target land holds event data afterwards.
    /// </summary>
    public void UpdateLandEventNotify(LandEventStageCln landEventStage)
    {
        if (null == LandDic)
        {
            Debug.LogError("LandDic is null.");
            return;
        }

        // A null stage means no event is running, so all land events are cleared and no indicator
        // refresh is queued.
        if (null == landEventStage)
        {
            ClearAllLandEvent();
            return;
        }

        // 이미 있던 LandEventSequence인지 체크
        bool isNewEvent = true;
        // This loop has two jobs. It reads each land's old sequence before ClearLandEvent wipes
        // it, so the newness check has to happen in the same pass and before the clear.
        List<LandData> landList = LandDic.List;
        for (int i = 0, count = landList.Count; i < count; ++i)
        {
            LandData land = landList[i];
            if (null == land)
                continue;
            var landEventData = land.GetLandEventData();
            if (null != landEventData && landEventData.GetLandEventSequence() == landEventStage.Sequence)
                isNewEvent = false;

            // 일단 모두 초기화.
            land.ClearLandEvent();
        }

        // The stage's land id is cast to M2Int64 to match the dictionary key type used by
        // GetLandData.
        LandData landData = GetLandData((M2Int64)landEventStage.LandId);
        if (null == landData)
        {
            Debug.LogErrorFormat("don`t have land (PCId : {0}, LandDbId : {1}, Type : {2})", PcDbId, landEventStage.LandId, landEventStage.Type);
            return;
        }

        // When GLandHelper reports the stage as unavailable, the target land stays cleared and no
        // chat message or indicator refresh follows.
        if (GLandHelper.IsAvailableLandEvent(landEventStage) == false)
        {
            landData.ClearLandEvent();
            return;
        }

        landData.SetLandEventData(landEventStage);

        //신규일 때만 채팅 메시지 업데이트
        if (isNewEvent)
        {
            ChattingMgr.Instance.UpdateMyLandEventMessage(landEventStage);
        }

        // Both the main and quick PvP indicators are queued for refresh so that the new event
        // state shows up in each.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUICK_PVP);
    }

    /// <summary>
    /// Returns true as soon as one land with a positive TableId has an event. Lands with TableId of
    /// zero or below are skipped.
    /// </summary>
    public bool HasLandEvent()
    {
        List<LandData> landList = LandDic.List;
        for (int i = 0, count = landList.Count; i < count; ++i)
        {
            LandData land = landList[i];
            if (land.TableId <= 0)
                continue;
            if (true == land.HasLandEvent())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each server land entry goes through SetCreateLandData. A null list is ignored and leaves the
    /// existing lands as they are.
    /// </summary>
    public void SetLandDataList(List<SytaVia.LandData> list)
    {
        if (null == list)
            return;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            this.SetCreateLandData(list[i]);
        }
    }
    
    public void UpdateNeedHelp(bool enable)
    {
        NeedHelp = enable;
    }

    /// <summary>
    /// Scans the lands for one with a positive TableId that CanAssemble reports ready. Returns
    /// false for an empty list.
    /// </summary>
    public bool HasAvailableAssembleLand()
    {
        List<LandData> landList = mPcData.LandDic.List;
        for (int i = 0; i < landList.Count; ++i)
        {
            LandData land = landList[i];
            if (land.TableId <= 0)
                continue;
            if (true == land.CanAssemble())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same scan as HasAvailableAssembleLand, but it asks IsProduce instead.
    /// </summary>
    public bool HasAvailableHarvestLand()
    {
        List<LandData> landList = mPcData.LandDic.List;
        for (int i = 0; i < landList.Count; ++i)
        {
            LandData land = landList[i];
            if (land.TableId <= 0)
                continue;
            if (true == land.IsProduce())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The player's GuildPosition is passed to each land, so the answer depends on both land state
    /// and guild rank.
    /// </summary>
    public bool IsLandGuildHelpRequestEnable()
    {
        List<LandData> landList = mPcData.LandDic.List;
        for (int i = 0; i < landList.Count; ++i)
        {
            LandData land = landList[i];
            if (land.TableId <= 0)
                continue;
            if (true == land.IsProduceGuildHelp(GuildPosition))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces the list of land events that other players want help with. A null list empties it
    /// instead of replacing it.
    /// </summary>
    public void UpdateLandEventHelpList(List<LandEventStageCln> list)
    {
        if (null == list)
            LandEventHelpList.Clear();
        else
        {
            // The new list is built fully before it is assigned, so readers never see a
            // half-filled list.
            List<LandEventData> landEventHelpList = new List<LandEventData>();
            for (int i = 0; i < list.Count; ++i)
            {
                LandEventData landEventData = new LandEventData(list[i]);
                landEventHelpList.Add(landEventData);
            }
            LandEventHelpList = landEventHelpList;

            // The entered-sequence set is only pruned once it holds 100 or more entries. Pruning
            // keeps just the sequences that still appear in the incoming help list. For example, a
            // set of 120 sequences with an incoming list of 5, 7 and 9, where only 5 and 9 are in
            // the set, becomes {5, 9}.
            if (LandEventEnterLandSequenceList.Count >= 100)
            {
                //서버에 맞춰 100개 이상 쌓인 데이터 정리
                List<M2Int64> sequenceList = new List<M2Int64>();
                for (int i = 0; i < list.Count; i++)
                {
                    sequenceList.Add((M2Int64)list[i].Sequence);
                }

                HashSet<M2Int64> removedSequenceList = new HashSet<M2Int64>();
                for (int i = 0; i < sequenceList.Count; i++)
                {
                    if (LandEventEnterLandSequenceList.Contains(sequenceList[i]))
                    {
                        removedSequenceList.Add(sequenceList[i]);
                    }
                }

                LandEventEnterLandSequenceList.Clear();
                LandEventEnterLandSequenceList = removedSequenceList;
            }

        }
    }

    /// <summary>
    /// Finds the help entry that matches both the owner's PC id and the event sequence. It replaces
    /// that entry with the new stage, or removes it when the stage is null.
    /// </summary>
    public void UpdateLandEventHelp(long landOwnerId, long landEventSequence, LandEventStageCln landEventStage)
    {
        for (int i = 0; i < LandEventHelpList.Count; i++)
        {
            LandEventData landEventData = LandEventHelpList[i];
            if (landEventData.SimplePcData.Id == landOwnerId && landEventData.LandEventSequence == landEventSequence)
            {
                if (landEventStage != null)
                    LandEventHelpList[i] = new LandEventData(landEventStage);
                else
                    LandEventHelpList.RemoveAt(i);
                // The loop stops after the first match. After a RemoveAt the indices have shifted,
                // so going on would skip the element that moved into slot i.
                break;
            }
        }
    }

    public bool HasLandEventHelp()
    {
        return LandEventHelpList.Count > 0;
    }

    #region mail
    public void SetMailInfo(MailInfo mailInfo)
    {
        mMailInfo = mailInfo;
    }

    /// <summary>
    /// Adds up the per-category counts from MailCategoryCount. It does not count mMailDic, so the
    /// total reflects the server counts even for mail not yet loaded.
    /// </summary>
    public int GetMailCount()
    {
        int count = 0;
        foreach (var item in MailCategoryCount)
            count += item.Value;
        return count;
    }

    public void SetNewMailReady(bool enable)
    {
        mNewMailReady = enable;
    }

    public bool GetNewMailReady()
    {
        return mNewMailReady;
    }

    /// <summary>
    /// Sending is allowed while today's count is below the configured daily limit, or once the
    /// current time reaches the next 03:00 UTC reset after the last send. For example, with a limit
    /// of 10 and 10 mails sent, this returns false until that reset time passes.
    /// </summary>
    public bool CanSendMail()
    {
        // This method reads mMailInfo, so SetMailInfo must have been called first.
        int limitCount = (int)M2SharedConfig.Instance.SEND_MAIL_LIMIT_COUNT_ON_DAY;
        DateTime resetTime = TimeUtil.GetNextResetTime03HourUtc(mMailInfo.LastSendMailTime);
        if (mMailInfo.TodaySendMailCount < limitCount || TimeUtil.GetCurrentDateTime() >= resetTime)
            return true;
        return false;
    }

    /// <summary>
    /// An unknown category returns 0. The stored ushort is widened to int for callers.
    /// </summary>
    public int GetMailCategoryCount(MailTabCategory category)
    {
        ushort count = 0;
        bool ret = MailCategoryCount.TryGetValue(category, out count);
        if (ret)
        {
            return count;
        }
        return 0;
    }

    public void SetMailCategoryCount(MailTabCategory category, ushort count)
    {
        MailCategoryCount[category] = count;
    }

    /// <summary>
    /// Decrements a category's count by one and stops at zero. An unknown category is not added.
    /// </summary>
    public void RemoveMailCategoryCount(MailTabCategory category)
    {
        ushort count = 0;
        bool ret = MailCategoryCount.TryGetValue(category, out count);
        if (ret && count > 0)
        {
            --count;
            MailCategoryCount[category] = count;
        }
    }

    /// <summary>
    /// Creates an empty id list the first time a category is asked for. Callers can then Add or
    /// Remove on the returned list without checking for null, and changes go straight into
    /// mMailCategoryDic.
    /// </summary>
    public List<long> GetMailCategoryList(MailTabCategory category)
    {
        if (false == mMailCategoryDic.ContainsKey(category))
        {
            mMailCategoryDic.Add(category, new List<long>());
        }

        return mMailCategoryDic[category];
    }

    /// <summary>
    /// A mail whose id is already stored is ignored. This keeps the id from being added twice to
    /// its category list.
    /// </summary>
    public void AddMail(MailData mail)
    {
        if (mMailDic.ContainsKey(mail.MailId) == false)
        {
            mMailDic[mail.MailId] = mail;
            GetMailCategoryList(mail.Category).Add(mail.MailId);
        }
    }

    /// <summary>
    /// Removes the mail from its category list, decrements the category count and drops it from
    /// mMailDic. An unknown id changes nothing.
    /// </summary>
    public void DeleteMail(long mailId)
    {
        if (mMailDic.ContainsKey(mailId) == true)
        {
            MailData mail = mMailDic[mailId];
            GetMailCategoryList(mail.Category).Remove(mail.MailId);
            RemoveMailCategoryCount(mail.Category);
            mMailDic.Remove(mailId);
        }
    }

    public MailData GetMailData(long mailId)
    {
        MailData mail = null;
        if (mMailDic.TryGetValue(mailId, out mail))
        {
            return mail;
        }
        return null;
    }

    /// <summary>
    /// A sender PC id above zero marks mail sent by another player.
    /// </summary>
    public bool CheckFriendMail(MailData mail)
    {
        return mail.SenderPcId > 0;
    }
    #endregion

    #region VIP
    /// <summary>
    /// Replaces all owned memberships with the server map. The int keys are cast to MembershipType.
    /// </summary>
    public void SetMembershipDic(Dictionary<int, DateTime> membership)
    {
        mMembershipDic.Clear();
        if (null != membership)
        {
            foreach (var item in membership)
            {
                MembershipType type = (MembershipType)item.Key;
                mMembershipDic[type] = item.Value;
            }
        }

        // The full power table must exist before the active powers are rebuilt, because
        // UpdateActiveMembershipPowerDic reads entries from mAllMembershipPowerDic.
        InitAllMembershipPowerDic();
        UpdateActiveMembershipPowerDic();
    }

    /// <summary>
    /// Adds or extends a single membership with its new expiry time, then rebuilds the merged
    /// active powers.
    /// </summary>
    public void UpdateMembershipDic(int tableId, DateTime expireTime)
    {
        MembershipType type = (MembershipType)tableId;
        mMembershipDic[type] = expireTime;

        UpdateActiveMembershipPowerDic();
    }

    /// <summary>
    /// Builds, only once, the list of powers for each membership from the Membership table. Row
    /// index i maps to MembershipType i + 1, so row 0 becomes type 1.
    /// </summary>
    private void InitAllMembershipPowerDic()
    {
        if (mAllMembershipPowerDic.Count > 0)
            return;

        var rows = M2TableDB.Membership.Rows;
        for (int i = 0; i < rows.Length; i++)
        {
            MembershipType type = (MembershipType)i + 1;
            mAllMembershipPowerDic[type] = new List<VipSystem.VipPowerInfo>();
            Membership_Data data = rows[i];
            // POWER_, VALUE_TYPE_, POWER_VALUE_ and POWER_STRING_ are read as parallel arrays that
            // share index j.
            for (int j = 0; j < data.POWER_.Length; j++)
            {
                // Power slots that are empty or zero are skipped, so a type's list holds only the
                // slots that are filled in.
                if (StringExt.IsNullOrEmtpyOrZero(data.POWER_[j]))
                    continue;

                var vipPowerInfo = new VipSystem.VipPowerInfo();
                // A power or value-type text that does not parse falls back to NONE.
                vipPowerInfo.Type = M2EnumHelper.ToEnumFast(data.POWER_[j], VIPPowerType.NONE);
                vipPowerInfo.ValueType = M2EnumHelper.ToEnumFast(data.VALUE_TYPE_[j], VIPPowerValueType.NONE);
                vipPowerInfo.Value = data.POWER_VALUE_[j];
                vipPowerInfo.String = data.POWER_STRING_[j];

                mAllMembershipPowerDic[type].Add(vipPowerInfo);
            }
        }
    }

    /// <summary>
    /// Rebuilds the merged powers of all memberships that are still active. When two active
    /// memberships grant the same power type, their values are added together. For example, two
    /// memberships that each give DecreaseHuntingTime 10 yield a single entry of 20.
    /// </summary>
    private void UpdateActiveMembershipPowerDic() // 변경 될 수 있는 시기 : 멤버십 획득, 멤버십 만료
    {
        mActiveMembershipPowerDic.Clear();
        foreach (var item in mMembershipDic)
        {
            MembershipType type = item.Key;
            // HasMembership(type) goes through GetMembershipRemainTime, so this loop also queues
            // any expired types it meets.
            if (HasMembership(type))
            {
                var powerList = mAllMembershipPowerDic[type];
                for (int i = 0, count = powerList.Count; i < count; i++)
                {
                    var powerInfo = powerList[i];
                    if (mActiveMembershipPowerDic.ContainsKey(powerInfo.Type))
                    {
                        var ownPowerInfo = mActiveMembershipPowerDic[powerInfo.Type];
                        ownPowerInfo.Value = ownPowerInfo.Value + powerInfo.Value;
                    }
                    else
                    {
                        // The first power of a type is stored as a clone. Later additions then
                        // change the clone, and the shared entry in mAllMembershipPowerDic keeps
                        // its table value.
                        mActiveMembershipPowerDic[powerInfo.Type] = powerInfo.Clone();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports whether any owned membership is still active, then purges the expired ones found
    /// during the check. The purge runs after the foreach because removing from mMembershipDic
    /// while enumerating it would throw.
    /// </summary>
    private bool HasMembership()
    {
        bool hasMembership = false;
        foreach (var item in mMembershipDic)
        {
            if (HasMembership(item.Key)) // 여기서 멤버십 만료를 체크할 수도 있다
            {
                hasMembership = true;
            }
        }

        RemoveExpiredMembership();
        return hasMembership;
    }

    public bool HasMembership(MembershipType type)
    {
        if (GetMembershipRemainTime(type) > TimeSpan.Zero)
            return true;
        return false;
    }

    private void RemoveExpiredMembership()
    {
        if (mExpiredMembershipList.Count <= 0)
            return;

        for (int i = 0; i < mExpiredMembershipList.Count; i++)
        {
            var membershipType = mExpiredMembershipList[i];
            if (mMembershipDic.ContainsKey(membershipType))
                mMembershipDic.Remove(membershipType);
        }

        mExpiredMembershipList.Clear();
        UpdateActiveMembershipPowerDic();
    }

    /// <summary>
    /// A missing type has an expiry of DateTime.MinValue and is never queued. A real expiry with
    /// zero or negative remaining time is queued for RemoveExpiredMembership. The same type can be
    /// queued more than once, and the removal's ContainsKey check covers that.
    /// </summary>
    public TimeSpan GetMembershipRemainTime(MembershipType type)
    {
        DateTime expireTime = GetMembershipExpireTime(type);
        TimeSpan remainTime = TimeUtil.GetDiffRemainTime(expireTime);
        if (expireTime > DateTime.MinValue && remainTime <= TimeSpan.Zero)
            mExpiredMembershipList.Add(type);
        return remainTime;
    }

    /// <summary>
    /// TryGetValue leaves expireTime at DateTime.MinValue when the type is not owned.
    /// </summary>
    private DateTime GetMembershipExpireTime(MembershipType type)
    {
        DateTime expireTime;
        mMembershipDic.TryGetValue(type, out expireTime);
        return expireTime;
    }

    /// <summary>
    /// Returns true if any of the given power types is active. HasMembership() runs first, so
    /// expired memberships are purged and the active powers rebuilt before the lookup.
    /// </summary>
    public bool HasMembershipPower(params VIPPowerType[] types) // ex) VIPPowerType.MorrisRevive, VIPPowerType.ExtraEvent
    {
        if (HasMembership())
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (HasMembershipPower(types[i]))
                    return true;
            }
        }

        return false;
    }

    private bool HasMembershipPower(VIPPowerType type)
    {
        return mActiveMembershipPowerDic.ContainsKey(type);
    }

    /// <summary>
    /// Returns the merged active power entry, or null. The returned object is the live entry in
    /// mActiveMembershipPowerDic.
    /// </summary>
    public VipSystem.VipPowerInfo GetMembershipPowerInfo(VIPPowerType type)
    {
        if (HasMembership() && HasMembershipPower(type))
            return mActiveMembershipPowerDic[type];

        return null;
    }

    /// <summary>
    /// Truncates the merged power value to int and returns 0 when the power is not active.
    /// </summary>
    public int GetMembershipPowerValue(VIPPowerType type)
    {
        var powerInfo = GetMembershipPowerInfo(type);
        if (powerInfo != null)
            return (int)powerInfo.Value;

        return 0;
    }

    /// <summary>
    /// Checks every membership type known from the table. It returns false when that table has not
    /// been loaded, since there are no keys to check.
    /// </summary>
    public bool HasPurchasableMembership()
    {
        foreach (var item in mAllMembershipPowerDic)
        {
            if (IsPurchasableMembership(item.Key))
                return true;
        }
        return false;
    }

    /// <summary>
    /// With no active membership every type can be bought. Otherwise a type is blocked when an
    /// owned membership has the same GROUP_ID, so the player cannot stack memberships from one
    /// group.
    /// </summary>
    public bool IsPurchasableMembership(MembershipType type)
    {
        if (HasMembership())
        {
            int groupId = GetMembershipGroupId(type);
            foreach (var item in mMembershipDic)
            {
                int ownGroupId = GetMembershipGroupId(item.Key);
                if (ownGroupId == groupId)
                    return false;
            }
        }

        return true;
    }

    private int GetMembershipGroupId(MembershipType type)
    {
        Membership_Data data = M2TableDB.Membership.GetDataByID((int)type);
        return data.GROUP_ID;
    }

    /// <summary>
    /// Auto-skill is allowed only for Dungeon stages, and only when an active membership grants
    /// EnableAutoStage. An unknown stage id returns false. A TYPE text that does not parse is
    /// treated as Dungeon.
    /// </summary>
    public bool IsMembershipStageAutoSkillEnable(int stageId)
    {
        Stage_Data stage = M2TableDB.Stage.GetDataByID(stageId);
        if (stage == null)
            return false;
        StageType type = M2EnumHelper.ToEnumFast<StageType>(stage.TYPE, StageType.Dungeon);

        if (type != StageType.Dungeon)
            return false;

        if (HasMembership() == false)
            return false;

        if (HasMembershipPower(VIPPowerType.EnableAutoStage) == false)
            return false;

        return true;
    }

    /// <summary>
    /// Turns the membership power for a recruit search category into a fraction. For example, a
    /// Percent power of 15 returns 0.15.
    /// </summary>
    public double GetSearchTimeDecreaseMembershipRatio(BuildingCategory category)
    {
        if (HasMembership())
        {
            VIPPowerType type;
            switch (category)
            {
                case BuildingCategory.RECRUIT_HUNTING_SEARCH:
                    {
                        type = VIPPowerType.DecreaseHuntingTime;
                    }
                    break;
                case BuildingCategory.RECRUIT_HIJACK_SEARCH:
                    {
                        type = VIPPowerType.DecreaseHijackTime;
                    }
                    break;
                case BuildingCategory.RECRUIT_DELIVERY_SEARCH:
                    {
                        type = VIPPowerType.DecreaseDeliveryTime;
                    }
                    break;
                default:
                    {
                        // Categories that are not handled fall back to power type 0. A normal
                        // result then relies on no active power being stored under 0.
                        type = 0;
                    }
                    break;
            }

            if (mActiveMembershipPowerDic.ContainsKey(type))
            {
                var powerInfo = mActiveMembershipPowerDic[type];
                // Only Percent values are valid for these powers. Any other value type is logged
                // and the method returns 0.
                if (powerInfo.ValueType == VIPPowerValueType.Percent)
                {
                    return ((int)powerInfo.Value) * 0.01;
                }
                else                
                    Debug.LogErrorFormat("MembershipPowerValueType 오류 : {0} 파워에 {1} 타입 사용 불가", powerInfo.Type, powerInfo.ValueType);                
            }
        }
        return 0;
    }

    /// <summary>
    /// Extra membership rewards apply only to the three resource item categories, only in dungeon,
    /// story or event stages, and only with one of the three extra-resource powers.
    /// </summary>
    public bool CheckStageClearMembershipReward(StageRewardItem rewardItem)
    {
        if (rewardItem.ItemCategory == ItemCategory.RESOURCES ||
            rewardItem.ItemCategory == ItemCategory.ResourceForge ||
            rewardItem.ItemCategory == ItemCategory.ResourceWorkshop)
        {
            if (CurrentStageType == StageType.Dungeon ||
                CurrentStageType == StageType.STORY ||
                CurrentStageType == StageType.EVENT)
            {
                if (HasMembership() &&
                    HasMembershipPower(VIPPowerType.ExtraResourceRewardDungeon, VIPPowerType.ExtraResourceRewardEvent, VIPPowerType.ExtraResourceRewardStory))
                    return true;
            }            
        }

        return false;
    }
    #endregion
    #endregion
    #region NPC data

    public ListableDictionary<M2Int64, NpcClassData> NpcDic { get { return mPcData.NpcDic; } }

    /// <summary>
    /// Wraps each server NPC and stores it under its DbId, replacing any entry with the same id. A
    /// null list is ignored.
    /// </summary>
    public void SetNpcData(List<SytaVia.NpcClassData> npcDataList)
    {
        if (null == npcDataList)
            return;
        for (int i = 0; i < npcDataList.Count; ++i)
        {
            NpcClassData npcData = new NpcClassData(this, npcDataList[i]);
            mPcData.NpcDic[npcData.DbId] = npcData;
        }
    }

    /// <summary>
    /// Each storage entry is stored by id, and its class is counted through
    /// AddNpcStorageClassCount.
    /// </summary>
    public void SetNpcStorageData(List<SytaVia.NpcStorageData> npcStorageList)
    {
        if (null == npcStorageList)
            return;
        for (int i = 0; i < npcStorageList.Count; ++i)
        {
            mPcData.NpcStorageDic[npcStorageList[i].Id] = new M2Client.NpcStorageData(npcStorageList[i]);
            AddNpcStorageClassCount(npcStorageList[i].ClassId, npcStorageList[i].Id);
        }
    }

    /// <summary>
    /// An unknown NPC id is logged and treated as not at max level.
    /// </summary>
    public bool IsMaxLevelNpcClass(long npcDbId)
    {
        NpcClassData npcClassData = null;
        if (mPcData.NpcDic.TryGetValue(npcDbId, out npcClassData))
        {
            return GClassHelper.IsMaxLevelNpcClass(npcClassData);
        }

        Debug.LogErrorFormat("해당 Npc가 없습니다. DbId : {0}", npcDbId);
        return false;
    }

    /// <summary>
    /// The skill set is built lazily. When it is still null, UpdateSkill is called on the NPC and
    /// the result is returned.
    /// </summary>
    public ClassSkillSet GetNpcSkillSet(long npcDbId)
    {
        if (NpcDic.ContainsKey(npcDbId) && NpcDic[npcDbId].ClassSkillSet != null)
            return NpcDic[npcDbId].ClassSkillSet;

        NpcDic[npcDbId].UpdateSkill();

        return NpcDic[npcDbId].ClassSkillSet;
    }


    /// <summary>
    /// Picks the dictionary by class kind. Soul stone and illustrate dictionaries use M2Int keys,
    /// so dbId is narrowed to int first. A missing id returns null from TryGetValue's default. An
    /// unhandled kind is logged and returns null.
    /// </summary>
    public NpcClassBaseData GetNpcClassData(BaseClassEnum classEnum, long dbId)
    {
        if (classEnum == BaseClassEnum.NPC)
        {
            NpcClassData data;
            mPcData.NpcDic.TryGetValue(dbId, out data);
            return data;
        }
        if (classEnum == BaseClassEnum.NPCSTORAGE)
        {
            NpcStorageData data;
            mPcData.NpcStorageDic.TryGetValue(dbId, out data);
            return data;
        }
        if (classEnum == BaseClassEnum.NPCSOULSTONE)
        {
            NpcSoulStoneData data;
            mPcData.NpcSoulStoneDic.TryGetValue((M2Int)(int)dbId, out data);
            return data;
        }
        if (classEnum == BaseClassEnum.NPCILLUSTRATE)
        {
            NpcIllustrateData data;
            mPcData.NpcIllustrateDic.TryGetValue((M2Int)(int)dbId, out data);
            return data;
        }

        Debug.LogError(string.Empty);
        return null;
    }

    /// <summary>
    /// A slot-type version of the lookup that covers only NPC and NPC storage slots.
    /// </summary>
    public NpcClassBaseData GetNpcClassData(long dbId, UISlot.UISlotType type)
    {
        if (type == UISlot.UISlotType.NPC)
        {
            NpcClassData data;
            mPcData.NpcDic.TryGetValue(dbId, out data);
            return data;
        }
        if (type == UISlot.UISlotType.NPC_STORAGE)
        {
            NpcStorageData data;
            mPcData.NpcStorageDic.TryGetValue(dbId, out data);
            return data;
        }

        Debug.LogError(string.Empty);
        return null;
    }

    public NpcClassData GetNpcClassData(long npcDbId)
    {
        NpcClassData npcClassData = null;
        mPcData.NpcDic.TryGetValue(npcDbId, out npcClassData);
        return npcClassData;
    }

    /// <summary>
    /// Updates the existing NPC in place and then recomputes its combat power. The NPC must already
    /// be in NpcDic.
    /// </summary>
    public void UpdateNpcClassData(SytaVia.NpcClassData data)
    {
        NpcClassData oldData = GetNpcClassData(data.Id);
        oldData.UpdateClassData(data);
        oldData.UpdateCombatPower(false);
    }

    public bool IsMonsterNpc(long npcDbId)
    {
        NpcClassData npcClassData = null;
        if (mPcData.NpcDic.TryGetValue(npcDbId, out npcClassData))
        {
            return npcClassData.IsMonsterNpc();
        }
        Debug.LogErrorFormat("Not exist Npc : {0}", npcDbId);
        return false;
    }

    public bool HasNpc(long npcDbId)
    {
        return mPcData.NpcDic.ContainsKey(npcDbId);
    }

    /// <summary>
    /// Scans all owned NPCs for a class id, returning on the first match.
    /// </summary>
    public bool HasNpcByNpcClassId(int classId)
    {
        var enumerator = mPcData.NpcDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.ClassId == classId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Looks for an NPC at the given level whose exp meets that level's requirement for its grade.
    /// REQUIRE_EXP_G is indexed by Grade - 1, so a grade 1 NPC reads index 0. A level with no table
    /// row returns false.
    /// </summary>
    public bool HasMaxExpNpcByLevel(int level)
    {
        NPC_Class_Level_Up_Data npcClassLevelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(level);

        if (npcClassLevelUpData == null)
        {
            return false;
        }

        var enumerator = mPcData.NpcDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var npcData = enumerator.Current.Value;
            if (npcData.Level == level && npcData.Exp >= npcClassLevelUpData.REQUIRE_EXP_G[npcData.Grade - 1])
                return true;
        }
        return false;
    }

    /// <summary>
    /// Same check, but limited to NPCs of the given grade that sit at that grade's maximum class
    /// level.
    /// </summary>
    public bool HasMaxExpNpcByGrade(int grade)
    {
        int maxLevel = GM2DefineValue.GetMaxClassLevel(grade);
        NPC_Class_Level_Up_Data npcClassLevelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(maxLevel);

        if (npcClassLevelUpData == null)
        {
            return false;
        }

        var enumerator = mPcData.NpcDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var npcData = enumerator.Current.Value;
            if (npcData.Grade == grade && npcData.Level == maxLevel && npcData.Exp >= npcClassLevelUpData.REQUIRE_EXP_G[npcData.Grade - 1])
                return true;
        }
        return false;
    }

    /// <summary>
    /// Works out combat power at nextLevel from base stats, skills, guild skills and level power
    /// only. It passes 0 for equipment and set power. The out value stays 0 for an unknown NPC.
    /// </summary>
    public void GetNpcNextLevelBaseCombatPower(long npcDbId, int nextLevel, int breakLimitCount, out int baseCombatPower)
    {
        baseCombatPower = 0;

        NpcClassData npc = null;
        if (NpcDic.TryGetValue(npcDbId, out npc))
        {
            int npcBasePower = GStatHelper.GetNpcClassBaseCombatPower(npc.ClassId, nextLevel, breakLimitCount);
            int npcSkillPower = GStatHelper.GetClassSkillCombatPower(npc, StageType.NONE, nextLevel);
            int guildSkillPower = GStatHelper.GetGuildSkillCombatPower(npc);
            int npcLevelPower = GStatHelper.GetNpcClassLevelPower(npc.ClassId, nextLevel);

            baseCombatPower = CombatPowerFunction.GetTotalCombatPower(npcBasePower, npcSkillPower, 0, 0, guildSkillPower, npcLevelPower);
        }
    }

    /// <summary>
    /// Like GetNpcNextLevelBaseCombatPower, but it also adds each equipped item's power and the set
    /// bonus for the NPC's current equipment.
    /// </summary>
    public void GetNpcNextLevelCombatPower(long npcDbId, int nextLevel, int breakLimitCount, out int combatPower)
    {
        combatPower = 0;

        NpcClassData npc = null;
        if (NpcDic.TryGetValue(npcDbId, out npc))
        {
            int npcBasePower = GStatHelper.GetNpcClassBaseCombatPower(npc.ClassId, nextLevel, breakLimitCount);
            int npcSkillPower = GStatHelper.GetClassSkillCombatPower(npc, StageType.NONE, nextLevel);
            int guildSkillPower = GStatHelper.GetGuildSkillCombatPower(npc);
            int equipItemPower = 0;

            EquipItem[] itemData = GetNpcEquipDatas(npcDbId);

            for (int i = 0; i < itemData.Length; i++)
            {
                equipItemPower += GStatHelper.GetItemPower(itemData[i]);
            }

            int itemSetPower = GStatHelper.GetItemSetPower(itemData);

            int npcLevelPower = GStatHelper.GetNpcClassLevelPower(npc.ClassId, nextLevel);

            combatPower = CombatPowerFunction.GetTotalCombatPower(npcBasePower, npcSkillPower, equipItemPower, itemSetPower, guildSkillPower, npcLevelPower);
        }
    }
    #endregion

    /// <summary>
    /// An unknown NPC id is ignored.
    /// </summary>
    public void SetNpcClassBreakLimitCount(M2Int64 npcDbId, int count)
    {
        if (NpcDic.ContainsKey(npcDbId))
        {
            NpcDic[npcDbId].SetBreakLimitLevel(count);
        }
    }

    public ClassAttribute GetNpcAttributeType(long npcDbId)
    {
        NpcClassData npcData = GetNpcClassData(npcDbId);
        return npcData.Attribute;
    }

    #region Hide Look Equipment

    public bool IsNpcClassVisibleLookEquipment(long npcDbId)
    {
        return !IsNpcClassHideLookEquipment(npcDbId);
    }


    /// <summary>
    /// An NPC with no stored entry is treated as not hidden.
    /// </summary>
    public bool IsNpcClassHideLookEquipment(long npcDbId)
    {
        bool hide = false;
        mNpcClassHideLookEquipment.TryGetValue(npcDbId, out hide);

        return hide;
    }

    /// <summary>
    /// Does nothing when the value does not change. Otherwise it queues a town parts refresh for
    /// the NPC, stores the flag and writes the whole map to disk.
    /// </summary>
    public void SetNpcClassHideLookEquipment(long npcDbId, bool hide)
    {
        if (IsNpcClassHideLookEquipment(npcDbId) == hide)
            return;

        if (TownController.Instance != null)
            TownController.Instance.AddRefreshParts(npcDbId, EquipOwnerType.NPC);

        mNpcClassHideLookEquipment[npcDbId] = hide;

        SaveNpcClassHideLookEquipment();
    }

    /// <summary>
    /// Reads the per-user file: an Int32 count, then count pairs of Int64 NPC id and Boolean hidden
    /// flag. A missing file clears the map.
    /// </summary>
    public void LoadNpcClassHideLookEquipment()
    {
        string path = GetSaveUserFilePath("NpcClassHideLookEquipment", null);
        
        if (System.IO.File.Exists(path) == false)
        {
            mNpcClassHideLookEquipment.Clear();
            return;
        }

        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
        {
            try
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
                int count = reader.ReadInt32();
                // Entries are read into a temporary dictionary and assigned only after all of them
                // are read. If reading throws, the previous map stays in place.
                Dictionary<long, bool> hideLookEquipment = new Dictionary<long, bool>();
                for (int i = 0; i < count; i++)
                {
                    long npcDbId = reader.ReadInt64();
                    hideLookEquipment[npcDbId] = reader.ReadBoolean();
                }
                mNpcClassHideLookEquipment = hideLookEquipment;
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Writes the same layout that LoadNpcClassHideLookEquipment reads, covering every stored
    /// entry, both hidden and shown.
    /// </summary>
    private void SaveNpcClassHideLookEquipment()
    {
        string path = GetSaveUserFilePath("NpcClassHideLookEquipment", null);

        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate))
        {
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write(mNpcClassHideLookEquipment.Count);
                foreach (var item in mNpcClassHideLookEquipment)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value);
                }
                writer.Flush();
                fs.Flush();
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }
    #endregion Hide Look Equipment

    #region NPC

    /// <summary>
    /// Applies saved locks by setting IsLock on NPCs already in NpcDic, so it must run after
    /// SetNpcData. Saved ids with no matching NPC are skipped. A missing file leaves all lock flags
    /// as they are.
    /// </summary>
    public void LoadNpcLocks()
    {
        string path = GetSaveUserFilePath("NpcLocks", null);

        if (System.IO.File.Exists(path) == false)
        {
            return;
        }

        List<long> lockedNpcList = new List<long>();
        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
        {
            try
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
                int count = reader.ReadInt32();
                // The file layout is an Int32 count followed by that many Int64 NPC ids. If
                // reading fails, lockedNpcList stays empty and nothing is locked.
                List<long> readList = new List<long>();
                for (int i = 0; i < count; i++)
                {
                    readList.Add(reader.ReadInt64());
                }
                lockedNpcList = readList;
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }

        for (int i = 0; i < lockedNpcList.Count; i++)
        {
            if (NpcDic.ContainsKey(lockedNpcList[i]))
            {
                NpcDic[lockedNpcList[i]].IsLock = true;
            }
        }
    }

    /// <summary>
    /// Saves only the DbIds of NPCs whose IsLock is set, in the layout that LoadNpcLocks reads.
    /// </summary>
    public void SaveNpcLocks()
    {
        List<long> lockedNpcList = new List<long>();

        var enumerator = NpcDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.IsLock)
            {
                lockedNpcList.Add(enumerator.Current.Value.DbId);
            }
        }

        string path = GetSaveUserFilePath("NpcLocks", null);
        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate))
        {
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write(lockedNpcList.Count);
                for (int i = 0; i < lockedNpcList.Count; i++)
                {
                    writer.Write(lockedNpcList[i]);
                }
                writer.Flush();
                fs.Flush();
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Same as LoadNpcLocks, but for storage entries in NpcStorageDic, so it must run after
    /// SetNpcStorageData.
    /// </summary>
    public void LoadNpcStorageLocks()
    {
        string path = GetSaveUserFilePath("NpcStorageLocks", null);

        if (System.IO.File.Exists(path) == false)
        {
            return;
        }

        List<long> lockedNpcStorageList = new List<long>();
        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
        {
            try
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
                int count = reader.ReadInt32();
                List<long> readList = new List<long>();
                for (int i = 0; i < count; i++)
                {
                    readList.Add(reader.ReadInt64());
                }
                lockedNpcStorageList = readList;
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }

        for (int i = 0; i < lockedNpcStorageList.Count; i++)
        {
            if (NpcStorageDic.ContainsKey(lockedNpcStorageList[i]))
            {
                NpcStorageDic[lockedNpcStorageList[i]].IsLock = true;
            }
        }
    }

    /// <summary>
    /// Saves the locked storage DbIds in the same count-then-ids layout.
    /// </summary>
    public void SaveNpcStorageLocks()
    {
        List<long> lockedNpcStorageList = new List<long>();

        var enumerator = NpcStorageDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.IsLock)
            {
                lockedNpcStorageList.Add(enumerator.Current.Value.DbId);
            }
        }

        string path = GetSaveUserFilePath("NpcStorageLocks", null);
        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate))
        {
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write(lockedNpcStorageList.Count);
                for (int i = 0; i < lockedNpcStorageList.Count; i++)
                {
                    writer.Write(lockedNpcStorageList[i]);
                }
                writer.Flush();
                fs.Flush();
            }
            catch (Exception e)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }
    #endregion NPC
}

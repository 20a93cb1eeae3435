/*
 * Runs the player's pre-action checks and keeps the numbers behind reward bonuses. The Check
 * methods test inventory, storage, NPC, land and guild conditions. When a check fails they show a
 * one-button dialog or push an additive page (the expand page or the NPC condition page) and
 * return false or skip the caller's action; otherwise they return true or run the supplied action.
 * The bonus code keeps two nested dictionaries, mGoodsBonusDic and mPointBonusDic, keyed first by
 * item category or point type and then by bonus type. Entries are created lazily at 0 and
 * overwritten by Set and Reset, and the GetAll methods add up one value per bonus type, computing
 * some types live instead of reading stored values. The last methods fill the event-key and
 * dungeon-reset-key maps in mPcData and read key counts back by item id or name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;

/// <summary>
/// 모든 Player 클래스의 Base 클래스이다.
/// copy 되는 Player 에서 모두 구현할 필요가 없는 경우 이 클래스에 기능을 구현한다.
/// </summary>
public partial class BasePlayer
{
    /// <summary>
    /// 인벤토리 슬롯 체크
    /// </summary>
    /// <param name="checkFull">인벤토리 가득 찬 경우만 체크</param>
    /// <param name="stageEnter">true 인 경우 스테이지 입장 과정에서 체크</param>
    /// <param name="stageEnterAction">stageEnter 체크 후 true 인 경우 실행될 delegate</param>
    bool CheckInventory(bool checkFull = false, bool stageEnter = false, System.Action stageEnterAction = null)
    {
        // With checkFull false the extend flow always runs; with checkFull true it runs only when
        // the inventory is full. Every path that shows UI returns false, so true is returned only
        // when checkFull is true and the inventory is not full. A call with default arguments
        // always returns false after a dialog or the expand page.
        if (checkFull == false || IsInventoryFull() == true)
        {
            // If the inventory cannot be extended, a max-size message is shown and the caller's
            // flow stops with false. No expand page is pushed in that case.
            var isCanExtend = IsCanExtendInventory();
            if (isCanExtend == false)
            {
                SystemDialogData.Create(M2StrID.MESSAGE_CANNOT_EXTEND_INVENTORY_IS_ALREADY_MAX,
                            DialogButtonType.ONE_BUTTON).Show();
                return false;
            }

            // isCanExtend is always true at this point, because of the early return above. The
            // bottom text depends on stageEnter. stageEnterAction is only handed to the page, and
            // this method never invokes it.
            var pageData = new PageInventoryExpand.PageData(
                                    M2Util.OutputString(M2StrID.EXTEND_INVENTORY_TITLE, StringType.UI),
                                    stageEnter == false ? M2Util.OutputString(M2StrID.EXTEND_INVENTORY_DESC_BOTTOM, StringType.UI) : M2Util.OutputString(M2StrID.EXTEND_INVENTORY_DESC_BOTTOM_FOR_STAGEENTER_CHECK, StringType.UI),
                                    isCanExtend,
                                    PageInventoryExpand.EXTEND_TYPE.ITEM_INVENTORY,
                                    stageEnterAction);
            // The page is pushed as an additive page, so it stacks on the current UI. Returning
            // false tells the caller to stop its own flow and leave any follow-up to the page.
            M2.UI.PushAdditivePage(UIPageKind.Page_InventoryExpand, pageData);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 거처 슬롯 체크
    /// </summary>
    /// <param name="checkFull">보관소 가득 찬 경우만 체크</param>
    /// <param name="stageEnter">true 인 경우 스테이지 입장 과정에서 체크</param>
    /// <param name="stageEnterAction">stageEnter 체크 후 true 인 경우 조건이 만족되면 실행될 delegate</param>
    bool CheckNpcStorage(bool checkFull = false, bool stageEnter = false, System.Action stageEnterAction = null)
    {
        // Uses the same pattern as CheckInventory for the storage. It returns true only when
        // checkFull is true and the storage is not full.
        if (checkFull == false || IsNpcStorageFull() == true)
        {
            var isCanExtend = IsCanExtendNpcStorage();
            if (isCanExtend == false)
            {
                SystemDialogData.Create(M2StrID.MESSAGE_CANNOT_EXTEND_NPC_INVENTORY_IS_ALREADY_MAX,
                            DialogButtonType.ONE_BUTTON).Show();
                return false;
            }

            // Pushes the same expand page as the inventory check, but with the NPC_STORAGE extend
            // type and storage texts. stageEnter again picks between the two bottom descriptions.
            var pageData = new PageInventoryExpand.PageData(
                                    M2Util.OutputString(M2StrID.EXTEND_NPC_STORAGE_TITLE, StringType.UI),
                                    stageEnter == false ? M2Util.OutputString(M2StrID.EXTEND_NPC_STORAGE_DESC_BOTTOM, StringType.UI) : M2Util.OutputString(M2StrID.EXTEND_NPC_STORAGE_DESC_BOTTOM_FOR_STAGEENTER_CHECK, StringType.UI),
                                    isCanExtend,
                                    PageInventoryExpand.EXTEND_TYPE.NPC_STORAGE,
                                    stageEnterAction);

            M2.UI.PushAdditivePage(UIPageKind.Page_InventoryExpand, pageData);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 노스 슬롯 체크
    /// </summary>
    /// <param name="checkFull">노스 가득 찬 경우만 체크</param>
    bool CheckNpcInventory(bool checkFull = false)
    {
        // Uses the same pattern again, with no stage-entry text variant and no delegate. The
        // expand page receives EXTEND_TYPE.NPC.
        if (checkFull == false || IsNpcInventoryFull() == true)
        {
            var isCanExtend = IsCanExtendNpcInventory();
            if (isCanExtend == false)
            {
                SystemDialogData.Create(M2StrID.MESSAGE_CANNOT_EXTEND_NPC_STORAGE_IS_ALREADY_MAX,
                            DialogButtonType.ONE_BUTTON).Show();
                return false;
            }

            var pageData = new PageInventoryExpand.PageData(
                                    M2Util.OutputString(M2StrID.EXTEND_NPC_INVENTORY_TITLE, StringType.UI),
                                    M2Util.OutputString(M2StrID.EXTEND_NPC_INVENTORY_DESC_BOTTOM, StringType.UI),
                                    isCanExtend,
                                    PageInventoryExpand.EXTEND_TYPE.NPC);
            M2.UI.PushAdditivePage(UIPageKind.Page_InventoryExpand, pageData);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 노스에게 스테이지 입장 생성 조건을 체크한다.
    /// </summary>
    public void CheckNpcCondition(NpcClassBaseData npcData, bool checkRole, System.Action action, PageNpcCheckCondition.CONDITION_TYPE type = PageNpcCheckCondition.CONDITION_TYPE.ETC)
    {
        // These four flags are soft conditions. If any of them is set, the action is routed
        // through the condition page instead of running directly.
        bool isStorageOver = false;
        bool isNeedGrade = false;
        bool isNeedLevel = false;
        bool isNeedBreakLimit = false;

        // Only an NPC entry goes through the lock, PvP-match, dispatch, guild-share and count
        // checks. An NPCSTORAGE entry is only checked for lock. Any other class goes straight to
        // the grade, level and break-limit checks.
        if (npcData.ClassEnum == BaseClassEnum.NPC)
        {
            // A locked NPC is a hard stop. A dialog is shown and the method returns without
            // pushing a page or running the action.
            if (npcData.IsLock == true)
            {
                string message = M2Util.OutputString(M2StrID.MESSAGE_TEACH_NPC_IS_LOCK);
                var dialogData = SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON);
                dialogData.Show();
                return;
            }

            // An NPC found in the PvP battle NPC list is also a hard stop, shown with a matching
            // message.
            if(GPvpBattleHelper.IsPvpBattleNpcList(npcData.DbId) == true)
            {
                string message = M2Util.OutputString(M2StrID.MESSAGE_TEACH_NPC_IS_MATCHING);
                var dialogData = SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON);
                dialogData.Show();
                return;
            }

            // DbId is cast to long so it can be compared with the dispatch list here and with the
            // guild share id below.
            long checkNpcDbId = (long)npcData.DbId;
            if (Player.Instance.IsDispatchingNpc(checkNpcDbId) == true)
            {
                // A dispatched NPC always ends the check. Only SELL and RETIRE produce a message:
                // SELL shows a system error dialog and RETIRE queues a notify dialog. Other types
                // return silently.
                if (type == PageNpcCheckCondition.CONDITION_TYPE.SELL)
                {
                    NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NPC_DISPATCHED_NO_SELL);
                }
                else if (type == PageNpcCheckCondition.CONDITION_TYPE.RETIRE)
                {
                    string message = M2Util.OutputString(M2StrID.DISPATCH_NO_RETIRE_DESC);
                    SystemDialogData sdd = new SystemDialogData(message, DialogButtonType.ONE_BUTTON);
                    NotifyMgr.Instance.AddNotifyData(sdd);
                }
                return;
            }

			// The NPC currently shared with the guild blocks in the same way. SELL and RETIRE get
			// their own texts, and any other type returns without a message.
			if((long)Player.Instance.GetMyGuildShareNpcDbId() == checkNpcDbId)
			{
				if (type == PageNpcCheckCondition.CONDITION_TYPE.SELL)
				{    
                    string message = M2Util.OutputString(M2StrID.GUILD_SHARE_NO_SELL_DESC);
					SystemDialogData sdd = new SystemDialogData(message, DialogButtonType.ONE_BUTTON);
					NotifyMgr.Instance.AddNotifyData(sdd);

				}
				else if (type == PageNpcCheckCondition.CONDITION_TYPE.RETIRE)
				{
                    string message = M2Util.OutputString(M2StrID.GUILD_SHARE_NO_RETIRE_DESC);
					SystemDialogData sdd = new SystemDialogData(message, DialogButtonType.ONE_BUTTON);
					NotifyMgr.Instance.AddNotifyData(sdd);
				}
				return;
			}

            // The NPC being checked is subtracted before the comparison. With GetNpcCount() at 5,
            // 5-1=4 ≤ 4, so the storage-over flag is set. With 6, 5 > 4, so it is not. This flag
            // is soft and only shows up on the condition page.
            if (Player.Instance.GetNpcCount() - 1 <= 4)
            {
                isStorageOver = true;
            }
        }
        else if (npcData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            if(npcData.IsLock == true)
            {
				string message = M2Util.OutputString(M2StrID.MESSAGE_TEACH_NPC_IS_LOCK);
                var dialogData = SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON);
                dialogData.Show();
                return;
            }
        }

        // The grade, level and break-limit questions are asked for every class with the same
        // checkRole flag, including classes that skipped the checks above.
        if (GClassHelper.IsNeedCheckNpcGrade(npcData, checkRole) == true)
        {
            isNeedGrade = true;
        }
        if (GClassHelper.IsNeedCheckNpcLevel(npcData, checkRole) == true)
        {
            isNeedLevel = true;
        }
        if (GClassHelper.IsNeedCheckNpcBreakLimit(npcData, checkRole) == true)
        {
            isNeedBreakLimit = true;
        }

        // If any soft condition holds, the page receives the action and the flags and decides what
        // happens next. Otherwise the action runs at once, and a null action means nothing
        // happens.
        if (isStorageOver == true
            || isNeedGrade == true
            || isNeedLevel == true
            || isNeedBreakLimit == true)
        {
            PageNpcCheckCondition.PageData data = new PageNpcCheckCondition.PageData(
                npcData,
                isStorageOver,
                isNeedGrade,
                isNeedLevel,
                isNeedBreakLimit,
                action,
                type);

            M2.UI.PushAdditivePage(UIPageKind.Page_Npc_CheckCondition, data);
        }
        else
        {
            if (action != null)
            {
                action();
            }
        }
    }

    /// <summary>
    /// 노스에게 스테이지 입장 생성 조건을 체크한다.(노스 리스트)
    /// </summary>
    public void CheckNpcsCondition(List<NpcClassBaseData> npcDatas, bool checkRole, System.Action action, PageNpcCheckCondition.CONDITION_TYPE type = PageNpcCheckCondition.CONDITION_TYPE.ETC)
    {
        // This is the list form. The flags are gathered over all entries, and the storage check is
        // done once for the whole batch after the loop.
        bool isStorageOver = false;
        bool isNeedGrade = false;
        bool isNeedLevel = false;
        bool isNeedBreakLimit = false;

        bool isLockCondition = false;
        bool isDispatchCondition = false;

        int NpcCount = 0;
        int StorageCount = 0;

        // Null entries are skipped. The loop stops at the first locked entry or dispatched NPC, so
        // at most one of the two hard-stop flags is ever set. Flags gathered from earlier entries
        // are ignored because the hard stops return first.
        for (int i = 0; i < npcDatas.Count; ++i)
        {
            if (npcDatas[i] == null)
                continue;

            // NpcCount counts only NPC entries that were reached and passed the lock and dispatch
            // checks. It is the number the storage check subtracts.
            if (npcDatas[i].ClassEnum == BaseClassEnum.NPC)
            {
                if (npcDatas[i].IsLock == true)
                {
                    isLockCondition = true;
                    break;
                }

                long checkNpcDbId = (long)npcDatas[i].DbId;
                if (Player.Instance.IsDispatchingNpc(checkNpcDbId) == true)
                {
                    isDispatchCondition = true;
                    break;
                }

                NpcCount++;
            }
            else if (npcDatas[i].ClassEnum == BaseClassEnum.NPCSTORAGE)
            {
                StorageCount++;

                if (npcDatas[i].IsLock == true)
                {
                    isLockCondition = true;
                    break;
                }
            }

            // Soft flags are ORed across entries, so one entry that needs a grade check is enough
            // to route the whole batch through the page.
            if (GClassHelper.IsNeedCheckNpcGrade(npcDatas[i], checkRole) == true)
            {
                isNeedGrade = true;
            }
            if (GClassHelper.IsNeedCheckNpcLevel(npcDatas[i], checkRole) == true)
            {
                isNeedLevel = true;
            }
            if (GClassHelper.IsNeedCheckNpcBreakLimit(npcDatas[i], checkRole) == true)
            {
                isNeedBreakLimit = true;
            }
        }

        // The check runs only if the list held at least one NPC entry. With GetNpcCount() at 10
        // and 6 NPCs in the list, 10-6=4 ≤ 4 sets the flag. With 5 in the list, 5 > 4 leaves it
        // clear.
        if (NpcCount != 0)
        {
            if (Player.Instance.GetNpcCount() - NpcCount <= 4)
            {
                isStorageOver = true;
            }
        }

        // The lock message is checked before the dispatch message. Either one returns without
        // running the action.
        if (isLockCondition == true)
        {
            string message = M2Util.OutputString(M2StrID.MESSAGE_TEACH_NPC_IS_LOCK);
            var dialogData = SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON);
            dialogData.Show();
            return;
        }

        // In the list form a dispatched NPC is always reported with the no-sell error code,
        // whatever the condition type is.
        if (isDispatchCondition == true)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NPC_DISPATCHED_NO_SELL);
            return;
        }

        if (isStorageOver == true
            || isNeedGrade == true
            || isNeedLevel == true
            || isNeedBreakLimit == true)
        {
            // The page gets null instead of a single NPC, because only the combined flags describe
            // the batch.
            PageNpcCheckCondition.PageData data = new PageNpcCheckCondition.PageData(
                null,
                isStorageOver,
                isNeedGrade,
                isNeedLevel,
                isNeedBreakLimit,
                action
                , type);

            M2.UI.PushAdditivePage(UIPageKind.Page_Npc_CheckCondition, data);
        }
        else
        {
            if (action != null)
            {
                action();
            }
        }
    }

    /// <summary>
    /// 땅이 남아있는지 체크한다.
    /// </summary>
    public bool CheckLandSlot(bool showDialog = true)
    {
        // Only a count of exactly zero fails. showDialog = false lets callers test for a free slot
        // without any UI.
        int count = GetAvailableEmptyLandCount();

        if (count == 0)
        {
            if (showDialog)
            {
                var dialogData = SystemDialogData.Create(M2StrID.ERROR_GAME_START_FULL_LAND_SLOT, DialogButtonType.ONE_BUTTON);
                dialogData.Show();
            }
            
            return false;
        }

        return true;
    }

    /// <summary>
    /// 길드에서 사용할 수 있는 조건인지 체크
    /// </summary>
    public bool CheckGuildLevel(Stage_Data stageData)
    {
        // Stages that are not guild stages pass without any guild checks.
        if (M2Util.GetStageType(stageData.TYPE) != StageType.GUILD)
        {
            return true;
        }

        // A guild stage needs both a positive GuildId and a guild position other than NONE. If
        // either is missing, the check fails whatever level is required.
        if(Player.Instance.GuildId <= 0 || Player.Instance.GuildPosition == GuildPosition.NONE)
        {
            return false;
        }

        if ((int)stageData.REQUIRE_GUILD_LEVEL == 0)
        {
            return true;
        }
        else
        {
            // The stage needs a guild level of at least REQUIRE_GUILD_LEVEL. With a requirement
            // of 3, level 2 fails and level 3 passes. A requirement of 0 allows any guild member.
            return (int)stageData.REQUIRE_GUILD_LEVEL <= Player.Instance.GuildLevel;
        }
    }

    /// <summary>
    /// new friend pc list를 업뎃
    /// </summary>
    public void TryAddNewFriendIds(List<Int64> idList)
    {
        // Only ids not yet present are appended, so repeated ids in idList or ids already stored
        // are kept once.
        foreach(var id in idList)
        {
            if(!mPcData.NewFriendPcIds.Contains(id))
            {
                mPcData.NewFriendPcIds.Add(id);
            }           
        }
    }

    /// <summary>
    /// PC의 캐릭터 이름을 설정한다.
    /// </summary>
    public void SetName(string name)
    {
        mPcData.Name = name;
    }

    /// <summary>
    ///<para>&#47560;&#51012; &#51060;&#47492;&#51012; &#49444;&#51221;&#54620;&#45796;.</para>
    /// </summary>
    public void SetTownName(string townName)
    {
        mPcData.TownName = townName;
    }

    /// <summary>
    /// Returns the field instance itself. Callers that change the dictionary change the player's
    /// own name table.
    /// </summary>
    public Dictionary<string, bool> NameRestrictWordTable()
    {
        return mNameRestrictWordTable;
    }

    /// <summary>
    /// Also returns the stored instance, here the message table.
    /// </summary>
    public Dictionary<string, bool> MessageRestrictWordTable()
    {
        return mMessageRestrictWordTable;
    }

    /// <summary>
    /// Each table is replaced only when its argument is non-null, so passing null for one side
    /// keeps that table as it is. Entries are copied into the existing dictionaries, so references
    /// handed out earlier by the getters stay current.
    /// </summary>
    public void SetRestrictWordTable(Dictionary<string, bool> nameRestrictlist, Dictionary<string, bool> messageRestrictlist)
    {
        if (nameRestrictlist != null)
        {
            mNameRestrictWordTable.Clear();

            foreach (KeyValuePair<string, bool> keyValue in nameRestrictlist)
            {
                mNameRestrictWordTable[keyValue.Key] = keyValue.Value;
            }
        }

        if (messageRestrictlist != null)
        {
            mMessageRestrictWordTable.Clear();

            foreach (KeyValuePair<string, bool> keyValue in messageRestrictlist)
            {
                mMessageRestrictWordTable[keyValue.Key] = keyValue.Value;
            }
        }
    }

    #region Bonus&#44228;&#49328; &#44288;&#47144; &#54632;&#49688;

    /// <summary>
    /// Makes sure both dictionary levels exist for the pair, and starts a new entry at 0. After
    /// this call, mGoodsBonusDic[category][type] can be indexed without throwing. The inner
    /// dictionary uses a dedicated comparer for the bonus-type enum keys.
    /// </summary>
    void CheckGoodsBonus(ItemCategory category, GStageHelper.STAGE_BONUS_TYPE type)
    {
        if (!mGoodsBonusDic.ContainsKey(category))
        {
            mGoodsBonusDic.Add(category, new Dictionary<GStageHelper.STAGE_BONUS_TYPE, float>(new GStageHelperSTAGE_BONUS_TYPEComparer()));
        }

        if (!mGoodsBonusDic[category].ContainsKey(type))
        {
            mGoodsBonusDic[category].Add(type, 0.0f);
        }
    }

    /// <summary>
    /// Does the same for point bonuses, keyed by TexturePointType.
    /// </summary>
    void CheckPointBonus(TexturePointType point, GStageHelper.STAGE_BONUS_TYPE type)
    {
        if (!mPointBonusDic.ContainsKey(point))
        {
            mPointBonusDic.Add(point, new Dictionary<GStageHelper.STAGE_BONUS_TYPE, float>(new GStageHelperSTAGE_BONUS_TYPEComparer()));
        }

        if (!mPointBonusDic[point].ContainsKey(type))
        {
            mPointBonusDic[point].Add(type, 0.0f);
        }
    }

    /// <summary>
    /// Writes 0 after making sure the entry exists, so a reset works even on a pair never seen
    /// before.
    /// </summary>
    void ResetGoodsBonus(ItemCategory category, GStageHelper.STAGE_BONUS_TYPE type)
    {
        CheckGoodsBonus(category, type);

        mGoodsBonusDic[category][type] = 0.0f;
    }

    void ResetPointBonus(TexturePointType point, GStageHelper.STAGE_BONUS_TYPE type)
    {
        CheckPointBonus(point, type);

        mPointBonusDic[point][type] = 0.0f;
    }

    /// <summary>
    /// Overwrites the stored value rather than adding to it. Two calls for the same pair keep only
    /// the last percent.
    /// </summary>
    void SetGoodsBonus(ItemCategory category, GStageHelper.STAGE_BONUS_TYPE type, float percent)
    {
        CheckGoodsBonus(category, type);

        mGoodsBonusDic[category][type] = percent;
    }

    void SetPointBonus(TexturePointType point, GStageHelper.STAGE_BONUS_TYPE type, float percent)
    {
        CheckPointBonus(point, type);

        mPointBonusDic[point][type] = percent;
    }

    /// <summary>
    /// A skipped category yields 0 before any bonus type is examined. Otherwise one value is added
    /// per entry of M2Util.StageBonusType. VIP, GODDESS, MEMBERSHIP, OPERATION_EVENT and
    /// BATTLE_FIELD_BUFF are computed live, so values stored under those types (such as the VIP
    /// entry from UpdateGoodsBonusOfVip) do not enter this sum. For example, a stored GUILD_SKILL
    /// value of 10 plus a live VIP value of 5 gives 15.
    /// </summary>
    public float GetAllGoodsBonusPercent(ItemCategory category, ContentInfo info)
    {
        float percent = 0.0f;

        if (IsSkipGoodsBonus(category, info) == true)
        {
            return 0.0f;
        }

        List<GStageHelper.STAGE_BONUS_TYPE> types = M2Util.StageBonusType;

        for (int i = 0; i < types.Count; ++i)
        {
            GStageHelper.STAGE_BONUS_TYPE type = types[i];

            // Creates each entry before the loop reads it, so the final else-branch can index the
            // dictionary safely.
            CheckGoodsBonus(category, type);

            if (type == GStageHelper.STAGE_BONUS_TYPE.VIP)
            {
                percent += GetVipGoodsBonus(category, info);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.GODDESS)
            {
                percent += GetGoddessGoodsBonus(category, info);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.MEMBERSHIP)
            {
                percent += GetMembershipGoodsBonus(category);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.OPERATION_EVENT)
            {
                percent += GetOperationEventGoodsBonus(category, info);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.BATTLE_FIELD_BUFF)
            {
                percent += GetBattleFieldBuffGoodsBonus(category, info);
            }
            else
            {
                percent += mGoodsBonusDic[category][type];
            }
        }

        return percent;
    }

    /// <summary>
    /// Only the reward categories listed here can be skipped. Outside VILLAGE, STAGE and
    /// BATTLE_FIELD_1 they are always skipped. Inside those stage types they are skipped only when
    /// the stage's reward amount for the category is 0 or less. All other categories are never
    /// skipped.
    /// </summary>
    bool IsSkipGoodsBonus(ItemCategory category, ContentInfo info)
    {
        if (category == ItemCategory.RUBIT ||
            category == ItemCategory.EXPERIENCE_SOURCE ||
            category == ItemCategory.FOOD ||
            category == ItemCategory.FOOD)
        {
            if (info.StageType == StageType.VILLAGE ||
                info.StageType == StageType.STAGE ||
                info.StageType == StageType.BATTLE_FIELD_1)
            {
                int stageReward = GStageHelper.GetStageRewardAmount(category, info);

                return (stageReward <= 0) ? true : false;
            }

            return true;
        }


        return false;
    }

    /// <summary>
    /// CASH gets a VIP ruby bonus in 1vs1 or invasion stages and a different one in 3vs3 or
    /// raid-boss stages. GUILD_POINT gets a bonus only in guild battle. Every other combination
    /// gives 0.
    /// </summary>
    public float GetVipGoodsBonus(ItemCategory category, ContentInfo info)
    {
        if (category == ItemCategory.CASH)
        {
            if (info.StageType == StageType.PVP_PRETTY_1VS1 || info.StageType == StageType.PVP_PRETTY_INVASION)
            {
                return VipSystem.Instance.GetApplyValue(VIPPowerType.PVP_1VS1_RUBY_BONUS);
            }
            else if (info.StageType == StageType.PVP_ADVENTURE_3VS3 || info.StageType == StageType.PVP_ADVENTURE_RAID_BOSS)
            {
                return VipSystem.Instance.GetApplyValue(VIPPowerType.PVP_3VS3_RUBY_BONUS);
            }
        }
        else if (category == ItemCategory.GUILD_POINT)
        {
            if (info.StageType == StageType.GUILD_BATTLE)
            {
                return VipSystem.Instance.GetApplyValue(VIPPowerType.GUILD_BATTLE_POINT_BONUS);
            }
        }

        return 0.0f;
    }

    /// <summary>
    /// Only EXPERIENCE_SOURCE receives the goddess bonus. Every other category gives 0.
    /// </summary>
    float GetGoddessGoodsBonus(ItemCategory category, ContentInfo info)
    {
        float percent = 0.0f;

        if (category == ItemCategory.EXPERIENCE_SOURCE)
        {
            percent = GetRewardExpAddPercentGoddess();
        }

        return percent;
    }

    /// <summary>
    /// Each category is matched to a membership power in branch order, and the first match wins.
    /// Categories without a branch give 0.
    /// </summary>
    float GetMembershipGoodsBonus(ItemCategory category)
    {
        float percent = 0.0f;

        if (category == ItemCategory.EXPERIENCE_SOURCE)
        {
            percent = GetMembershipPowerValue(VIPPowerType.VIP_EXP_UP);
        }
        else if (category == ItemCategory.RUBIT)
        {
            percent = GetMembershipPowerValue(VIPPowerType.MEMBERSHIP_FREE_RUBY_ADD_RATE_SERIES);
        }
        else if (category == ItemCategory.FOOD)
        {
            percent = GetMembershipPowerValue(VIPPowerType.MEMBERSHIP_FREE_PRODUCE_ADD_RATE_SERIES);
        }
        else if (category == ItemCategory.FOOD)
        {
            percent = GetMembershipPowerValue(VIPPowerType.MEMBERSHIP_FREE_RESOURCE_ADD_RATE_SERIES);
        }

        return percent;
    }

    /// <summary>
    /// Maps the category to an operation-event type and reads that event's value for this content.
    /// Unmatched categories give 0.
    /// </summary>
    float GetOperationEventGoodsBonus(ItemCategory category, ContentInfo info)
    {
        float percent = 0.0f;

        if (category == ItemCategory.RUBIT)
        {
            percent = GetOperationEventValue_Content(OperationEventType.ADVENTURE_RUBIT_UP, info);
        }
        else if (category == ItemCategory.EXPERIENCE_SOURCE)
        {
            percent = GetOperationEventValue_Content(OperationEventType.WANT_CL_EVENT_ADD_EXP, info);
        }
        else if (category == ItemCategory.FOOD)
        {
            percent = GetOperationEventValue_Content(OperationEventType.ADVENTURE_PRODUCE_UP_RESOURCE, info);
        }
        else if (category == ItemCategory.FOOD)
        {
            percent = GetOperationEventValue_Content(OperationEventType.ADVENTURE_PRODUCE_UP, info);
        }
        else if (category == ItemCategory.GUILD_POINT)
        {
            percent = GetOperationEventValue_Content(OperationEventType.GUILD_POINT_UP, info);
        }

        return percent;
    }

    /// <summary>
    /// 배틀필드 버프 보너스
    /// </summary>
    float GetBattleFieldBuffGoodsBonus(ItemCategory category, ContentInfo info)
    {
        // The buff applies only in BATTLE_FIELD_1, when the spot has table data, and when the
        // guild ranked at that spot is the player's own guild. Any failed condition returns 0.
        float percent = 0.0f;
        if (info.StageType != StageType.BATTLE_FIELD_1) return percent;

        var spotData = info.GetSpotTableData();
        if (spotData == null) return percent;

        int spotIdx = (int)spotData.SPOT_INDEX;
        var guildInfo = GetBattleFieldRankGuildInfo(spotIdx);
        if (guildInfo == null || guildInfo.GuildId != GuildId) return percent;

        // The spot's buff skill is looked up by name. Its effects are then scanned for the effect
        // name matching the category.
        var spotInfo = M2TableDB.Battle_Field_Spot.GetDataBySPOT_INDEX(spotIdx);
        var skillData = M2TableDB.Skill.GetDataByNAME(spotInfo.SPOT_BUFF_SKILL);

        string effString = string.Empty;
        switch(category)
        {
            case ItemCategory.RUBIT:
                effString = "INCREASE_RUBIT";
                break;
            case ItemCategory.EXPERIENCE_SOURCE:
                effString = "INCREASE_EXP";
                break;
            case ItemCategory.FOOD:
                effString = "INCREASE_FOOD";
                break;
            case ItemCategory.RESOURCES:
                effString = "INCREASE_RESOURCES";
                break;
            // Categories without an effect name give 0 before the effect scan runs.
            default:
                return 0.0f;
        }

        // Every matching effect is converted and added, so a skill listing the same effect twice
        // contributes both amounts.
        for (int i = 0; i < skillData.EFFECT.Length; ++i)
        {
            if (skillData.EFFECT[i] == effString)
            {
                percent += GSkillHelper.GetSkillValueConvert(skillData.GetEffectAmount(i), skillData.GetEffectFormulaType(i));
            }
        }

        return percent;
    }

    #endregion

    #region Point&#44228;&#49328; &#44288;&#47144; &#54632;&#49688;

    /// <summary>
    /// Works like the goods total but has no skip step. Only GODDESS, MEMBERSHIP and
    /// OPERATION_EVENT are computed live; every other type, VIP included, is read from
    /// mPointBonusDic.
    /// </summary>
    public float GetAllPointBonusPercent(TexturePointType point, ContentInfo info)
    {
        float total = 0.0f;

        List<GStageHelper.STAGE_BONUS_TYPE> types = M2Util.StageBonusType;

        for (int i = 0; i < types.Count; ++i)
        {
            GStageHelper.STAGE_BONUS_TYPE type = types[i];

            CheckPointBonus(point, type);

            if (type == GStageHelper.STAGE_BONUS_TYPE.GODDESS)
            {
                total += GetGoddessPointBonus(point, info);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.MEMBERSHIP)
            {
                total += GetMembershipPointBonus(point, info);
            }
            else if (type == GStageHelper.STAGE_BONUS_TYPE.OPERATION_EVENT)
            {
                total += GetOperationEventPointBonus(point, info);
            }
            else
            {
                total += mPointBonusDic[point][type];
            }
        }

        return total;
    }

    /// <summary>
    /// Always returns 0, whatever point or content is passed. The same holds for the membership
    /// point bonus below.
    /// </summary>
    float GetGoddessPointBonus(TexturePointType point, ContentInfo info)
    {
        float percent = 0.0f;

        return percent;
    }

    float GetMembershipPointBonus(TexturePointType point, ContentInfo info)
    {
        float percent = 0.0f;

        return percent;
    }

    /// <summary>
    /// Each point type counts only in its own stage types, and all three read the
    /// PVP_ARENA_POINT_UP event value. A mismatched stage or any other point type gives 0.
    /// </summary>
    float GetOperationEventPointBonus(TexturePointType point, ContentInfo info)
    {
        float percent = 0.0f;

        switch (point)
        {
            case TexturePointType.PVP1VS1:
                if (info.StageType == StageType.PVP_PRETTY_1VS1 || info.StageType == StageType.PVP_PRETTY_INVASION)
                {
                    percent = GetOperationEventValue_Content(OperationEventType.PVP_ARENA_POINT_UP, info);
                }
                break;
            case TexturePointType.PVP3VS3:
                if (info.StageType == StageType.PVP_ADVENTURE_3VS3 || info.StageType == StageType.PVP_ADVENTURE_RAID_BOSS)
                {
                    percent = GetOperationEventValue_Content(OperationEventType.PVP_ARENA_POINT_UP, info);
                }
                break;
            case TexturePointType.TOWNBATTLE:
                if (info.StageType == StageType.GUILD_BATTLE)
                {
                    percent = GetOperationEventValue_Content(OperationEventType.PVP_ARENA_POINT_UP, info);
                }
                break;
        }

        return percent;
    }

    /// <summary>
    /// Only OPERATION_EVENT entries of the bonus-type list contribute. A list without that type
    /// gives 0.
    /// </summary>
    public float GetAllClearRewardBonusPercent(OperationEventType eventType, ContentInfo info)
    {
        float percent = 0.0f;

        List<GStageHelper.STAGE_BONUS_TYPE> types = M2Util.StageBonusType;

        for (int i = 0; i < types.Count; ++i)
        {
            GStageHelper.STAGE_BONUS_TYPE type = types[i];

            if (type == GStageHelper.STAGE_BONUS_TYPE.OPERATION_EVENT)
            {
                percent += GetOperationEventClearRewardBonus(eventType, info);
            }
        }

        return percent;
    }

    /// <summary>
    /// Any event type other than STAGE_DROP_RATE gives 0. For that type, VILLAGE and STAGE content
    /// takes the event value, and event spots add a VIP reward value on top.
    /// </summary>
    float GetOperationEventClearRewardBonus(OperationEventType eventType, ContentInfo info)
    {
        float percent = 0.0f;

        if (eventType != OperationEventType.STAGE_DROP_RATE)
        {
            return 0.0f;
        }

        if(info.StageType == StageType.VILLAGE || info.StageType == StageType.STAGE)
        {
            percent = GetOperationEventValue_Content(OperationEventType.STAGE_DROP_RATE, info);
        }

        Spot_Data spotData = info.GetSpotTableData();
        // SPOT_GROUP is parsed into the dungeon enum with NONE as the fallback. Groups that don't
        // parse, or that match neither branch, add nothing.
        if(spotData != null && spotData.SPOT_TYPE != null && spotData.SPOT_TYPE == "EVENT")
        {
            EventDungeonType type = spotData.SPOT_GROUP.ToEnumFast<EventDungeonType>(EventDungeonType.NONE);

            if(type == EventDungeonType.GOBELEXTERMINATE)
            {
                percent += VipSystem.Instance.GetApplyValue(VIPPowerType.EVENT_GOBLIN_REWARD_UP);
            }
            else if(type == EventDungeonType.GOLDENCOINFIGHT)
            {
                percent += VipSystem.Instance.GetApplyValue(VIPPowerType.EVENT_GOLDCOIN_REWARD_UP);
            }
        }

        return percent;
    }

    #endregion

    /// <summary>
    /// All guild-skill goods entries are reset first, so skills at level 0 leave their bonuses at
    /// 0.
    /// </summary>
    public void UpdateGoodsBonusOfGuildSkill()
    {
        ResetGoodsBonus(ItemCategory.RUBIT, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL);
        ResetGoodsBonus(ItemCategory.EXPERIENCE_SOURCE, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL);
        ResetGoodsBonus(ItemCategory.FOOD, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL);
        ResetGoodsBonus(ItemCategory.FOOD, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL);

        for (int i = 0 ; i < GuildSkillLv.Count ; i++ )
        {
            // GuildSkillLv[i] belongs to the guild-skill table row with ID i+1, so this list must
            // be ordered by table id starting at 1.
            var guildSkillData = M2TableDB.Guild_Skill.GetDataByID( i + 1 );
            var skilldata = M2TableDB.Skill.GetDataByNAME( guildSkillData.SKILL );
            // powerUpData carries the skill's level-up type and current guild-skill level into
            // GetEffectAmount, which scales each effect by that level.
            var powerUpData = new M2Client.SkillPowerUpData( skilldata.SKILL_LEVEL_UP_TYPE, GuildSkillLv[i], M2Client.SkillDataCategory.GUILD_SKILL );

            if (GuildSkillLv[i] > 0)
            {
                // SetGoodsBonus overwrites, so when several skills carry the same effect, the last
                // skill scanned decides the stored value instead of the values being summed.
                for (int j = 0; j < skilldata.EFFECT.Length; ++j)
                {
                    if (skilldata.EFFECT[j] == "INCREASE_RUBIT")
                    {
                        SetGoodsBonus(ItemCategory.RUBIT, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL, GSkillHelper.GetSkillValueConvert(skilldata.GetEffectAmount(j, powerUpData), skilldata.GetEffectFormulaType(j)));
                    }
                    else if(skilldata.EFFECT[j] == "INCREASE_EXP")
                    {
                        SetGoodsBonus(ItemCategory.EXPERIENCE_SOURCE, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL, GSkillHelper.GetSkillValueConvert(skilldata.GetEffectAmount(j, powerUpData), skilldata.GetEffectFormulaType(j)));
                    }
                    else if(skilldata.EFFECT[j] == "INCREASE_FOOD")
                    {
                        SetGoodsBonus(ItemCategory.FOOD, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL, GSkillHelper.GetSkillValueConvert(skilldata.GetEffectAmount(j, powerUpData), skilldata.GetEffectFormulaType(j)));
                    }
                    else if(skilldata.EFFECT[j] == "INCREASE_RESOURCES")
                    {
                        SetGoodsBonus(ItemCategory.FOOD, GStageHelper.STAGE_BONUS_TYPE.GUILD_SKILL, GSkillHelper.GetSkillValueConvert(skilldata.GetEffectAmount(j, powerUpData), skilldata.GetEffectFormulaType(j)));
                    }
                }
            }
        }
    }

		/// <summary>
		/// The VIP entry is reset before the null checks, so a missing VipSystem or power info
		/// leaves it at 0.
		/// </summary>
		public void UpdateGoodsBonusOfVip()
    {
        ResetGoodsBonus(ItemCategory.EXPERIENCE_SOURCE, GStageHelper.STAGE_BONUS_TYPE.VIP);

        if (VipSystem.Instance == null || VipSystem.Instance.GetVipPowerInfo(VIPPowerType.VIP_EXP_UP) == null) return;

        // The power value is truncated to int before it is stored, so 7.9 becomes 7. Only positive
        // results are written.
        int percent = (int)VipSystem.Instance.GetVipPowerInfo(VIPPowerType.VIP_EXP_UP).Value;

        if (percent > 0)
        {
            SetGoodsBonus(ItemCategory.EXPERIENCE_SOURCE, GStageHelper.STAGE_BONUS_TYPE.VIP, percent);
        }
    }

    /// <summary>
    /// 패키지 아이템 리스트를 셋팅한다.
    /// </summary>
    public void SetRechargeAssetMap(Dictionary<int/*Item table id*/, RechargeAsset> map)
    {
        // Every item named in the event-key table is seeded with count 0 before the server map is
        // laid over it. Keys the server omits therefore read as 0 instead of missing. Each key
        // name must resolve in the Item table, or itemData.ID would fail.
        mPcData.EventKeyDic.Clear();

        foreach (var element in M2TableDB.Event_Key.rowsByKEY_ITEM)
        {
            var itemData = M2TableDB.Item.GetDataByNAME(element.Key);
            mPcData.EventKeyDic[itemData.ID] = new EventKeyData(itemData.ID, 0);
        }

        if (map != null)
        {
            // Server entries overwrite the seeded ones by item table id and may also add ids that
            // are not in the event-key table.
            foreach (var element in map)
            {
                mPcData.EventKeyDic[element.Key] = new EventKeyData(element.Key, element.Value);
            }
        }
    }

    /// <summary>
    /// 던전 리셋 키 리스트를 셋팅한다.
    /// </summary>
    public void SetDungeonKeyMap(Dictionary<int/*Dungeon table id*/, short> map)
    {
        // The map is cleared and refilled. Add cannot hit a duplicate because the source is itself
        // a dictionary. A null map leaves the collection empty.
        mPcData.DungeonResetKeyDic.Clear();

        if (map != null)
        {
            foreach(var element in map)
            {
                mPcData.DungeonResetKeyDic.Add(element.Key, element.Value);
            }
        }
    }

    /// <summary>
    /// 리셋타입이 Min이 아닌 패키지 아이템은 이벤트 키에서 제거한다.
    /// </summary>
    public void ClearEventKeyInfoExceptRefillTypeMin()
    {
        mPcData.ClearEventKeyInfoExceptRefillTypeMin();
    }

    /// <summary>
    /// PC의 KeyDic중 하나를 갱신합니다.
    /// </summary>
    public void UpdateEventKeyInfo(int itemTableId, RechargeAsset rechargeAsset)
    {
        // Replaces the whole entry, then registers the refill local push for this key item.
        mPcData.EventKeyDic[itemTableId] = new EventKeyData(itemTableId, rechargeAsset);

        // 열쇠 리필 로컬푸시 준비
        SDKBinderManager.Instance.RegisterEventKeyLocalPush(itemTableId);
    }

    /// <summary>
    /// PC의 KeyDic중 하나를 갱신합니다.
    /// </summary>
    public void UpdateEventKeyInfo(int itemTableId, int amount)
    {
        // This overload stores a plain amount and asks the main indicator to refresh. It registers
        // no local push.
        mPcData.EventKeyDic[itemTableId] = new EventKeyData(itemTableId, amount);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    /// <summary>
    /// 패키지 아이템 정보를 반환한다.
    /// </summary>
    public EventKeyData GetEventKeyData(string itemTableName)
    {
        // Names rejected by the helper return null without touching the Item table. Otherwise the
        // name is resolved to its table id.
        if (StringExt.IsNullOrEmtpyOrZero(itemTableName))
        {
            return null;
        }

        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemTableName);
        return GetEventKeyData(itemData.ID);
    }

    /// <summary>
    /// Ids missing from the dictionary return null. After SetRechargeAssetMap, every event-key
    /// table item is present.
    /// </summary>
    public EventKeyData GetEventKeyData(int itemTableId)
    {
        if (mPcData.EventKeyDic.ContainsKey(itemTableId) == true)
        {
            return mPcData.EventKeyDic[itemTableId];
        }

        return null;
    }

    /// <summary>
    /// 패키지 아이템의 현재 개수를 반환한다.
    /// </summary>
    public int GetEventKeyCurrentCount(string itemTableName)
    {
        // Unlike GetEventKeyData, this overload has no empty-name guard before the Item table
        // lookup.
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemTableName);
        return GetEventKeyCurrentCount(itemData.ID);
    }

    /// <summary>
    /// Unknown ids return 0, so a missing key and an empty key cannot be told apart here.
    /// </summary>
    public int GetEventKeyCurrentCount(int itemTableId)
    {
        if (mPcData.EventKeyDic.ContainsKey(itemTableId) == true)
        {
            return mPcData.EventKeyDic[itemTableId].CurrentCount;
        }

        return 0;
    }

    /// <summary>
    /// StageTableId에 맞는 열쇠 개수를 반환
    /// </summary>
    public int GetEventKeyCurrentCountByStageID(int stageId)
    {
        // Follows the chain from stage id to spot, then to the spot's cost item name, then to the
        // item id. It returns 0 if any step finds no table row.
        Spot_Data spotData = GStageHelper.GetSpotTableData(stageId);
        if (spotData == null)
        {
            return 0;
        }

        Item_Data itemData = M2TableDB.Item.GetDataByNAME(GStageHelper.GetCostNameBySpotId((int)spotData.ID));
        if (itemData == null)
        {
            return 0;
        }

        return GetEventKeyCurrentCount(itemData.ID);
    }
}

/*
 * Shows the stat panel and the action buttons for one character, which can be a player class, an
 * owned NPC, a stored NPC or an NPC soul stone. Init must be called with the player and class data
 * before UpdateUI, since the update and click methods read those two fields. UpdateStat builds
 * stats through the matching stat-character type and hands them to the UIStatHelper along with
 * fixed attack and defence stat lists. UpdateButton shows or enables the sell, retire and class
 * buttons according to owner and class kind. Selling and retiring each run in three steps: an NPC
 * condition check, then a reward-list confirmation page, then on confirm a request packet to the
 * game server followed by an SDK consumption notice.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UICharacterStatInfo : MonoBehaviour
{
    public UIStatHelper Stat;
    public UIGrid ButtonGrid;
    public UIEventListener SellListener;
    public UIEventListener ClassListener;
    public UIEventListener RetireListener;
    public UIIndicator ClassListenerIndicator;

    /// <summary>
    /// Both fields must be set by Init before UpdateUI or any button click, because those paths
    /// dereference them without a null check.
    /// </summary>
    BasePlayer mPlayerData = null;
    BaseClassData mBaseClassData = null;


    private void Awake()
    {
        UIFocusInfo.SetFocusInfo(ClassListener, UIFocusKind.CHARACTER_JOBMANAGE_BUTTON);

        SellListener.onClick = OnClickSell;
        ClassListener.onClick = OnClickClass;
        RetireListener.onClick = OnClickRetire;

        ClassListenerIndicator.UpdateIndicatorPos(ClassListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    /// <summary>
    /// Stores the references only; nothing is redrawn until UpdateUI is called.
    /// </summary>
    public void Init(BasePlayer playerData, BaseClassData baseClassData)
    {
        mPlayerData = playerData;
        mBaseClassData = baseClassData;
    }

    /// <summary>
    /// Redraws stats first, then buttons; the two steps are independent of each other, but both
    /// need Init to have run.
    /// </summary>
    public void UpdateUI()
    {
        UpdateStat();
        UpdateButton();
    }

    /// <summary>
    /// Each class kind fills stat, an optional growthStat and the main stat types. A ClassEnum
    /// outside the four cases leaves all three null, and they are still passed to SetCustomData.
    /// </summary>
    void UpdateStat()
    {
        UnitStat stat = null;
        UnitStat growthStat = null;

        StatType[] statTypes_Atk = null;
        StatType[] statTypes_Def = null;
        StatType[] statTypes_Main = null;

        switch (mBaseClassData.ClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                {
                    // An owned player class is read through the player's data by DbId, which also
                    // yields growth stats. An unowned class is built from a fresh PcClassData for
                    // the ClassId and gets base stats only, so growthStat stays null.
                    if (mPlayerData.HasPcClassByClassId(mBaseClassData.ClassId) == true)
                    {
                        PcClassStatCharacter statChar = new PcClassStatCharacter(mPlayerData, mBaseClassData.DbId);
                        statChar.GetCharacterStat(out stat, out growthStat);
                    }
                    else
                    {
                        PcClassData data = new PcClassData(mBaseClassData.ClassId);
                        PcClassStatCharacter statChar = new PcClassStatCharacter(data, null, null, mPlayerData);
                        stat = statChar.GetCharacterBaseStat();
                    }

                    statTypes_Main = GClassHelper.GetPcClassMainStatTypes(mBaseClassData.ClassId);
                }
                break;

            case BaseClassEnum.NPC:
                {
                    NpcStatCharacter statChar = new NpcStatCharacter(mPlayerData, mBaseClassData.DbId);
                    statChar.GetCharacterStat(out stat, out growthStat);

                    // The main stat list comes from the NPC table id that the stat character
                    // resolves, not from the class id.
                    statTypes_Main = GClassHelper.GetNpcClassMainStatTypes(statChar.TableId);
                }
                break;

            case BaseClassEnum.NPCSTORAGE:
                {
                    // Storage and soul-stone entries build the stat character from the cast data
                    // itself with no player, so the runtime type has to match the ClassEnum; with
                    // an "as" cast, a mismatched type gives null here.
                    NpcStorageData npcStorageData = mBaseClassData as NpcStorageData;
                    NpcStatCharacter statChar = new NpcStatCharacter(npcStorageData, null);
                    statChar.GetCharacterStat(out stat, out growthStat);

                    statTypes_Main = GClassHelper.GetNpcClassMainStatTypes(statChar.TableId);
                }
                break;

            case BaseClassEnum.NPCSOULSTONE:
                {
                    NpcSoulStoneData npcSoulStoneData = mBaseClassData as NpcSoulStoneData;
                    NpcStatCharacter statChar = new NpcStatCharacter(npcSoulStoneData, null);
                    statChar.GetCharacterStat(out stat, out growthStat);

                    statTypes_Main = GClassHelper.GetNpcClassMainStatTypes(statChar.TableId);
                }
                break;
        }

        // The attack and defence lists do not depend on class kind; only the main list varies.
        statTypes_Atk = GetAtkStatType();
        statTypes_Def = GetDefStatTyoe();


        Stat.SetCustomData(stat, growthStat, statTypes_Atk, statTypes_Def, statTypes_Main);
    }

    /// <summary>
    /// Another player's character gets no buttons at all. For the owner, a player class shows only
    /// the class-manage button; an NPC shows sell and retire enabled; a stored NPC shows them
    /// enabled only when StorageOnly is false; a soul stone shows them but always disabled.
    /// </summary>
    void UpdateButton()
    {
        switch (mPlayerData.IsMine())
        {
            case true:
                {
                    switch (mBaseClassData.ClassEnum)
                    {
                        case BaseClassEnum.PCCLASS:
                            {
                                SellListener.gameObject.SafeSetActive(false);
                                RetireListener.gameObject.SafeSetActive(false);
                                ClassListener.gameObject.SafeSetActive(true);
                            }
                            break;
                        case BaseClassEnum.NPC:
                            {
                                SellListener.gameObject.SafeSetActive(true);
                                RetireListener.gameObject.SafeSetActive(true);
                                ClassListener.gameObject.SafeSetActive(false);

                                GUIHelper.UpdateButtonEnable(SellListener, true);
                                GUIHelper.UpdateButtonEnable(RetireListener, true);
                            }
                            break;
                        case BaseClassEnum.NPCSTORAGE:
                            {
                                SellListener.gameObject.SafeSetActive(true);
                                RetireListener.gameObject.SafeSetActive(true);
                                ClassListener.gameObject.SafeSetActive(false);

                                NpcStorageData npcStorageData = mBaseClassData as NpcStorageData;
                                GUIHelper.UpdateButtonEnable(SellListener, (npcStorageData.StorageOnly == false));
                                GUIHelper.UpdateButtonEnable(RetireListener, (npcStorageData.StorageOnly == false));
                            }
                            break;
                        case BaseClassEnum.NPCSOULSTONE:
                            {
                                SellListener.gameObject.SafeSetActive(true);
                                RetireListener.gameObject.SafeSetActive(true);
                                ClassListener.gameObject.SafeSetActive(false);

                                GUIHelper.UpdateButtonEnable(SellListener, false);
                                GUIHelper.UpdateButtonEnable(RetireListener, false);
                            }
                            break;
                    }
                }
                break;

            case false:
                SellListener.gameObject.SafeSetActive(false);
                RetireListener.gameObject.SafeSetActive(false);
                ClassListener.gameObject.SafeSetActive(false);
                break;
        }

        // Re-lays out the grid after the active set changes, so its layout follows the buttons
        // just shown or hidden.
        ButtonGrid.RepositionImmediately();
    }

    /// <summary>
    /// Each slot is indexed by a UIStatHelper.StatType value cast to int, so the length of 6 has to
    /// exceed every index used here or the assignment throws IndexOutOfRangeException. Any slot
    /// left unassigned keeps the enum's default value.
    /// </summary>
    StatType[] GetAtkStatType()
    {
        StatType[] statTypes = new StatType[6];

        statTypes[(int)UIStatHelper.StatType.HITPOINT] = StatType.HP;
        statTypes[(int)UIStatHelper.StatType.ATTACK] = StatType.ATTACK;
        statTypes[(int)UIStatHelper.StatType.CRITICAL] = StatType.CRITICAL;
        statTypes[(int)UIStatHelper.StatType.SPEED] = StatType.ATTACKSPEED;
        statTypes[(int)UIStatHelper.StatType.MOVESPEED] = StatType.MOVESPEED;
        statTypes[(int)UIStatHelper.StatType.ACCURACY] = StatType.ACCURACY;

        return statTypes;
    }

    /// <summary>
    /// Same indexing rule as the attack list, with a length of 8 for the eight defence entries.
    /// </summary>
    StatType[] GetDefStatTyoe()
    {
        StatType[] statTypes = new StatType[8];

        statTypes[(int)UIStatHelper.StatType.DEFENCE] = StatType.DEFENCE;
        statTypes[(int)UIStatHelper.StatType.EVADE] = StatType.EVADE;
        statTypes[(int)UIStatHelper.StatType.CRIT_RESIST] = StatType.CCRITICALHITRESISTANCE;
        statTypes[(int)UIStatHelper.StatType.MARTIAL] = StatType.MMARTIAL;
        statTypes[(int)UIStatHelper.StatType.MAGIC] = StatType.MMAGIC;
        statTypes[(int)UIStatHelper.StatType.HEALTHPOINT] = StatType.HEALTHPOINT;
        statTypes[(int)UIStatHelper.StatType.REGENERATION] = StatType.REGENERATION;
        statTypes[(int)UIStatHelper.StatType.SELF_HEAL] = StatType.SELF_HEAL;

        return statTypes;
    }

    /// <summary>
    /// Only NPC and NPCSTORAGE are handled; clicks for any other class kind do nothing. The
    /// condition check receives ShowSellNpcRewardList as its callback, so in this code the sell
    /// confirmation is reached only through CheckNpcCondition.
    /// </summary>
    void OnClickSell(GameObject obj)
    {
        switch (mBaseClassData.ClassEnum)
        {
            case BaseClassEnum.NPC:
                {
                    NpcClassData npcClassData = mBaseClassData as NpcClassData;
                    mPlayerData.CheckNpcCondition(npcClassData,
                                                    false,
                                                    ShowSellNpcRewardList,
                                                    PageNpcCheckCondition.CONDITION_TYPE.SELL);
                }
                break;

            case BaseClassEnum.NPCSTORAGE:
                {
                    NpcStorageData npcStorageData = mBaseClassData as NpcStorageData;
                    mPlayerData.CheckNpcCondition(npcStorageData,
                                                    false,
                                                    ShowSellNpcRewardList,
                                                    PageNpcCheckCondition.CONDITION_TYPE.SELL);
                }
                break;
        }
    }

    void ShowSellNpcRewardList()
    {
        // The sell price comes from the current grade table row for the NPC's Grade, not from the
        // NPC itself.
        NPC_Grade_Current_Data data = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)mBaseClassData.Grade);

        List<IRewardData> rewardDataList = new List<IRewardData>();

        // Builds a single reward entry: the first item of the COIN_NPC category, counted by
        // SELL_PRICE. For example, a SELL_PRICE of 500 shows 500 of that coin.
        int coinItemId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.COIN_NPC);
        RewardItemData rewardItemData = new RewardItemData(coinItemId, (int)data.SELL_PRICE);
        rewardDataList.Add(rewardItemData);

        string npcName = GClassHelper.GetNpcClassName(mBaseClassData);

        PageRewardList.ItemConfirmDialogData pageData = new PageRewardList.ItemConfirmDialogData(
            rewardDataList,
            M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI),
            StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TITLE_QUEST_SELL_LIST, npcName)),
            OnClickPopupSell);

        // The confirmation opens as an additive page on top of the current one, with
        // OnClickPopupSell passed as its confirm callback.
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
    }

    /// <summary>
    /// Sends a one-id set in either the inventory field or the storage field, depending on where
    /// the NPC is held. Any other class kind sends the packet with neither list set.
    /// </summary>
    void OnClickPopupSell()
    {
        CGSellNpcReqPacket reqPacket = new CGSellNpcReqPacket();

        var idList = new HashSet<long>();
        idList.Add(mBaseClassData.DbId);

        switch (mBaseClassData.ClassEnum)
        {
            case BaseClassEnum.NPC:
                {                    
                    reqPacket.NpcIdListInInven = idList;

                }
                break;

            case BaseClassEnum.NPCSTORAGE:
                {                    
                    reqPacket.NpcIdListInStorage = idList;
                }
                break;
        }

        // The request is sent without waiting for an answer, and the SDK notice below follows
        // immediately with a count of 1 and the character table NAME.
        GGameServer.Instance.Send(reqPacket);

        // The NpcClassBaseData cast is used for both inventory and storage NPCs here; the
        // character row is looked up by its CharacterTableId.
        NpcClassBaseData npcData = mBaseClassData as NpcClassBaseData;
        var characterData = M2TableDB.Character.GetDataByID((int)npcData.CharacterTableId);
        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(characterData.NAME, 1, AssetUpdateReason.SellNpc);
    }

    void OnClickClass(GameObject obj)
    {
        // Hides the indicator before opening the class management page, which is given no page
        // data.
        UIIndicatorHelper.SafeSetVisible(ClassListenerIndicator, false);

        M2.UI.PushAdditivePage(UIPageKind.Page_Class_Manage, null);
    }

    /// <summary>
    /// Retiring is gated by the NPC_RETIRE content lock: any state other than UNLOCK returns before
    /// the condition check. Past that gate it mirrors OnClickSell, using the RETIRE condition and
    /// ShowRetireNpcRewardList as the callback.
    /// </summary>
    void OnClickRetire(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.NPC_RETIRE, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            return;

        switch (mBaseClassData.ClassEnum)
        {
            case BaseClassEnum.NPC:
                {
                    NpcClassData npcClassData = mBaseClassData as NpcClassData;
                    mPlayerData.CheckNpcCondition(npcClassData,
                                                    false,
                                                    ShowRetireNpcRewardList,
                                                    PageNpcCheckCondition.CONDITION_TYPE.RETIRE);
                }
                break;

            case BaseClassEnum.NPCSTORAGE:
                {
                    NpcStorageData npcStorageData = mBaseClassData as NpcStorageData;
                    mPlayerData.CheckNpcCondition(npcStorageData,
                                                    false,
                                                    ShowRetireNpcRewardList,
                                                    PageNpcCheckCondition.CONDITION_TYPE.RETIRE);
                }
                break;
        }
    }

    /// <summary>
    /// Builds up to two rewards from the grade row: the first is always added, and the second only
    /// when RETIRE_ITEM_NUM_02 is non-zero.
    /// </summary>
    void ShowRetireNpcRewardList()
    {
        NPC_Grade_Current_Data data = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)mBaseClassData.Grade);

        List<IRewardData> rewardDataList = new List<IRewardData>();

        var retireItemNum1 = (int)data.RETIRE_ITEM_NUM_01;
        // The table count is passed through the player's operation-event calculation for
        // INCREASE_RETIRE_ITEM_COUNT, keyed by RETIRE_ITEM_01, and the calculated value is the
        // amount shown. The reward item itself is the first FAVOR_MATERIAL item.
        var retireItem1 = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.INCREASE_RETIRE_ITEM_COUNT, retireItemNum1, new IncreaseOperationEventParam(data.RETIRE_ITEM_01));
        int itemId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.FAVOR_MATERIAL);
        RewardItemData rewardItemData = new RewardItemData(itemId, retireItem1);
        rewardDataList.Add(rewardItemData);

        var retireItemNum2 = (int)data.RETIRE_ITEM_NUM_02;
        // A zero count skips the second entry entirely, so a grade with a RETIRE_ITEM_NUM_02 of 0
        // shows a one-item list.
        if (retireItemNum2 != 0)
        {
            var retireItem2 = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.INCREASE_RETIRE_ITEM_COUNT, retireItemNum2, new IncreaseOperationEventParam(data.RETIRE_ITEM_02));
            int itemId2 = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.UNKNOWN_SECRET_MATERIAL);
            RewardItemData rewardItemData2 = new RewardItemData(itemId2, retireItem2);
            rewardDataList.Add(rewardItemData2);
        }

        string npcName = GClassHelper.GetNpcClassName(mBaseClassData);

        PageRewardList.ItemConfirmDialogData pageData = new PageRewardList.ItemConfirmDialogData(
            rewardDataList,
            M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI),
            StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TITLE_QUEST_RETIRE_LIST, npcName)),
            OnClickPopupRetire);

        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
    }

    /// <summary>
    /// Uses the same packet layout and follow-up SDK notice as OnClickPopupSell, but with the
    /// retire packet and the RetireNpc reason.
    /// </summary>
    void OnClickPopupRetire()
    {
        CGRetireNpcReqPacket reqPacket = new CGRetireNpcReqPacket();

        var idList = new HashSet<long>();
        idList.Add(mBaseClassData.DbId);

        switch (mBaseClassData.ClassEnum)
        {
            case BaseClassEnum.NPC:
                {
                    reqPacket.NpcIdListInInven = idList;
                    
                }
                break;

            case BaseClassEnum.NPCSTORAGE:
                {                    
                    reqPacket.NpcIdListInStorage = idList;
                }
                break;
        }

        GGameServer.Instance.Send(reqPacket);
        
        NpcClassBaseData npcData = mBaseClassData as NpcClassBaseData;
        var characterData = M2TableDB.Character.GetDataByID((int)npcData.CharacterTableId);
        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(characterData.NAME, 1, AssetUpdateReason.RetireNpc);
    }
}

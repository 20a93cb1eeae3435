/*
 * Drives an achievement panel made of a group list and an entry list, both shown through recycling
 * contents, plus an accumulate-reward panel. InitAchievementUI resolves a group for a quest type
 * and hands it to UpdateAchievementContent. That method pulls the sibling groups and the sorted
 * entries from Player.Instance and loads the accumulate info. Clicking a group repeats that load
 * by group name. A reward click sends a receive-many-reward request and stores a quest table id
 * that the answer handler later reads to queue the reward cut scene. Push packets registered in
 * Awake refresh the lists from Player data without reloading the selected group.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;

public class UIAchievementContent : MonoBehaviour
{
    #region GameObject

    public GameObject AchievementGroupContent;
    public UIRecyclingContent AchieveGroupRecyclingContent;

    public GameObject AchievementContent;
    public UIRecyclingContent AchieveRecyclingContent;

    public UIAccumulateInfo QuestAccumulateInfo;

    #endregion GameObject

    #region 컨텐츠 변수

    /// <summary>
    /// Zero-based position of the selected group. InitAchievementUI converts its one-based
    /// argument, and OnClickAchieveGroup copies the clicked bundle's Index.
    /// </summary>
    [System.NonSerialized]
    public int SelectAchievementGroupIndex;

    /// <summary>
    /// The group whose entries fill AchievementList. UpdateAchievementDataPacketHandler re-reads
    /// entries for this group, so it must be set by a successful load before that packet is useful.
    /// </summary>
    [System.NonSerialized]
    public QuestSubType AchievementGroup;

    /// <summary>
    /// Written by OnClickAchievementReward before the request is sent and read by
    /// ShowCompleteAchievementRewardList when the answer arrives. A second click before that answer
    /// replaces the id the cut scene will use.
    /// </summary>
    private int mAchievementTableId;

    #endregion 컨텐츠 변수

    #region 업적 Data

    [System.NonSerialized]
    public List<AchievementGroupInfo> AchievementGroupList = new List<AchievementGroupInfo>();

    [System.NonSerialized]
    public List<AchievementDataInfo> AchievementList = new List<AchievementDataInfo>();

    /// <summary>
    /// Zero means no accumulate panel has been loaded. ResetQuestAccumulateIdNotifyPacketHandler
    /// refreshes the panel only when this value is above zero.
    /// </summary>
    private int mAccumulateId = 0;

    #endregion 업적 Data

    private void Awake()
    {
        // Handlers are registered with this component as owner, so pushed updates refresh the
        // lists as soon as the component has woken.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateAchievementDataPacketId, UpdateAchievementDataPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateAchievementGroupPointPacketId, UpdateAchievementGroupPointPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReceiveQuestAccumulateRewardAnsPacketId, ReceiveQuestAccumulateRewardAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ResetQuestAccumulateIdNotifyPacketId, ResetQuestAccumulateIdNotifyPacketHandler);
    }

    public void ResetUI()
    {
    }

    public void InitAchievementUI(int groupIndex, QuestType achievementType)
    {
        // Cleared before loading. If no group data is found for the type, the value stays 0 and
        // later reset notifications are ignored.
        mAccumulateId = 0;
        AchievementGroupList.Clear();

        // Converts the one-based argument to a zero-based index, for example groupIndex 1 becomes
        // 0.
        SelectAchievementGroupIndex = groupIndex - 1;

        // Both panels start hidden. The string overload of UpdateAchievementContent re-activates
        // AchievementContent, and the accumulate panel is refilled only when group data is found.
        AchievementContent.SetActive(false);
        QuestAccumulateInfo.SafeSetActive(false);

        // The enum member's name is the key passed to Player.Instance.GetAchievementGroup.
        var type = achievementType.ToString();
        UpdateAchievementContent(type);

        UpdateAchievementGroupUI(true);
    }

    private void UpdateAchievementGroupUI(bool resetPosition)
    {
        AchievementGroupContent.SetActive(true);

        // The init path calls SortAlphabetically and the group-click path calls ResetChild.
        if (resetPosition)
            AchieveGroupRecyclingContent.SortAlphabetically();
        else
            AchieveGroupRecyclingContent.ResetChild();
    }

    public void UpdateQuestAccumulateInfo(int accumulateId)
    {
        mAccumulateId = accumulateId;
        QuestAccumulateInfo.InitQuestAccumulateInfoUI(accumulateId);
    }

    public void UpdateAchievementContent(string achieveQuestType)
    {
        AchievementContent.SetActive(true);

        var achieveGroupData = Player.Instance.GetAchievementGroup(achieveQuestType);
        UpdateAchievementContent(achieveGroupData);
    }

    public void UpdateAchievementContentByGroupName(string groupName)
    {
        AchievementContent.SetActive(true);

        var achieveGroupData = Player.Instance.GetAchievementGroupData(groupName);
        UpdateAchievementContent(achieveGroupData);
    }

    /// <summary>
    /// A null group leaves AchievementGroupList, AchievementGroup, AchievementList and the
    /// accumulate panel as they were.
    /// </summary>
    public void UpdateAchievementContent(AchievementGroupInfo achieveGroupData)
    {
        if (achieveGroupData != null)
        {
            // Loads every group of the same quest type, so the group list shows the siblings of
            // the chosen group.
            AchievementGroupList = Player.Instance.GetAchievementGroupList(achieveGroupData.AchievementQuestType);

            AchievementGroup = achieveGroupData.AchievementGroup;
            AchievementList = Player.Instance.GetAchievementDataList(AchievementGroup);
            // Entries are ordered by AllComplete, then ReceiveReward, then TableIndex.
            // UpdateAchievementDataPacketHandler uses the same keys, and the two calls must stay
            // in step or a push update would reorder the list.
            AchievementList.Sort(Player.Instance.GetAchievementDataComparison(
                AchievementSortType.AllComplete,
                AchievementSortType.ReceiveReward,
                AchievementSortType.TableIndex));
            AchieveRecyclingContent.SortAlphabetically();

            // The group's AccumulateId is narrowed to int and also remembered in mAccumulateId
            // through UpdateQuestAccumulateInfo.
            UpdateQuestAccumulateInfo((int)achieveGroupData.AccumulateId);
        }
    }

    #region Event

    /// <summary>
    /// The clicked object's parent bundle supplies both the new selection index and the group name
    /// used for the lookup.
    /// </summary>
    public void OnClickAchieveGroup(GameObject obj = null)
    {
        var achieveGroupBundle = obj.GetComponentInParent<UIAchieveBundle>();

        SelectAchievementGroupIndex = achieveGroupBundle.Index;

        UpdateAchievementContentByGroupName(achieveGroupBundle.GroupName);

        UpdateAchievementGroupUI(false);
    }

    public void OnClickAchievementReward(GameObject obj)
    {
        var achievementDetailInfoBundle = obj.GetComponentInParent<UIAchieveDetailBundleData>();

        // The request holds a single entry keyed by QuestType.ACHIEVEMENT.
        // ReceiveManyRewardAnsPacketHandler reads the Key of the first entry in the answer.
        List<QuestType, int> keyDataList = new List<QuestType, int>();
        keyDataList.Add(QuestType.ACHIEVEMENT, achievementDetailInfoBundle.AchievementTableId);

        CGReceiveManyRewardReqPacket packet = new CGReceiveManyRewardReqPacket();

        packet.QuestInfoList = keyDataList;
        packet.SequenceId = (int)Player.Instance.QuestSequenceId;

        // The stored id is the entry's CurrentAchieveQuestTableId, not the bundle's
        // AchievementTableId, so the reward name and list come from the current quest step.
        var achievementData = Player.Instance.GetAchievementDataInfo(achievementDetailInfoBundle.AchievementTableId);

        mAchievementTableId = (int)achievementData.CurrentAchieveQuestTableId;

        // The answer arrives through HandlePacket.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    public void OnClickShort(GameObject obj)
    {
        var achievementDetailInfoBundle = obj.GetComponentInParent<UIAchieveDetailBundleData>();

        GQuestHelper.QuestShortcut(achievementDetailInfoBundle.CurrentAchieveQuestTableId);
    }

    #endregion Event

    #region Packet

    /// <summary>
    /// The answer packet carries a list of result packets. Only GC_ReceiveManyRewardAnsPacketId
    /// results are handled; any other ids fall through the switch.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var requestAns = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < requestAns.ResultList.Count; i++)
        {
            var packet = requestAns.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_ReceiveManyRewardAnsPacketId:
                    ReceiveManyRewardAnsPacketHandler(packet);
                    break;
            }
        }
    }

    /// <summary>
    /// Re-reads and re-sorts the entries of the current AchievementGroup, then refreshes both
    /// recycled lists.
    /// </summary>
    private void UpdateAchievementDataPacketHandler(PacketBase recvedPacket)
    {
        AchieveGroupRecyclingContent.ResetChild();

        AchievementList = Player.Instance.GetAchievementDataList(AchievementGroup);
        AchievementList.Sort(Player.Instance.GetAchievementDataComparison(
            AchievementSortType.AllComplete,
            AchievementSortType.ReceiveReward,
            AchievementSortType.TableIndex));

        AchieveRecyclingContent.ResetChild();
    }

    private void UpdateAchievementGroupPointPacketHandler(PacketBase recvedPacket)
    {
        AchieveGroupRecyclingContent.ResetChild();
    }

    /// <summary>
    /// Only a SUCCESS error code refreshes the group list.
    /// </summary>
    private void ReceiveQuestAccumulateRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCReceiveQuestAccumulateRewardAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            AchieveGroupRecyclingContent.ResetChild();
        }
    }

    /// <summary>
    /// Refreshes the accumulate panel only when the notification lists at least one id and a panel
    /// has been loaded.
    /// </summary>
    private void ResetQuestAccumulateIdNotifyPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCResetQuestAccumulateIdNotifyPacket;
        if (packet.ResetQuestAccumulateIdList != null && packet.ResetQuestAccumulateIdList.Count > 0)
        {
            if (mAccumulateId > 0)
                UpdateQuestAccumulateInfo(mAccumulateId);
        }
    }

    private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCReceiveManyRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The QuestType comes from the first quest entry of the answer, and the mail id set is
            // handed on to the cut scene data.
            ShowCompleteAchievementRewardList(packet.QuestInfoList[0].Key, packet.MailIdSet);
        }
    }

    #endregion Packet

    /// <summary>
    /// Builds the completion cut scene for mAchievementTableId, using ribbon text for the type, the
    /// quest name and the reward list for the main deck PC's class. The result is queued with
    /// NotifyMgr.
    /// </summary>
    private void ShowCompleteAchievementRewardList(QuestType type, HashSet<long> mailIdSet)
    {
        VipSystem.Instance.ShowTownExpSystemMessageByQuest(mAchievementTableId, 0);

        var typeName = GQuestHelper.GetRewardListRibbonInfo(type);
        var achieveQuestName = GQuestHelper.GetQuestName(mAchievementTableId);

        var rewardDataList = GQuestHelper.GetQuestCompleteRewardList(mAchievementTableId, Player.Instance.GetDeckMainPcClassData().ClassId);

        PageRewardList.QuestCompleteRewardCutSceneData rewardData = new PageRewardList.QuestCompleteRewardCutSceneData(rewardDataList, typeName, achieveQuestName, mailIdSet);
        NotifyMgr.Instance.AddNotifyData(rewardData);
    }
}

/*
 * Shows the player's current story quest for one quest type and lets the player claim its reward.
 * The opener passes the type in through PageData and SetPageData. OnPostEnable then rebuilds the
 * content from the player's current quest of that type and picks the title. A claim sends a reward
 * request, and HandlePacket splits the batched answer by packet id. A successful reward refreshes
 * the story, plays sounds and queues a reward cut scene, and pushed answers for objective counts
 * and the next story quest, registered in Awake, also refresh the content.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;
using QuestData = M2Client.QuestData;

public class PageQuestStory : PageViewWithPageWindow
{
    public UIQuestStory StoryContent;

    /// <summary>
    /// Unity does not serialize this field; in the code shown it is assigned only by SetPageData.
    /// </summary>
    [System.NonSerialized] public QuestType StoryQuestType;
    private int mIndex;

    private int mQuestStageId;
    /// <summary>
    /// 스토리 Data Class
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(QuestType storyQuestType) :
            base(UIPageKind.Page_Quest_Story)
        {
            this.StoryQuestType = storyQuestType;
        }

        public QuestType StoryQuestType { get; private set; }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Quest_Story;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The cast gives null for any other PageBaseData, so callers must pass this page's own
        // PageData or the next line throws.
        PageData data = pageData as PageData;
        this.StoryQuestType = data.StoryQuestType;
    }

    public override void OnPostEnable()
    {
        UpdateStoryQuestData();

        // Only MAIN and TOWN have a title string; any other type leaves the title empty.
        string titleName = string.Empty;
        if (StoryQuestType == QuestType.MAIN)
        {
            titleName = M2Util.OutputString(M2StrID.PAGE_QUEST_STORY_PC, StringType.UI);
        }
        else if (StoryQuestType == QuestType.TOWN)
        {
            titleName = M2Util.OutputString(M2StrID.PAGE_QUEST_STORY_TOWN, StringType.UI);
        }

        UpdateTitleLabelInfo(titleName);
    }

    public override void OnPostDisable()
    {
        // When the page closes, the tutorial system re-checks whether a tutorial step should
        // start.
        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    private void Awake()
    {
        // Both pushed answers only trigger a full rebuild of the story content, and they are
        // registered once in Awake, before the page is first shown.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UpdateQuestObjectiveCountAnsPacketId, UpdateQuestObjectiveCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_NextStoryQeustAnsPacketId, NextStoryQeustAnsPacketHandler);
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_Quest_Story);
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_QUEST_02, UIWebHelpKind.GUIDE_QUEST_03 };
        }
    }

    public void UpdateStoryQuestData(bool resetPosition = true)
    {
        // The id of the player's current story quest of this type selects the table row to show;
        // resetPosition is passed straight to the content and defaults to true.
        QuestData data = Player.Instance.GetCurrentStoryQuest(this.StoryQuestType);
        StoryContent.InitStoryContentUI(this.StoryQuestType, resetPosition, GQuestHelper.GetQuestTableData(data.Id));
    }

    public void OnClickProgress(UnityEngine.GameObject obj)
    {
        // The clicked button sits under a bundle component that carries the quest's table id and
        // quest type.
        UIQuestBundleData data = obj.GetComponentInParent<UIQuestBundleData>();
        GQuestHelper.QuestShortcut(data.TableId);
    }

    public void OnClickReceive(UnityEngine.GameObject obj)
    {
        UIQuestBundleData data = obj.GetComponentInParent<UIQuestBundleData>();
        // A request goes out only when the table id resolves to a quest row; otherwise the click
        // does nothing.
        Quest_Data questData = M2TableDB.Quest.GetDataByID(data.TableId);
        if (questData != null)
        {
            // A one-entry list that pairs the quest type with its table id, sent through the
            // many-rewards request.
            List<QuestType, int> questInfoList = new List<QuestType, int>
            {
                { data.QuestType, data.TableId },
            };

            CGPacket.CGReceiveManyRewardReqPacket sendPacket = new CGPacket.CGReceiveManyRewardReqPacket();
            sendPacket.QuestInfoList = questInfoList;
            sendPacket.SequenceId = (int)Player.Instance.QuestSequenceId;

            // The server answers with a batched GCRequestAnsPacket, which HandlePacket unpacks.
            GGameServer.Instance.Send(sendPacket, HandlePacket);
        }
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        CGPacket.GCRequestAnsPacket packet = recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket;
        // Each result inside the batch is dispatched by its packet id; ids other than the two
        // below are ignored.
        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            PacketBase refPacket = packet.ResultList[ i];
            switch (refPacket.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_ReceiveManyRewardAnsPacketId:
                    ReceiveManyRewardAnsPacketHandler(refPacket);
                    break;
                case (int)CGPacket.CGPacketId.GC_AdminCommandAnsPacketId:
                    AdminCommandAnsPacketHandler(refPacket);
                    break;
            }
        }
    }

    private void AdminCommandAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCAdminCommandAnsPacket packet = recvedPacket as CGPacket.GCAdminCommandAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCEEDED)
        {
            // A successful admin command only refreshes the content's scroll.
            StoryContent.UpdateScroll();
        }
    }

    private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCReceiveManyRewardAnsPacket packet = recvedPacket as CGPacket.GCReceiveManyRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCEEDED)
        {
            SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);
            // After a successful claim, the story content is rebuilt and the main indicator is
            // flagged for update. The first returned quest entry then drives the reward display.
            UpdateStoryQuestData();

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
            ShowCompleteQuestRewardList(packet.QuestInfoList[0].Key, packet.QuestInfoList[0].Value, packet.MailIdSet);
        }
    }

    private void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
    {
        // The ribbon text comes from the quest type, while the name and reward list come from the
        // quest id, with rewards chosen by the class id of the player's main deck PC.
        string ribbonStr = GQuestHelper.GetRewardListRibbonInfo(type);
        string questName = GQuestHelper.GetQuestName(id);
        List<IRewardData> rewardList = GQuestHelper.GetQuestCompleteRewardList(id, Player.Instance.GetDeckMainPcClassData().ClassId);

        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX);

        VipSystem.Instance.ShowTownExpSystemMessageByQuest(id);

        // The cut scene is queued through the notify manager together with the mail ids rather
        // than shown directly.
        PageRewardList.QuestCompleteRewardCutSceneData cutSceneData = new PageRewardList.QuestCompleteRewardCutSceneData(rewardList, ribbonStr, questName, mailIdSet);
        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

    private void UpdateQuestObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
    {
        this.UpdateStoryQuestData();
    }

    private void NextStoryQeustAnsPacketHandler(PacketBase recvedPacket)
    {
        this.UpdateStoryQuestData();
    }
}

/*
 * Runs the outpost quest page, which has two tabs: a faction-wide accumulated reward board and the
 * player's outpost quest list. On enable it hands itself to the Reward and Quest child views,
 * builds and sorts QuestList, loads the faction's description and opens the reward tab, which asks
 * the server for the board. The board answer shows the reward view only if the reward tab is still
 * selected. Handlers registered in Awake react to objective count updates, quest resets and bulk
 * reward claims by rebuilding or resorting QuestList and refreshing the quest view.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;
using SytaVia;
using M2Client;
using System;
using M2Network;
using M2Share.Packet.CGPacket;

public class PageOutpostReward : PageView
{
	public class PageData : PageBaseData
	{
		/// <summary>
		/// SetPageData uses the NPC name only as the page title.
		/// </summary>
		public string NpcName;
		
		public PageData(string npcName) : base(UIPageKind.Page_Outpost_Quest)
		{
			NpcName = npcName;
		}
	}

	public UILabel Title;
	public UILabel Desc;
	public UISimpleTab RewardTab;
	public UISimpleTab QuestTab;
	public UIIndicator RewardTabIndicator;
	public UIIndicator QuestTabIndicator;
	public UIOutpostReward Reward;
	public UIOutpostQuest Quest;
	public UIEventListener CloseListener;
	public UIEventListener WebHelpListener;
	/// <summary>
	/// Group row for the player's faction, looked up in OnPostEnable; it supplies the description
	/// and is passed to the reward view.
	/// </summary>
	private Quest_Outpost_Group_Data mOutpostQuestData;
	/// <summary>
	/// Outpost quests from the table for which the player holds quest data, kept in the order
	/// SortQuestList gives.
	/// </summary>
	public List<Quest_Data> QuestList = new List<Quest_Data>();

	public override void SetPageData (PageBaseData pageData)
	{
		PageData data = pageData as PageData;

		this.Title.text = data.NpcName;
	}

	public override UIPageKind GetPageKind ()
	{
		return UIPageKind.Page_Outpost_Quest;
	}

	public override void OnPostEnable()
	{
        // The child views get this page before the quest list is built and before the reward tab
        // requests data.
        this.Reward.SetPage(this);
        this.Quest.SetPage(this);

		this.GetQuestList ();
		this.SortQuestList ();

		// The lookup key is the faction enum's name, so the table's TYPE column must match those
		// names exactly.
		this.mOutpostQuestData = M2TableDB.Quest_Outpost_Group.GetDataByTYPE(Player.Instance.Faction.ToString());
		
		this.Desc.text = M2Util.OutputString(this.mOutpostQuestData.STRING_DESC, StringType.NORMAL);  

        // The initial tab is always the reward tab, which also sends the first board request.
        this.OnClickRewardTab(null);

		UIIndicatorHelper.SafeSetVisible(this.QuestTabIndicator, IndicatorMgr.Instance.IsQuestOutPostEnable());
	}

	public override void OnPreDisable ()
	{
		// Leaving the page sets the orbit camera back to normal and resets its projection matrix.
		OrbitGameObject.Instance.SetCamData (OrbitGameObject.CameraType.NORMAL);
		OrbitGameObject.Instance.Cam.ResetProjectionMatrix ();
	}

	void Awake ()
	{
		// These handlers are registered per page instance in Awake, and the board answer handler
		// is what makes the reward view visible.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateQuestObjectiveCountAnsPacketId, this.UpdateQuestObjectiveCountAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ResetOutPostQuestAnsPacketId, this.ResetOutPostQuestAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReceiveManyRewardAnsPacketId, this.ReceiveManyRewardAnsPacketHandler);
	    PacketHandler.SetPacketHandler(this, CGPacketId.GC_FactionQuestGetBoardAnsPacketId, this.FactionQuestGetBoardAnsPacketHandler);




		UIWebHelp.SetWebHelp(this.WebHelpListener, UIWebHelpKind.GUIDE_OUTPOST_QUEST_01);
		UIFocusInfo.SetFocusInfo(RewardTab.EventListener, UIFocusKind.OUTPOSTQUEST_REWARD_TAB, 1);
		UIFocusInfo.SetFocusInfo(QuestTab.EventListener, UIFocusKind.OUTPOSTQUEST_REWARD_TAB, 2);
		
		this.CloseListener.onClick = this.OnClickClose;
		this.RewardTab.EventListener.onClick = this.OnClickRewardTab;
		this.QuestTab.EventListener.onClick = this.OnClickQuestTab;
		this.RewardTabIndicator.UpdateIndicatorPos(RewardTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		this.QuestTabIndicator.UpdateIndicatorPos(QuestTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);		
	}

	private void OnClickClose(GameObject obj)
	{
		M2.UI.PopPage();
	}

	private void OnClickRewardTab(GameObject obj)
	{
		this.RewardTab.Value = true;
		this.QuestTab.Value = false;

		// Both views are hidden until the board answer arrives; if the user switches to the quest
		// tab first, the answer updates only the indicator.
		this.Reward.gameObject.SetActive (false);
		this.Quest.gameObject.SetActive (false);

        //진영 공용 보상 리스트를 받아 온다.
		GGameServer.Instance.Send(new CGFactionQuestGetBoardReqPacket(), null);
	}

	private void OnClickQuestTab(GameObject obj)
	{
		// The list is resorted on each switch because quest states may have changed while the
		// other tab was shown.
		this.SortQuestList();

		this.RewardTab.Value = false;
        this.QuestTab.Value = true;

		this.Reward.gameObject.SetActive (false);
		this.Quest.gameObject.SetActive (true);

		this.Quest.UpdateUI(true);
	}

    private void UpdateQuestObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
	{
		// Count updates are ignored while the reward tab is showing; switching to the quest tab
		// resorts anyway.
		if (this.QuestTab.Value) 
		{
 
			this.SortQuestList();

			this.Quest.UpdateUI(false);
		}
	}

    private void FactionQuestGetBoardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFactionQuestGetBoardAnsPacket packet = recvedPacket as GCFactionQuestGetBoardAnsPacket;          

        //성공
        if (packet.ErrorCode == (byte)ContentsErrorCode.SUCCESS)
        {
            if (this.RewardTab.Value == true)
            {
                this.Reward.gameObject.SetActive(true);
                this.Reward.UpdateUI(mOutpostQuestData, Player.Instance.TotalOutpostQuestAccumulatCount);
            }

            // The reward indicator is refreshed on every successful answer, whichever tab is
            // selected.
            UIIndicatorHelper.SafeSetVisible(this.RewardTabIndicator, IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());
        }
    }

	
	//퀘스트 리스트 추가
	private void GetQuestList()
	{	
		List<Quest_Data> dataList = M2TableDB.Quest.SelectByTYPE(QuestType.OUT_POST_QUEST.ToString());

        // The list is rebuilt from scratch, and only quests the player holds are kept, so
        // SortQuestList can read quest data for each entry without a null check.
        QuestList.Clear();
		
		for (int i = 0; i < dataList.Count; i++) 
		{
			if(Player.Instance.GetQuestDataByQuestType(QuestType.OUT_POST_QUEST, (int)dataList[i].ID) != null)
			{
				QuestList.Add(dataList[i]);
			}
		}		
	}		
	
	/// <summary>
	/// Order: completed quests whose reward is still unclaimed first, then unfinished quests, then
	/// claimed ones, each group by ascending ID (as GetQuestComparison's ReceivedReward, Complete
	/// order). Example: IDs 3 (claimed), 5 (unfinished), 2 (complete, unclaimed) sort as 2, 5, 3.
	/// </summary>
	private void SortQuestList()
	{
		QuestList.Sort((Quest_Data xData, Quest_Data yData)=>
		{
			M2Client.QuestData xQuestData = Player.Instance.GetQuestDataByQuestType(SytaVia.QuestType.OUT_POST_QUEST, (int)xData.ID);
			M2Client.QuestData yQuestData = Player.Instance.GetQuestDataByQuestType(SytaVia.QuestType.OUT_POST_QUEST, (int)yData.ID);

			//a가 완료 되고 보상까지 받았으면
			if(xQuestData.Complete && xQuestData.ReceiveReward) 
			{
				//a가 b와 다르면
				if(yQuestData.Complete == false || yQuestData.ReceiveReward == false)
				{
					//b를 위로 보낸다.
					return 1;
				}
			}
			//b가 완료 되고 보상까지 받았으면
			if(yQuestData.Complete && yQuestData.ReceiveReward) 
			{
				//a가 b와 다르면
				if (xQuestData.Complete == false || xQuestData.ReceiveReward == false) 
				{
					//a를 위로 보낸다.
					return -1;
				}
			}
			
			// Reached when both or neither quest is claimed; a complete quest goes ahead of an
			// incomplete one, and equal states fall through to the ID order.
			if (xQuestData.Complete == false && yQuestData.Complete) 
			{
				return 1;
			}
			else if (yQuestData.Complete == false && xQuestData.Complete)
			{
				return -1;
			}

		    //ID가 큰 퀘스트를 뒤로 보낸다.
		    if ((int)xData.ID > (int)yData.ID)
		        return 1;
                    
		    //ID가 작은 퀘스트를 앞으로 보낸다.
		    if ((int)xData.ID < (int)yData.ID)
		        return -1;

		    return 0;
		});
	}

    private void ResetOutPostQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetOutPostQuestAnsPacket packet = recvedPacket as GCResetOutPostQuestAnsPacket;          

        //성공
        if (packet.ErrorCode == (byte)ContentsErrorCode.SUCCESS)
        {
			// A reset can change which quests the player holds, so the list is rebuilt rather than
			// only resorted.
			this.GetQuestList();
			this.SortQuestList();
			
			this.Quest.UpdateUI(true);
        }
    }	
	private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveManyRewardAnsPacket packet = recvedPacket as GCReceiveManyRewardAnsPacket;          

        //성공
        if (packet.ErrorCode == (byte)ContentsErrorCode.SUCCESS)
        {
			// After a bulk claim only the order changes; the quest view is not refreshed here.
			this.SortQuestList();
        }
    }	
}

/*
 * Shows the details of one operation event inside a scroll view. The header is either a banner
 * image loaded from the web or a tinted title bar. Below it come a description and then a benefit
 * list, a quest list or a single web button, picked by the event's category and web-vote flag.
 * ShowEvent fills all of this, then CalculateHeight stacks the content widgets downward from the
 * top widget's starting y. Update refreshes the remaining-time label while its row is active, and
 * on a position reset the view scrolls to the first completed but unclaimed quest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using ICOperationEventInfo = M2Client.ICOperationEventInfo;
using OperationEventInfo = M2Client.OperationEventInfo;

public class UIOperationEventView : MonoBehaviour
{
    public UIScrollView ScrollView;

    /// <summary>
    /// Indexed by the Content enum (TOP, DESC, BENEFITLIST, QUESTLIST, BUTTON_ONLY), so the array
    /// order must match the enum order.
    /// </summary>
    public UIWidget[] ContentWidget;

    public GameObject RemainTimeRoot;
    public UILabel RemainTime;

    /// <summary>
    /// Vertical gap between stacked content widgets, used both for layout and for the scroll math
    /// in MoveScroll.
    /// </summary>
    private int mContentGap = 20;

    public UITexture EventImage;

    public GameObject TitleRoot;
    public UILabel Title;
    public UISprite TitleBG;

    public GameObject NoImageLabel;

    public UILabel Desc;

    public UIGrid BenefitGrid;
    public UIGrid QuestGrid;

    public UIEventListener OKButtonListener;

    private DateTime mEventStartTime;
    private DateTime mEventEndTime;
    private TimeSpan tempRemainStartTime;
    private TimeSpan tempRemainEndTime;
    /// <summary>
    /// Last remaining time written to the label, used so the label is rebuilt only when the seconds
    /// change.
    /// </summary>
    private TimeSpan tempRemainTime;

    private string mBgImage;
    private ICOperationEventInfo mEventData;

    /// <summary>
    /// Set in Awake before any layout: the top widget's original local y and the title bar's
    /// height, which are the baselines for CalculateHeight.
    /// </summary>
    private int mStartHeight;
    private int mTitleHeight;

    private List<OperationRewardBundleData> mBenefitDatas = new List<OperationRewardBundleData>();
    private List<OperationRewardBundleData> mQuestDatas = new List<OperationRewardBundleData>();

    void Awake()
    {
        mStartHeight = (int)ContentWidget[0].transform.localPosition.y;
        mTitleHeight = TitleBG.height;
    }

    private enum Content
    {
        TOP,
        DESC,
        BENEFITLIST,
        QUESTLIST,
        BUTTON_ONLY,
    }

    private PageOperationEvent mEventPage;
    public void ShowEvent(PageOperationEvent eventPage, ICOperationEventInfo eventData, bool resetPosition)
    {
        if (resetPosition)
            ScrollView.ResetPosition();

        mEventPage = eventPage;

        NoImageLabel.SafeSetActive(false);

        mEventData = eventData;

        mEventStartTime = mEventData.EventStartTime;
        mEventEndTime = mEventData.EventEndTime;

        Desc.text = mEventData.Contents;

        mBgImage = mEventData.BgImage;
        // TimeSpan.MinValue has a negative seconds part, so the first Update with time left always
        // writes the label.
        tempRemainTime = TimeSpan.MinValue;
        RemainTime.text = string.Empty;
        // The remaining-time row is hidden when the event's end time falls in local year 9998.
        RemainTimeRoot.SafeSetActive(!(mEventData.EndTime.ToLocalTime().Year == 9998));

        // A positive image height means a banner, so the title bar is hidden and the top widget
        // takes the image height. Otherwise the title bar shows and the top widget takes its
        // height.
        if (mEventData.ImageHeight > 0)
        {
            ShowBGImage();
            TitleRoot.SetActive(false);
            ContentWidget[(int)Content.TOP].height = mEventData.ImageHeight;
        }
        else
        {
            HideBGImage();
            TitleRoot.SetActive(true);
            Title.text = mEventData.Title;
            ContentWidget[(int)Content.TOP].height = TitleBG.height;

            // The title bar tint depends on whether the category is OpCat_Event_Reward.
            if (mEventData.EventCategory == OperationEventCategory.OpCat_Event_Reward)
            {
                TitleBG.color = new Color32(182, 156, 255, 255);
            }
            else
            {
                TitleBG.color = new Color32(81, 174, 124, 255);
            }
        }

        // The order of checks matters. With no info list or the normal category, all lower
        // sections are hidden even if the event has a web vote. The web vote is checked before the
        // category, so a reward or quest event with a web vote gets only the button.
        if (mEventData.EventInfoList == null || mEventData.EventCategory == OperationEventCategory.OpCat_Normal)
        {
            ContentWidget[(int)Content.BENEFITLIST].SafeSetActive(false);
            ContentWidget[(int)Content.QUESTLIST].SafeSetActive(false);
            ContentWidget[(int)Content.BUTTON_ONLY].SafeSetActive(false);
        }
        else if (mEventData.HasWebVote)
        {
            ContentWidget[(int)Content.BENEFITLIST].SafeSetActive(false);
            ContentWidget[(int)Content.QUESTLIST].SafeSetActive(false);
            ContentWidget[(int)Content.BUTTON_ONLY].SafeSetActive(true);

            // Only the first web event in the list drives the button. If there is none, the button
            // keeps its previous enabled state and click handler.
            OperationEventInfo info = null;
            for (int i = 0; i < mEventData.EventInfoList.Count; i++)
            {
                if (GOperationEventHelper.IsWebEvent(mEventData.EventInfoList[i].EventType))
                {
                    info = mEventData.EventInfoList[i];
                    break;
                }
            }

            if (info != null)
            {
                bool isUsing = info.IsUsing(true, Player.Instance.VipLevel);
                GUIHelper.UpdateButtonEnable(OKButtonListener, isUsing, true);

				if (info.EventType == OperationEventType.OpEventType_WebVote)
				{
					OKButtonListener.onClick = OnClickWebVote;
				}
				else if (info.EventType == OperationEventType.OpEventType_WebEventBMW)
				{
					OKButtonListener.onClick = OnClickWebEventBMW;
				}
            }
        }
        else if (mEventData.EventCategory == OperationEventCategory.OpCat_Event_Reward)
        {
            ContentWidget[(int)Content.BENEFITLIST].SafeSetActive(true);
            ContentWidget[(int)Content.QUESTLIST].SafeSetActive(false);
            ContentWidget[(int)Content.BUTTON_ONLY].SafeSetActive(false);

            UpdateBundleDatas("OPERATION_BENEFIT_BUNDLE_DATA", BenefitGrid, mBenefitDatas);
        }
        else if (mEventData.EventCategory == OperationEventCategory.OpCat_Quest)
        {
            ContentWidget[(int)Content.BENEFITLIST].SafeSetActive(false);
            ContentWidget[(int)Content.QUESTLIST].SafeSetActive(true);
            ContentWidget[(int)Content.BUTTON_ONLY].SafeSetActive(false);

            UpdateBundleDatas("OPERATION_QUEST_BUNDLE_DATA", QuestGrid, mQuestDatas);
        }

        // Layout runs after the sections are toggled, because CalculateHeight moves only the
        // widgets that are active.
        CalculateHeight();

        // The quest scroll happens only together with a position reset, so a refresh without a
        // reset leaves the scroll where the user put it.
        if (resetPosition)
            CheckQuestComplate();
    }
    
    void ShowBGImage()
    {
        // The previous texture is cleared before the new one is requested, so the last event's
        // banner is not left in place.
        EventImage.mainTexture = null;
        EventImage.SafeSetActive(true);
        mBgImage = mEventData.BgImage;
        GUIHelper.LoadWebTexture(GUIHelper.WebTextureType.OperationEvent, EventImage, mBgImage, this.gameObject, null, null, true);
    }
    
    void HideBGImage()
    {
        mBgImage = string.Empty;
        EventImage.SafeSetActive(false);        
    }

    void Update()
    {
        if (RemainTimeRoot.activeSelf)
        {
            tempRemainStartTime = TimeUtil.GetDiffRemainTime(mEventStartTime);

            // Before the start, a fixed not-started text is shown. Until the end, days, hours,
            // minutes and seconds are shown, so 1 day 2:03:04 left gives 1, 2, 3 and 4. After the
            // end, the ended text is shown.
            if (tempRemainStartTime > TimeSpan.Zero)
            {
                RemainTime.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_BEFORE_START, StringType.UI);
            }
            else
            {
                tempRemainEndTime = TimeUtil.GetDiffRemainTime(mEventEndTime);

                // The text is rebuilt only when the seconds part changes, so a new string is made
                // about once a second rather than every frame.
                if (tempRemainEndTime > TimeSpan.Zero && tempRemainEndTime.Seconds != tempRemainTime.Seconds)
                {
                    tempRemainTime = tempRemainEndTime;
                    RemainTime.text = M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_REMAIN_TIME, (int)tempRemainEndTime.TotalDays, tempRemainEndTime.Hours, tempRemainEndTime.Minutes, tempRemainEndTime.Seconds);
                }
                else if (tempRemainEndTime <= TimeSpan.Zero)
                {
                    RemainTime.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_END, StringType.UI);
                }
            }
        }
    }

    /// <summary>
    /// Grows the bundle list until there is one bundle per event info and never shrinks it. Surplus
    /// bundles left from a longer earlier event are hidden: with 5 bundles and 3 infos, bundles 0–2
    /// are filled and 3–4 hidden.
    /// </summary>
    void UpdateBundleDatas(string prefabName, UIGrid grid, List<OperationRewardBundleData> bundleList)
    {
        while (bundleList.Count < mEventData.EventInfoList.Count)
            CreateBundleDatas(prefabName, grid.gameObject, bundleList);

        for (int i = 0; i < bundleList.Count; i++)
        {
            if (i >= mEventData.EventInfoList.Count)
            {
                bundleList[i].SafeSetActive(false);
                continue;
            }

            bundleList[i].SafeSetActive(true);
            bundleList[i].UpdateEventInfo(mEventData.EventInfoList[i]);
        }

        grid.RepositionImmediately();
    }

    void CreateBundleDatas(string prefabName, GameObject parent, List<OperationRewardBundleData> bundleList)
    {
        // Each new instance is placed under the grid with zero position and unit scale. It gets
        // the page reference only when it has an OperationRewardBundleData, and only then is it
        // added to the list.
        GameObject uiPrefab = ResourceMgr.LoadUIPrefab2D(prefabName);
        GameObject newObj = Instantiate(uiPrefab) as GameObject;

        newObj.transform.parent = parent.transform;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;

        OperationRewardBundleData newBundleData = newObj.GetComponent<OperationRewardBundleData>();

        if(newBundleData != null)
        {
            newBundleData.PageObj = mEventPage;
            bundleList.Add(newBundleData);
        }
    }

    /// <summary>
    /// Positions are laid out downward from mStartHeight. The header height and a gap are
    /// subtracted to get the description's y, then the description height and another gap to get
    /// the lower section's y. For example, start 0, title 80, gap 20 and description 100 put the
    /// description at -100 and the lower section at -220.
    /// </summary>
    void CalculateHeight()
    {
        int contentHeight = mStartHeight;

        if (mEventData.ImageHeight > 0)
        {
            contentHeight -= mEventData.ImageHeight;
        }
        else
        {
            // This uses the title height captured in Awake, not TitleBG's current height.
            contentHeight -= mTitleHeight;
        }

        contentHeight -= mContentGap;

        SetLocalPostionY(Content.DESC, contentHeight);

        contentHeight -= ContentWidget[(int)Content.DESC].height;
        contentHeight -= mContentGap;

        // The three lower sections share one y, and only the active ones are moved.
        if (ContentWidget[(int)Content.BENEFITLIST].gameObject.activeSelf)
        {
            SetLocalPostionY(Content.BENEFITLIST, contentHeight);
        }

        if (ContentWidget[(int)Content.QUESTLIST].gameObject.activeSelf)
        {
            SetLocalPostionY(Content.QUESTLIST, contentHeight);
        }

        if (ContentWidget[(int)Content.BUTTON_ONLY].gameObject.activeSelf)
        {
            SetLocalPostionY(Content.BUTTON_ONLY, contentHeight);
        }
    }

    void SetLocalPostionY(Content contenttype, int y)
    {
        Vector3 pos = ContentWidget[(int)contenttype].transform.localPosition;
        pos.y = y;

        ContentWidget[(int)contenttype].transform.localPosition = pos;
    }

    void OnClickWebVote(GameObject obj)
    {
		UIWebHelp.ShowWebView(M2Util.OutputString(M2StrID.OPERATION_EVENT_TITLE, StringType.UI), GOperationEventHelper.GetWebEventUrl(OperationEventType.OpEventType_WebVote), VoteToComplete);
    }
	
	void OnClickWebEventBMW(GameObject obj)
	{
		UIWebHelp.ShowWebView(M2Util.OutputString(M2StrID.OPERATION_EVENT_TITLE, StringType.UI), GOperationEventHelper.GetWebEventUrl(OperationEventType.OpEventType_WebEventBMW), null);
	}

    /// <summary>
    /// This is the callback handed to the web view for the web vote, and it sends the vote request
    /// packet. The BMW handler passes null, so it sends no packet.
    /// </summary>
    void VoteToComplete()
    {
        CGWebVoteOperationEventReqPacket requestPacket = new CGWebVoteOperationEventReqPacket();
        M2Network.GGameServer.Instance.Send(requestPacket);
    }
    #region Quest Utility
    /// <summary>
    /// Finds the first info that is complete but not yet rewarded and the quest bundle with the
    /// same id, then scrolls far enough to show it. The loop index i is kept after the break, so i
    /// + 1 rows are scrolled past. If no quest bundle has that id, nothing moves.
    /// </summary>
    private void CheckQuestComplate()
    {
        if (mEventData.EventInfoList == null)
            return;

        OperationEventInfo complateInfo = null;
        int i = 0;
        for (; i < mEventData.EventInfoList.Count; i++)
        {
            if (mEventData.EventInfoList[i].IsComplete && !mEventData.EventInfoList[i].IsRecvReward)
            {
                complateInfo = mEventData.EventInfoList[i];
                break;
            }
        }

        if (complateInfo != null)
        {
            UIPanel panel = ContentWidget[(int)Content.TOP].panel;

            OperationRewardBundleData bundle = mQuestDatas.Find(data => (data.EventInfo.Id == complateInfo.Id));

            if (bundle == null)
                return;

            MoveScroll(bundle.Widget, (i + 1));
        }
    }

    /// <summary>
    /// Estimates where the target row ends: top height plus a gap, description height plus a gap,
    /// plus count rows of the widget's height. If that fits in the panel's view height, nothing
    /// moves. Otherwise the view moves up by the overflow, and the clip offset is set to the
    /// negated y so the panel keeps clipping the same area. For example, top 200, description 100,
    /// gap 20, row 80 and count 3 give 580, so a 400-high view moves by 180.
    /// </summary>
    void MoveScroll(UIWidget widget, int count)
        {     
        Vector3 pos = ScrollView.transform.localPosition;

        float scrollViewHeight;
        Vector2 viewSize = ScrollView.panel.GetViewSize();
        scrollViewHeight = viewSize.y;

        int contentYPos = (ContentWidget[(int)UIOperationEventView.Content.TOP].height) + mContentGap;
        contentYPos += (ContentWidget[(int)Content.DESC].height + mContentGap);
        contentYPos += (widget.height * count);

        if (scrollViewHeight >= contentYPos)
            return;

        pos.y = pos.y + (contentYPos - scrollViewHeight);

        Vector2 panelOffset = ScrollView.panel.clipOffset;
        panelOffset.y = -pos.y;
        ScrollView.panel.clipOffset = panelOffset;
        ScrollView.transform.localPosition = pos;
    }
	#endregion
}

/*
 * Fills one recycled row of the operation event category list that the owning page scrolls. For
 * each list index, UpdateWrapContent looks up an event id in the page's ICOperationEventIds and
 * reads its details from Player. It hides the row when no event exists and otherwise sets the
 * title, date period, selected or normal background, an indicator and one label mark. Rendering
 * the selected row also registers its event with Player as identified. Init routes the row's click
 * to the page's group handler.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using ICOperationEventInfo = M2Client.ICOperationEventInfo;

public class OperationCategoryBundleData : UIRecyclingUpdater<PageOperationEvent>
{
    public UILabel GroupTitle = null;
    public UILabel Period = null;
    public GameObject HotMark = null;
    public GameObject NewMark = null;
    public GameObject RecommendMark = null;
    public UIIndicator EventIndicator = null;

    public GameObject NormalBG = null;
    public GameObject SelectBG = null;

    public UIEventListener SelectGroup = null;

    [System.NonSerialized]
    public int Index = 0;

    void Awake()
    {
        // The indicator is placed once, inside the normal background's transform.
        EventIndicator.UpdateIndicatorPos(NormalBG.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    public override void Init()
    {
        SelectGroup.onClick = mPageView.OnClickGroup;
    }
	
	/// <summary>
	/// False for a null id list, an index outside it, or an id that Player has no event info for.
	/// </summary>
	public override bool IsExistenceContent (int index)
	{
        if (mPageView.ICOperationEventIds == null || index < 0 || mPageView.ICOperationEventIds.Count <= index)
            return false;

        if (Player.Instance.GetICOperationEvent(mPageView.ICOperationEventIds[index]) == null)
            return false;

		return true ;																
	}

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index) == false)
        {
            // Rows with no content are deactivated so a recycled row does not keep an old event.
            base.gameObject.SetActive(false);
            return;
        }
        Index = index;
        base.gameObject.SetActive(true);

        ICOperationEventInfo iCOperationEventInfo = Player.Instance.GetICOperationEvent(mPageView.ICOperationEventIds[index]);

        // Both times are converted to local time before formatting. A start of 5 March and an end
        // of 19 March give "3.5 ~ 3.19", month then day, without zero padding.
        System.DateTime tempStartTime = iCOperationEventInfo.EventStartTime.ToLocalTime();
        System.DateTime tempEndTime = iCOperationEventInfo.EventEndTime.ToLocalTime();
        if(tempEndTime.Year == 9998)
        {
            // 98년도일 경우 텍스트 미 표기
            Period.text = string.Empty;
        }
        else
        {
            Period.text = string.Format("{0}.{1} ~ {2}.{3}", tempStartTime.Month, tempStartTime.Day, tempEndTime.Month, tempEndTime.Day);
        }

        // Exactly one of the two backgrounds is active, chosen by comparing this index with the
        // page's SelectIndex.
        GameObjectExt.SafeSetActive(NormalBG.gameObject, !(index == mPageView.SelectIndex));
        GameObjectExt.SafeSetActive(SelectBG.gameObject, index == mPageView.SelectIndex);

        // This runs on every refresh of the selected row, not only on the first one.
        if (index == mPageView.SelectIndex)
            Player.Instance.AddIdentifiedOperationEvent(mPageView.ICOperationEventIds[index]);
        
        // The indicator shows when IndicatorMgr reports either a claimable reward or a new event
        // for this id.
        GameObjectExt.SafeSetActive(EventIndicator, IndicatorMgr.Instance.IsOperationCategoryRewardEnable(mPageView.ICOperationEventIds[index]) || IndicatorMgr.Instance.IsNewOperationEvent(mPageView.ICOperationEventIds[index]));

        GroupTitle.text = iCOperationEventInfo.Title;
        
        // HOT and RECOMMEND each show only their own mark; any other label shows NewMark only when
        // IsNewEvent is true.
        switch (iCOperationEventInfo.Label)
		{
        case OperationEventLabelType.HOT:
			{
                HotMark.SetActive(true);
                RecommendMark.SetActive(false);
                NewMark.SetActive(false);
            }
            break;

        case OperationEventLabelType.RECOMMEND:
			{
                HotMark.SetActive(false);
                RecommendMark.SetActive(true);
                NewMark.SetActive(false);
            }
            break;

		default:
			{
                HotMark.SetActive(false);
                RecommendMark.SetActive(false);
                NewMark.SetActive(iCOperationEventInfo.IsNewEvent());
            }
            break;
		}
    }
}

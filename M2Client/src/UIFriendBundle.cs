using SytaVia;

#if UNITY_EDITOR
using UnityEditor;
[CustomEditor(typeof(UIFriendBundle))]
public class UIFriendBundleEditor : Editor
{
	void OnEnable() { serializedObject.Update(); }
}
#endif

public class UIFriendBundle : UIRecyclingUpdater<PageFriend>
{
	public UIFriendBundleData BundleData;

    //===========================================================================
	public override void Init()
	{
        BundleData.DeleteListener.onClick = mPageView.OnClickDelete;
        BundleData.VisitListener.onClick = mPageView.OnClickVisit;
        BundleData.ApprovalListener.onClick = mPageView.OnClickApproval;
        BundleData.RefuseListener.onClick = mPageView.OnClickRefuse;
        BundleData.RequestListener.onClick = mPageView.OnClickRequest;
        BundleData.GiveFriendPointListener.onClick = mPageView.OnClickGiveFriendPoint;
	}

    //===========================================================================
	public override bool IsExistenceContent(int index)
    {
        int count = 0;
        switch (mPageView.Type)
        {
            case PageFriend.TabType.FRIENDLIST_TAB: count = mPageView.FriendList.Count; break;
            case PageFriend.TabType.APPROVALWAIT_TAB: count = mPageView.ApprovalFriendList.Count; break;
            case PageFriend.TabType.SEARCH_TAB: count = mPageView.SearchList.Count; break;
        }

        if (index < 0 || index > count)
        {
            return false;
        }
        if (index == count)
        {
            if (count > 0 && mPageView.Type == PageFriend.TabType.SEARCH_TAB && mPageView.LastSearchEnd == false)
            {
                return true;
            }
            return false;
        }

		return true;
	}

    //===========================================================================
    public override void UpdateWrapContent(int index)
    {
        UIFocusInfo.RemoveAllFocusInfo(BundleData.ApprovalListener);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.RequestListener);

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetActiveLoading(false);
            switch (mPageView.Type)
            {
                case PageFriend.TabType.FRIENDLIST_TAB:
                    {
                        var data = Player.Instance.GetFriendDataByIndex(index);
                        BundleData.SetData(data, PageFriend.TabType.FRIENDLIST_TAB);
                        if (Player.Instance.GetPcData().NewFriendPcIds.Contains(data.Id))
                        {
                            BundleData.SetIndicator(true);
                        }

                        BundleData.SetActiveDeleteButton(mPageView.DeleteState);

                        UIFocusInfo.SetFocusInfo(BundleData.GiveFriendPointListener, UIFocusKind.FRIEND_GIFT_SEND_BUTTON, index + 1);
                    }
                    break;

                case PageFriend.TabType.APPROVALWAIT_TAB:
                    {
                        BundleData.SetData(Player.Instance.GetApprovalFriendDataByIndex(index), PageFriend.TabType.APPROVALWAIT_TAB);

                        UIFocusInfo.SetFocusInfo(BundleData.ApprovalListener, UIFocusKind.FRIEND_APPROVAL_BUTTON, index + 1);
                    }
                    break;

                case PageFriend.TabType.SEARCH_TAB:
                    {
                        if (index == mPageView.SearchList.Count)
                        {
                            if (mPageView.IsRecommend == false)
                            {
                                BundleData.SetActiveLoading(true);

                                mPageView.OnEndSearchList();
                            }
                        }
                        else
                        {
                            BundleData.SetData(mPageView.SearchList[index], PageFriend.TabType.SEARCH_TAB);

                            UIFocusInfo.SetFocusInfo(BundleData.RequestListener, UIFocusKind.FRIEND_REQUEST_BUTTON, index + 1);
                        }
                    }
                    break;
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2;
using FriendData = M2Client.FriendData;

#if UNITY_EDITOR
using UnityEditor;
[CustomEditor(typeof(UIFriendBundleData))]
public class UIFriendBundleDataEditor : Editor
{
    void OnEnable() { serializedObject.Update(); }
}
#endif

public class UIFriendBundleData : MonoBehaviour
{
    private const float FRIEND_POINT_TIME_CHECK = 1f;

	public UIUserInfo UserInfo;
	
	public UIEventListener DeleteListener;
	public UIEventListener VisitListener;
    public UIEventListener ApprovalListener;
	public UIEventListener RefuseListener;
	public UIEventListener RequestListener;
    public UIEventListener GiveFriendPointListener;
    public UIGrid Grid;

    public GameObject InfoRoot;
    public GameObject Loading;

    //=======================================================================
    public M2Int64 PcDbId;
    public void SetData(FriendData data, PageFriend.TabType type)
    {
        PcDbId = data.Id;
        HideAllButton();

        SetButton(data, type);

        Grid.RepositionImmediately();

        UserInfo.SetSimplePcData(data, true);
	}

    //=======================================================================
    public void SetActiveDeleteButton(bool active)
    {
        if (active == true)
        {
            VisitListener.gameObject.SetActive(false);
            GiveFriendPointListener.gameObject.SetActive(false);
            DeleteListener.gameObject.SetActive(true);
        }
        else
        {
            VisitListener.gameObject.SetActive(true);
            GiveFriendPointListener.gameObject.SetActive(true);
            DeleteListener.gameObject.SetActive(false);
        }
        Grid.RepositionImmediately();
    }

    //=======================================================================
    public void HideAllButton()
    {
        DeleteListener.gameObject.SetActive(false);
        ApprovalListener.gameObject.SetActive(false);
        RefuseListener.gameObject.SetActive(false);  
        RequestListener.gameObject.SetActive(false);
        GiveFriendPointListener.gameObject.SetActive(false);   
    }

    //=======================================================================
    public void SetButton(FriendData data, PageFriend.TabType type)
    {
        VisitListener.gameObject.SetActive(true);
        bool visit = Player.Instance.GetPcData().DbId != data.Id;
        GUIHelper.UpdateButtonEnable(VisitListener, visit, true);

        // 코루틴을 죽인다.
        StopAllCoroutines();
        switch (type)
        {
            case PageFriend.TabType.FRIENDLIST_TAB:
                GiveFriendPointListener.gameObject.SetActive(false);
                StartCoroutine(UpdateGiveFriendTime(data));
                break;

            case PageFriend.TabType.APPROVALWAIT_TAB:
                ApprovalListener.gameObject.SetActive(true);
                RefuseListener.gameObject.SetActive(true);
                break;

            case PageFriend.TabType.SEARCH_TAB:
                RequestListener.gameObject.SetActive(true);
                // 현재 친구인 경우
                if (Player.Instance.IsFriend(data.Id) ||
                    // 친구 요청상태인 경우
                    Player.Instance.IsApprovalWaitFriend(data.Id) ||
                    // 친구 요청 보낸 경우
                    Player.Instance.IsRequestFriend(data.Id))
                {
                    GUIHelper.UpdateButtonEnable(RequestListener, false, true);
                }
                else
                {
                    GUIHelper.UpdateButtonEnable(RequestListener, true, true);
                }
                break;
        }
    }

    //=======================================================================
    IEnumerator UpdateGiveFriendTime(FriendData data)
    {
        var nextTime = TimeUtil.GetNextResetTime03HourUtc(data.LastUpdateFriendShipPointTime, 0);
        if (nextTime > TimeUtil.GetCurrentDateTime())
        {            
            GUIHelper.UpdateButtonEnable(GiveFriendPointListener, false, true);
            while (true)
            {
                if (nextTime <= TimeUtil.GetCurrentDateTime())
                {
                    break;
                }

                yield return new WaitForSeconds(FRIEND_POINT_TIME_CHECK);
            }
            GUIHelper.UpdateButtonEnable(GiveFriendPointListener, true, true);        
        }
        else
        {
            GUIHelper.UpdateButtonEnable(GiveFriendPointListener, true, true);        
        }
        yield return null;
    }

    //=======================================================================
    public void SetActiveLoading(bool active)
    {
        InfoRoot.SetActive(!active);
        Loading.gameObject.SetActive(active);
    }

    //=======================================================================
    public void SetIndicator(bool active)
    {
        UserInfo.Slot.SetIndicator(active);
    }
}

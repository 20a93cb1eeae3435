/*
 * The guild practice tab. Initialize keeps the member list and the time reference used by the row
 * bundles, sorts members by last connection then combat points, and refreshes the recycling
 * content. It hides the friend practice button when the CL_FRIENDS lock state is HIDE. A click
 * opens the friend page on its practice tab only when that content is ACTIVE, then closes the
 * guild page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Client;
using SytaVia;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildPractice : MonoBehaviour 
{	
	public UIRecyclingContent MemberRecyclingContent;
	public UIEventListener	  FriendPracticeListener;

	[System.NonSerialized]
	public DateTime StreamCheckTime;

	[System.NonSerialized]
	public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();

	private void Awake()
	{
		FriendPracticeListener.onClick = OnClickFriendPractice;
	}	
  
	public void Initialize(List<GuildMemberInfo> memberList, DateTime streamCheckTime)
	{
		this.StreamCheckTime = streamCheckTime;
		// The list is kept by reference and sorted in place, so the caller's list order changes
		// too.
		this.MemberList = memberList;		

		memberList.Sort(Player.Instance.GetGuildMemberListComparison(GuildMemberSortType.LAST_CONNECT, 
																		GuildMemberSortType.COMBAT_POINT));
		this.MemberRecyclingContent.SortAlphabetically();

		// 길드 콘텐츠가 잠겨진 상태라면 관련 버튼도 강제 비활성화를 시킨다.
		bool isContentsLock = GContentLockHelper.GetContentsLockType(ContentsLock.CL_FRIENDS) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
		// Any lock state other than HIDE keeps the button visible; the click handler checks the
		// lock again.
		FriendPracticeListener.SafeSetActive(!isContentsLock);
	}

	private void OnClickFriendPractice(GameObject obj)
	{
		// Any state other than ACTIVE stops here without opening the page.
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.CL_FRIENDS) != GContentLockHelper.CONTENTS_LOCK_STATE.ACTIVE)
		{
			// 컨텐츠 락
			return;
		}

		PageFriend.PageData data = new PageFriend.PageData(PageFriend.TabType.PRACTICE_TAB);
		M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, data);

		// 길드 페이지 하위 페이지로 띄워져 있는 상태에서 친선전 Click 했을때 처리
		// 우선 임시로 상위에 있는 길드페이지를 Close 시켜준다.
		M2.UI.PopAdditivePage(UIPageKind.Page_Guild);
	}
}

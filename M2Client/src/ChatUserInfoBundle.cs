/*
 * Binds one row of the chat page's recycled user list to an entry of the page's ChatPcList, hiding
 * the row when the index falls outside the list or the list is null. Init wires the row's whisper
 * and delete buttons to the page's handlers.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;

public class ChatUserInfoBundle : UIRecyclingUpdater<PageNewChatting>
{
	public ChatUserInfoBundleData BundleData;
	public override void Init()
	{
		BundleData.WhisperListener.onClick = mPageView.OnClickWhisper;
		BundleData.DeleteListener.onClick = mPageView.OnClickUserDelete;
	}
	
	public override bool IsExistenceContent(int index)
	{
		if (mPageView.ChatPcList == null)
		{
			return false;
		}

		if (index < 0 || index >= mPageView.ChatPcList.Count)
		{
			return false;
		}

		return true;
	}
	
	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);
			BundleData.SetData(mPageView.ChatPcList[index], mPageView.TabType, mPageView.ChatInfoType);
		}
		else
		{
			gameObject.SetActive(false);			
		}
	}	
}

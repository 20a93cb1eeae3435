/*
 * Shows one selectable server from a shared connection list. A click opens the page's popup for
 * this selector, and SelectString moves the selection by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ServerSelector : MonoBehaviour 
{
	private PageServerSelect mPage;
	public UILabel ServerTypeName;
	public UILabel ServerName;
	public int SelectIndex;
	public List<ServerConnectionData> ConnectionDataList;
	public UIEventListener SeverClick;

	public void InitServerList (PageServerSelect page, List<ServerConnectionData> connectionDataList)
	{
		mPage = page;
		ConnectionDataList = connectionDataList;
		
		SelectIndex = 0;
		// The list must hold at least one entry, because index 0 is shown at once. The type label
		// reads like "GAME_SERVER :".
		ServerName.text = ConnectionDataList [SelectIndex].NAME;
		ServerTypeName.text = string.Format ("{0} :", ConnectionDataList [SelectIndex].TYPE);
		
		SeverClick.onClick = go =>
		{
			mPage.OnServerSelect (this);
		};
	}

	public void SelectString (string selectString)
	{
		// An empty or unknown name keeps the previous index, but the label is refreshed either
		// way.
		if (!string.IsNullOrEmpty (selectString))
		{
			int index = ConnectionDataList.FindIndex (0, x => x.NAME.Equals (selectString));
			if (index >= 0)
			{
				SelectIndex = index;
			}
		}

		ServerName.text = ConnectionDataList [SelectIndex].NAME;
	}
	
	public string SelectServerName ()
	{
		return ConnectionDataList[SelectIndex].NAME;
	}
}

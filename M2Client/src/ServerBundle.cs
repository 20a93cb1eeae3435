/*
 * One row of the server popup. Each visible row shows a NAME from the current selector's list, and
 * a click sends that label text back to the page as the chosen server.
 */
using UnityEngine;

public class ServerBundle : UIRecyclingUpdater
{
	public PageServerSelect ServerSelectpage;
	public UILabel ServerName;
	public UIEventListener SelectListerner;

	public override void Init ()
	{
		SelectListerner.onClick = go =>
		{
			ServerSelectpage.OnSelect (ServerName.text);
		};
	}
	
	public override bool IsExistenceContent (int index)
	{
		if (ServerSelectpage.CurrentSelector == null)
		{
			return false;
		}
		
		// Rows are valid only for indices 0 to Count-1; with 3 entries, index 3 is hidden.
		if (index < 0 || index >= ServerSelectpage.CurrentSelector.ConnectionDataList.Count)
		{
			return false;
		}
		
		return true;
	}

	public override void UpdateWrapContent (int index)
	{
		if (IsExistenceContent (index))
		{
			gameObject.SetActive (true);
			ServerName.text = ServerSelectpage.CurrentSelector.ConnectionDataList [index].NAME;
		}
		else
		{
			gameObject.SetActive (false);
		}
	}
}

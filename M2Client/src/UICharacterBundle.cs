using UnityEngine;

/// <summary>
/// Each row shows several characters; a row at index n fills its entries with characters n, n+1 and
/// so on.
/// </summary>
public class UICharacterBundle : UIRecyclingUpdater
{
	public UIServerSelectorBase			ServerSelector;
	public UICharacterBundleData[]		BundleDatas;
	
	// 초기화 함수
	public override void Init ()
	{
		for (int i = 0; i < BundleDatas.Length; ++i)
		{
			BundleDatas[i].EventListener.onClick	= ServerSelector.OnClickCharacterBundle;
			BundleDatas[i].BackgroundPrefix			= ServerSelector.ServerBundleBackgroundPrefix;
		}
	}

	// 컨테이너 아이템이 존재하는지 체크
	public override bool		IsExistenceContent(int index)
	{ 
		// Valid indices run from 0 to one below the number of the user's characters.
		return index >= 0 && index < InfoServerHelper.UserRoleList.Count;
	}

	// 색션바
	public override void		UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);
			for (int i = 0; i < BundleDatas.Length; ++i)
			{
				// E.g. with 3 entries a row, row 4 is given its first entry's index 12 and shows
				// characters 12, 13 and 14; entries past the list end are hidden.
				int serverIndex = index + i;
				if (IsExistenceContent(serverIndex))
				{
					BundleDatas[i].gameObject.SetActive(true);
					BundleDatas[i].BundleDataIndex	= serverIndex;
					BundleDatas[i].SetData(InfoServerHelper.UserRoleList[serverIndex]);

					bool selected = (serverIndex == ServerSelector.SelectedCharacterIndex) ? true : false;
					BundleDatas[i].ChangeBackground(selected);
				}
				else
				{
					BundleDatas[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}

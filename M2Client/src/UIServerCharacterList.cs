/*
 * Panel that holds the role list and login callback which character rows read. Init stores both,
 * shows the close button only on the ServerList or LastLoginList page, and re-sorts the recycled
 * rows. Closing hides the panel and shows the game start buttons again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;

public class UIServerCharacterList : MonoBehaviour {
	public UIServerSelectorZHCN Selector;
    public UIRecyclingContent RecyclingContent;
    public UIEventListener CloseButtonListener;

    public List<UserRoleListInfo> RoleList;
    public Action<UserRoleListInfo> OnGameServerLogin;
    
    private void Awake()
    {
        CloseButtonListener.onClick = OnClickClose;
    }

    public void Init(List<UserRoleListInfo> roleList, Action<UserRoleListInfo> onGameServerLogin)
    {
        RoleList = roleList;
        OnGameServerLogin = onGameServerLogin;
		bool isServerList = Selector.CurrentPage == UIServerSelectorZHCN.PageType.ServerList ||
												Selector.CurrentPage == UIServerSelectorZHCN.PageType.LastLoginList;
        CloseButtonListener.SafeSetActive(isServerList);
        // The sort runs after RoleList is replaced so the rows can pick up the new list.
        RecyclingContent.SortAlphabetically();
    }

    public void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
        Selector.ShowGameStart(true);
    }
}

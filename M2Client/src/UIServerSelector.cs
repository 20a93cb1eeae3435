/*
 * Login-screen server selector with three pages: the current server, the server list and the
 * find-character list, each under its own root. ChangePage alone switches roots and buttons and
 * remembers the previous page. The chosen group and server live in the base-class indices, which
 * are set from the last login, server-row clicks or a found character. Server info is fetched by a
 * coroutine with a 5-second cooldown and then re-applied through FocusOnSelectedServer, which
 * picks the page. Init must supply the state machine before start clicks do anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;

public class UIServerSelector : UIServerSelectorBase {
    public enum PageType
    {
        CurrentServer,
        ServerList,
        FindCharacter,
    }

    public override string ServerBundleBackgroundPrefix
    {
        get { return "BUTTON_BOX_"; }
    }

    public GameObject CurrentServerRoot;
    public GameObject ServerListRoot;
    public GameObject FindCharacterRoot;
    
    public UILabel CharacterListEmptyLabel;
    public UISprite ConnectingFindCharacter;

    public UIServerBundleData CurrentServerBundle;
    public UIRecyclingContent FindCharacterRecyclingContent;

    public UIEventListener StartListener;
    public UIEventListener FindCharacterListener;
    public UIEventListener FindCharacterCloseListener;
    public UIEventListener CurrentServerRefreshListener;

    private PageType mCurrentPageType;
    /// <summary>
    /// The previous page is where closing the find-character page returns.
    /// </summary>
    private PageType mPrevPageType;

    /// <summary>
    /// Cooldown in seconds between manual refreshes, measured with Time.realtimeSinceStartup.
    /// </summary>
    public const float RefreshCoolTime = 5f;
    private float mLastRefreshTime;

    private LoginFSMSystem mFsm;    
    private UIServerList mServerList;
    
	private void Awake()
    {
        CurrentServerBundle.EventListener.onClick = OnClickSelectedServerBundle;
        CurrentServerRefreshListener.onClick = (go) => { RefreshServerList(); };
        FindCharacterListener.onClick = OnClickFindCharacterButton;
        FindCharacterCloseListener.onClick = OnClickFindCharacterCloseButton;

        // Rows are collected once here; only rows that are children at Awake get the start
        // handler.
        UIFindCharacterBundle[] bundles = FindCharacterRecyclingContent.GetComponentsInChildren<UIFindCharacterBundle>();

        for (int i = 0; i < bundles.Length; ++i)
        {
            bundles[i].GameStartListener.onClick = OnClickFindCharacterBundle;
        }

        UIAutoTestButton.SetAutoTestButton(StartListener, AutoTestSystem.ButtonKind.TITLE_SERVER_SELECTOR_START);

        // The server list page is found on its root and given this selector for its tab, refresh
        // and close clicks.
        mServerList = ServerListRoot.GetComponent<UIServerList>();
        mServerList.Init(this);        
    }

    private void OnEnable()
    {
        // Each enable hides every root and button until a later ChangePage shows one.
        InitUI();                
    }

    public override void InitUI()
    {
        CurrentServerRoot.SetActive(false);
        ServerListRoot.SetActive(false);
        FindCharacterRoot.SetActive(false);
        StartListener.gameObject.SetActive(false);
        FindCharacterListener.gameObject.SetActive(false);
    }

    public override void Init(LoginFSMSystem fsm)
    {
        mFsm = fsm;

        // Start clicks go to the state machine. OnClickFindCharacterBundle also reuses this
        // handler.
        StartListener.onClick = mFsm.OnClickStart;
    }

    public override void ShowGameStart(bool show)
    {
        // On the find-character page both buttons stay hidden whatever show is.
        if(mCurrentPageType == PageType.FindCharacter)
        {
            StartListener.gameObject.SetActive(false);
            FindCharacterListener.gameObject.SetActive(false);
        }
        else
        {
            StartListener.gameObject.SetActive(show);
            FindCharacterListener.gameObject.SetActive(show);
        }
        
    }

    public override void FocusOnSelectedServer()
    {
        int groupIdx, serverIdx;
        // The last-login indices replace the current selection.
        InfoServerHelper.LoadLastLoginServerIdx(out groupIdx, out serverIdx);
        SelectedGroupIndex = groupIdx;
        SelectedServerIndex = serverIdx;

        // If a page was open, it stays on the current server page when that page was showing or no
        // groups exist, and otherwise opens the server list. With nothing open, it shows the
        // current server page.
        if (CurrentServerRoot.activeSelf || ServerListRoot.activeSelf || FindCharacterRoot.activeSelf)
        {
            if (CurrentServerRoot.activeSelf || InfoServerHelper.ServerGroupList.Count <= 0)
            {
                ChangePage(PageType.CurrentServer);
            }
            else
            {
                ChangePage(PageType.ServerList);
            }
        }
        else
        {            
            ChangePage(PageType.CurrentServer);
        }
        
        // The server list is refreshed even when hidden so its tabs and scroll match the new
        // selection.
        mServerList.Refresh(SelectedGroupIndex, SelectedServerIndex);
    }

    public override void Release()
    {
        Destroy(gameObject);
    }

    private void OnClickSelectedServerBundle(GameObject obj)
    {
        // With no groups, the click forces a refresh that bypasses the cooldown instead of opening
        // an empty list.
        if (InfoServerHelper.ServerGroupList.Count <= 0)
        {
            RefreshServerList(true);
        }
        else
        {
            ChangePage(PageType.ServerList);            
        }
    }

    public void OnClickServerListClose()
    {
        ChangePage(PageType.CurrentServer);
    }

    private void OnClickFindCharacterButton(GameObject obj)
    {
        ChangePage(PageType.FindCharacter);
    }

    private void OnClickFindCharacterBundle(GameObject go)
    {
        // The clicked object's parent carries the bundle. If none is found the selection stays
        // unchanged, but start still fires.
        UIFindCharacterBundle data = go.transform.parent.GetComponent<UIFindCharacterBundle>();
        if (data != null)
        {
            SelectedGroupIndex = data.ServerTabIndex;
            SelectedServerIndex = data.ServerIndex;
        }

        if (StartListener.onClick != null)
        {
            StartListener.onClick(go);
        }
    }

    private void OnClickFindCharacterCloseButton(GameObject obj)
    {
        // Cancels a pending character request and resets the connector before returning to the
        // previous page.
        StopAllCoroutines();
        InfoServerConnector.Instance.Reset();
        ChangePage(mPrevPageType);
    }

    public void ChangePage(PageType type)
    {
        // For example, going from CurrentServer to FindCharacter sets the previous page to
        // CurrentServer, so closing returns there. Repeating the same page makes previous equal
        // current.
        mPrevPageType = mCurrentPageType;
        mCurrentPageType = type;

        if(type == PageType.CurrentServer)
        {
            // The current-server entry is refreshed only when that page is entered.
            CurrentServerBundle.ServerIndex = SelectedServerIndex;
            ServerCommonInfoEx groupInfo = InfoServerHelper.GetServerGroupInfo(SelectedGroupIndex);
            CurrentServerBundle.SetCurrentServerData(groupInfo);
        }

        CurrentServerRoot.SetActive(mCurrentPageType == PageType.CurrentServer);
        ServerListRoot.SetActive(mCurrentPageType == PageType.ServerList);
        FindCharacterRoot.SetActive(mCurrentPageType == PageType.FindCharacter);
        StartListener.gameObject.SetActive(!(mCurrentPageType == PageType.FindCharacter));
        FindCharacterListener.gameObject.SetActive(!(mCurrentPageType == PageType.FindCharacter));

        if (type == PageType.ServerList)
        {
            mServerList.Refresh(SelectedGroupIndex, SelectedServerIndex);
        }
        else if(type == PageType.FindCharacter)
        {
            // Stopping all coroutines here also cancels a refresh in progress.
            StopAllCoroutines();

            StartCoroutine(Co_ChangeFindCharacterPage());
        }
    }

    public void RefreshServerList(bool directly = false)
    {
        // A direct refresh skips the cooldown and leaves mLastRefreshTime unchanged. Otherwise,
        // after a refresh at 10 s, a call at 13 s is ignored and one at 15.5 s runs.
        if (directly == false)
        {
            if (Time.realtimeSinceStartup - mLastRefreshTime < RefreshCoolTime)
            {
                return;
            }

            mLastRefreshTime = Time.realtimeSinceStartup;
        }
        

        // Any running find-character load is cancelled before the refresh starts.
        StopAllCoroutines();

        StartCoroutine(Co_RefreshServerList());
    }

    IEnumerator Co_RefreshServerList()
    {        
        yield return InfoServerHelper.InfoServerRequestAsync(InfoServerReqType.Maintenance);

        // After the maintenance request finishes, the last-login selection and page are applied
        // again.
        FocusOnSelectedServer();
    }

    IEnumerator Co_ChangeFindCharacterPage()
    {
        CharacterListEmptyLabel.SafeSetActive(false);
        FindCharacterRecyclingContent.SafeSetActive(false);
        // The loading sprite is shown while the character request runs; both result views stay
        // hidden.
        ConnectingFindCharacter.SafeSetActive(true);

        yield return InfoServerHelper.InfoServerRequestAsync(InfoServerReqType.CharacterList);
        
        ConnectingFindCharacter.SafeSetActive(false);

        // Shows the empty label when no characters came back, and the list otherwise.
        if (InfoServerHelper.CharacterList.Count <= 0)
        {
            CharacterListEmptyLabel.SafeSetActive(true);
        }
        else
        {
            FindCharacterRecyclingContent.SafeSetActive(true);
        }

        FindCharacterRecyclingContent.SortAlphabetically();
    }

    public override void OnClickServerBundle(GameObject obj)
    {
        UIServerBundleData data = obj.GetComponent<UIServerBundleData>();

        // Only the server index changes; ResetChild redraws the rows so the highlight follows.
        SelectedServerIndex = data.ServerIndex;

        mServerList.RecyclingContent.ResetChild();
    }

    public override void CheckNeedToShowCharacterList(List<UserRoleListInfo> roleList)
    {
        // Logs in with the first role, or null when the list is null or empty.
        if (roleList != null && roleList.Count > 0)
        {
            mFsm.SelectPc(roleList[0]);
        }
        else
        {
            mFsm.SelectPc(null);
        }
    }
}

/*
 * Drives a login screen's server choice across four pages: empty, a single current-server card,
 * one group's server list, and a list of the user's last-logged-in characters. Awake wires the
 * buttons. FocusOnSelectedServer loads the saved group and server indices and shows the card, and
 * clicking the card opens the character list. That list requests the role list asynchronously and,
 * on the first load after enabling with no roles, jumps to a recommended or first server.
 * Selection lives in SelectedGroupTabIndex, the inherited group, server and character indices, and
 * the chosen character bundle. OnGameStart hands these to the FSM given by Init, which must run
 * before a start or character-list call.
 */
using SytaVia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIServerSelectorZHCN : UIServerSelectorBase
{
    /// <summary>
    /// Each value maps to one set of visible roots in ChangePage; Empty and CurrentServer hide both
    /// list sub-roots.
    /// </summary>
    public enum PageType
    {
        Empty,
        CurrentServer,
        ServerList,
        LastLoginList
    }

    /// <summary>
    /// Written only by ChangePage; OnClickLastLoggedInTab and OnGameStart branch on it.
    /// </summary>
    public PageType CurrentPage { get; private set; }
    public override string ServerBundleBackgroundPrefix { get { return "BG_LIST_"; } }
    /// <summary>
    /// Set to -1 on the last-login page, so a click on any group tab from 0 upward passes the
    /// equality guard in OnClickGroupTab.
    /// </summary>
    public int SelectedGroupTabIndex { get; set; }


    [Header("Current Server Contents")]
    public GameObject CurrentServerRoot;
    public GameObject CurrentServerButtonRoot;
    public UIIndicator ServerSelectIndicator;
    public UIServerBundleData CurrentServerBundleData;
    public UIEventListener ServerSelectListener;

    public UIEventListener CurrentServerStartButtonListener;

    [Header("List Content Common")]
    public UIRecyclingContent GroupContents;
    public UIServerGroupBundleData GroupLastLoggedInTab;
    public GameObject ListContentRoot;
    public GameObject ListContentWaitingRoot;
    public UIEventListener ListContentStartButtonListener;

    [Header("List Content/ServerList")]
    public GameObject ServerListRoot;
    public UIRecyclingContent ServerListContents;

    [Header("List Content/LastLoginList")]
    public GameObject LastLoggedInListRoot;
    public UIRecyclingContent LastLoggedInContents;

    [Header("Character List")]
    public UIServerCharacterList ServerCharacterList;

    //--------------------------------------------------------------

    LoginFSMSystem mFsm;
    /// <summary>
    /// Character picked in the last-login list. ChangePage resets it to null, so OnGameStart only
    /// uses a character picked since the page was last changed.
    /// </summary>
    UICharacterBundleData mSelectedCharacterBundleData;
    /// <summary>
    /// Set on every enable and cleared by the first role-list load that succeeds, so the auto-jump
    /// to a recommended or first server happens at most once per enable.
    /// </summary>
    bool mOnFirstEnable;

    //--------------------------------------------------------------

    void Awake()
    {
        // Places the new-server indicator inside the select button; its visibility is set later
        // when the CurrentServer page opens.
        ServerSelectIndicator.UpdateIndicatorPos(
            ServerSelectListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);

        // The tab goes through OnClickLastLoggedInTab, which ignores clicks while that page is
        // shown. The select button and the card below call ChangePage directly and reload the list
        // each time.
        GroupLastLoggedInTab.SelectListerner.onClick = (o) =>
        {
            OnClickLastLoggedInTab();
        };

        // Both start buttons share one handler, which uses CurrentPage to decide whether a picked
        // character is passed on.
        ListContentStartButtonListener.onClick = OnGameStart;
        CurrentServerStartButtonListener.onClick = OnGameStart;


        CurrentServerBundleData.BackgroundPrefix = ServerBundleBackgroundPrefix;
        ServerSelectListener.onClick = (o) =>
        {
            ChangePage(PageType.LastLoginList);
        };
        CurrentServerBundleData.EventListener.onClick = (o) =>
        {
            ChangePage(PageType.LastLoginList);
        };
    }

    void OnEnable()
    {
        mOnFirstEnable = true;
    }

    //--------------------------------------------------------------

    public override void FocusOnSelectedServer()
    {
        // The loaded group value fills both the tab index and the group index, so the card and the
        // group tabs agree.
        InfoServerHelper.LoadLastLoginServerIdx(out var groupTabIndex, out var serverIndex);

        SelectedGroupTabIndex = groupTabIndex;
        SelectedGroupIndex = groupTabIndex;
        SelectedServerIndex = serverIndex;

        ChangePage(PageType.CurrentServer);
    }

    public override void InitUI()
    {
        ChangePage(PageType.Empty);
    }

    public override void Release()
    {
        Destroy(gameObject);
    }

    public override void Init(LoginFSMSystem fsm)
    {
        mFsm = fsm;
    }

    public override void ShowGameStart(bool isShow)
    {
        CurrentServerButtonRoot.gameObject.SafeSetActive(isShow);
        ListContentStartButtonListener.gameObject.SafeSetActive(isShow);
    }

    /// <summary>
    /// Every page change clears the character selection and shows the start buttons before the
    /// page-specific setup.
    /// </summary>
    void ChangePage(PageType type)
    {
        mSelectedCharacterBundleData = null;
        CurrentPage = type;
        ShowGameStart(true);

        ServerListRoot.SafeSetActive(CurrentPage == PageType.ServerList);
        LastLoggedInListRoot.SafeSetActive(CurrentPage == PageType.LastLoginList);

        switch (type)
        {
            case PageType.Empty:
                {
                    ServerCharacterList.SafeSetActive(false);
                    CurrentServerRoot.SafeSetActive(false);
                    ListContentRoot.SafeSetActive(false);

                }
                break;

            case PageType.CurrentServer:
                {
                    CurrentServerRoot.SafeSetActive(true);
                    ListContentRoot.SafeSetActive(false);
                    // The indicator shows only when the helper reports a new server in some group.
                    ServerSelectIndicator.SafeSetVisible(InfoServerHelper.CheckNewServerIndicatorInGroups());

                    // Uses the group and server indices set by FocusOnSelectedServer or by a later
                    // selection.
                    CurrentServerBundleData.ServerIndex = SelectedServerIndex;

                    var data = InfoServerHelper.GetServerInfo(SelectedGroupIndex, SelectedServerIndex);
                    CurrentServerBundleData.SetServerData(data);

                    return;
                }

            case PageType.LastLoginList:
                {
                    // Stops a role-list load that may still be running, so an older load cannot
                    // finish and change the selection after this switch.
                    StopAllCoroutines();

                    InfoServerConnector.Instance.Reset();

                    CurrentServerRoot.SafeSetActive(false);
                    ListContentRoot.SafeSetActive(true);

                    GroupLastLoggedInTab.IsSelected = true;

                    // Both indices become -1 while the last-login tab is active, so no group tab
                    // counts as selected.
                    SelectedGroupTabIndex = -1;
                    SelectedGroupIndex = -1;

                    GroupContents.ResetChild();
                    StartCoroutine(Co_ChangeLastLoggedInList());
                }
                break;

            case PageType.ServerList:
                {
                    StopAllCoroutines();

                    InfoServerConnector.Instance.Reset();

                    CurrentServerRoot.SafeSetActive(false);
                    ListContentRoot.SafeSetActive(true);

                    // Saves the new-server check time for the group being opened, using
                    // SelectedGroupIndex as set by OnClickGroupTab or the auto-jump.
                    InfoServerHelper.SaveNextNewServerCheckTime(SelectedGroupIndex);

                    // This page loads nothing asynchronously, so the waiting root is hidden at
                    // once.
                    ListContentWaitingRoot.SafeSetActive(false);
                    GroupLastLoggedInTab.IsSelected = false;
                    GroupContents.ResetChild();

                    ServerListContents.SortAlphabetically();
                }
                break;
        }
    }

    public void OnClickLastLoggedInTab()
    {
        if (CurrentPage == PageType.LastLoginList)
        {
            return;
        }

        ChangePage(PageType.LastLoginList);
    }

    /// <summary>
    /// A click on the tab that is already selected does nothing; otherwise tab and group index take
    /// the same value.
    /// </summary>
    public void OnClickGroupTab(int groupIndex)
    {
        if (SelectedGroupTabIndex == groupIndex)
        {
            return;
        }

        SelectedGroupTabIndex = groupIndex;
        SelectedGroupIndex = groupIndex;

        ChangePage(PageType.ServerList);
    }


    /// <summary>
    /// Keeps the list hidden and the waiting root shown until the role-list request finishes.
    /// </summary>
    IEnumerator Co_ChangeLastLoggedInList()
    {
        LastLoggedInListRoot.SafeSetActive(false);
        ListContentWaitingRoot.SafeSetActive(true);

        var waitCache = InfoServerHelper.InfoServerRequestAsync(InfoServerReqType.UserRoleList);
        yield return waitCache;

        // WRONG_PID counts as success and the list is shown. Any other error shows a one-button
        // dialog and ends here, leaving the waiting root visible.
        if (waitCache.ErrorCode != ContentsErrorCode.NONE &&
            waitCache.ErrorCode != ContentsErrorCode.CONTENTS_INFO_SERVER_WRONG_PID)
        {
            SystemDialogData newData = null;
            // For this error the dialog button logs out through the SDK binder and returns to the
            // title only if the logout succeeds. Other errors return to the title directly.
            if (waitCache.ErrorCode == ContentsErrorCode.CONTENTS_SERVICE_NEXT_IDENTIFIER_NUMBER)
            {
                var strLog = M2Util.OuputShareErrorString(waitCache.ErrorCode);
                newData = new SystemDialogData(strLog, DialogButtonType.ONE_BUTTON,
                    DialogType.ERROR, PriorityType.DIALOG_ERROR_PRIORITY, (obj) => {
                        SDKBinderManager.Instance.CurrentBinder.TryLogout(success => {
                            if (success)
                            {
                                GameManager.Instance.SafeReturnToTitle();
                            }
                        });
                    });
            }
            else
            {
                var strLog = M2Util.OuputShareErrorString(waitCache.ErrorCode);
                newData = new SystemDialogData(strLog, DialogButtonType.ONE_BUTTON,
                    DialogType.ERROR, PriorityType.DIALOG_ERROR_PRIORITY, obj => {
                        GameManager.Instance.ReturnToTitle();
                    });
            }

            NotifyMgr.Instance.AddNotifyData(newData);
            yield break;
        }

        LastLoggedInListRoot.SafeSetActive(true);
        ListContentWaitingRoot.SafeSetActive(false);

        LastLoggedInContents.SortAlphabetically();

        //처음 들어왔다면 마지막 로그인 하던 캐릭을 최우선 순위로 포커싱, 
        //마지막 로그인하던 캐릭이 없다면 추천 서버, 이것도 없다면 그냥 첫 서버를 차레로 포커싱
        if (mOnFirstEnable)
        {
            mOnFirstEnable = false;

            // The auto-jump applies only when the user has no roles; with roles, flow goes on to
            // select the bundle for SelectedServerIndex.
            if (InfoServerHelper.UserRoleList.Count == 0)
            {
                // A recommended server opens its group's list with its indices. Failing that,
                // group 0 is used with its first server, provided it has one. If neither exists,
                // the empty character list stays.
                var recommand = InfoServerHelper.GetRecommandedServerInfo();
                if (recommand != null)
                {
                    InfoServerHelper.TryGetServerIdx(recommand.GroupName, out var groupIndex, out var serverIndex);
                    SelectedGroupTabIndex = groupIndex;
                    SelectedGroupIndex = groupIndex;
                    SelectedServerIndex = serverIndex;

                    // ChangePage stops all coroutines, and the yield break ends this one either
                    // way.
                    ChangePage(PageType.ServerList);
                    yield break;
                }
                else
                {
                    if (InfoServerHelper.ServerGroupList.Count > 0)
                    {
                        var list = InfoServerHelper.ServerGroupList[0];
                        if (list.Value.Count > 0)
                        {
                            SelectedGroupTabIndex = 0;
                            SelectedGroupIndex = 0;
                            SelectedServerIndex = InfoServerHelper.ServerGroupList[0].Value[0].ServerIndex;

                            ChangePage(PageType.ServerList);
                            yield break;
                        }
                    }
                }
            }
        }

        // GetComponentsInChildren without includeInactive returns only active bundles. The first
        // one on SelectedServerIndex is selected; if none matches, no character is set and
        // OnGameStart passes none.
        var bundles = LastLoggedInContents.GetComponentsInChildren<UICharacterBundleData>();
        if (bundles != null && bundles.Length > 0)
        {
            for (int i = 0; i < bundles.Length; ++i)
            {
                if (bundles[i].ServerIndex == SelectedServerIndex)
                {
                    OnClickCharacterBundle(bundles[i].gameObject);
                    break;
                }
            }
        }
    }

    //--------------------------------------------------------------

    public override void OnClickServerBundle(GameObject obj)
    {
        // Only the server index is recorded; the group index stays as set by the group tab.
        var bundle = obj.GetComponent<UIServerBundleData>();
        SelectedServerIndex = bundle.ServerIndex;

        ServerListContents.ResetChild();
    }

    public override void OnClickCharacterBundle(GameObject go)
    {
        // The bundle is kept so OnGameStart can read its role Info; server and character indices
        // come from it.
        mSelectedCharacterBundleData = go.GetComponent<UICharacterBundleData>();
        SelectedServerIndex = mSelectedCharacterBundleData.ServerIndex;
        SelectedCharacterIndex = mSelectedCharacterBundleData.BundleDataIndex;

        LastLoggedInContents.ResetChild();
    }

    public void OnGameStart(GameObject go)
    {
        // A picked character overrides the group and server indices with those of its group name.
        // If that lookup fails, the current indices stay.
        if (CurrentPage == PageType.LastLoginList && mSelectedCharacterBundleData != null)
        {
            mFsm.RoleListInfo = mSelectedCharacterBundleData.Info;

            if (InfoServerHelper.TryGetServerIdx(mFsm.RoleListInfo.GroupName, out var groupIndex, out var serverIndex))
            {
                SelectedGroupIndex = groupIndex;
                SelectedServerIndex = serverIndex;
            }
        }

        // The FSM start handler runs in every case, even when no character was picked.
        mFsm.OnClickStart(go);
    }

    public override void CheckNeedToShowCharacterList(List<UserRoleListInfo> roleList)
    {
        // Requires Init to have run, since the FSM's SelectPc is passed as the character list's
        // callback.
        ServerCharacterList.gameObject.SetActive(true);
        ServerCharacterList.Init(roleList, mFsm.SelectPc);
    }
}

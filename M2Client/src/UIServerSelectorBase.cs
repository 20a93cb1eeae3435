/*
 * Abstract base shared by the server selectors. It holds the selected group, server and character
 * indices, the background prefix for server rows, and the lifecycle hooks the login flow calls.
 * Both click handlers do nothing unless overridden.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

public abstract class UIServerSelectorBase : MonoBehaviour 
{
    /// <summary>
    /// Read by UIServerBundle.Init and copied into every server entry for its background sprite
    /// names.
    /// </summary>
    public abstract string ServerBundleBackgroundPrefix { get; }

    public int SelectedGroupIndex
    {
        get;
        set;
    }

    public int SelectedServerIndex
    {
        get;
        set;
    }

    public int SelectedCharacterIndex
    {
        get;
        set;
    }

    public abstract void InitUI();
    public abstract void Init(LoginFSMSystem fsm);
    public abstract void ShowGameStart(bool isShow);
    public abstract void CheckNeedToShowCharacterList(List<UserRoleListInfo> roleList);
    public abstract void FocusOnSelectedServer();
    public abstract void Release();

    public virtual void OnClickServerBundle(GameObject go) { }
    public virtual void OnClickCharacterBundle(GameObject go) { }
}

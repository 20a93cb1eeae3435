/*
 * Minimal server selector with empty UI hooks and an empty background prefix. Its one real
 * behavior passes the first role, or null when the list is null or empty, to the login state
 * machine stored by Init, so Init must run first.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public class NotImplementedServerSelector : UIServerSelectorBase
{
    private LoginFSMSystem mFsm;

    public NotImplementedServerSelector() 
    {
        SelectedGroupIndex = 0;
        SelectedServerIndex = 0;
    }

    public override string ServerBundleBackgroundPrefix
    {
        get { return string.Empty; }
    }

    public override void FocusOnSelectedServer()
    {

    }

    public override void InitUI()
    {

    }

    public override void Release()
    {

    }

    public override void Init(LoginFSMSystem fsm)
    {
        mFsm = fsm;
    }

    public override void CheckNeedToShowCharacterList(List<UserRoleListInfo> roleList)
    {
        if (roleList != null && roleList.Count > 0)
        {
            mFsm.SelectPc(roleList[0]);
        }
        else
        {
            mFsm.SelectPc(null);
        }
    }

    public override void ShowGameStart(bool isShow)
    {
        
    }
}

/*
 * A recycled row that shows one character from CharacterList.RoleList, where the row index is the
 * role index. Its start click passes the role last shown by BundleData to
 * CharacterList.OnGameServerLogin.
 */
using UnityEngine;

public class UIServerCharacterBundle : UIRecyclingUpdater {
    public UIServerCharacterList CharacterList;
    public UIServerCharacterBundleData BundleData;

    private int mIndex;

    public override void Init()
    {
        // CharacterInfo is read at click time, so the click uses the role from the latest Refresh,
        // not the one present when Init ran.
        BundleData.StartListener.onClick = (go) => { CharacterList.OnGameServerLogin(BundleData.CharacterInfo); };
    }
    public override bool IsExistenceContent(int index)
    {
        // Content exists only when RoleList is set and index lies in [0, Count).
        if (CharacterList.RoleList == null)
        {
            return false;
        }
        else if (index < 0 || index >= CharacterList.RoleList.Count)
        {
            return false;
        }
        return true;
    }
    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            mIndex = index;
            gameObject.SetActive(true);
            BundleData.Refresh(CharacterList.RoleList[mIndex]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Shows the player's friends for practice and offers a jump to guild practice. Initialize stores
 * the player's friend list in FriendList, which the member bundles read by index, and sets up the
 * guild button; a click on that button opens the guild page on its practice sub-tab and then
 * closes the friend main page.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using FriendData = M2Client.FriendData;

public class UIFriendPractice : MonoBehaviour
{
    public UIRecyclingContent RecyclingContent;
    public GameObject NoFriend;
    public UIEventListener GuildPracticeListener;

    /// <summary>
    /// NonSerialized keeps Unity from saving this list with the scene; it is filled only when
    /// Initialize runs.
    /// </summary>
    [System.NonSerialized]
    public List<FriendData> FriendList;
    //==========================================
    
    void Awake()
    {
        GuildPracticeListener.onClick = OnClickGuildPractice;
    }

    //==========================================
    public void Initialize()
    {
        FriendList = Player.Instance.FriendDic.List;
        NoFriend.SafeSetActive(FriendList.Count <= 0);

        RecyclingContent.SortAlphabetically();

        bool hide = GContentLockHelper.GetContentsLockType(ContentsLock.Guild) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        GuildPracticeListener.SafeSetActive(!hide);
        GUIHelper.UpdateButtonEnable(GuildPracticeListener, Player.Instance.GuildId > 0, true);
    }

    //==========================================
    public void OnClickGuildPractice(GameObject obj)
    {
        // A nonzero result from the lock check ends the click here, so no page is opened or
        // closed.
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.Guild, false) != 0) {
            return;
        }
        var pageData = new PageGuild.PageData(PageGuild.TabType.COMMUNITY, PageGuild.SUB_TAB_TYPE.COMMUNITY_PRACTICE);
        M2.UI.PushAdditivePage(UIPageKind.Page_Guild, pageData);

        M2.UI.PopAdditivePage(UIPageKind.Page_Friend_Main);
    }
}

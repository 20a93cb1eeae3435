using SytaVia;

#if UNITY_EDITOR
using UnityEditor;
[CustomEditor(typeof(UIFriendPracticeMemberBundle))]
public class UIFriendPracticeMemberBundleEditor : Editor
{
	void OnEnable() { serializedObject.Update(); }
}
#endif

public class UIFriendPracticeMemberBundle : UIRecyclingUpdater
{
    public UIFriendPractice FriendPractice;
    public UIPracticeUserBundleData BundleData;

    //===========================================================================
	public override void Init()
	{

	}

    //===========================================================================
	public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= FriendPractice.FriendList.Count)
        {
            return false;
        }
		return true;
	}

    //===========================================================================
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetData(FriendPractice.FriendList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}

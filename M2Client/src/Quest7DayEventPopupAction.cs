using UnityEngine;

public class Quest7DayEventPopupAction : BaseAction
{
    bool mIsShow = false;
    int mLastTownLevel = 0;

	//액션이 실행 될 수 있는지 여부 판단
	public override bool CanPlayAction()
	{
        if (mIsShow == true) //이미 한번 보여줬으면
            return false;

		//튜토리얼 도중에는 실행 X
		if( GameManager.Instance.TutorialSystem.IsPlayingTutorial() )
			return false;

        //이벤트 기간이 아니라면 안뜸
        if (!Player.Instance.Quest7DayEventVisible())
            return false;

		//필드 입장중이라면 팝업을 뛰우지 않도록 수정
		switch (WorldMgr.Instance.GetCurrentControllerType())
		{
			case WorldControllerType.TOWN:
			case WorldControllerType.OUTPOST:
				return true;
		}

		return false;
	}

	public override void Action()
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest7DayEvent);
        mIsShow = true;
	}

	//액션이 종료되었는지 여부 판단
	public override bool IsComplete()
	{
        return(!M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Quest7DayEvent));
	}

	public override GameObject GetActionPageObject()
	{
		return M2.UI.GetPage(UIPageKind.Page_Quest7DayEvent).GetGameObject();
	}
}

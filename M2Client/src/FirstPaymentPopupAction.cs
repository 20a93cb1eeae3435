using UnityEngine;

public class FirstPaymentPopupAction : BaseAction
{
    bool mIsShow = false;
    int mLastTownLevel = 0;

	//액션이 실행 될 수 있는지 여부 판단
	public override bool CanPlayAction()
	{
        if (mIsShow == true) //이미 한번 보여줬으면
            return false;

		//유저의 첫구매가 있었는지의 여부
		if (!Player.Instance.CheckFirstPurchaseYet())
			return false;

		//이용자가 캐릭터 생성 1일 이내인 경우
		if ( TimeUtil.GetDiffPastTime(Player.Instance.CreationTime).TotalDays < 1.0d )
		{	
			if( TimeUtil.GetCurrentDateTime().Day == Player.Instance.CreationTime.Day )
			{
				if (mLastTownLevel <= 0) 
					mLastTownLevel = Player.Instance.TownLevel;

				//5레벨 업 되는 시점에 처음 나타남
				if (mLastTownLevel < 5 && Player.Instance.TownLevel >= 5)
				{
					mLastTownLevel = Player.Instance.TownLevel;
					return true;
				}
				return false;
			}
		}

		return true;
	}

	public override void Action()
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_FirstPaymentEvent);
        mIsShow = true;
	}

	//액션이 종료되었는지 여부 판단
	public override bool IsComplete()
	{
        return(!M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_FirstPaymentEvent));
	}

	public override GameObject GetActionPageObject()
	{
		return M2.UI.GetPage(UIPageKind.Page_FirstPaymentEvent).GetGameObject();
	}
}

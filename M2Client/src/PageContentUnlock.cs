/*
 * Shows a content unlock popup whose text, optional quest shortcut and stage id come from its
 * nested PageData, passed in through SetPageData. On enable it scales the text box open, plays two
 * effects layered in front of and behind it, and plays a success sound; the confirm button pops
 * the page. On disable it stops the effects, then shows the stage's quest mission unlock dialog,
 * or runs the tutorial check when that call returns false.
 */
using UnityEngine;

/// <summary>
/// 팝업을 출력하는 페이지 입니다.
/// PopAdditivePage() 함수를 호출함으로 페이지가 출력됩니다. 단 PageData를 상속 받는
/// 클래스를 생성한 뒤, 인수로 전달해주어야 합니다.
/// </summary>
public class PageContentUnlock : PageView
{
    /// <summary>
    /// 텍스트 팝업입니다.
    /// </summary>
    public UnityEngine.GameObject DescRoot;
    public UILabel Desc;
	public UIWidget DescWidget;

    /// <summary>
    /// 팝업 확인 버튼 입니다.
    /// </summary>
    public UIEventListener ConfrimListener;
	public UIEventListener ShortCutListener;

	public UIGrid ButtonsGrid;

	private PageData mData;
	private Fx mUnlockFx;
	private Fx mBackUnlockFx;

    public class PageData : PageBaseData
    {
		public string Desc;
		public string Shortcut;
		public int StageTableId;

        /// <summary>
        /// 팝업 페이지 데이터 생성자.
        /// </summary>
        /// <param name="desc">출력될 내용</param>
		public PageData(string desc, string shortcut, int stageTableId)
            : base(UIPageKind.Page_ContentUnlock)
        {
            Desc = desc;
			Shortcut = shortcut;
			StageTableId = stageTableId;
        }
    }
    
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_ContentUnlock;
    }

	public override void SetPageData(PageBaseData pageData)
	{
		mData = pageData as PageData;
    }

	public override void OnPostEnable()
	{
		Initialze();
	}

	public override void OnPostDisable()
	{
		// Stops both effects before the follow-up dialog or the tutorial check starts.
		Fx.StopImmediately(ref mUnlockFx);
		Fx.StopImmediately(ref mBackUnlockFx);

		if (!GQuestHelper.ShowQuestMissionUnlockDialog(mData.StageTableId))
		{
			GameManager.Instance.TutorialSystem.CheckTutorial();
		}
	}

    void Awake()
    {
		ConfrimListener.onClick = (UnityEngine.GameObject obj) =>
			{
				M2.UI.PopAdditivePage(GetPageKind());
			};

		ShortCutListener.onClick = OnClickShortCut;

		UIAutoTestButton.SetAutoTestButton(ConfrimListener, AutoTestSystem.ButtonKind.CONTENT_UNLOCK_CONFIRM);
	}

    /// <summary>
    /// 초기화.
    /// </summary>
    public void Initialze()
    {
		// Flattens the box vertically so that the 0.3 second tween grows it from a flat line to
		// full size.
		DescRoot.gameObject.transform.localScale = new Vector3(1f, 0f, 1f);
		TweenScale.Begin(DescRoot.gameObject, 0.3f, Vector3.one);

		Desc.text = mData.Desc;
		mUnlockFx = Fx.CreateAndPlay("UI_EFFECT@POP_UP_OPEN", DescRoot.transform, FxUsage.UI);
		mBackUnlockFx = Fx.CreateAndPlay("UI_EFFECT@POP_UP_OPEN2", DescRoot.transform, FxUsage.UI);

		// One effect is set to draw in front of the text widget and the other behind it.
		UIAutoRenderQueue.SetAutoRenderQueuePanelForward(DescWidget, mUnlockFx.gameObject);
		UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(DescWidget, mBackUnlockFx.gameObject);

		// The shortcut button is shown only when Shortcut has a value; the grid is repositioned
		// afterwards so the visible buttons are laid out again.
		if (mData.Shortcut.IsNullOrEmtpyOrZero())
		{
			ShortCutListener.SafeSetActive(false);
		}
		else
		{
			ShortCutListener.SafeSetActive(true);
		}

		ButtonsGrid.RepositionImmediately();

		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_12_RESULT_SUCCESS);
	}

	public void OnClickShortCut(UnityEngine.GameObject obj)
	{
		GQuestHelper.QuestShortcut(GQuestHelper.GetQuestShortcutType(mData.Shortcut));
	}
}

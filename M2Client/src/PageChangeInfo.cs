/*
 * Page for changing a name, either the player character's or the guild's. SetPageData picks the
 * matching controller component on this object by ChangeType, disables the others and forwards the
 * page data. The enable hooks then hand listener setup and UI drawing to that controller.
 */
using UnityEngine;

public class PageChangeInfo : PageViewWithPageWindow
{
	public UILabel CurrentNameInfo;
	public UILabel NewNameInfo;
	public UILabel CurrentName;
	public UIInput NewNameInput;
	public UILabel NewNameState;

	public UIEventListener ChangeNameListener;
	public UIEventListener CancelListener;

	private PageData mPageData;

	private BasePageChangeInfoController mCurrentPageChangeInfoController;
	
	/// <summary>
	/// page data
	/// </summary>
	public class PageData : PageBaseData
	{
		public PageData(ChangeInfoType changeType) : base(UIPageKind.Page_ChangeInfo)
		{
			ChangeType = changeType;

			// InputType follows the change type: PcName gives PC and GuildName gives GUILD. Any
			// other type leaves the default.
			if (ChangeType == ChangeInfoType.PcName)
				InputType = InputType.PC;
			else if (ChangeType == ChangeInfoType.GuildName)
				InputType = InputType.GUILD;
		}

		public long MailId { get; private set; }
		public ChangeInfoType ChangeType { get; private set; }
		public InputType InputType { get; private set; }
	};
	//---------------------------------------------------------------------------

	BasePageChangeInfoController[] mPageChangeInfoController = new BasePageChangeInfoController[2];
	
	public override UIPageKind GetPageKind() { return UIPageKind.Page_ChangeInfo; }

	public override void SetPageData(PageBaseData pageData)
	{
		mPageData = pageData as PageData;

		// Controllers from earlier openings are disabled first, so only the one chosen below stays
		// enabled.
		for (int i = 0; i < mPageChangeInfoController.Length; i++)
		{
			if(mPageChangeInfoController[i] == null)
				continue;
			mPageChangeInfoController[i].enabled = false;
		}

		// Slot 0 holds the PcName controller and slot 1 the GuildName controller. A ChangeType
		// with no case leaves the current controller as it was.
		switch (((PageData)pageData).ChangeType)
		{
		///PcName
		case ChangeInfoType.PcName:
			mCurrentPageChangeInfoController = this.gameObject.SafeGetComponent<PageChangeInfoPcNameController>();
			mPageChangeInfoController[0] = mCurrentPageChangeInfoController;
			mCurrentPageChangeInfoController.enabled = true;
			mCurrentPageChangeInfoController.SetPageData(this, pageData);
			break;
			///GuildName
		case ChangeInfoType.GuildName:
			mCurrentPageChangeInfoController = this.gameObject.SafeGetComponent<PageChangeInfoGuildNameController>();
			mPageChangeInfoController[1] = mCurrentPageChangeInfoController;
			mCurrentPageChangeInfoController.enabled = true;
			mCurrentPageChangeInfoController.SetPageData(this, pageData);
			break;
		}
		
	}

	public override void OnPreEnable()
	{
		base.OnPreEnable();
		// Needs SetPageData to have chosen a controller before the page is enabled; OnPostEnable
		// relies on the same controller.
		mCurrentPageChangeInfoController.SetListener();
	}

	public override void OnPostEnable()
	{
		mCurrentPageChangeInfoController.UpdateUI();
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate(GameObject obj)
			{
				M2.UI.PopAdditivePage(UIPageKind.Page_ChangeInfo);
			};
		}
	}

	public void Awake()
	{
		// Cancel pops this page, the same as the close callback.
		CancelListener.onClick = delegate(GameObject obj)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_ChangeInfo);
		};
	}
}

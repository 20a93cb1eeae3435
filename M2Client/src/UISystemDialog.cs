/*
 * Shows a modal system dialog, either from SystemDialogData or as a bare message. ShowSystemDialog
 * first fills in the dialog data: default button labels, and OnClickDefaultButton added to every
 * button delegate so each button also closes the dialog. If the dialog is already visible it stops
 * there; otherwise it fills the message, buttons, blocking area and focus effect and stops the
 * guide tutorial. HideSystemDialog deactivates the dialog, removes the time scale entry keyed by
 * this object's hash code, clears the focus effect and notifies the tutorial.
 */
using UnityEngine;
using M2Client;

public class UISystemDialog : MonoBehaviour
{
	// 고정된 size content
	public UILabel FixedSizeContent;

	// 긴 content인 경우 사용하는
	public UILabel ScrollContent;

	// 텍스트가 두 줄 인 경우
	public GameObject TwoLineRoot;
	public UILabel TwoLineContents;
	public UILabel TwoLineRedContents;

	#region one or two button
	// 또는 하나의 버튼인 경우에 대한 정보
	public UIGrid ButtonGrid;

	public UILabel PositiveLabel;
	public UIButton PositiveButton;
	public UIEventListener PositiveListener;

	public UILabel NegativeLabel;
	public UIButton NegativeButton;
  	public UIEventListener NegativeListener;

	#endregion

    public GameObject DisableArea;
    public UIEventListener DisableAreaListener;


    private SystemDialogData mCurrentSystemDialog;
    /// <summary>
    /// Comes from the dialog data, or is NONE for message-only dialogs.
    /// </summary>
    public CustomNotifyId CustomId
    {
        get; private set;
    }

    private void Awake()
    {
        // Focus order puts the positive button first and the negative button second.
        UIFocusInfo.SetFocusInfo(PositiveListener, UIFocusKind.SYSTEM_DIALOG_BUTTON, 1);
        UIFocusInfo.SetFocusInfo(NegativeListener, UIFocusKind.SYSTEM_DIALOG_BUTTON, 2);
    }

    public bool IsShowSystemDialog()
    {
        return gameObject.activeInHierarchy;
    }

	public void ShowSystemDialog(SystemDialogData dialogInfo)
    {
        this.CustomId = dialogInfo.CustomId;
		mCurrentSystemDialog = dialogInfo;

        if(dialogInfo.UseTimeScale)
        {
            // Stops game time through a time scale of 0 under this object's hash code.
            // HideSystemDialog removes it with the same key.
            TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0f);
        }

        // dialog button type
        switch (mCurrentSystemDialog.ButtonType)
        {
		case DialogButtonType.ONE_BUTTON:
                {
                    SetOneBtnDialog(mCurrentSystemDialog.PositiveDelegate);
                }
                break;
            case DialogButtonType.TWO_BUTTON:
                {
                    SetTwoBtnDialog(mCurrentSystemDialog.PositiveDelegate, dialogInfo.NegativeDelegate);
                }
                break;
        }

        if (gameObject.activeInHierarchy)
        {
            return;
        }

		if( mCurrentSystemDialog.useTwoLine)
		{
			SetTwoMessage(mCurrentSystemDialog.Message, mCurrentSystemDialog.RedMessage);
		}
		else
		{
			SetMessage(mCurrentSystemDialog.Message);
		}

		// Both buttons are hidden and their listeners cleared before showing only the ones this
		// dialog needs.
		ResetButton();

		SetPositiveButton(mCurrentSystemDialog.PositiveLabel, mCurrentSystemDialog.PositiveDelegate);

		// negative button이 필요
		if (mCurrentSystemDialog.NegativeDelegate != null)
		{
			SetNegativeButton(mCurrentSystemDialog.NegativeLabel, mCurrentSystemDialog.NegativeDelegate);
		}


        // Re-lays the grid so one button or two are positioned correctly.
        ButtonGrid.RepositionImmediately();

        GameObjectExt.SafeSetActive(DisableArea, dialogInfo.DisableArea);

        if (dialogInfo.FocusFx)
        {
            M2.UI.OnFocusFx(gameObject, "UI_EFFECT@FOCUS", true);
        }

        if (dialogInfo.EnableClickToPop)
        {
            // Tapping outside closes the dialog only when EnableClickToPop is set. Otherwise any
            // earlier handler is removed.
            DisableAreaListener.onClick = OnClickDisableArea;
        }
        else
        { 
            DisableAreaListener.onClick = null;
        }

        TutorialSystem tutorialSystem = GameManager.Instance.TutorialSystem;
        if (tutorialSystem != null)
        {
            tutorialSystem.StopGuideTutorial();
        }
    }

    /// <summary>
    /// Shows text with no buttons and a blocking area that ignores taps, so it closes only through
    /// an explicit HideSystemDialog call.
    /// </summary>
    public void OnlyMsgShowSystemDialog(string msg)
    {
        CustomId = CustomNotifyId.NONE;
        mCurrentSystemDialog = null;

        ResetButton();

        SetMessage(msg);
        GameObjectExt.SafeSetActive(DisableArea, true);        
        DisableAreaListener.onClick = null;

        TutorialSystem tutorialSystem = GameManager.Instance.TutorialSystem;
        if (tutorialSystem != null)
        {
            tutorialSystem.StopGuideTutorial();
        }
    }

	/// <summary>
	/// Switches to the scrolling label when the fixed label would be taller than 250 px after
	/// layout.
	/// </summary>
	private void SetMessage(string msg)
	{
        gameObject.SetActive(true);

        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP, 1f);       

		TwoLineRoot.gameObject.SetActive(false);
		FixedSizeContent.gameObject.SetActive(true);
		FixedSizeContent.text = msg;
		// 250 : Root anchor height - button height - FixedSizeContent height(padding)
		if (FixedSizeContent.height > 250)
		{
			FixedSizeContent.gameObject.SetActive(false);
			ScrollContent.gameObject.SetActive(true);
			ScrollContent.text = msg;
		}
		else
		{
			ScrollContent.gameObject.SetActive(false);
		}
	}
	
	
	private void SetTwoMessage(string topMsg, string botMsg)
	{
		gameObject.SetActive(true);
		
		SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP,1f);
		
		TwoLineRoot.gameObject.SetActive(true);
		FixedSizeContent.gameObject.SetActive(false);
		ScrollContent.gameObject.SetActive(false);
		
		TwoLineContents.text = topMsg;
		TwoLineRedContents.text = botMsg;
	}
	
	
	/// <summary>
	/// Removal uses the same hash code key as AddTimeScale in ShowSystemDialog.
	/// </summary>
	public void HideSystemDialog()
	{
        gameObject.SetActive(false);

        if(TimeMgr.Instance != null)
        {
            TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        }

		M2.UI.OffFocusFx();

		// 튜토리얼의 경우 자신이 쏜 정보 전달함수, 진행중일 때 OnlyMsg 이후 System Dialog를 꺼야하는 경우에 한 
		if( GameManager.Instance.TutorialSystem != null)
		{
			GameManager.Instance.TutorialSystem.CheckGuideInfo(false, TutorialCondition.NONE);
		}
	}

    private void ResetButton()
    {
        PositiveLabel.text = string.Empty;
        PositiveButton.gameObject.SetActive(false );
        PositiveListener.onClick = null;

        NegativeLabel.text = string.Empty;
        NegativeButton.gameObject.SetActive(false);
        NegativeListener.onClick = null;
    }

	private void SetOneBtnDialog(UIEventListener.VoidDelegate positive)
	{
        AddConfirmBtn(positive);
	}

	private void SetTwoBtnDialog(UIEventListener.VoidDelegate positive, UIEventListener.VoidDelegate negative)
	{
        AddConfirmBtn(positive);
        AddCancelBtn(negative);
    }

	
	/// <summary>
	/// The default handler is removed and then added again, so it runs exactly once and last. For
	/// example, handler H from AddConfirmBtn is already H plus Default, and after these steps it is
	/// still H then Default.
	/// </summary>
	private void SetPositiveButton(string label, UIEventListener.VoidDelegate onClick)
	{
        PositiveButton.gameObject.SetActive(true);

        PositiveLabel.text = label;
        if (onClick == null)
        {
            PositiveListener.onClick = OnClickDefaultButton;
        }
        else
        {
            PositiveListener.onClick = onClick;
            PositiveListener.onClick -= OnClickDefaultButton;
            PositiveListener.onClick += OnClickDefaultButton;
        }
	}

    private void SetNegativeButton(string label, UIEventListener.VoidDelegate onClick)
    {
        NegativeButton.gameObject.SetActive(true);

        NegativeLabel.text = label;
        if (onClick == null)
        {
            NegativeListener.onClick = OnClickDefaultButton;
        }
        else
        {
            NegativeListener.onClick = onClick;
            NegativeListener.onClick -= OnClickDefaultButton;
            NegativeListener.onClick += OnClickDefaultButton;
        }
    }

	
	private void AddConfirmBtn(UIEventListener.VoidDelegate onClick = null)
	{
		// Fills in the default label when the given one is null, empty or zero, writing it back
		// into the dialog data.
		if(mCurrentSystemDialog.PositiveLabel.IsNullOrEmtpyOrZero())
		{
			mCurrentSystemDialog.PositiveLabel = M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI, true);
		}

		// Without a caller handler the button just closes the dialog. Otherwise closing is
		// appended after the caller's handler.
		if( onClick == null)
		{
            mCurrentSystemDialog.PositiveDelegate = OnClickDefaultButton;
		}
		else
		{
			mCurrentSystemDialog.PositiveDelegate = onClick;
			mCurrentSystemDialog.PositiveDelegate += OnClickDefaultButton;
		}
	}
	
	private void AddCancelBtn(UIEventListener.VoidDelegate onClick = null)
	{
		if(mCurrentSystemDialog.NegativeLabel.IsNullOrEmtpyOrZero())
		{
			mCurrentSystemDialog.NegativeLabel = M2Util.OutputString(M2StrID.DIALOG_BUTTON_CANCEL_STRING, StringType.UI, true);
		}

		if( onClick == null)
		{
            mCurrentSystemDialog.NegativeDelegate = OnClickDefaultButton;
		}
		else
		{
			mCurrentSystemDialog.NegativeDelegate = onClick;
			mCurrentSystemDialog.NegativeDelegate += OnClickDefaultButton;	
		}
	}
	
	/// <summary>
	/// Every button ends here, so any button click closes the dialog.
	/// </summary>
	private void OnClickDefaultButton(GameObject obj)
	{
		HideSystemDialog();
	}

    /// <summary>
    /// A one-button dialog runs its positive handler and a two-button dialog runs its negative one.
    /// The dialog is then hidden whatever happened.
    /// </summary>
    public void OnClickDisableArea(GameObject obj)
    {
        if (mCurrentSystemDialog != null)
        {
            if (mCurrentSystemDialog.ButtonType == DialogButtonType.ONE_BUTTON)
            {
                if (PositiveListener.onClick != null)
				{ 
					PositiveListener.onClick(null);
				}
            }
            else if (mCurrentSystemDialog.ButtonType == DialogButtonType.TWO_BUTTON)
            {
                if (NegativeListener.onClick != null)
                { 
					NegativeListener.onClick(null);
				}
            }
        }

        HideSystemDialog();
    }
}

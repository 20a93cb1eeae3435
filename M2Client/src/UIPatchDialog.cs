/*
 * Shows a modal system dialog with one or two buttons and pauses time while it is up.
 * ShowSystemDialog registers a zero time scale under this component's hash code, fills default
 * labels and wraps the data's delegates so each button ends in OnClickDefaultButton, which hides
 * the dialog and removes that time scale. If the dialog is already visible, the new data's
 * delegates are prepared but the shown message and buttons stay as they are. Long messages move
 * from the fixed label to a scrolling one.
 */
using UnityEngine;

public class UIPatchDialog : MonoBehaviour {

    // public
    public UILabel FixedSizeContent;
    public UILabel ScrollContent;
    public UIGrid ButtonGrid;

    // public
    public UILabel PositiveLabel;
    public UIButton PositiveButton;
    public UIEventListener PositiveListener;

    // public
    public UILabel NegativeLabel;
    public UIButton NegativeButton;
    public UIEventListener NegativeListener;
    public UIEventListener DisableAreaListener;

    /// <summary>
    /// The data being shown; AddConfirmBtn and AddCancelBtn rewrite its labels and delegates in
    /// place.
    /// </summary>
    SystemDialogData mCurrentSystemDialog = null;

	void Awake () {
        DisableAreaListener.onClick = null;
    }

    public bool IsShowSystemDialog() {
        return gameObject.activeInHierarchy;
    }

    public void ShowSystemDialog(SystemDialogData dialogInfo) {
        mCurrentSystemDialog = dialogInfo;

        // Keyed by GetHashCode so HideSystemDialog removes exactly this entry.
        TimeMgr.Instance.AddTimeScale(GetHashCode(), 0f);

        switch (mCurrentSystemDialog.ButtonType) {
            case DialogButtonType.ONE_BUTTON:
                this.SetOneBtnDialog(mCurrentSystemDialog.PositiveDelegate);
                break;
            case DialogButtonType.TWO_BUTTON:
                // Only ONE_BUTTON and TWO_BUTTON are handled; any other type skips the default
                // labels and delegate wrapping.
                this.SetTwoBtnDialog(mCurrentSystemDialog.PositiveDelegate, dialogInfo.NegativeDelegate);
                break;
        }

        if (gameObject.activeInHierarchy) {
            return;
        }
        this.SetMessage(mCurrentSystemDialog.Message);
        // Both buttons are cleared before being set again, so an earlier two-button dialog leaves
        // no stale cancel button.
        this.ResetButton();
        this.SetPositiveButton(mCurrentSystemDialog.PositiveLabel, mCurrentSystemDialog.PositiveDelegate);

        // For TWO_BUTTON, AddCancelBtn has already made NegativeDelegate non-null, so the cancel
        // button shows; a ONE_BUTTON dialog with no negative delegate keeps it hidden.
        if (mCurrentSystemDialog.NegativeDelegate != null) {
            this.SetNegativeButton(mCurrentSystemDialog.NegativeLabel, mCurrentSystemDialog.NegativeDelegate);
        }

        ButtonGrid.RepositionImmediately();
    }

    void SetMessage(string msg) {
        gameObject.SetActive(true);
        FixedSizeContent.gameObject.SetActive(true);
        FixedSizeContent.text = msg;

        // The fixed label is filled first so its resulting height can be measured; above 250 the
        // text goes to the scrolling label instead.
        if (FixedSizeContent.height > 250) {
            FixedSizeContent.gameObject.SetActive(false);
            ScrollContent.gameObject.SetActive(true);
            ScrollContent.text = msg;
        }
        else {
            ScrollContent.gameObject.SetActive(false);
        }
    }

    void HideSystemDialog() {
        gameObject.SetActive(false);

        // Removes the zero time scale added in ShowSystemDialog, skipping it when no TimeMgr
        // instance is present.
        if (TimeMgr.Instance != null) {
            TimeMgr.Instance.RemoveTimeScale(GetHashCode());
        }
    }

    void ResetButton() {
        PositiveLabel.text = string.Empty;
        PositiveButton.gameObject.SetActive(false);
        PositiveListener.onClick = null;

        NegativeLabel.text = string.Empty;
        NegativeButton.gameObject.SetActive(false);
        NegativeListener.onClick = null;
    }

    void SetOneBtnDialog(UIEventListener.VoidDelegate positive) {
        this.AddConfirmBtn(positive);
    }

    void SetTwoBtnDialog(UIEventListener.VoidDelegate positive, UIEventListener.VoidDelegate negative) {
        this.AddConfirmBtn(positive);
        this.AddCancelBtn(negative);
    }

    void SetPositiveButton(string label, UIEventListener.VoidDelegate onClick) {
        PositiveButton.gameObject.SetActive(true);
        PositiveLabel.text = label;

        if (onClick == null) {
            PositiveListener.onClick = this.OnClickDefaultButton;
        }
        else {
            PositiveListener.onClick = onClick;
            PositiveListener.onClick += this.OnClickDefaultButton;
        }
    }

    void SetNegativeButton(string label, UIEventListener.VoidDelegate onClick) {
        NegativeButton.gameObject.SetActive(true);
        NegativeLabel.text = label;

        if (onClick == null) {
            NegativeListener.onClick = this.OnClickDefaultButton;
        }
        else {
            NegativeListener.onClick = onClick;
            NegativeListener.onClick += this.OnClickDefaultButton;
        }
    }

    void AddConfirmBtn(UIEventListener.VoidDelegate onClick) {
        // A label that fails StringExt.IsNullOrEmtpyOrZero is replaced with the
        // DIALOG_BUTTON_DEFAULT_STRING text.
        if (StringExt.IsNullOrEmtpyOrZero(mCurrentSystemDialog.PositiveLabel)) {
            mCurrentSystemDialog.PositiveLabel = M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI);
        }

        // A null callback becomes a plain close; otherwise the callback runs first and
        // OnClickDefaultButton is chained after it to hide the dialog.
        if (onClick == null) {
            mCurrentSystemDialog.PositiveDelegate = this.OnClickDefaultButton;
            return;
        }

        mCurrentSystemDialog.PositiveDelegate = onClick;
        mCurrentSystemDialog.PositiveDelegate += this.OnClickDefaultButton;        
    }

    void AddCancelBtn(UIEventListener.VoidDelegate onClick) {
        if (StringExt.IsNullOrEmtpyOrZero(mCurrentSystemDialog.NegativeLabel)) {
            mCurrentSystemDialog.NegativeLabel = M2Util.OutputString(M2StrID.DIALOG_BUTTON_CANCEL_STRING, StringType.UI);
        }

        // Same rule as AddConfirmBtn: a missing label gets the cancel text, and the close handler
        // is chained after any callback.
        if (onClick == null) {
            mCurrentSystemDialog.NegativeDelegate = this.OnClickDefaultButton;
            return;
        }

        mCurrentSystemDialog.NegativeDelegate = onClick;
        mCurrentSystemDialog.NegativeDelegate += this.OnClickDefaultButton;
    }

    void OnClickDefaultButton(GameObject obj) {
        this.HideSystemDialog();
    }

    /// <summary>
    /// Treats a click outside the buttons as a button press: a one-button dialog fires its positive
    /// handler, a two-button dialog fires its negative one, each with a null GameObject, and the
    /// dialog then hides.
    /// </summary>
    void OnClickDisableArea(GameObject obj) {
        if (mCurrentSystemDialog != null) {
            if (mCurrentSystemDialog.ButtonType == DialogButtonType.ONE_BUTTON) {
                if (PositiveListener.onClick != null) {
                    PositiveListener.onClick(null);
                }
            }
            else if (mCurrentSystemDialog.ButtonType == DialogButtonType.TWO_BUTTON) {
                if (NegativeListener.onClick != null) {
                    NegativeListener.onClick(null);
                }
            }
        }

        this.HideSystemDialog();
    }
}

/*
 * Lays out a pooled page-window frame from a UIPageWindowData. SetWindowInfo stores the data, then
 * positions and sizes the background widget, shows or hides the title bar and title label, and
 * toggles the web-help and close buttons. Every other setter reads the same stored data, so
 * SetWindowInfo must run first or mData is null. Awake hides the window, and only SetWindowInfo or
 * SetBackgroundSize shows it again.
 */
using System;
using UnityEngine;

public class UIPageWindow : UIPoolObject {
    public UIWidget Widget;

    public GameObject TitleRoot;
    public UILabel TitleLabel;    
    public UIEventListener CloseListener;
    public UIEventListener WebHelpListener;
    /// <summary>
    /// Holds the caller's object by reference, so SetBackgroundSize writes its new size back into
    /// that same data object.
    /// </summary>
    UIPageWindowData mData;

    void Awake() {
        this.gameObject.SetActive(false);
    }

    public void SetWindowInfo(UIPageWindowData data) {
        mData = data;

        this.gameObject.SetActive(true);
        this.UpdateScale();
        this.UpdateTitle();
        this.UpdateButton();
    }

    /// <summary>
    /// Changes only the size and re-runs the layout; the position still comes from the stored
    /// BackgroundPos.
    /// </summary>
    public void SetBackgroundSize(int width, int height) {
        mData.BackgroundSize = new Vector2(width, height);

        this.gameObject.SetActive(true);
        this.UpdateScale();
    }

    public void SetOnClickCloseListener(UIEventListener.VoidDelegate close) {
        CloseListener.onClick = close;
    }

    public void SetOnClickWebHelpListener(UIWebHelpKind[] kind) {
        // The button is hidden first, so a null kind or a window without a title bar or web help
        // leaves it off.
        WebHelpListener.gameObject.SafeSetActive(false);

        if (null == kind || !mData.UseTitleBar || !mData.UseWebHelp) {
            return;
        }

        WebHelpListener.gameObject.SafeSetActive(true);

        UIWebHelp.SetWebHelp(WebHelpListener, kind);

        // Sets the button's anchors to update on enable, after it has been made active above.
        AnchorsController.SetAnchors(WebHelpListener, UIRect.AnchorUpdate.OnEnable);
    }

    public void RemoveWebHelpListener(UIWebHelpKind[] kind) {
        if(null == kind || !mData.UseTitleBar || !mData.UseWebHelp) {
            return;
        }

        UIWebHelp.RemoveWebHelpKind(WebHelpListener, kind);
    }

    public void SetCloseFocusKind(UIFocusKind kind) {
        if (kind == UIFocusKind.NONE) {
            return;
        }

        UIFocusInfo.RemoveAllFocusInfo(CloseListener);
        UIFocusInfo.SetFocusInfo(CloseListener, kind);
    }

    public void InitLabel() {
        this.TitleLabel.text = "New Label";
    }

    void UpdateScale() {
        this.transform.localPosition = mData.BackgroundPos;
        // Both size components are truncated to int; e.g. 500.7 by 400.2 becomes 500 by 400.
        Widget.SetDimensions((int)mData.BackgroundSize.x, (int)mData.BackgroundSize.y);
    }

    void UpdateTitle() {
        if (!mData.UseTitleBar) {
            TitleRoot.SetActive(false);
        }
        else {
            TitleRoot.SetActive(true);
            // title text off 
            this.TitleLabel.gameObject.SetActive(mData.UseTitleLabel);
        }
    }

    public void SetTitlaLabelInfo(string labelInfo) {
        if (!mData.UseTitleBar) {
            TitleLabel.text = string.Empty;
        }
        else {
            TitleLabel.text = labelInfo;
        }
    }

    /// <summary>
    /// Without a title bar both buttons hide, whatever UseWebHelp and UseClose say.
    /// </summary>
    void UpdateButton() {
        if(!mData.UseTitleBar) {
            WebHelpListener.gameObject.SetActive(false);
            CloseListener.gameObject.SetActive(false);
        }
        else {
            WebHelpListener.gameObject.SetActive(mData.UseWebHelp);
            CloseListener.gameObject.SetActive(mData.UseClose);
        }
    }
}

[Serializable]
public class UIPageWindowData {
    public Vector3 BackgroundPos = Vector3.zero;
    public Vector2 BackgroundSize = new Vector2(500, 400);

    public bool UseTitleBar = true;
    public bool UseTitleLabel = true;

    public bool UseWebHelp = true;
    public bool UseClose = true;

    public NGUIText.Alignment TitleAlignment; 
}

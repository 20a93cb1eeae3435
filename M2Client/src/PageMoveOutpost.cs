/*
 * Lets the player type an outpost channel number and either switch to it while in an outpost or
 * log in to it from elsewhere. It shows the current channel, and unusable input brings up an error
 * dialog.
 */
using M2;
using SytaVia;
using UnityEngine;

public class PageMoveOutpost : PageViewWithPageWindow
{
  public int SelectChannel;
  public UIInput ChannelInput;
  public UILabel CurrentChannel;
  public UILabel EmptyChannel;
  public UIEventListener ConfirmListener;
  public UIEventListener CancelListener;

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_MoveOutpost;
  }

  public override void OnPostEnable()
  {
    this.UpdateUI();
  }

  public override string TitleLabelInfo
  {
    get
    {
      return M2Util.OutputStringFormat(M2StrID.PAGE_MOVE_OUTPOST_TITLE);
    }
  }

  private void Awake()
  {
    this.ConfirmListener.onClick = new UIEventListener.VoidDelegate(this.OnClickConfirm);
    this.CancelListener.onClick = new UIEventListener.VoidDelegate(this.OnClickCancel);
    UIAutoTestButton.SetAutoTestButton(this.ConfirmListener, AutoTestSystem.ButtonKind.MOVE_OUTPOST_CONFIRM);
  }

  private void UpdateUI()
  {
    M2Util.SetInput(this.ChannelInput, InputType.CHATCHANNEL);
    this.ChannelInput.value = string.Empty;
    this.ChannelInput.defaultText = M2Util.OutputStringFormat(M2StrID.PAGE_MOVE_OUTPOST_INPUT_CHANNEL);
    this.ChannelInput.defaultColor = Color.gray;
    // A channel of zero or less shows the no-channel text; otherwise the channel number is
    // formatted into the label.
    this.CurrentChannel.text = OutpostController.Instance.OutpostChannel <= 0L ? M2Util.OutputString(M2StrID.PAGE_MOVE_OUTPOST_CURRENT_CHANNEL_NONE, StringType.UI, true) : M2Util.OutputStringFormat(M2StrID.PAGE_MOVE_OUTPOST_CURRENT_CHANNEL, (object) OutpostController.Instance.OutpostChannel);
  }

  private void OnClickConfirm(GameObject obj)
  {
    // TryParse writes into SelectChannel even when it fails, leaving 0, and non-numeric input
    // shows the impossible dialog.
    if (int.TryParse(this.ChannelInput.value, out this.SelectChannel))
    {
      // Inside an outpost, picking the current channel is rejected (for example, typing 12 while
      // on channel 12), and any other value sends a change request. Outside an outpost, a channel
      // of zero or less is rejected and any other value sends a login request.
      if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
      {
        if (this.SelectChannel != OutpostController.Instance.OutpostChannel)
          OutpostController.Instance.SendOutpostChangeChannelReqPacket(this.SelectChannel);
        else
          SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_IMPOSSIBLE, DialogButtonType.ONE_BUTTON).Show(false);
      }
      else if (this.SelectChannel <= 0)
        SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_IMPOSSIBLE, DialogButtonType.ONE_BUTTON).Show(false);
      else
        OutpostController.Instance.SendOutpostLoginReqPacket(this.SelectChannel);
    }
    else
      SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_IMPOSSIBLE, DialogButtonType.ONE_BUTTON).Show(false);
  }

  private void OnClickCancel(GameObject obj)
  {
    M2.UI.PopAdditivePage(UIPageKind.Page_MoveOutpost);
  }
}

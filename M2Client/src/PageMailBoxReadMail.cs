/*
 * Shows one mail's text in a popup and, when the popup closes, asks the server to read and delete
 * that mail. SetPageData has to run before the page is enabled, because OnPreEnable picks the
 * layout from the stored read type and the title and the close request use the stored mail. Friend
 * mail puts the sender in the title and filters its text, while admin mail uses a fixed title and
 * a server string.
 */
using System;
using SytaVia;
using M2Network;
using CGPacket = M2Share.Packet.CGPacket;
using UnityEngine;

public class PageMailBoxReadMail : PageViewWithPageWindow
{
  public UILabel Content;
  public UIGrid Grid;
  public UIEventListener ConfirmListener;
  private MailData mMailData;
  private ReadMailType mReadMailType;

  public override string TitleLabelInfo
  {
    get
    {
      // The friend title needs the mail's sender, so it is empty when there is no mail. Every
      // other read type uses the admin title.
      if (this.mReadMailType == ReadMailType.FRIEND)
      {
        if (this.mMailData == null)
          return string.Empty;
        return M2Util.OutputStringFormat(M2StrID.MAIL_TEXT_FRIEND_MAIL_TITLE, new object[1]
        {
          (object) this.mMailData.SenderName
        });
      }
      return M2Util.OutputString(M2StrID.MAIL_ADMIN_SENDER_NAME, StringType.UI, true);
    }
  }

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_ReadMail;
  }

  public override void SetPageData(PageBaseData pageData)
  {
    PageMailBoxReadMail.PageData pageData1 = pageData as PageMailBoxReadMail.PageData;
    this.mMailData = pageData1.MailData;
    this.mReadMailType = pageData1.ReadMailType;
  }

  public override void OnPreEnable()
  {
    base.OnPreEnable();
    switch (this.mReadMailType)
    {
      case ReadMailType.FRIEND:
        this.SetTextMailPopup();
        break;
      case ReadMailType.ADMIN:
        this.SetAdminTextMailPopup();
        break;
      // An unknown read type closes the page at once.
      default:
        M2.UI.PopAdditivePage(UIPageKind.Page_ReadMail);
        break;
    }
    this.Grid.RepositionImmediately();
  }

  public override void OnPostDisable()
  {
    // Runs on every close, since both the confirm button and the window close pop this page. It
    // marks the mail read and deleted without a callback.
    CGPacket.CGReadMailReqPacket cgReadMailReqPacket = new CGPacket.CGReadMailReqPacket();
    cgReadMailReqPacket.MailId = this.mMailData.MailId;
    cgReadMailReqPacket.Delete = true;
    GGameServer.Instance.Send((PacketBase) cgReadMailReqPacket, (Action<RecvedPacketMessage>) null, (Action) null, (Action) null, -1, true);
  }

  public override UIEventListener.VoidDelegate CloseCallback
  {
    get
    {
      return new UIEventListener.VoidDelegate(this.OnClickConfirm);
    }
  }

  private void Awake()
  {
    this.ConfirmListener.onClick = new UIEventListener.VoidDelegate(this.OnClickConfirm);
  }

  public void OnClickConfirm(GameObject obj)
  {
    M2.UI.PopAdditivePage(UIPageKind.Page_ReadMail);
  }

  private void SetAdminTextMailPopup()
  {
    SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP, 1f, 0.0f);
    this.Content.text = M2Util.GetServerString(this.mMailData.Content);
  }

  private void SetTextMailPopup()
  {
    SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP, 1f, 0.0f);
    string source = this.mMailData.Content;
    // Friend text goes through the message restriction filter before display, while admin text is
    // resolved as a server string.
    M2Util.ReplaceRestrictionMsg(InputRestrictionType.MESSAGE, ref source);
    this.Content.text = source;
  }

  public class PageData : PageBaseData
  {
    public PageData(MailData mailData, ReadMailType readMailType)
      : base(UIPageKind.Page_ReadMail)
    {
      this.MailData = mailData;
      this.ReadMailType = readMailType;
    }

    public MailData MailData { get; private set; }

    public ReadMailType ReadMailType { get; private set; }
  }
}

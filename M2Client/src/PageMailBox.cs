/*
 * Drives the mailbox page, which lists mail in three tabs (mail, friendship, reward) and lets the
 * player claim all mail of the active tab at once. The Type field picks the tab, and
 * CurrentMailIdList reads that tab's id list from Player.Instance, so every count, empty check and
 * sort goes through it. Opening or switching tabs sends a load request, and the batched answer
 * comes back through HandlePacket, which sorts the list and refreshes the tab badges and empty
 * state. Claiming all or reading a single mail shows a reward list popup and then refreshes the
 * scroll view, the counts and the empty state, and a new-mail notice triggers a reload.
 */
using System;
using System.Collections.Generic;
using M2;
using SytaVia;
using M2Network;
using CGPacket = M2Share.Packet.CGPacket;
using UnityEngine;

public class PageMailBox : PageViewWithPageWindow
{
  /// <summary>
  /// The active tab. OnPostEnable resets it to MAIL and the tab click handlers change it. It
  /// selects which category is loaded, counted, claimed and listed.
  /// </summary>
  private MailTabCategory Type;
  public UITab MailBoxTab;
  public UITab FriendshipPointTab;
  public UITab RewardTab;
  public GameObject MailCountIcon;
  public GameObject FriendShipCountIcon;
  public GameObject RewardCountIcon;
  public UILabel MailCountLabel;
  public UILabel FriendShipCountLabel;
  public UILabel RewardCountLabel;
  public GameObject EmptyLabelObject;
  public UIRecyclingContent RecyclingContent;
  public UIEventListener AllRecevie;
  public UILabel AllRecevieLabel;
  public UIIndicator AllRecevieIndicator;

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_MailBox_Main;
  }

  public override void OnPostEnable()
  {
    // Clears the new-mail flag and blanks every badge, the empty label and the claim-all state
    // before the server answers, so values from the previous visit are not shown. UpdateMailCount
    // and CheckEmpty set them again when the load answer arrives.
    Player.Instance.SetNewMailReady(false);
    this.EmptyLabelObject.SetActive(false);
    this.AllRecevieIndicator.SafeSetActive(true);
    GUIHelper.UpdateButtonEnable(this.AllRecevie, true, true);
    this.MailCountIcon.SafeSetActive(false);
    this.MailCountLabel.text = string.Empty;
    this.FriendShipCountIcon.SafeSetActive(false);
    this.FriendShipCountLabel.text = string.Empty;
    this.RewardCountIcon.SafeSetActive(false);
    this.RewardCountLabel.text = string.Empty;
    // Reopening the page starts on the mail tab, and OnChangeTab then marks that tab and sends the
    // load request.
    this.Type = MailTabCategory.MAIL;
    this.UpdateMailCount();
    this.OnChangeTab();
  }

  public override void OnPostDisable()
  {
    // Closes the additive pages tied to the mailbox so none of them stay on screen after it, then
    // rechecks tutorials with no condition.
    M2.UI.PopAdditivePage(UIPageKind.Page_RewardList);
    M2.UI.PopAdditivePage(UIPageKind.Page_ChangeInfo);
    M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
    M2.UI.PopAdditivePage(UIPageKind.Page_Input);
    M2.UI.PopAdditivePage(UIPageKind.Page_ReadMail);
    GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
  }

  public override UIEventListener.VoidDelegate CloseCallback
  {
    get
    {
      return new UIEventListener.VoidDelegate(this.OnClickClose);
    }
  }

  public override UIWebHelpKind[] WebHelpKind
  {
    get
    {
      return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_MAIL_01 };
    }
  }

  /// <summary>
  /// Read from Player.Instance on every access for the active tab. OnPress maps a row's Index into
  /// this list, so row positions follow the list order set by the sort in LoadMailAnsPacketHandler.
  /// </summary>
  public List<long> CurrentMailIdList
  {
    get
    {
      return Player.Instance.GetMailCategoryList(this.Type);
    }
  }

  private void Awake()
  {
    // Read-mail requests are sent with no callback and new-mail notices come from the server, so
    // both are handled by handlers registered for this component.
    PacketHandler.SetPacketHandler((MonoBehaviour) this, CGPacket.CGPacketId.GC_ReadMailAnsPacketId, new Action<PacketBase>(this.ReadMailAnsPacketHandler));
    PacketHandler.SetPacketHandler((MonoBehaviour) this, CGPacket.CGPacketId.GC_SendMailNotifyPacketId, new Action<PacketBase>(this.SendMailNotifyPacketHandler));
    // Focus values 1 to 3 tag the three tabs in order, and 0 tags the claim-all button under its
    // own focus kind.
    UIFocusInfo.SetFocusInfo(this.MailBoxTab.EventListener, UIFocusKind.MAIL_TAB, 1L, false);
    UIFocusInfo.SetFocusInfo(this.FriendshipPointTab.EventListener, UIFocusKind.MAIL_TAB, 2L, false);
    UIFocusInfo.SetFocusInfo(this.RewardTab.EventListener, UIFocusKind.MAIL_TAB, 3L, false);
    UIFocusInfo.SetFocusInfo(this.AllRecevie, UIFocusKind.MAIL_ALL_RECEIVE_BUTTON, 0L, false);
    this.MailBoxTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickMailboxTab);
    this.FriendshipPointTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickFriendshipPointTab);
    this.RewardTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickRewardTab);
    this.AllRecevie.onClick = new UIEventListener.VoidDelegate(this.OnClickAllMailRecevie);
    this.AllRecevieIndicator.UpdateIndicatorPos(((Component) this.AllRecevie).transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
  }

  private void OnChangeTab()
  {
    bool flag1 = this.Type == MailTabCategory.MAIL;
    bool flag2 = this.Type == MailTabCategory.FRIENDSHIP;
    bool flag3 = this.Type == MailTabCategory.REWARD;
    // Exactly one tab is marked selected, matching Type, before the list is reloaded for the new
    // category.
    this.MailBoxTab.Value = flag1;
    this.FriendshipPointTab.Value = flag2;
    this.RewardTab.Value = flag3;
    this.AllRecevieLabel.text = M2Util.OutputString(M2StrID.MAILBOX_RECEIVEALLBUTTON_LABEL, StringType.UI, true);
    this.RecyclingContent.SortAlphabetically();
    this.RequestLoadMail();
    M2.UI.UpdateTopBarVisible();
  }

  private void OnClickMailboxTab(GameObject obj)
  {
    // Clicking the tab that is already active returns early, so no duplicate load request is sent.
    if (this.Type == MailTabCategory.MAIL)
      return;
    this.Type = MailTabCategory.MAIL;
    this.OnChangeTab();
  }

  private void OnClickFriendshipPointTab(GameObject obj)
  {
    if (this.Type == MailTabCategory.FRIENDSHIP)
      return;
    this.Type = MailTabCategory.FRIENDSHIP;
    this.OnChangeTab();
  }

  private void OnClickRewardTab(GameObject obj)
  {
    if (this.Type == MailTabCategory.REWARD)
      return;
    this.Type = MailTabCategory.REWARD;
    this.OnChangeTab();
  }

  /// <summary>
  /// Empty means the active tab's count is zero or less. In that case the empty label shows and the
  /// claim-all button and its indicator are disabled; for example, a count of 3 enables the button
  /// and hides the label.
  /// </summary>
  private void CheckEmpty()
  {
    int mailCategoryCount = Player.Instance.GetMailCategoryCount(this.Type);
    bool flag = mailCategoryCount <= 0;
    this.AllRecevieIndicator.SafeSetActive(!flag);
    this.EmptyLabelObject.SetActive(flag);
    GUIHelper.UpdateButtonEnable(this.AllRecevie, !flag, true);
  }

  public void OnClickAllMailRecevie(GameObject obj)
  {
    // Claims every mail of the active tab in one request. The answer is batched like the load
    // answer and reaches ReadMailTabAllAnsPacketHandler through HandlePacket.
    CGPacket.CGReadMailTabAllReqPacket readMailTabAllReqPacket = new CGPacket.CGReadMailTabAllReqPacket();
    readMailTabAllReqPacket.MailCategory = this.Type;
    GGameServer.Instance.Send((PacketBase) readMailTabAllReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), (Action) null, (Action) null, -1, true);
  }

  public void RequestLoadMail()
  {
    // Called on tab change and on a new-mail notice. The answer is routed through HandlePacket to
    // LoadMailAnsPacketHandler.
    CGPacket.CGLoadMailReqPacket loadMailReqPacket = new CGPacket.CGLoadMailReqPacket();
    loadMailReqPacket.Category = this.Type;
    GGameServer.Instance.Send((PacketBase) loadMailReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), (Action) null, (Action) null, -1, true);
  }

  private void OnClickClose(GameObject obj)
  {
    M2.UI.PopAdditivePage(UIPageKind.Page_MailBox_Main);
  }

  /// <summary>
  /// Shows or hides a reward tooltip while a mail row is pressed. The row's Index selects the mail
  /// id; an index past the end of the list, a missing mail or a mail with no reward does nothing.
  /// </summary>
  public void OnPress(GameObject obj, bool state)
  {
    UIMailBundleData componentInParent = obj.GetComponentInParent<UIMailBundleData>();
    int index = componentInParent.Index;
    if (index >= this.CurrentMailIdList.Count)
      return;
    MailData mailData = Player.Instance.GetMailData(this.CurrentMailIdList[index]);
    if (mailData == null || mailData.RewardObj == null)
      return;
    RewardObject rewardObj = mailData.RewardObj;
    // Items, cash items, equipment and honor titles all use an item tooltip keyed by item table
    // id. NPC and land rewards use their table rows, and any other reward type shows nothing.
    switch (rewardObj.Type)
    {
      case RewardType.ITEM:
      case RewardType.CASH_ITEM:
        RewardItem rewardItem = mailData.RewardObj as RewardItem;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, rewardItem.ItemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
        break;
      case RewardType.EQUIPMENT:
        RewardEquipment rewardEquipment = mailData.RewardObj as RewardEquipment;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, rewardEquipment.ItemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
        break;
      case RewardType.NPC:
        RewardNpc rewardNpc = mailData.RewardObj as RewardNpc;
        NPC_Class_Data dataById1 = M2TableDB.NPC_Class.GetDataByID(rewardNpc.NpcClassId);
        M2.UI.OnPress(new M2ToolTip.NpcTableIdData(obj, Player.Instance, (int) dataById1.ID, state, ClassAttribute.NONE));
        break;
      case RewardType.LAND:
        RewardLand rewardLand = mailData.RewardObj as RewardLand;
        Land_Data dataById2 = M2TableDB.Land.GetDataByID(rewardLand.LandTableId);
        M2.UI.OnPress(new M2ToolTip.LandTableIdData(obj, Player.Instance, (int) dataById2.ID, state));
        break;
      case RewardType.HONOR_TITLE:
        RewardHonorTitle rewardHonorTitle = mailData.RewardObj as RewardHonorTitle;
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, rewardHonorTitle.ItemTableId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
        break;
    }
  }

  public void HandlePacket(RecvedPacketMessage recvedPacket)
  {
    // The answer carries a list of results. Each result is routed by its packet id to the load or
    // claim-all handler, and any other id is ignored.
    foreach (PacketBase result in (recvedPacket.RecvedPacket as CGPacket.GCRequestAnsPacket).ResultList)
    {
      switch (result.PacketId)
      {
        case 2435:
          this.LoadMailAnsPacketHandler(result);
          break;
        case 2442:
          this.ReadMailTabAllAnsPacketHandler(result);
          break;
      }
    }
  }

  private void LoadMailAnsPacketHandler(PacketBase recvedPacket)
  {
    CGPacket.GCLoadMailAnsPacket loadMailAnsPacket = recvedPacket as CGPacket.GCLoadMailAnsPacket;
    // Only the error code is read here. On success the active list is sorted newest first, and
    // then the badges, empty state, scroll view and top bar are refreshed; any other code leaves
    // the page unchanged.
    if (loadMailAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
      return;
    this.CurrentMailIdList.Sort(new Comparison<long>(this.Compare));
    this.UpdateMailCount();
    this.CheckEmpty();
    this.RecyclingContent.SortAlphabetically();
    M2.UI.UpdateTopBarVisible();
  }

  private void ReadMailTabAllAnsPacketHandler(PacketBase recvedPacket)
  {
    CGPacket.GCReadMailTabAllAnsPacket readMailTabAllAnsPacket = recvedPacket as CGPacket.GCReadMailTabAllAnsPacket;
    if (readMailTabAllAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
    {
      // After a successful claim-all the rows are reset, and each claimed result becomes one
      // reward entry in a single reward list popup.
      this.RecyclingContent.ResetChild();
      if (readMailTabAllAnsPacket.ReadAllMailResultInfoList != null)
      {
        List<ReadAllMailResultInfo> allMailResultInfoList = readMailTabAllAnsPacket.ReadAllMailResultInfoList;
        List<IRewardData> rewardDataList = new List<IRewardData>();
        for (int index = 0; index < allMailResultInfoList.Count; ++index)
        {
          ReadAllMailResultInfo mailResultInfo = allMailResultInfoList[index];
          // A land result is shown as the item whose name matches the land row's name. NPC and
          // equipment results have their own reward types, and any other category is treated as a
          // plain item id.
          switch (mailResultInfo.Category)
          {
            case ItemCategory.NPC:
              RewardNpcItemData rewardNpcItemData = new RewardNpcItemData(mailResultInfo.Id, mailResultInfo.Amount, true);
              rewardDataList.Add((IRewardData) rewardNpcItemData);
              continue;
            case ItemCategory.LAND:
              Land_Data dataById = M2TableDB.Land.GetDataByID((int) mailResultInfo.Id);
              Item_Data dataByName = M2TableDB.Item.GetDataByNAME(dataById.NAME);
              RewardItemData rewardItemData1 = new RewardItemData((int) dataByName.ID, mailResultInfo.Amount);
              rewardDataList.Add((IRewardData) rewardItemData1);
              continue;
            case ItemCategory.EQUIPMENT:
              RewardEquipItemData rewardEquipItemData = new RewardEquipItemData(mailResultInfo.Id, mailResultInfo.Amount);
              rewardDataList.Add((IRewardData) rewardEquipItemData);
              continue;
            default:
              RewardItemData rewardItemData2 = new RewardItemData((int) mailResultInfo.Id, mailResultInfo.Amount);
              rewardDataList.Add((IRewardData) rewardItemData2);
              continue;
          }
        }
        string stringWithV2 = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI, true);
        string title = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI, true);
        string closeText = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI, true);
        PageRewardList.PageData pageData = new PageRewardList.PageData(rewardDataList, title, closeText, stringWithV2, true, (System.Action) null, -1, -1, true, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, (PageBaseData) pageData);
      }
      // A non-null mail id list triggers the delete refresh: the scroll view is resized to the
      // remaining count, then the badges and empty state are updated.
      if (readMailTabAllAnsPacket.MailIdList != null)
        this.DeleteMail();
      M2.UI.UpdateTopBarVisible();
    }
    else
    {
      // Only the RESERVED_5 error on a tab other than ALL is handled. The first mail carrying a
      // reward of a real type gets a single read-with-delete request with no callback; other
      // errors, an empty list or no rewarded mail do nothing.
      if (readMailTabAllAnsPacket.ErrorCode != ContentsErrorCode.RESERVED_5)
        return;
      if (this.Type == MailTabCategory.ALL)
        return;
      // Zero marks that no mail was found, and the search stops at the first match. For example,
      // ids [7, 9] where only 9 has a reward give 9.
      long val = 0L;
      for (int index = 0; index < this.CurrentMailIdList.Count; ++index)
      {
        MailData mailData = Player.Instance.GetMailData(this.CurrentMailIdList[index]);
        if (mailData.RewardObj != null && mailData.RewardObj.Type != RewardType.NONE)
        {
          val = this.CurrentMailIdList[index];
          break;
        }
      }
      if (this.CurrentMailIdList.Count <= 0 || 0L == val)
        return;
      CGPacket.CGReadMailReqPacket cgReadMailReqPacket = new CGPacket.CGReadMailReqPacket();
      cgReadMailReqPacket.MailId = val;
      cgReadMailReqPacket.Delete = true;
      GGameServer.Instance.Send((PacketBase) cgReadMailReqPacket, (Action<RecvedPacketMessage>) null, (Action) null, (Action) null, -1, true);
    }
  }

  /// <summary>
  /// Sort order for the mail list: later OpenableTime comes first, then higher MailId. If either
  /// mail is missing they compare equal. Times 200 and 100 give -1, so the 200 mail comes first;
  /// with equal times, ids 5 and 8 put 8 first.
  /// </summary>
  private int Compare(long x, long y)
  {
    MailData mailData1 = Player.Instance.GetMailData(x);
    MailData mailData2 = Player.Instance.GetMailData(y);
    if (mailData1 == null || mailData2 == null)
      return 0;
    if (mailData1.OpenableTime > mailData2.OpenableTime)
      return -1;
    if (mailData1.OpenableTime < mailData2.OpenableTime)
      return 1;
    if (mailData1.MailId > mailData2.MailId)
      return -1;
    return mailData1.MailId < mailData2.MailId ? 1 : 0;
  }

  /// <summary>
  /// Equality is plain enum equality, and the hash is the enum's int value.
  /// </summary>
  public struct MailTabCategoryComparer : IEqualityComparer<MailTabCategory>
  {
    public bool Equals(MailTabCategory x, MailTabCategory y)
    {
      return x == y;
    }

    public int GetHashCode(MailTabCategory obj)
    {
      return (int) obj;
    }
  }

  private void UpdateMailCount()
  {
    // Walks category values 0 to 3 and updates the badge of each of the three tabs that has one; a
    // value matching none of them is skipped. A badge icon shows only when its count is above
    // zero, but its label text is set either way.
    for (int index = 0; index <= 3; ++index)
    {
      int mailCategoryCount = Player.Instance.GetMailCategoryCount((MailTabCategory) index);
      switch ((MailTabCategory) index)
      {
        case MailTabCategory.MAIL:
          this.MailCountIcon.SafeSetActive(mailCategoryCount > 0);
          this.MailCountLabel.text = mailCategoryCount.ToString();
          break;
        case MailTabCategory.FRIENDSHIP:
          this.FriendShipCountIcon.SafeSetActive(mailCategoryCount > 0);
          this.FriendShipCountLabel.text = mailCategoryCount.ToString();
          break;
        case MailTabCategory.REWARD:
          this.RewardCountIcon.SafeSetActive(mailCategoryCount > 0);
          this.RewardCountLabel.text = mailCategoryCount.ToString();
          break;
      }
    }
  }

  /// <summary>
  /// Handles single-mail read answers. On success, a reward, if present, is mapped as in the
  /// claim-all path and shown in a one-entry reward list. The rows are then reset, and the packet's
  /// Delete flag chooses between the full delete refresh and just the empty check.
  /// </summary>
  private void ReadMailAnsPacketHandler(PacketBase recvedPacket)
  {
    CGPacket.GCReadMailAnsPacket readMailAnsPacket = recvedPacket as CGPacket.GCReadMailAnsPacket;
    if (readMailAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
      return;
    if (readMailAnsPacket.SimpleRewardItem != null)
    {
      RewardType rewardType = readMailAnsPacket.SimpleRewardItem.RewardType;
      int rewardAmount = readMailAnsPacket.SimpleRewardItem.RewardAmount;
      long rewardId = readMailAnsPacket.SimpleRewardItem.RewardId;
      List<IRewardData> rewardDataList = new List<IRewardData>();
      switch (rewardType)
      {
        case RewardType.NPC:
          RewardNpcItemData rewardNpcItemData = new RewardNpcItemData(rewardId, rewardAmount, true);
          rewardDataList.Add((IRewardData) rewardNpcItemData);
          break;
        case RewardType.EQUIPMENT:
          RewardEquipItemData rewardEquipItemData = new RewardEquipItemData(rewardId, rewardAmount);
          rewardDataList.Add((IRewardData) rewardEquipItemData);
          break;
        case RewardType.LAND:
          // Land rewards become the item whose name equals the land's name, the same mapping the
          // claim-all path uses.
          Land_Data dataById = M2TableDB.Land.GetDataByID((int) rewardId);
          Item_Data dataByName = M2TableDB.Item.GetDataByNAME(dataById.NAME);
          RewardItemData rewardItemData1 = new RewardItemData((int) dataByName.ID, rewardAmount);
          rewardDataList.Add((IRewardData) rewardItemData1);
          break;
        default:
          RewardItemData rewardItemData2 = new RewardItemData((int) rewardId, rewardAmount);
          rewardDataList.Add((IRewardData) rewardItemData2);
          break;
      }
      string stringWithV2 = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI, true);
      string title = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI, true);
      string closeText = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI, true);
      PageRewardList.PageData pageData = new PageRewardList.PageData(rewardDataList, title, closeText, stringWithV2, true, (System.Action) null, -1, -1, true, false);
      M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, (PageBaseData) pageData);
    }
    this.RecyclingContent.ResetChild();
    if (readMailAnsPacket.Delete)
      this.DeleteMail();
    else
      this.CheckEmpty();
  }

  private void SendMailNotifyPacketHandler(PacketBase recvedPacket)
  {
    // The notice's contents are not used; any new-mail notice reloads the active tab.
    CGPacket.GCSendMailNotifyPacket mailNotifyPacket = recvedPacket as CGPacket.GCSendMailNotifyPacket;
    this.RequestLoadMail();
  }

  /// <summary>
  /// Resizes the scroll view to the current list count, then refreshes badges and empty state. Both
  /// the claim-all path and the single-read delete path use it.
  /// </summary>
  public void DeleteMail()
  {
    GUIHelper.AdjustScrollView(this.RecyclingContent, this.CurrentMailIdList.Count);
    this.UpdateMailCount();
    this.CheckEmpty();
  }
}

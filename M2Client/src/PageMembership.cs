/*
 * Shows one panel per membership type and binds each panel to the sale package that sells it.
 * Panels get their type from their array position in Awake, are filled from the package table, and
 * are filled again once the info tables have been updated. Buying first asks the server to check
 * the item, and if the server reports the package table as out of date, the tables are reloaded
 * and the panels are bound again.
 */
using System;
using M2;
using SytaVia;
using M2Network;
using CGPacket = M2Share.Packet.CGPacket;
using UnityEngine;

public class PageMembership : PageViewWithPageWindow
{
  public UIMembershipInfo[] MembershipInfos;

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_Membership;
  }

  public override void OnPostEnable()
  {
    this.UpdateFixedUI();
    this.UpdateShopItem();
    this.UpdateUI();
    this.CheckSequence();
  }

  public override UIEventListener.VoidDelegate CloseCallback
  {
    get
    {
      return (UIEventListener.VoidDelegate) (obj =>
      {
        M2.UI.PopAdditivePage(UIPageKind.Page_Membership);
      });
    }
  }

  public override string TitleLabelInfo
  {
    get
    {
      return M2Util.OutputString(M2StrID.PAGE_MEMBERSHIP_TITLE, StringType.UI, true);
    }
  }

  private void Awake()
  {
    PacketHandler.SetPacketHandler((MonoBehaviour) this, CGPacket.CGPacketId.GC_CheckCashItemCountAnsPacketId, new Action<PacketBase>(this.CheckCashItemCountAnsPacketHandler));
    PacketHandler.SetPacketHandler((MonoBehaviour) this, CGPacket.CGPacketId.GC_UpdateMemberShipExpireTimeAnsPacketId, new Action<PacketBase>(this.UpdateMemberShipExpireTimeAnsPacketHandler));
    // The panel at index i gets membership type i + 1, so the array order must follow the enum
    // order starting at value 1.
    for (int index = 0; index < this.MembershipInfos.Length; ++index)
      this.MembershipInfos[index].Init(this, (MembershipType) (index + 1));
  }

  private void UpdateFixedUI()
  {
    for (int index = 0; index < this.MembershipInfos.Length; ++index)
      this.MembershipInfos[index].UpdateFixedUI();
  }

  private void CheckSequence()
  {
    // OnPostEnable fills the panels from the current tables first, and this callback fills them
    // again after the tables are refreshed.
    TableDataMgr.Instance.UpdateAllInfoTable((Action) (() =>
    {
      this.UpdateShopItem();
      this.UpdateUI();
    }));
  }

  private void UpdateShopItem()
  {
    using (var enumerator = TableDataMgr.Instance.SalePackageTable.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        var data = enumerator.Current.Value;
        for (int index1 = 0; index1 < data.Function.Count; ++index1)
        {
          ShopFunctionData shopFunctionData = data.Function[index1];
          // Only functions of the CASH_MEMBERSHIP type bind a panel. The first string value names
          // the type, and the first panel whose type name matches gets the package and a buy
          // listener.
          if (shopFunctionData.Function == ShopFunctionType.CASH_MEMBERSHIP)
          {
            for (int index2 = 0; index2 < this.MembershipInfos.Length; ++index2)
            {
              UIMembershipInfo membershipInfo = this.MembershipInfos[index2];
              if (membershipInfo.GetMembershipTypeName() == shopFunctionData.StrValue[0])
              {
                membershipInfo.SetData(data);
                // data is declared inside the loop, so each listener captures its own package.
                membershipInfo.SetBuyListener((UIEventListener.VoidDelegate) (obj => this.OnClickBuy(data)));
                break;
              }
            }
          }
        }
      }
    }
  }

  public void UpdateUI()
  {
    for (int index = 0; index < this.MembershipInfos.Length; ++index)
      this.MembershipInfos[index].UpdateUI();
  }

  private void OnClickBuy(SaleDataBase saleData)
  {
    if (!Player.Instance.IsPurchaseableShopItem(saleData, true))
      return;
    CGPacket.CGCheckCashItemCountReqPacket cashItemCountReqPacket = new CGPacket.CGCheckCashItemCountReqPacket();
    // The current package-table sequence is sent with the request, and a stale table is reported
    // back as ERROR_NEED_UPDATE_PACKAGE_TABLE.
    cashItemCountReqPacket.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE);
    cashItemCountReqPacket.Id = saleData.Id;
    cashItemCountReqPacket.ShopType = saleData.ShopType;
    GGameServer.Instance.Send((PacketBase) cashItemCountReqPacket, (Action<RecvedPacketMessage>) null, (Action) null, (Action) null, -1, true);
  }

  private void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
  {
    CGPacket.GCCheckCashItemCountAnsPacket itemCountAnsPacket = recvedPacket as CGPacket.GCCheckCashItemCountAnsPacket;
    // Only the stale-table error is handled here: it reloads the tables and binds the panels
    // again. Other results are ignored.
    if (itemCountAnsPacket.ErrorCode != ContentsErrorCode.ERROR_NEED_UPDATE_PACKAGE_TABLE)
      return;
    this.CheckSequence();
  }

  private void UpdateMemberShipExpireTimeAnsPacketHandler(PacketBase recvedPacket)
  {
    // Any expiry update redraws every panel; the packet's contents are not read.
    UpdateUI();
  }
}

/*
 * Shows a pending set-effect change on an equipped item, with the current set next to the result,
 * and reports the player's choice to the server. SetPageData stores the change data. Initialize
 * captures the item's equipment data and fills both set-effect views, and UpdateUI sets the
 * buttons by mode. Confirm, Cancel, ESC and the close box each send a confirm request keyed by
 * GUIDString. The answer handler queues the result cutscene and closes the page on success.
 */
using System;
using UnityEngine;

using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

public class PageItemChangeSetEffectResult : PageViewWithPageWindow
{
  /// <summary>
  /// Packet id that HandlePacket matches to pick the confirm answer out of the result list.
  /// </summary>
  private const int GCConfirmItemAnsPacketId = 2102;

  // cut scene
	public UILabel Desc;
  public UIItemSelectChangeSetEffectBundleData TargetSetEffect;
  public UIItemSelectChangeSetEffectBundleData ResultSetEffect;

  public UIGrid ButtonsGrid;
  public UIEventListener Confirm;
  public UIEventListener Cancel;
  
  // req data
  private bool mRandom;
  private M2.M2Int mTargetEquipItemSetEffectTableId;
  private M2.M2Int mResultEquipItemSetEffectTableId;
  private M2Int64 mTargetEquipItemDbId;
  private string GUIDString;

  // last data
  private M2Client.EquipItem mCutsceneEquipData;

  public class PageData : PageBaseData
  {
    public PageData(
      bool random, 
      M2.M2Int targetEquipItemSetEffectTableId, 
      M2.M2Int resultEquipItemSetEffectTableId, 
      M2Int64 targetEquipItemDbId,
      string guidString) : base(UIPageKind.Page_Item_Change_SetEffect_Result)
    {
      Random = random;
      TargetEquipItemSetEffectTableId = targetEquipItemSetEffectTableId;
      ResultEquipItemSetEffectTableId = resultEquipItemSetEffectTableId;
      TargetEquipItemDbId = targetEquipItemDbId;
      GUIDString = guidString;
    }

    public bool Random;
    public M2.M2Int TargetEquipItemSetEffectTableId;
    public M2.M2Int ResultEquipItemSetEffectTableId;
    public M2Int64 TargetEquipItemDbId;
    public string GUIDString;
  }

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_Item_Change_SetEffect_Result;
  }
  
  public override void SetPageData(PageBaseData pageData)
  {
    PageData data = pageData as PageData;
    this.mRandom = data.Random;
    this.mTargetEquipItemSetEffectTableId = data.TargetEquipItemSetEffectTableId;
    this.mResultEquipItemSetEffectTableId = data.ResultEquipItemSetEffectTableId;
    this.mTargetEquipItemDbId = data.TargetEquipItemDbId;
    this.GUIDString = data.GUIDString;
  }

  public override void OnPostEnable()
  {
    Initialize();
  }

  public override void OnPostDisable()
  {

  }

  // Permit ESC & window button box to close the cutscene
  public override UIEventListener.VoidDelegate CloseCallback
  {
    get { return OnClickCancel; }
  }
  
  void Awake()
  {
    UIFocusInfo.SetFocusInfo(Confirm, UIFocusKind.ITEM_SET_CHANGE_CONFIRM_BUTTON);

    Confirm.onClick = OnClickConfirm;
    Cancel.onClick = OnClickCancel;
    
    ESCHandler.SetESCHandler(this.gameObject, HandleESC);
  }

  /// <summary>
  /// Routes ESC to the same cancel request as the Cancel button.
  /// </summary>
  private bool HandleESC()
  {
    OnClickCancel(null);
    return true;
  }

  public void Initialize() 
  {
    // Taken before the server answers, so the cutscene can later compare the item as it was with
    // the item returned by packet.ItemId.
    mCutsceneEquipData = Player.Instance.GetEquipDataByEquipItemDbId ((long)mTargetEquipItemDbId);

    Item_Set_Data data1 = M2TableDB.Item_Set.GetDataByID (mTargetEquipItemSetEffectTableId);
    TargetSetEffect.Initialze (data1);
    TargetSetEffect.SelectBundle (false);

    Item_Set_Data data2 = M2TableDB.Item_Set.GetDataByID (mResultEquipItemSetEffectTableId);
    ResultSetEffect.Initialze (data2);
    ResultSetEffect.SelectBundle (false);

    UpdateUI ();
  }

  public void UpdateUI()
  {
    // Random mode lets the player keep or reject the result; otherwise only Confirm is shown.
    if (mRandom)
    {
      GameObjectExt.SafeSetActive(Confirm, true);
      GameObjectExt.SafeSetActive(Cancel, true);
      this.Desc.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_RESULT_CHANGE_SET_RANDOM_DESC, StringType.UI);
    }
    else
    {
      GameObjectExt.SafeSetActive(Confirm, true);
      GameObjectExt.SafeSetActive(Cancel, false);
      this.Desc.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_RESULT_CHANGE_SET_DESC, StringType.UI);
    }
    
    ButtonsGrid.RepositionImmediately();
  }

  public void OnClickConfirm(GameObject obj)
  {
    CGConfirmItemReqPacket request = new CGConfirmItemReqPacket();
    request.Apply = true;
    request.Type = ItemConfirmType.PreCheck;
    request.GUIDString = GUIDString;
    GGameServer.Instance.Send(request, HandlePacket);
  }

  public void OnClickCancel(GameObject obj)
  {
    CGConfirmItemReqPacket request = new CGConfirmItemReqPacket();
    // In random mode cancelling rejects the change; otherwise cancel also sends Apply true, so
    // closing the page still applies the fixed change.
    request.Apply = mRandom ? false : true;
    request.Type = ItemConfirmType.PreCheck;
    request.GUIDString = GUIDString;
    GGameServer.Instance.Send(request, HandlePacket);
  }

  private void HandlePacket(RecvedPacketMessage recvedPacket)
  {
    // Walks every packet in the answer's result list and handles only those with the
    // confirm-answer id; all others are ignored.
    GCRequestAnsPacket requestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
    
    for (int i = 0; i < requestAnsPacket.ResultList.Count; ++i)
    {
      PacketBase packet = requestAnsPacket.ResultList[i];
      
      switch (packet.PacketId)
      {
        case GCConfirmItemAnsPacketId:
          ConfirmItemAnsPacketHandler(packet);
          break;
      }
    }
  }
		
  private void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
  {
    GCConfirmItemAnsPacket packet = recvedPacket as GCConfirmItemAnsPacket;
		
    // On any other error code nothing happens and the page stays open.
    if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
    {
      // A positive ItemId queues the develop-result cutscene with the old and new equipment data;
      // otherwise only the shop-condition accumulation runs.
      if (packet.ItemId > 0) 
      {
        CutSceneItemDevelopResult.CutSceneData cutsceneData = new CutSceneItemDevelopResult.CutSceneData(mCutsceneEquipData, Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId));
        cutsceneData.SetPriority(PriorityType.CUTSCENE_ITEM_DEVELOP_RESULT);
        NotifyMgr.Instance.AddNotifyData(cutsceneData);
      } 
      else 
      {
        Player.Instance.OpenShopCondAccumulate ();
      }
      M2.UI.PopAdditivePage(GetPageKind());
    }
  }
}

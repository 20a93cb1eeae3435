/*
 * Shows the result panel after development or composition. It fills a UIItemInfo with the new
 * item, or with the earlier one when After is null, compares it against the earlier item, and
 * offers close and equip actions. Equip sends an equip request for the deck's main class, and the
 * page closes only when the server's answer reports SUCCESS.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections;
using UnityEngine;
using EquipItem = M2Client.EquipItem;

public class CutSceneItemDevelopResult : CutScenePageView<CutSceneItemDevelopResult>
{
	public class CutSceneData : CutScenePageData
	{
		public EquipItem Before;

		public EquipItem After;

		public CutSceneData(EquipItem before, EquipItem after)
			: base(UIPageKind.CutScene_ItemDevelopResult, restrictInput: true)
		{
			Before = before;
			After = after;
		}
	}

	public UIItemInfo Info;

	private CutSceneData mData;

	private Fx mResultFx;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.CutScene_ItemDevelopResult;
	}

	public override void OnPostEnable()
	{
		base.OnPostEnable();
	}

	public override void OnPostDisable()
	{
		base.OnPostDisable();
		// Stops any running result effect when the page goes away, then calls the player's
		// shop-condition accumulation.
		Fx.StopImmediately(ref mResultFx);
		Player.Instance.OpenShopCondAccumulate();
	}

	private void Awake()
	{
		// Registers the equip-answer handler with this page as the owner, from Awake onwards.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EquipItemAnsPacketId, EquipItemAnsPacketHandler);
		Info.CloseListener.onClick = OnClickClose;
		Info.EquipListener.onClick = OnClickEquip;
	}

	protected override void SetCutScenePageData(CutScenePageData data)
	{
		mData = (data as CutSceneData);
	}

	protected override IEnumerator Co_ShowCutScene()
	{
		Info.gameObject.SetActive(true);
		Info.SetEmpty();
		// Falls back to Before when After is null, so at least one of the two must be set.
		Info.EquipItemDbId = ((mData.After != null) ? mData.After.EquipItemDbId : mData.Before.EquipItemDbId);
		Info.SetEquipDesc((mData.After != null) ? mData.After : mData.Before);
		Info.CheckEquipListenerByCurrentClassId();
		// The comparison uses Before, so the panel shows the change from the item before
		// development.
		Info.SetCompare(Player.Instance, mData.Before);
		Info.SetConfirmListener(delegate
		{
			OnClickClose(null);
		});
		Info.CloseListener.onClick = OnClickClose;
		Info.ShareListener.gameObject.SetActive(value: false);
		CanSkip = true;
		// Input and ESC restrictions set by the data are lifted once the panel is filled.
		global::M2.UI.OffRestrictInput();
		global::M2.UI.OffRestrictESC();
		yield return null;
	}

	private void OnClickEquip(GameObject obj)
	{
		long equipItemDbId = Info.EquipItemDbId;
		int itemTableId = (int)Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId).ItemTableId;
		int deckMainPcClassId = Player.Instance.GetDeckMainPcClassId();
		// Placeholder value; both branches below always replace it.
		ClassEquipSlot classEquipSlot = ClassEquipSlot.eMaxInventoryEquipCount;
		if (Player.Instance.IsPcDualable(deckMainPcClassId, itemTableId))
		{
			EquipItem pcClassEquipDataByClassId = Player.Instance.GetPcClassEquipDataByClassId(deckMainPcClassId, ClassEquipSlot.eWeapon_1);
			EquipItem pcClassEquipDataByClassId2 = Player.Instance.GetPcClassEquipDataByClassId(deckMainPcClassId, ClassEquipSlot.eWeapon_2);
			// Dual-wield slot choice: an empty Weapon_1 gives Weapon_1; both filled gives Weapon_1
			// (replacing it); only Weapon_1 filled gives Weapon_2.
			classEquipSlot = ((pcClassEquipDataByClassId == null) ? ClassEquipSlot.eWeapon_1 : ((pcClassEquipDataByClassId2 != null) ? ClassEquipSlot.eWeapon_1 : ClassEquipSlot.eWeapon_2));
		}
		else
		{
			classEquipSlot = GItemHelper.GetEquipableSlot(itemTableId);
		}
		CGEquipItemReqPacket cGEquipItemReqPacket = new CGEquipItemReqPacket();
		cGEquipItemReqPacket.EquipOwner = Player.Instance.ConvertPcClassIdToClassDbId(deckMainPcClassId);
		cGEquipItemReqPacket.Type = EquipOwnerType.eClass;
		cGEquipItemReqPacket.EquipSlot = (byte)classEquipSlot;
		cGEquipItemReqPacket.ItemId = equipItemDbId;
		GGameServer.Instance.Send(cGEquipItemReqPacket);
	}

	private void EquipItemAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEquipItemAnsPacket gCEquipItemAnsPacket = recvedPacket as GCEquipItemAnsPacket;
		// Any other error code leaves the page open.
		if (gCEquipItemAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			OnClickClose(null);
		}
	}
}

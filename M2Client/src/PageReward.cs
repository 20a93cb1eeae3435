/*
 * Shows one item or piece of equipment in a popup reward page, and closes it on confirm, on a
 * successful equip or sell, or when the stage finishes. Callers build one of the nested PageData
 * subclasses. SetPageData clears the view, runs that object's SetPage callback to fill ItemInfo
 * and its buttons, then copies IsReward and PcClassID onto the page. Awake wires the close and
 * equip buttons and registers handlers for sell, equip and finish-stage packets that pop the page.
 * Sell and equip answers pop it only when their error code is zero.
 */
using System;
using UnityEngine;
using SytaVia;

public class PageReward : CutScenePageView<PageReward>
{
    /// <summary>
    /// Awake disables this, and so does ResetUI on every SetPageData; nothing here turns it back
    /// on.
    /// </summary>
    public TweenScale Tweener;
    public UIItemInfo ItemInfo;
    public UIEventListener CloseListener;

    /// <summary>
    /// Copied from the data on each SetPageData. It is true for visitor gift, stage, artifact, mail
    /// and disassembly pages, and false for market, chat and outpost pages.
    /// </summary>
    public bool IsReward;
    /// <summary>
    /// OnClickEquip sends the equip request for this class. It is taken from the data object after
    /// its SetPage callback has run.
    /// </summary>
    public int  PcClassID;

    /// <summary>
    /// OnPostDisable invokes this once. ResetUI sets it to null, so assign it after SetPageData,
    /// not before.
    /// </summary>
    public Action PageDisableAction = null;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Reward;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Clearing first means a reused page starts from an empty ItemInfo, a reset position and
        // no leftover disable action.
        ResetUI();

        // pageData must be a PageReward.PageData; any other type makes data null and the SetPage
        // call below throws.
        PageData data = pageData as PageData;

        // 정보 갱신
        data.SetPage(this);

        // This is read after SetPage on purpose. StageRewardPageData overwrites PcClassID inside
        // its callback when the reward has a positive database id, and only this order lets that
        // value reach the page.
        IsReward  = data.IsReward;
        PcClassID = data.PcClassID;

        // This runs after the callback, so the share button stays hidden whatever SetPage
        // configured.
        ItemInfo.ShareListener.gameObject.SetActive(false);
    }

    public override void OnPostDisable()
    {
		// UI 포커스 제거
		M2.UI.OffFocusFx();

        // The null check is needed because ResetUI clears the action and none of the page data
        // types assign it.
        if (PageDisableAction != null)
            PageDisableAction();
    }

    private void Awake()
    {
        // The tween starts disabled, matching what ResetUI does before each display.
        Tweener.enabled = false;

        // Unity runs Awake once per component lifetime, so each handler is registered once. Sell
        // and equip answers close the page only on success, while a stage finish closes it
        // unconditionally.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SellItemListAnsPacketId, SellItemListAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_EquipItemAnsPacketId, EquipItemAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_FinishStageNotifyPacketId, FinishStageNotifyPacketHandler);

		UIFocusInfo.SetFocusInfo(CloseListener, UIFocusKind.ARTIFACT_RESULT_CONFIRM);
		UIFocusInfo.SetFocusInfo(ItemInfo.EquipListener, UIFocusKind.ITEM_INFO_EQUIP_BUTTON);

		// OnClickEquip relies on ItemInfo.EquipItemDbId having been set by the current page data.
		ItemInfo.EquipListener.onClick = OnClickEquip;
        CloseListener.onClick = OnClickClose;

		// Tags the sell, equip and confirm buttons for the automated test system.
		UIAutoTestButton.SetAutoTestButton(ItemInfo.SellListener, AutoTestSystem.ButtonKind.REWARD_SELL);
        UIAutoTestButton.SetAutoTestButton(ItemInfo.EquipListener, AutoTestSystem.ButtonKind.REWARD_EQUIP);
        UIAutoTestButton.SetAutoTestButton(ItemInfo.ConfirmListener, AutoTestSystem.ButtonKind.REWARD_CONFIRM);
    }

    /// <summary>
    /// Reads the equip button object's own active flag, not whether its parents are active.
    /// </summary>
    public bool IsShowEquipButton()
    {
        return ItemInfo.EquipListener.gameObject.activeSelf;
    }

    private void ResetUI()
    {
        PageDisableAction = null;
        ItemInfo.transform.localPosition = Vector3.zero;
        Tweener.enabled = false;
        ItemInfo.SetEmpty();
    }

    #region Packet Handler
    private void OnClickEquip(GameObject obj)
    {
        // The stage, artifact, mail and disassembly page data set this id. The lookup below takes
        // the item's table id from the player's equipment record for it.
        long equipItemDbId = ItemInfo.EquipItemDbId;

		int itemTableId = (int)Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId).ItemTableId;
        ClassEquipSlot slot = ClassEquipSlot.none;

        // For an item IsPcDualable allows, cos is chosen if it is empty, else sub if that is
        // empty, else cos again. With both slots filled, the request therefore targets cos.
        // Example: if cos holds an item and sub is empty, slot becomes sub.
        if (Player.Instance.IsPcDualable(PcClassID, itemTableId))
        {
            var equipCosResult = Player.Instance.GetPcClassEquipDataByClassId(PcClassID, ClassEquipSlot.cos);
            var equipSubResult = Player.Instance.GetPcClassEquipDataByClassId(PcClassID, ClassEquipSlot.sub);

            if (equipCosResult == null)
            {
                slot = ClassEquipSlot.cos;
            }

            else if (equipSubResult == null)
            {
                slot = ClassEquipSlot.sub;
            }

            else
            {
                slot = ClassEquipSlot.cos;
            }
        }
        else
        {
             // Other items take whatever slot GItemHelper reports for the table id.
             slot = GItemHelper.GetEquipableSlot(itemTableId, false);
        }

		M2Share.Packet.CGPacket.CGEquipItemReqPacket packet = new M2Share.Packet.CGPacket.CGEquipItemReqPacket();
        // The packet carries the class's database id, so the page's class id is converted first.
        packet.EquipOwner = Player.Instance.ConvertPcClassIdToClassDbId(PcClassID);
		packet.Type = EquipOwnerType.PC;
		// The slot enum is narrowed to a byte for the packet field.
		packet.EquipSlot = (byte)slot;
		packet.ItemId = equipItemDbId;
		// No local state changes here; the page closes only when EquipItemAnsPacketHandler sees a
		// zero error code.
		M2Network.GGameServer.Instance.Send(packet);
    }

    private void SellItemListAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCSellItemListAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCSellItemListAnsPacket;

        // A nonzero error code leaves the page open.
        if (packet.ErrorCode != 0)
            return;

        M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
    }

    private void EquipItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCEquipItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCEquipItemAnsPacket;

        if (packet.ErrorCode != 0)
            return;

        M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
    }

    private void FinishStageNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // The page is popped regardless of packet content, so a stage finish dismisses an open
        // reward page.
        M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
    }
    #endregion

    /// <summary>
    /// Each subclass only assigns SetPage in its constructor. The lambda runs later from
    /// SetPageData, so player lookups inside it see the data as of display time.
    /// </summary>
    public abstract class PageData : PageBaseData
    {
        public Action<PageReward> SetPage;

        public bool IsReward;
        public int PcClassID;

        public PageData(bool isRewaard) : base(UIPageKind.Page_Reward)
        {
            IsReward = isRewaard;
            // Defaults to the deck's main class at construction. OnClickEquip equips for that
            // class unless a subclass overwrites it.
            PcClassID = Player.Instance.GetDeckMainPcClassId();
        }
    }

    /// <summary>
    /// Shows the gift by table id and amount, adds a confirm button that closes the page, and
    /// applies the focus effect.
    /// </summary>
    public class VisitorGiftItemPageData : PageData
    {
        public VisitorGiftItemPageData(SytaVia.RewardItem rewardData) : base(true)
        {
            SetPage = (page) =>
            {
                page.ItemInfo.SetItemDesc(rewardData.ItemTableId, rewardData.ItemAmount, false, false, false);
                page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, true);
				
				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
			};
        }
    }

    public class StageRewardPageData : PageData
    {
        /// <summary>
        /// Chooses one of three displays. A positive rewardItemId uses the player's equipment
        /// record; otherwise a positive rewardItemTableId shows a consumable; if both are zero or
        /// less, only the focus effect is applied. Example: rewardItemId 0, rewardItemTableId 1001
        /// and amount 5 skip the first branch and show item 1001 with amount 5.
        /// </summary>
        public StageRewardPageData(int pcClassId, long rewardItemId, int rewardItemTableId, int rewardItemAmount, string focusFxName = "UI_EFFECT@FOCUS") : base(true)
        {
            SetPage = (page) =>
            {
                long itemDbId = rewardItemId;
                int itemTableId = rewardItemTableId;

                if (itemDbId > 0)
                {
                    // Writes this data object's PcClassID, which SetPageData then copies to the
                    // page. The equip target becomes pcClassId only in this branch.
                    PcClassID = pcClassId;
                    page.ItemInfo.EquipItemDbId = itemDbId;

                    var data = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);

                    // A record without a positive EquipItemDbId is shown as a plain item, using
                    // its table id and rewardItemAmount, with no equip check.
                    if (data.EquipItemDbId > 0)
                    {
                        // 장비 아이템
                        M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);
                        page.ItemInfo.SetEquipDesc(equipItem, false);
						// Equip button visibility is decided for pcClassId, the same class
						// OnClickEquip will use.
						page.ItemInfo.CheckEquipListenerByPcClassId(pcClassId);

						page.ItemInfo.CheckSellListener();
						page.ItemInfo.SetConfirmListener(() => 
						{
                            M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
                        }, false);
                    }
                    else
                    {
                        // 장비 타입 아이템
                        page.ItemInfo.SetItemDesc(data.ItemTableId, rewardItemAmount, false, false, false);
						page.ItemInfo.CheckSellListener();
						page.ItemInfo.SetConfirmListener(() => 
						{
                            M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
                        }, true);
						
					}
				}
                else if (itemTableId > 0)
                {
                    // 소비 아이템
                    page.ItemInfo.SetItemDesc(itemTableId, rewardItemAmount, false, true, false);
					page.ItemInfo.SetConfirmListener(() =>
					{
						M2.UI.PopAdditivePage(UIPageKind.Page_Reward);
					}, true);
				}
				
				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, focusFxName);
			};
        }
    }

    public class ArtifactItemPageData : PageData
    {
        public ArtifactItemPageData(int itemTableId, int amount) : base(true)
        {
            SetPage = (page) =>
            {
				page.ItemInfo.SetItemDesc(itemTableId, amount, false, false, false);
                page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, true);
				
				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
			};
        }
    }

    public class ArtifactEquipPageData : PageData
    {
        /// <summary>
        /// Looks up the equipment by database id when the page is shown. The equip button is
        /// checked against the current class rather than a passed one, while OnClickEquip uses
        /// PcClassID from the deck's main class.
        /// </summary>
        public ArtifactEquipPageData(long equipItemDbId) : base(true)
        {
            SetPage = (page) =>
            {
				M2Client.EquipItem equipData = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId);

				page.ItemInfo.EquipItemDbId = equipItemDbId;
				page.ItemInfo.SetEquipDesc(equipData, false);
				page.ItemInfo.CheckEquipListenerByCurrentClassId();
				page.ItemInfo.CheckSellListener();
				page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, false);

				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
			};

        }
    }

    public class MarketItemPageData : PageData
    {
        /// <summary>
        /// Market pages use buy and cancel instead of confirm. Only cancel gets a close action
        /// here, and no focus effect is set.
        /// </summary>
        public MarketItemPageData(SytaVia.RewardItem rewardData, Action onClickBuy, bool isFree = false) : base(false)
        {
            SetPage = (page) =>
            {
                page.ItemInfo.SetItemDesc(rewardData.ItemTableId, rewardData.ItemAmount, false, false, false);
                page.ItemInfo.SetBuyListener(onClickBuy, true, isFree);
                page.ItemInfo.SetCancelListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); });
            };
        }
    }

    public class MarketEquipPageData : PageData
    {
        public MarketEquipPageData(SytaVia.RewardEquipmentDetail rewardData, Action onClickBuy, bool isFree = false) : base(false)
        {
            SetPage = (page) =>
            {
				// Builds a new EquipItem from the server's base data instead of the player's
				// inventory, and caps MaxGrade at the shared config maximum.
				M2Client.EquipItem equipItem = new M2Client.EquipItem(rewardData.EquipItemBaseData);
				equipItem.MaxGrade = M2SharedConfig.Instance.MAX_ITEM_GRADE;

				page.ItemInfo.SetEquipDesc(equipItem, false);
				page.ItemInfo.SetBuyListener(onClickBuy, false, isFree);
				page.ItemInfo.SetCancelListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); });
			};
        }
    }

    public class ChatEquipPageData : PageData
    {
        /// <summary>
        /// Only the description is filled in: SetPage configures no buttons and sets no focus
        /// effect.
        /// </summary>
        public ChatEquipPageData(SytaVia.RewardEquipmentDetail rewardData) : base(false)
        {
            SetPage = (page) =>
            {
				M2Client.EquipItem equipItem = new M2Client.EquipItem(rewardData.EquipItemBaseData);
				equipItem.MaxGrade = M2SharedConfig.Instance.MAX_ITEM_GRADE;

				page.ItemInfo.SetEquipDesc(equipItem, false);
			};
        }
    }

	public class ChatShareEquipPageData : PageData
	{
		/// <summary>
		/// Same steps as ChatEquipPageData, but built from a broadcast item's data.
		/// </summary>
		public ChatShareEquipPageData(SytaVia.BroadCastShareItem rewardData) : base(false)
		{
			SetPage = (page) =>
			{
				M2Client.EquipItem equipItem = new M2Client.EquipItem(rewardData.ItemData);
				equipItem.MaxGrade = M2SharedConfig.Instance.MAX_ITEM_GRADE;

				page.ItemInfo.SetEquipDesc(equipItem, false);
			};
		}
	}

	public class MailEquipPageData : PageData
    {
        /// <summary>
        /// Uses the passed equipment object directly instead of a player lookup, and checks the
        /// equip button against the current class.
        /// </summary>
        public MailEquipPageData(M2Client.EquipItem equipData) : base(true)
        {
            SetPage = (page) =>
            {
                page.ItemInfo.EquipItemDbId = equipData.EquipItemDbId;

                page.ItemInfo.SetEquipDesc(equipData, false);
                page.ItemInfo.CheckEquipListenerByCurrentClassId();

                page.ItemInfo.CheckSellListener();
                page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, false);

                // UI 포커스 셋팅
                M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
            };
        }
    }

	public class LandDisassembleItemPageData : PageData
	{
		/// <summary>
		/// Same steps as ArtifactItemPageData.
		/// </summary>
		public LandDisassembleItemPageData(int itemTableId, int amount) : base(true)
		{
			SetPage = (page) =>
			{
				page.ItemInfo.SetItemDesc(itemTableId, amount, false, false, false);
				page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, true);

				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
			};
		}
	}

	public class LandDisassembleEquipPageData : PageData
	{
		/// <summary>
		/// Same steps as ArtifactEquipPageData: lookup by database id, equip check against the
		/// current class, and confirm without closing other state.
		/// </summary>
		public LandDisassembleEquipPageData(long equipItemDbId) : base(true)
		{
			SetPage = (page) =>
			{
				M2Client.EquipItem equipData = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId);

				page.ItemInfo.EquipItemDbId = equipItemDbId;
				page.ItemInfo.SetEquipDesc(equipData, false);
				page.ItemInfo.CheckEquipListenerByCurrentClassId();
				page.ItemInfo.CheckSellListener();
				page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, false);

				// UI 포커스 셋팅
				M2.UI.OnFocusFx(page.gameObject, "UI_EFFECT@FOCUS");
			};

		}
	}

    public class OutpostDetailInfoPageData : PageData
    {
        /// <summary>
        /// Describes the given equipment with only a confirm button; IsReward is false and no focus
        /// effect is applied.
        /// </summary>
        public OutpostDetailInfoPageData(M2Client.EquipItem item) : base(false)
        {
            SetPage = (page) =>
            {
                page.ItemInfo.SetEquipDesc(item, false);
                page.ItemInfo.SetConfirmListener(() => { M2.UI.PopAdditivePage(UIPageKind.Page_Reward); }, false);
            };
        }
    }
}

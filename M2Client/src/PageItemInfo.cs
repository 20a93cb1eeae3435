/*
 * Shows details for one item table entry, plus a summon action, a use action or a plain close
 * button depending on the item's category. SetPageData stores the table id and amount, and
 * OnPostEnable reads the item's table row to choose the layout. Cube items send a many-cube use
 * request, and usable items open the name change page. The answers to cube use and item use close
 * this page on success. The packet handlers and the close button are wired once in Awake, while
 * the layout listeners are reassigned each time the page is enabled.
 */
using SytaVia;
using M2Network;
using M2Share.Packet;
using System;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageItemInfo : PageView
{
    /// <summary>
    /// Page Data
    /// </summary>
    public class PageItemData : PageBaseData
    {
        /// <summary>
        /// 아이템 테이블 ID( STRING_ID 도 받을수는 있으나, 항상 별도의 메세지를 보내는데서 에러가 난다.)
        /// </summary>
        public int ItemTableId;
        /// <summary>
        /// Only passed on to the item description widget.
        /// </summary>
        public int Amount;

        public PageItemData(int itemTableId, int amount) : base(UIPageKind.Page_Item_Info)
        {
            ItemTableId = itemTableId;
            Amount = amount;
        }
    }

    /// <summary>
    /// Least count passed to the summon check; the check and the request both use the count chosen in
    /// the summon widget, which is 0 when the fragments do not make up one summon.
    /// </summary>
    private const int SUMMON_EFFECT_COUNT = 1;

    public UIItemInfo itemInfo;

    private int mItemTableId = 0;
    private int mItemAmount = 0;

    private ItemCategory mViewType;

    #region Unity / Start-Update & Awake-OnDestory
    void Awake()
    {
        // Both handlers are registered whichever layout is shown, so a successful answer of either
        // kind closes the page.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UseManyCubeItemAnsPacketId, new Action<PacketBase>(UseManyCubeItemAnsPacketHandler));
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UseItemAnsPacketId, new Action<PacketBase>(UseItemAnsPacketHandler));

        itemInfo.CloseListener.onClick = delegate( GameObject obj )
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };
    }

    #endregion

    #region Override Function
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_Info;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The cast yields null for any other data type, and the fields are read from it directly,
        // so this page must be given a PageItemData.
        PageItemData data = pageData as PageItemData;
        mItemTableId = data.ItemTableId;
        mItemAmount = data.Amount;
    }

    public override void OnPostEnable()
    {
        Initialze();
    }
    #endregion

    #region Private Method

    private void Initialze()
    {
        UpdateItemUI();
    }

    private void UpdateItemUI()
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID(mItemTableId);
        // A category that does not convert falls back to NONE and so gets the default layout
        // below.
        ItemCategory itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>( itemData.CATEGORY, ItemCategory.NONE );
        SetCategory( itemCategory );

        switch ( mViewType )
        {
            // 큐브 소환
            case ItemCategory.CUBE:
                SetCubeSummonUI();
                break;
            // 사용 아이템.
            case ItemCategory.USEITEM:
                SetUseItemUI();
                break;
            default:
                SetItemTableDataUI();
                break;
        }
    }

    private void SetCategory( ItemCategory itemCategory )
    {
        mViewType = itemCategory;
    }

    private void SetCubeSummonUI()
    {
        itemInfo.SetEmpty();
        itemInfo.SetItemDesc( mItemTableId, mItemAmount, false, false, true );
        itemInfo.CheckArtifactSummonListener();

        // Assignment replaces the previous handler, so enabling the page again does not stack
        // clicks.
        itemInfo.ArtifactSummonListener.onClick = delegate( GameObject obj )
        {
            Item_Data itemData = M2TableDB.Item.GetDataByID( mItemTableId );
            Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME( itemData.NAME );

            // The check is asked about at least one summon, so a widget count of 0 is checked as 1
            // and a count of 3 is checked as 3. A failed check sends nothing.
            if ( GItemHelper.IsSummonableCube( mItemTableId, Mathf.Max( SUMMON_EFFECT_COUNT, itemInfo.SummonItem.SummonItemCount ), true ) == false )
            {
                return;
            }

            CGPacket.CGUseManyCubeItemReqPacket packet = new CGPacket.CGUseManyCubeItemReqPacket();
            // The request carries the widget's count itself, not the raised value used in the
            // check.
            packet.Count = itemInfo.SummonItem.SummonItemCount;
            packet.ItemTableId = ( int )itemData.ID;
            GGameServer.Instance.Send( packet );
        };

        itemInfo.CancelListener.onClick = delegate( GameObject obj )
        {
            M2.UI.PopAdditivePage( GetPageKind() );
        };
    }

    private void SetUseItemUI()
    {
        itemInfo.SetEmpty();
        itemInfo.SetItemDesc( mItemTableId, mItemAmount, false, false );
        itemInfo.CheckUseListener();

        itemInfo.UseListener.onClick = delegate( GameObject obj )
        {
            Item_Data itemData = M2TableDB.Item.GetDataByID( mItemTableId );
            ItemCategory itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>( itemData.CATEGORY, ItemCategory.NONE );
            // The category is read again at click time. A usable item opens the player-name change
            // page; anything else only logs an error and leaves the page open.
            if ( itemCategory == ItemCategory.USEITEM )
            {
                PageChangeInfo.PageData pageData = new PageChangeInfo.PageData( ChangeInfoType.PcName );
                M2.UI.PushAdditivePage( UIPageKind.Page_ChangeInfo, pageData );
            }
            else
				Debug.LogErrorFormat( "아이템을 사용 할 수 없습니다. itemTableId : {0}", mItemTableId );

        };

        itemInfo.CancelListener.onClick = delegate( GameObject obj )
        {
            M2.UI.PopAdditivePage( GetPageKind() );
        };
    }

    private void SetItemTableDataUI()
    {
        itemInfo.SetEmpty();
        itemInfo.SetItemDesc( mItemTableId, mItemAmount, false, false );
        // The confirm button only closes the page.
        itemInfo.SetConfirmListener( delegate()
        {
            M2.UI.PopAdditivePage( GetPageKind() );
        }, true );
    }

    #endregion

    #region Packet Handler

    private void UseManyCubeItemAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCUseManyCubeItemAnsPacket packet = recvedPacket as CGPacket.GCUseManyCubeItemAnsPacket;

        // On any other error code the page stays open.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void UseItemAnsPacketHandler( PacketBase recvedPacket )
    {
        CGPacket.GCUseItemAnsPacket packet = recvedPacket as CGPacket.GCUseItemAnsPacket;

        if ( packet.ErrorCode == ContentsErrorCode.SUCCESS )
        {
            M2.UI.PopAdditivePage( GetPageKind() );
        }
    }
    #endregion
}

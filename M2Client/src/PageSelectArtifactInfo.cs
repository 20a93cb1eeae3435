/*
 * Lists the options of a cube item and sends a request to use one cube with the chosen option.
 * SetPageData stores the item table id, and every enable runs Init, which reads that item's cube
 * table row, fills CubeList and redraws. Clicking a row sets SelectIndex, which enables the summon
 * button, and a successful reply closes the page.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

public class PageSelectArtifactInfo : PageViewWithPageWindow
{
    public class PageData : PageBaseData
    {
        public PageData(int itemTableId) : base(UIPageKind.Page_SelectArtifactInfo)
        {
            this.ItemTableId = itemTableId;
        }
        public int ItemTableId {get; private set;}
    }

	public UILabel SubTitle;
	public UIRecyclingContent RecyclingContent;
    public UIEventListener CloseListener;
    public UIEventListener SummonListener;

	/// <summary>
	/// Cube options keyed by their 1-based column position, so skipped columns leave gaps instead
	/// of renumbering the rest.
	/// </summary>
	[System.NonSerialized]
    public List<int, string> CubeList = new List<int, string>();

    [System.NonSerialized]
    public int ItemTableId;
    [System.NonSerialized]
    public CubeSelectType CubeSelectType;

    /// <summary>
    /// The chosen option; 0 means none is chosen, which keeps the summon button disabled.
    /// </summary>
    [System.NonSerialized]
    public int SelectIndex = 0;
		
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_SelectArtifactInfo;
	}

	public override void SetPageData(PageBaseData pageData)
	{
        this.ItemTableId = (pageData as PageData).ItemTableId;
    }

	public override void OnPostEnable()
	{
		Init();
	}

	public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.PAGE_SELECTARTIFACTINFO_TITLE, StringType.UI);
        }
    }

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
            return delegate(GameObject obj)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_SelectArtifactInfo);
            };            
		}
	}

	private void Awake()
    {
        CloseListener.onClick = delegate(GameObject obj)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_SelectArtifactInfo);
        };
        SummonListener.onClick = OnClickSummon;
    }

	private void Init()
	{
        // Each opening starts with nothing selected.
        SelectIndex = 0;

		Item_Data itemTableData = M2TableDB.Item.GetDataByID(ItemTableId);
		// An id of 0 or less means no item row was found; the error is logged and the list is left
		// as it was.
		if (itemTableData.ID <= 0)
		{
			Debug.LogErrorFormat("아이템데이터를 찾을 수 없습니다. Id {0}", ItemTableId);
			return ;
		}

		// The cube row is matched by the item's NAME, and its SELECT value decides which set of
		// columns supplies the options.
		var cubeTableData = M2TableDB.Cube.GetDataByNAME(itemTableData.NAME);
		this.CubeSelectType = M2EnumHelper.ToEnumFast<CubeSelectType>(cubeTableData.SELECT);

		CubeList.Clear();
        string[] list;
		if (CubeSelectType == CubeSelectType.RANDOM)
        {
            list = cubeTableData.REWARD_;
        }
		else
        {
            list = cubeTableData.TYPE_;
        }

		for (int i = 0; i < list.Length; ++i)
		{
            // Blank or zero columns are skipped, but the index still counts them: with columns
            // {"", "a", "b"} the list gets keys 2 and 3.
            if (list[i].IsNullOrEmtpyOrZero())
            {
                continue;
            }

            int index = i + 1;
			CubeList.Add(index, list[i]);
		}

		UpdateUI(true);
	}

    private void UpdateUI(bool resetPosition)
    {
        SubTitle.text = GItemHelper.GetName(ItemTableId);

		// Summon stays disabled until a row has been clicked.
		bool enable = SelectIndex > 0;
		GUIHelper.UpdateButtonEnable(SummonListener, enable);

        if (resetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }        
    }

	public void OnClickInfo(GameObject obj)
	{
        UISlotSimpleInfoBundleData simpleInfoBundleData = obj.GetComponent<UISlotSimpleInfoBundleData>();

        // The clicked row carries its own option index.
        SelectIndex = simpleInfoBundleData.SelectIndex;

        UpdateUI(false);
	}

    private void OnClickSummon(GameObject obj)
    {
        // Nothing is sent unless the helper confirms one cube can be used.
        if (GItemHelper.IsSummonableCube(ItemTableId, 1) == false)
        {
            return;
        }

        M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket packet = new M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket();
        // Always uses exactly one cube, with the selected option.
        packet.Count = 1;
        packet.ItemTableId = ItemTableId;
        packet.SelectIndex = SelectIndex;
		M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

	private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
	{
		var resultPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
		List<SytaVia.PacketBase> packetList = resultPacket.ResultList;
		for (int i = 0; i < packetList.Count; ++i)
		{
			SytaVia.PacketBase packet = packetList[i];
			switch ((M2Share.Packet.CGPacket.CGPacketId)packet.PacketId)
			{
			case M2Share.Packet.CGPacket.CGPacketId.GC_UseManyCubeItemAnsPacketId:
				UseManyCubeItemAnsPacketHandler(packet);
				break;
			}
		}
	}

    private void UseManyCubeItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket;
        // The page closes only on success; an error leaves it open.
        if (recvPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {            
            M2.UI.PopAdditivePage(this.GetPageKind());
        }
    }
}

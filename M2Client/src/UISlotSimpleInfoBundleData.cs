/*
 * Draws one list cell for an NPC, a player class or an item, using a pooled UISlot icon and name
 * and class labels. Each setter records SelectIndex, Category and InfoType, calls UpdateNameSize
 * to lay out the labels for that category, then fills the labels and the slot. OnPressSlot later
 * reads Category and InfoType to choose which tooltip opens, so a setter must run before the slot
 * can be pressed. The slot is created on first use through Slot and SetPool, which also hooks the
 * press handler.
 */
using UnityEngine;
using M2Client;

public class UISlotSimpleInfoBundleData : UseUIPool
{
	#region Simple Info Type
	public enum UISlotSimpleInfoType
	{
		IllustratedNpc,
		IllustratedItem,
		SelectArtifactInfo
	}

	public enum SimpleInfoCategory
	{
		Npc,
		Equipment,
		Class
	}
	#endregion

	#region UnityScene Members
	public GameObject							SlotRoot			= null;
	public GameObject							Select				= null;
	public UILabel								ClassName			= null;
	public UILabel								Name				= null;
	public UINpcRank							NpcRank				= null;
	public UIEventListener						OnClickEventListener
																= null;

	public UIWidget								NpcSubNameRoot		= null;
	public UIWidget								NpcNameRoot			= null;
	public UIWidget								SubNameRoot			= null;
	public UIWidget								NameRoot			= null;
	public UIWidget								CenterNameRoot		= null;
	#endregion

	#region Public Members
	/// <summary>
	/// These runtime fields are kept out of Unity serialization, and every setter overwrites them;
	/// SelectIndex holds the table id or list key of the shown entry.
	/// </summary>
	[System.NonSerialized]
	public int				SelectIndex		= 0;
	[System.NonSerialized]
	public SimpleInfoCategory	Category			= SimpleInfoCategory.Npc;
	[System.NonSerialized]
	public UISlotSimpleInfoType	InfoType			= UISlotSimpleInfoType.IllustratedNpc;
	#endregion

	public UISlot Slot
	{
		get
		{
			// Any first access creates the slot, so the setters need no separate pool setup.
			if(mSlot == null)
				SetPool();

			return mSlot;
		}
	}

	#region Private members 
	private		UISlot		mSlot	= null;
	#endregion

	#region override Methods
	public override void SetPool()
	{
		// SetSlotsPostProcess is passed as the callback that hooks the press handler onto the
		// pooled slot.
		UIMgr.Instance.SetPool<UISlot, UISlotSimpleInfoBundleData>(ref mSlot, this, SlotRoot, SetSlotsPostProcess);
	}
	
	private void SetSlotsPostProcess(UISlot slot)
	{
		slot.Listener.onPress		= OnPressSlot;

		slot.SafeGetComponent<UIDragScrollView>();
	}
	
	public override void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref mSlot);
	}
	#endregion


	#region Set Slot Data
	public void SetIlloustratedNpcData(int tableId, bool isSelect, UISlotSimpleInfoType type)
	{
		// Category must be set before UpdateNameSize, which picks its layout from it.
		SelectIndex		= tableId;
		Category		= SimpleInfoCategory.Npc;
		InfoType		= type;

		UpdateNameSize();

		M2Client.NpcIllustrateData npcIllustBaseData = Player.Instance.GetNpcIllustrateData(tableId);
		// The NPC class row comes from the class id stored in the player's illustrate data for
		// this table id.
		NPC_Class_Data			npcTableData	= M2TableDB.NPC_Class.GetDataByID(npcIllustBaseData.ClassId);

		SetNpcData(npcIllustBaseData, npcTableData.STRING);
		Select.SetActive(isSelect);
	}

	public void SetSelectArtifactData(int selectIndex, string tableName, bool isSelect, UISlotSimpleInfoType type, SytaVia.CubeSelectType selectType)
	{
		SelectIndex		= selectIndex;
		InfoType		= type;

		// Cube types other than NPC and CLASS are treated as equipment.
		if(selectType == SytaVia.CubeSelectType.NPC)
			Category		= SimpleInfoCategory.Npc;
		else if(selectType == SytaVia.CubeSelectType.CLASS)
			Category		= SimpleInfoCategory.Class;
		else
			Category		= SimpleInfoCategory.Equipment;

		UpdateNameSize();
		
		if(Category == SimpleInfoCategory.Npc)
		{
			NPC_Class_Data	npcTableData	= M2TableDB.NPC_Class.GetDataByCLASS(tableName);
			// Storage data is built from the table id alone so that SetNpcData can be reused.
			M2Client.NpcStorageData npcData				= new M2Client.NpcStorageData((int)npcTableData.ID);
			SetNpcData(npcData, npcTableData.STRING);
		}
		else if(Category == SimpleInfoCategory.Class)
		{
			PC_Class_Data	pcTableData		= M2TableDB.PC_Class.GetDataByCLASS(tableName);
			SetClassData(pcTableData);
		}
		else
		{
			Item_Data		itemTableData	= M2TableDB.Item.GetDataByNAME(tableName);
			SetItemData(itemTableData);
		}
		Select.SetActive(isSelect);	
	}
	
	private void SetNpcData(M2Client.NpcClassBaseData baseClassData, string classString)
	{
		Name.text		= GClassHelper.GetNpcClassName(baseClassData);

		NpcRank.gameObject.SetActive(true);
		NpcRank.SetRankWithCircle(baseClassData);

		// Illustrate data adds an evaluation line with the average score out of 5 and dims the
		// slot when the NPC has not been gained; other data shows only the class name.
		if(baseClassData.ClassEnum == BaseClassEnum.NPCILLUSTRATE)
		{
			M2Client.NpcIllustrateData			npcIllustData	= baseClassData as M2Client.NpcIllustrateData;

			Slot.SetClassByClassData(npcIllustData);
			Slot.SetDimmed(!npcIllustData.IsGain);

			ClassName.text					= M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS_EVALUATION, new object[] { M2Util.OutputString(classString, StringType.NORMAL, true), npcIllustData.AverageScore, 5 });
		}
		else
		{
			Slot.SetClassBySimpleData(baseClassData);
			ClassName.text		= M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, new object[] { M2Util.OutputString(classString, StringType.NORMAL, true) });
		}
	}

	public void SetClassData(PC_Class_Data classTableData)
	{
		// Class entries clear the subtitle and hide the rank.
		ClassName.text			= string.Empty;

		NpcRank.gameObject.SetActive(false);

		Name.text				= M2Util.OutputString(classTableData.STRING, StringType.NORMAL, true);
		Slot.SetClassByPcClassId((int)classTableData.ID, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));			
	}

	private void SetItemData(Item_Data itemTableData)
	{
		Slot.SetIconByItemTableData(itemTableData);
		// OnPressSlot reads this key to open the item tooltip.
		Slot.Key					= (int)itemTableData.ID;

		Name.text					= GItemHelper.GetName(itemTableData);

		NpcRank.gameObject.SetActive(false);
		ClassName.text				= GItemHelper.GetClassNameList(itemTableData);
	}


	public void SetItemData(int tableId, bool isSelect, bool isEquipable)
	{
		Item_Data	itemTableData	= M2TableDB.Item.GetDataByID(tableId);
		// An unknown id returns early and leaves the previous contents on screen.
		if(itemTableData == null)
			return;

		SelectIndex					= tableId;
		InfoType					= UISlotSimpleInfoType.IllustratedItem;
		Category					= SimpleInfoCategory.Equipment;

		UpdateNameSize();

		SetItemData(itemTableData);
		Select.SetActive(isSelect);

		// Items that cannot be equipped are shown dimmed.
		Slot.SetDimmed(!isEquipable);
	}
	#endregion

	private void UpdateNameSize()
	{
		Vector2 subNameRootSize, nameRootSize;
		Vector3 subNameRootLocalPos, nameRootLocalPos;

		// NPC cells use the NPC name roots and equipment cells the plain ones. Class cells center
		// the name and shrink the class label to zero size at the origin.
		if(Category == SimpleInfoCategory.Npc)
		{
			subNameRootSize			= new Vector2(NpcSubNameRoot.width, NpcSubNameRoot.height);
			nameRootSize			= new Vector2(NpcNameRoot.width, NpcNameRoot.height);

			subNameRootLocalPos		= NpcSubNameRoot.transform.localPosition;
			nameRootLocalPos		= NpcNameRoot.transform.localPosition;
		}
		else if(Category == SimpleInfoCategory.Class)
		{
			nameRootSize			= new Vector2(CenterNameRoot.width, CenterNameRoot.height);

			nameRootLocalPos		= CenterNameRoot.transform.localPosition;

			subNameRootSize			= Vector2.zero;
			subNameRootLocalPos		= Vector3.zero;
		}
		else
		{
			subNameRootSize			= new Vector2(SubNameRoot.width, SubNameRoot.height);
			nameRootSize			= new Vector2(NameRoot.width, NameRoot.height);

			subNameRootLocalPos		= SubNameRoot.transform.localPosition;
			nameRootLocalPos		= NameRoot.transform.localPosition;
		}

		// The sizes are truncated to whole pixels.
		ClassName.SetDimensions((int)subNameRootSize.x, (int)subNameRootSize.y);
		ClassName.transform.localPosition			= subNameRootLocalPos;

		Name.SetDimensions((int)nameRootSize.x, (int)nameRootSize.y);
		Name.transform.localPosition				= nameRootLocalPos;
	}

	#region Button Event
	private void OnPressSlot(GameObject obj, bool state)
	{
		UISlot	ui	= obj.GetComponent<UISlot>();

		if(Category == SimpleInfoCategory.Npc)
		{
			long tableId;
			// Illustrated NPCs take the id from the slot's illustrate class id; NPCs in the
			// artifact list use the slot's Key.
			if(InfoType == UISlotSimpleInfoType.IllustratedNpc)
				tableId = ui.NpcIllustrateClassId;
			else
				tableId = ui.Key;

			M2.UI.OnPress(new M2ToolTip.NpcTableIdData(
				obj, 
				Player.Instance, 
				(int)tableId, 
				state));
		}
		else if(Category != SimpleInfoCategory.Class)
		{
			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(
				obj, 
				Player.Instance, 
				(int)ui.Key, 
				state, 
				true));
		}
	}
	#endregion
}

/*
 * Shows a cost or amount and colors it by affordability, cap and event state. SetValue calls
 * Reset, stores the type, amount and check flags, then colors the label. Three packet handlers
 * recolor it when assets, AP or dungeon keys change. They act only when Amount is nonzero and
 * CurrentCheckEnough is set.
 */
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;

public class UIGoodsLabel : MonoBehaviour 
{
	public UILabel ValueLabel;

	[System.NonSerialized] public bool CurrentCheckEnough = false;
	[System.NonSerialized] public bool CurrentHasEvent = false;
	[System.NonSerialized] public bool CurrentCheckMax = false;
	[System.NonSerialized] public long Amount = 0;
	/// <summary>
	/// -1 marks "no type"; Reset restores it.
	/// </summary>
	[System.NonSerialized] public ItemCategory CurrentType = (ItemCategory)(-1);

	void Awake()
	{
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.UPDATE_AP_ANS, UpdateApPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_DungeonKeyNotifyPacketId, DungeonKeyNotifyPacketHandler);
	}

	public void Reset()
	{
		CurrentCheckEnough = false;
		CurrentHasEvent = false;
		CurrentCheckMax = false;
		CurrentType = (ItemCategory)(-1);
		Amount = 0;
		ValueLabel.text = string.Empty;
	}

	public void SetValueType(ItemCategory type)
	{
		CurrentType = type;
	}

	public void SetFree(bool hasEvent)
	{
		// Reset leaves Amount at 0 and checks off, so the packet handlers ignore a free label.
		Reset();

		if (hasEvent)
			ValueLabel.color = GUIColor.BuffText;
		else
			ValueLabel.color = Color.white;
		ValueLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_FREE, StringType.UI, true);
	}

	public void SetValue(ItemCategory type, long value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false)
	{
		Reset();

		CurrentCheckEnough = checkEnough;
		CurrentHasEvent = hasEvent;
		CurrentCheckMax = checkMax;

		CurrentType = type;
		Amount = value;
		ValueLabel.text = GUIHelper.GetLabelByNumberFormat(value);
		// Without checkEnough the value counts as enough. Max is tested only when checkMax is set.
		SetValueColor(CurrentCheckEnough == false ? true : IsEnough(Amount), CurrentHasEvent, CurrentCheckMax && IsMax(Amount));
	}

	public void SetValue(ItemCategory type, string value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false)
	{
		// This overload never sets Amount or the color, so Amount stays 0 and the packet handlers
		// skip this label.
		Reset();

		CurrentCheckEnough = checkEnough;
		CurrentHasEvent = hasEvent;
		CurrentCheckMax = checkMax;

		CurrentType = type;
		ValueLabel.text = value;
	}

	public void SetValue(long value)
	{
		// Only the text changes; Amount, type, flags and color stay as they were.
		ValueLabel.text = GUIHelper.GetLabelByNumberFormat(value);
	}

	public void SetValueOfAmount(long value)
	{
		// Uses the default flags, so the enough, event and max checks all switch off.
		SetValue(CurrentType, value);
	}

	public void SetValueOfString(string value)
	{
		// The type is saved before Reset clears it.
		ItemCategory type = CurrentType;
		Reset();
		SetValue(type, value);
	}

	public void SetValueColor(bool enough, bool hasEvent = false, bool max = false)
	{
		// Rewrites the text from Amount, replacing any text set by the string overload.
		ValueLabel.text = GUIHelper.GetLabelByNumberFormat(Amount);

		// Precedence: max and not-enough both give red, then event gives the buff color, otherwise
		// white.
		if (max)
			ValueLabel.color = Color.red;
		else if (enough == false)
			ValueLabel.color = Color.red;
		else if (hasEvent == true)
			ValueLabel.color = GUIColor.BuffText;
		else
			ValueLabel.color = Color.white;
	}
	
	bool IsEnough(long value)
	{
		// AP is checked on its own. The listed categories go through IsEnoughAsset with the value
		// cast to int. Any other type logs an error and returns false, which colors the label red.
		switch (CurrentType)
		{
		case ItemCategory.AP:
			return Player.Instance.IsEnoughAp((int)value);
		case ItemCategory.RUBIT:
		case ItemCategory.CASH:
		case ItemCategory.FOOD:
		case ItemCategory.GOODS:
		case ItemCategory.RESOURCES:
		case ItemCategory.GLORY_POINT:
		case ItemCategory.GLORY_RANK:
		case ItemCategory.PRESTIGE:
		case ItemCategory.EVENT_COUNT_DECREASE:
		case ItemCategory.PACKAGE_OPEN:
		case ItemCategory.BOSS_POINT:
		case ItemCategory.TOWNBATTLE:
		case ItemCategory.TOWNFAME:
			return Player.Instance.IsEnoughAsset(CurrentType, (int)value);
		}

		Debug.LogErrorFormat("Type Error - {0}", CurrentType.ToString());
		return false;
	}

	public bool IsMax(long value)
	{
		// The argument is ignored; only CurrentType decides.
		return Player.Instance.IsMaxAsset(CurrentType);
	}

	void PlayerAssetNotifyPacketHandler(PacketBase recvedPacket)
	{
		if (Amount == 0)
			return;

		if (CurrentCheckEnough == false)
			return;

		GCPlayerAssetNotifyPacket packet = recvedPacket as GCPlayerAssetNotifyPacket;
		if (packet.List == null) return;

		for (int i = 0; i < packet.List.Count; ++i)
		{
			// Entries that failed or are for other categories are skipped.
			if (packet.List[i].ErrorCode != ContentsErrorCode.SUCCESS)
				continue;

			ItemCategory type = packet.List[i].ItemCategory;
			if (type != CurrentType)
				continue ;
			
			// KEY_FAIRY is not handled by IsEnough, so its current key count for the packet's
			// TableId is compared with Amount directly.
			if (type == ItemCategory.KEY_FAIRY)
			{
				int keyValue = Player.Instance.GetEventKeyCurrentCount(packet.List[i].TableId);
				SetValueColor(keyValue >= Amount, CurrentHasEvent);
			}
			else
			{
				SetValueColor(IsEnough(Amount), CurrentHasEvent);
			}
		}
	}

	void UpdateApPacketHandler(PacketBase recvedPacket)
	{
		if (Amount == 0)
			return;

		if (CurrentCheckEnough == false)
			return;

		if (CurrentType == ItemCategory.AP)
		{
			SetValueColor(IsEnough(Amount), CurrentHasEvent);
		}
	}

	void DungeonKeyNotifyPacketHandler(PacketBase recvedPacket)
	{
		if (Amount == 0)
			return;

		if (CurrentCheckEnough == false)
			return;

		// Recolors only for KEY_FAIRY, comparing the current count for the packet's key id with
		// Amount.
		if (CurrentType == ItemCategory.KEY_FAIRY)
		{
			GCDungeonKeyNotifyPacket packet = recvedPacket as GCDungeonKeyNotifyPacket;
			int value = Player.Instance.GetEventKeyCurrentCount(packet.KeyItemId);
			SetValueColor(value >= Amount, CurrentHasEvent);
		}
	}
}

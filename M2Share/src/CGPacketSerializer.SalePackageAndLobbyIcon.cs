/*
 * Serializes several types to and from the protocol-buffer wire format with the protobuf-net
 * reader and writer: a block of sixteen 64-bit sequence counters, a sale package base type with
 * two subtypes, lobby icon entries and PVP time entries. Each Write emits a field header and then
 * its value. Most fields are left out when they hold their default, but the two lobby-icon times
 * and the two PVP pairs are always written. Each Read loops over field headers until the current
 * message or sub-item ends, creates its object on the first header if the caller passed null, and
 * skips field numbers it does not know. Sale packages nest their subtype fields in a sub-message
 * that the writer emits before the base fields, and the base reader uses that sub-message to
 * switch to the concrete type.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Reads the sixteen sequence counters, fields 1 to 16, each as a signed 64-bit integer; a
	/// later copy of the same field number overwrites the earlier value. The object is created only
	/// when the first header arrives, and NoteObject registers it with the reader before any
	/// property is set.
	/// </summary>
	private static global::SytaVia.ICSequenceData Read(global::SytaVia.ICSequenceData instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, and that
		// ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.BingoSequence = source.ReadInt64();
				break;
			case 2:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.CashSequence = source.ReadInt64();
				break;
			case 3:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.CoinPackageSequence = source.ReadInt64();
				break;
			case 4:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.CoinSequence = source.ReadInt64();
				break;
			case 5:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ConnectionTimeSequence = source.ReadInt64();
				break;
			case 6:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.EpicHeroSequence = source.ReadInt64();
				break;
			case 7:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.LobbyIconSequence = source.ReadInt64();
				break;
			case 8:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.LoginBonusSequence = source.ReadInt64();
				break;
			case 9:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.OperationSequence = source.ReadInt64();
				break;
			case 10:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.PVP1TimeSequence = source.ReadInt64();
				break;
			case 11:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.PVP3TimeSequence = source.ReadInt64();
				break;
			case 12:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.PackageSequence = source.ReadInt64();
				break;
			case 13:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.PhoneNumberSequence = source.ReadInt64();
				break;
			case 14:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ProhibitedWordSequence = source.ReadInt64();
				break;
			case 15:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.RaidTimeSequence = source.ReadInt64();
				break;
			case 16:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.WorldBossSequence = source.ReadInt64();
				break;
			// An unknown field number still forces the object to exist and is then skipped, so
			// newer senders with extra fields do not break this reader.
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.ICSequenceData();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		// An empty message still yields a fresh object with default values, so a caller that
		// passes null never gets null back.
		if (instance == null)
		{
			instance = new global::SytaVia.ICSequenceData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a sale package with its subtype part first: a SaleCoinPackageData goes into field
	/// 821, and a SalePackageData into field 912, as a length-delimited sub-message holding only
	/// the subtype's own fields; the base fields 1 to 6 follow at the outer level. For example, a
	/// coin package with GainVipExp 5 gives field 821 (coin fields), then field 1 = 5.
	/// </summary>
	private static void Write(SalePackageDataBase instance, ProtoWriter dest)
	{
		SaleCoinPackageData saleCoinPackageData = instance as SaleCoinPackageData;
		if (instance is SaleCoinPackageData)
		{
			ProtoWriter.WriteFieldHeader(821, WireType.String, dest);
			// StartSubItem and EndSubItem must be paired through the token so that the length
			// prefix of the nested message is filled in correctly.
			SubItemToken token = ProtoWriter.StartSubItem(null, dest);
			CGPacketSerializer.Write(saleCoinPackageData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		else
		{
			SalePackageData salePackageData = instance as SalePackageData;
			if (instance is SalePackageData)
			{
				ProtoWriter.WriteFieldHeader(912, WireType.String, dest);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, dest);
				CGPacketSerializer.Write(salePackageData, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
			else if (instance.GetType() != typeof(SalePackageDataBase))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SalePackageDataBase), instance.GetType());
			}
		}
		// Zero is the default and is not written; on reading, a missing field leaves the property
		// untouched.
		int gainVipExp = instance.GainVipExp;
		if (gainVipExp != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(gainVipExp, dest);
		}
		// Each element goes out as its own field-2 entry rather than a packed block. A null list
		// and an empty list both produce no output.
		List<GroupDate> groupDate = instance.GroupDate;
		if (groupDate != null)
		{
			List<GroupDate> list = groupDate;
			foreach (GroupDate groupDate2 in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token3 = ProtoWriter.StartSubItem(groupDate2, dest);
				CGPacketSerializer.Write(groupDate2, dest);
				ProtoWriter.EndSubItem(token3, dest);
			}
		}
		// PackageType.NONE counts as the default and is omitted; any other value is sent as its
		// integer.
		PackageType packageType = instance.PackageType;
		if (packageType != PackageType.NONE)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)packageType, dest);
		}
		string productImg = instance.ProductImg;
		if (productImg != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(productImg, dest);
		}
		// Null array entries are skipped, so an array holding [a, null, b] comes back from the
		// reader as two entries.
		RewardItemData[] rewardItem = instance.RewardItem;
		if (rewardItem != null)
		{
			foreach (RewardItemData rewardItemData in rewardItem)
			{
				if (rewardItemData != null)
				{
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					SubItemToken token4 = ProtoWriter.StartSubItem(rewardItemData, dest);
					CGPacketSerializer.Write(rewardItemData, dest);
					ProtoWriter.EndSubItem(token4, dest);
				}
			}
		}
		// Only true is written, because false is the default.
		bool useDetail = instance.UseDetail;
		if (useDetail)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(useDetail, dest);
		}
	}

	/// <summary>
	/// Reads the base sale package fields, and switches to a concrete subtype when field 821 or 912
	/// appears. Since the writer emits the subtype field first, the reader usually meets it before
	/// any base field, while the instance is still null.
	/// </summary>
	private static global::SytaVia.SalePackageDataBase Read(global::SytaVia.SalePackageDataBase instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				instance.GainVipExp = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				// New items are appended to any list already on the instance. A new list is made
				// only when the property is null, and it is assigned back only in that case.
				List<global::SytaVia.GroupDate> groupDate = instance.GroupDate;
				List<global::SytaVia.GroupDate> list = groupDate;
				if (groupDate == null)
				{
					list = new List<global::SytaVia.GroupDate>();
				}
				// TryReadFieldHeader consumes adjacent entries that have the same field number in
				// one pass. Entries that are not adjacent come back into this case later and
				// append to the same list.
				int fieldNumber = source.FieldNumber;
				do
				{
					List<global::SytaVia.GroupDate> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing null makes the nested Read create a new GroupDate for each entry.
					global::SytaVia.GroupDate item = CGPacketSerializer.Read((global::SytaVia.GroupDate)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				if (list != groupDate)
				{
					instance.GroupDate = list;
				}
				break;
			}
			case 3:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				instance.PackageType = (PackageType)source.ReadInt32();
				break;
			case 4:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				string productImg = source.ReadString();
				if (productImg != null)
				{
					instance.ProductImg = productImg;
				}
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				// Arrays cannot grow, so the entries read here are gathered in a list and then
				// joined to the existing array. For example, 2 existing items plus 3 new ones give
				// a 5-slot array with the old items at 0 to 1 and the new ones at 2 to 4.
				global::SytaVia.RewardItemData[] rewardItem = instance.RewardItem;
				global::SytaVia.RewardItemData[] array = rewardItem;
				List<global::SytaVia.RewardItemData> list3 = new List<global::SytaVia.RewardItemData>();
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<global::SytaVia.RewardItemData> list4 = list3;
					SubItemToken token2 = ProtoReader.StartSubItem(source);
					global::SytaVia.RewardItemData item2 = CGPacketSerializer.Read((global::SytaVia.RewardItemData)null, source);
					ProtoReader.EndSubItem(token2, source);
					list4.Add(item2);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				int num2 = ((rewardItem != null) ? rewardItem.Length : 0);
				array = new global::SytaVia.RewardItemData[num2 + list3.Count];
				if (num2 != 0)
				{
					rewardItem.CopyTo(array, 0);
				}
				list3.CopyTo(array, num2);
				// The array is always newly allocated, so this test holds and the property always
				// receives the combined array.
				if (array != rewardItem)
				{
					instance.RewardItem = array;
				}
				break;
			}
			case 6:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				instance.UseDetail = source.ReadBoolean();
				break;
			// If base fields already created a plain base object, or the other subtype, Merge
			// carries the values already read into a new SaleCoinPackageData, which then replaces
			// the instance. If the instance is still null, the cast below passes null on and the
			// nested Read creates the coin package itself.
			case 821:
			{
				if (instance != null && !(instance is SaleCoinPackageData))
				{
					SaleCoinPackageData saleCoinPackageData = new SaleCoinPackageData();
					ProtoReader.NoteObject(saleCoinPackageData, source);
					instance = (SalePackageDataBase)ProtoReader.Merge(source, instance, saleCoinPackageData);
				}
				SubItemToken token3 = ProtoReader.StartSubItem(source);
				// The returned object replaces the instance, so later base fields are set on the
				// subtype object.
				instance = CGPacketSerializer.Read((SaleCoinPackageData)instance, source);
				ProtoReader.EndSubItem(token3, source);
				break;
			}
			// Works the same way as field 821, but for SalePackageData.
			case 912:
			{
				if (instance != null && !(instance is SalePackageData))
				{
					SalePackageData salePackageData = new SalePackageData();
					ProtoReader.NoteObject(salePackageData, source);
					instance = (SalePackageDataBase)ProtoReader.Merge(source, instance, salePackageData);
				}
				SubItemToken token4 = ProtoReader.StartSubItem(source);
				instance = CGPacketSerializer.Read((SalePackageData)instance, source);
				ProtoReader.EndSubItem(token4, source);
				break;
			}
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageDataBase();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new global::SytaVia.SalePackageDataBase();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the fields of a SalePackageData that sit inside the field-912 sub-message. Their
	/// numbering starts again at 1, so Price does not clash with the base field 1, which is written
	/// outside the sub-message.
	/// </summary>
	private static void Write(SalePackageData instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SalePackageData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SalePackageData), instance.GetType());
		}
		// A price of zero is omitted and reads back as the property's default.
		int price = instance.Price;
		if (price != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(price, dest);
		}
	}

	/// <summary>
	/// Reads the contents of the field-912 sub-message into a SalePackageData. It creates one when
	/// the base reader passed null, and otherwise fills the object passed in.
	/// </summary>
	private static global::SytaVia.SalePackageData Read(global::SytaVia.SalePackageData instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Price = source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.SalePackageData();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new global::SytaVia.SalePackageData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the coin package's fields 1 to 4 inside the field-821 sub-message. Zero numbers and a
	/// null CostItem are omitted.
	/// </summary>
	private static void Write(SaleCoinPackageData instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SaleCoinPackageData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SaleCoinPackageData), instance.GetType());
		}
		int costAmount = instance.CostAmount;
		if (costAmount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(costAmount, dest);
		}
		string costItem = instance.CostItem;
		if (costItem != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(costItem, dest);
		}
		int costItemId = instance.CostItemId;
		if (costItemId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(costItemId, dest);
		}
		int showCost = instance.ShowCost;
		if (showCost != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(showCost, dest);
		}
	}

	/// <summary>
	/// Reads the contents of the field-821 sub-message. A null string from the reader leaves
	/// CostItem as it was rather than clearing it.
	/// </summary>
	private static global::SytaVia.SaleCoinPackageData Read(global::SytaVia.SaleCoinPackageData instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.SaleCoinPackageData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.CostAmount = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.SaleCoinPackageData();
					ProtoReader.NoteObject(instance, source);
				}
				string costItem = source.ReadString();
				if (costItem != null)
				{
					instance.CostItem = costItem;
				}
				break;
			}
			case 3:
				if (instance == null)
				{
					instance = new global::SytaVia.SaleCoinPackageData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.CostItemId = source.ReadInt32();
				break;
			case 4:
				if (instance == null)
				{
					instance = new global::SytaVia.SaleCoinPackageData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ShowCost = source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.SaleCoinPackageData();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new global::SytaVia.SaleCoinPackageData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a lobby icon. EndTime (field 1) and StartTime (field 8) are always emitted through
	/// BclHelpers, even at their default, while the other fields are skipped when they hold
	/// defaults.
	/// </summary>
	private static void Write(LobbyIconData instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(LobbyIconData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LobbyIconData), instance.GetType());
		}
		DateTime endTime = instance.EndTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		BclHelpers.WriteDateTime(endTime, dest);
		string icon = instance.Icon;
		if (icon != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(icon, dest);
		}
		int id = instance.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		string name = instance.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		int productKey = instance.ProductKey;
		if (productKey != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(productKey, dest);
		}
		// Each market type is written as its own field-6 varint, not as a packed block. A null
		// array writes nothing.
		int[] serviceMarketType = instance.ServiceMarketType;
		if (serviceMarketType != null)
		{
			foreach (int num in serviceMarketType)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
		}
		// SortIndex is sent as a varint; zero is omitted.
		byte sortIndex = instance.SortIndex;
		if (sortIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteByte(sortIndex, dest);
		}
		DateTime startTime = instance.StartTime;
		ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
		BclHelpers.WriteDateTime(startTime, dest);
		bool useIcon = instance.UseIcon;
		if (useIcon)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(useIcon, dest);
		}
	}

	/// <summary>
	/// Reads a lobby icon. The two DateTime fields go through BclHelpers, matching the writer's
	/// encoding.
	/// </summary>
	private static global::SytaVia.LobbyIconData Read(global::SytaVia.LobbyIconData instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.EndTime = BclHelpers.ReadDateTime(source);
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				// A null string leaves Icon unchanged; the same rule applies to Name below.
				string icon = source.ReadString();
				if (icon != null)
				{
					instance.Icon = icon;
				}
				break;
			}
			case 3:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Id = source.ReadInt32();
				break;
			case 4:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				string name = source.ReadString();
				if (name != null)
				{
					instance.Name = name;
				}
				break;
			}
			case 5:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ProductKey = source.ReadInt32();
				break;
			case 6:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				int[] serviceMarketType = instance.ServiceMarketType;
				int[] array = serviceMarketType;
				List<int> list = new List<int>();
				// Both encodings of the repeated ints are accepted. A length-delimited wire type
				// means a packed block that is read until the sub-item runs out. Otherwise these
				// are individual varint entries with the same field number, and all adjacent ones
				// are read.
				if (source.WireType == WireType.String)
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);
				}
				else
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				// The new values are appended after any existing array. For example, [1] followed
				// by a packed block of 4 and 7 gives [1, 4, 7].
				int num2 = ((serviceMarketType != null) ? serviceMarketType.Length : 0);
				array = new int[num2 + list.Count];
				if (num2 != 0)
				{
					serviceMarketType.CopyTo(array, 0);
				}
				list.CopyTo(array, num2);
				if (array != serviceMarketType)
				{
					instance.ServiceMarketType = array;
				}
				break;
			}
			case 7:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				// SortIndex is read back as a single byte, matching the byte that the writer
				// sends.
				instance.SortIndex = source.ReadByte();
				break;
			case 8:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.StartTime = BclHelpers.ReadDateTime(source);
				break;
			case 9:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.UseIcon = source.ReadBoolean();
				break;
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.LobbyIconData();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new global::SytaVia.LobbyIconData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a PVP time entry. Id is omitted when it is zero, but the Key and Value pairs are
	/// always written as nested messages through their own Write overloads, even when they hold
	/// defaults.
	/// </summary>
	private static void Write(PVPTimeData instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(PVPTimeData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PVPTimeData), instance.GetType());
		}
		// Field 1 carries the Id as a varint; zero is the default and is left out.
		int id = instance.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		KeyValuePair<DayOfWeek, StageType> key = instance.Key;
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		SubItemToken token = ProtoWriter.StartSubItem(null, dest);
		CGPacketSerializer.Write(key, dest);
		ProtoWriter.EndSubItem(token, dest);
		KeyValuePair<int[], int[]> value = instance.Value;
		ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
		SubItemToken token2 = ProtoWriter.StartSubItem(null, dest);
		CGPacketSerializer.Write(value, dest);
		ProtoWriter.EndSubItem(token2, dest);
	}

	/// <summary>
	/// Reads a PVP time entry. Key and Value each arrive as a sub-message that is decoded by the
	/// matching KeyValuePair overload.
	/// </summary>
	private static global::SytaVia.PVPTimeData Read(global::SytaVia.PVPTimeData instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new global::SytaVia.PVPTimeData();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Id = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.PVPTimeData();
					ProtoReader.NoteObject(instance, source);
				}
				// KeyValuePair is a struct, so the current pair is passed in and the returned pair
				// is assigned back. Reading into the property's value alone would not change the
				// instance.
				KeyValuePair<DayOfWeek, StageType> key = instance.Key;
				SubItemToken token = ProtoReader.StartSubItem(source);
				KeyValuePair<DayOfWeek, StageType> readKey = CGPacketSerializer.Read(key, source);
				ProtoReader.EndSubItem(token, source);
				instance.Key = readKey;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new global::SytaVia.PVPTimeData();
					ProtoReader.NoteObject(instance, source);
				}
				// Same copy-in and assign-back pattern as field 2, here for the pair of int
				// arrays.
				KeyValuePair<int[], int[]> value = instance.Value;
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				KeyValuePair<int[], int[]> readValue = CGPacketSerializer.Read(value, source);
				ProtoReader.EndSubItem(token2, source);
				instance.Value = readValue;
				break;
			}
			default:
				if (instance == null)
				{
					instance = new global::SytaVia.PVPTimeData();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				break;
			}
		}
		// An entry with no fields still yields a default PVPTimeData rather than null.
		if (instance == null)
		{
			instance = new global::SytaVia.PVPTimeData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
}

/*
 * Hand-written protobuf-net read and write routines for several reward, asset, role-list,
 * guild-log and spot message types, one overload pair per type. Each Read loops over field headers
 * until the current message or sub-item ends. It creates the target instance only when the first
 * header arrives, or at the end if none did, and registers it with ProtoReader.NoteObject. It
 * merges each known field into that instance and skips unknown ones. Each Write refuses
 * subclasses, omits fields equal to their default, and wraps nested messages in
 * StartSubItem/EndSubItem token pairs. The nested content goes to the overload for the nested
 * type.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Merges an epic hero event message into value, or into a new instance if value is null. For
	/// example, a message holding only field 3 with 7 yields a new instance whose Id is 7, with
	/// every other member left as the constructor set it.
	/// </summary>
	private static SytaVia.ICEpicHeroEventInfo Read(SytaVia.ICEpicHeroEventInfo value, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the enclosing message or sub-item, so the loop
		// consumes exactly this message's fields and no more.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			SubItemToken token;
			switch (num)
			{
			case 1:
				// Every branch repeats this lazy creation, so the instance exists before any
				// member is set. It is also registered with the reader via NoteObject before any
				// nested read happens.
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo, source);
					value = iCEpicHeroEventInfo;
				}
				// StartSubItem reads the length prefix and limits the nested read to it. The
				// matching EndSubItem must follow with the same token, or the reader's position
				// and bounds go wrong.
				token = ProtoReader.StartSubItem(source);
				// The current CalculateItem is passed in, so nested fields merge into the existing
				// object rather than replacing it. A null result leaves the property unchanged.
				SytaVia.EpicHeroRewardItemData epicHeroRewardItemData = Read(value.CalculateItem, source);
				ProtoReader.EndSubItem(token, source);
				if (epicHeroRewardItemData != null)
				{
					value.CalculateItem = epicHeroRewardItemData;
				}
				continue;
			case 2:
			{
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo2 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo2, source);
					value = iCEpicHeroEventInfo2;
				}
				// Uses protobuf-net's BCL DateTime encoding. The result is assigned
				// unconditionally, so a present field always overwrites EndTime.
				DateTime endTime = BclHelpers.ReadDateTime(source);
				value.EndTime = endTime;
				continue;
			}
			case 3:
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo3 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo3, source);
					value = iCEpicHeroEventInfo3;
				}
				value.Id = source.ReadInt32();
				continue;
			case 4:
			{
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo4 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo4, source);
					value = iCEpicHeroEventInfo4;
				}
				string imgUrl = source.ReadString();
				// A null string result leaves ImgUrl at its previous value instead of clearing it.
				if (imgUrl != null)
				{
					value.ImgUrl = imgUrl;
				}
				continue;
			}
			case 5:
			{
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo5 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo5, source);
					value = iCEpicHeroEventInfo5;
				}
				// Repeated field 5 arrives as consecutive entries that each carry header 5. This
				// branch gathers one run of them and appends it after whatever RewardList already
				// holds.
				SytaVia.EpicHeroRewardItemData[] rewardList = value.RewardList;
				List<SytaVia.EpicHeroRewardItemData> list = new List<SytaVia.EpicHeroRewardItemData>();
				// fieldNumber first holds the repeated field's number for TryReadFieldHeader. It
				// is later reused to hold the old array length.
				int fieldNumber = source.FieldNumber;
				// do/while because the first entry's header was already consumed by the outer
				// loop. TryReadFieldHeader consumes the next header only when it matches, so a
				// different field ends the run and is left for the outer loop.
				do
				{
					List<SytaVia.EpicHeroRewardItemData> targetList = list;
					token = ProtoReader.StartSubItem(source);
					// Each element is read from null, so it is always a fresh object and never
					// merged into an existing array element.
					SytaVia.EpicHeroRewardItemData item = Read((SytaVia.EpicHeroRewardItemData)null, source);
					ProtoReader.EndSubItem(token, source);
					targetList.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Null counts as an empty existing array. Nothing needs copying in that case,
				// hence the zero length.
				SytaVia.EpicHeroRewardItemData[] rewardList2 = rewardList;
				int num2;
				if (rewardList == null)
				{
					num2 = 0;
				}
				else
				{
					num2 = rewardList2.Length;
				}
				fieldNumber = num2;
				// Worked example: an existing RewardList of 2 items plus 3 new entries gives a
				// 5-slot array, with the old items at indexes 0–1 and the new ones at 2–4. If
				// field 5 reappears after another field, this branch runs again and appends to
				// that 5-item array.
				SytaVia.EpicHeroRewardItemData[] array = new SytaVia.EpicHeroRewardItemData[num2 + list.Count];
				if (fieldNumber != 0)
				{
					rewardList.CopyTo(array, 0);
				}
				list.CopyTo(array, fieldNumber);
				// array was just allocated and cannot be null, so RewardList is replaced by the
				// combined array on every pass through this branch.
				if (array != null)
				{
					value.RewardList = array;
				}
				continue;
			}
			case 6:
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo6 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo6, source);
					value = iCEpicHeroEventInfo6;
				}
				value.SpotId = source.ReadInt32();
				continue;
			case 7:
			{
				if (value == null)
				{
					SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo7 = new SytaVia.ICEpicHeroEventInfo();
					ProtoReader.NoteObject(iCEpicHeroEventInfo7, source);
					value = iCEpicHeroEventInfo7;
				}
				DateTime startTime = BclHelpers.ReadDateTime(source);
				value.StartTime = startTime;
				continue;
			}
			}
			// Field numbers not handled above land here. The instance is still created so the
			// result stays non-null, then SkipField discards the payload according to its wire
			// type.
			if (value == null)
			{
				SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo8 = new SytaVia.ICEpicHeroEventInfo();
				ProtoReader.NoteObject(iCEpicHeroEventInfo8, source);
				value = iCEpicHeroEventInfo8;
			}
			source.SkipField();
		}
		// An empty message, with no fields at all, still produces a new registered instance, so
		// this Read never returns null.
		if (value == null)
		{
			SytaVia.ICEpicHeroEventInfo iCEpicHeroEventInfo9 = new SytaVia.ICEpicHeroEventInfo();
			ProtoReader.NoteObject(iCEpicHeroEventInfo9, source);
			value = iCEpicHeroEventInfo9;
		}
		return value;
	}

	/// <summary>
	/// Exact-type check: a subclass instance makes ThrowUnexpectedSubtype throw instead of being
	/// written with this base layout.
	/// </summary>
	private static void Write(SytaVia.BingoRewardInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.BingoRewardInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.BingoRewardInfo), value.GetType());
		}
		string key = value.Key;
		// A null Key is omitted. An empty string is not null and is written as a zero-length
		// field.
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(key, dest);
		}
		SytaVia.RewardItemData value2 = value.Value;
		// The nested reward is written as a length-delimited sub-item under field 2. The
		// RewardItemData overload writes its contents, and the token closes the length prefix.
		if (value2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(value2, dest);
			Write(value2, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Merges a bingo reward message into value or a new instance. Field 2 is merged into the
	/// existing Value object when one is present.
	/// </summary>
	private static SytaVia.BingoRewardInfo Read(SytaVia.BingoRewardInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (value == null)
				{
					SytaVia.BingoRewardInfo bingoRewardInfo = new SytaVia.BingoRewardInfo();
					ProtoReader.NoteObject(bingoRewardInfo, source);
					value = bingoRewardInfo;
				}
				string key = source.ReadString();
				if (key != null)
				{
					value.Key = key;
				}
				continue;
			}
			case 2:
			{
				if (value == null)
				{
					SytaVia.BingoRewardInfo bingoRewardInfo2 = new SytaVia.BingoRewardInfo();
					ProtoReader.NoteObject(bingoRewardInfo2, source);
					value = bingoRewardInfo2;
				}
				SytaVia.RewardItemData value2 = value.Value;
				SubItemToken token = ProtoReader.StartSubItem(source);
				SytaVia.RewardItemData rewardItemData = Read(value2, source);
				ProtoReader.EndSubItem(token, source);
				// A null result from the nested read leaves Value unchanged.
				SytaVia.RewardItemData rewardItemData2 = rewardItemData;
				if (rewardItemData2 != null)
				{
					value.Value = rewardItemData2;
				}
				continue;
			}
			}
			if (value == null)
			{
				SytaVia.BingoRewardInfo bingoRewardInfo3 = new SytaVia.BingoRewardInfo();
				ProtoReader.NoteObject(bingoRewardInfo3, source);
				value = bingoRewardInfo3;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.BingoRewardInfo bingoRewardInfo4 = new SytaVia.BingoRewardInfo();
			ProtoReader.NoteObject(bingoRewardInfo4, source);
			value = bingoRewardInfo4;
		}
		return value;
	}

	/// <summary>
	/// ErrorCode equal to SUCCESS is omitted, matching the reader, which then leaves ErrorCode at
	/// the target's current value.
	/// </summary>
	private static void Write(SytaVia.ICRoleListResult value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.ICRoleListResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.ICRoleListResult), value.GetType());
		}
		SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		string errorMessage = value.ErrorMessage;
		if (errorMessage != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(errorMessage, dest);
		}
		List<SytaVia.UserRoleListInfo> userRoleList = value.UserRoleList;
		// Each list element gets its own field 3 header, so the reader sees a run of repeated
		// entries. A null list and an empty list both produce no field 3 at all.
		if (userRoleList != null)
		{
			foreach (SytaVia.UserRoleListInfo current in userRoleList)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Reads a role list result. ErrorCode and ErrorMessage overwrite, while UserRoleList entries
	/// are appended to the existing list.
	/// </summary>
	private static SytaVia.ICRoleListResult Read(SytaVia.ICRoleListResult value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.ICRoleListResult iCRoleListResult = new SytaVia.ICRoleListResult();
					ProtoReader.NoteObject(iCRoleListResult, source);
					value = iCRoleListResult;
				}
				// The enum cast does no range check, so an unrecognised number on the wire is kept
				// as that raw value.
				value.ErrorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
				continue;
			case 2:
			{
				if (value == null)
				{
					SytaVia.ICRoleListResult iCRoleListResult2 = new SytaVia.ICRoleListResult();
					ProtoReader.NoteObject(iCRoleListResult2, source);
					value = iCRoleListResult2;
				}
				string errorMessage = source.ReadString();
				if (errorMessage != null)
				{
					value.ErrorMessage = errorMessage;
				}
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					SytaVia.ICRoleListResult iCRoleListResult3 = new SytaVia.ICRoleListResult();
					ProtoReader.NoteObject(iCRoleListResult3, source);
					value = iCRoleListResult3;
				}
				// When the instance already owns a list, entries are added to that same list
				// object and the property is not reassigned. Only a newly created list is stored.
				// Example: UserRoleList of 1 plus 2 entries gives the same list with 3 items. A
				// null list plus 2 entries gives a new list of 2 assigned to the property.
				List<SytaVia.UserRoleListInfo> userRoleList = value.UserRoleList;
				List<SytaVia.UserRoleListInfo> newList = userRoleList;
				if (userRoleList == null)
				{
					userRoleList = new List<SytaVia.UserRoleListInfo>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<SytaVia.UserRoleListInfo> targetList = userRoleList;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each entry is read from null into a fresh object, bracketed by its own
					// sub-item token.
					SytaVia.UserRoleListInfo item = Read((SytaVia.UserRoleListInfo)null, source);
					ProtoReader.EndSubItem(token, source);
					targetList.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// newList becomes null when the existing list was reused, which skips the
				// redundant assignment below.
				newList = ((newList == userRoleList) ? null : userRoleList);
				if (newList != null)
				{
					value.UserRoleList = newList;
				}
				continue;
			}
			}
			if (value == null)
			{
				SytaVia.ICRoleListResult iCRoleListResult4 = new SytaVia.ICRoleListResult();
				ProtoReader.NoteObject(iCRoleListResult4, source);
				value = iCRoleListResult4;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.ICRoleListResult iCRoleListResult5 = new SytaVia.ICRoleListResult();
			ProtoReader.NoteObject(iCRoleListResult5, source);
			value = iCRoleListResult5;
		}
		return value;
	}

	/// <summary>
	/// Five varint fields, each omitted when it equals its default: 0, SUCCESS, EQUIPMENT, None and
	/// 0. On read, an omitted field is simply not touched, so such a value round-trips as whatever
	/// the target instance already holds.
	/// </summary>
	private static void Write(SytaVia.PlayerAssetInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.PlayerAssetInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.PlayerAssetInfo), value.GetType());
		}
		int amount = value.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(amount, dest);
		}
		SytaVia.ContentsErrorCode errorCode = value.ErrorCode;
		if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		SytaVia.ItemCategory itemCategory = value.ItemCategory;
		if (itemCategory != SytaVia.ItemCategory.EQUIPMENT)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)itemCategory, dest);
		}
		SytaVia.AssetUpdateReason reason = value.Reason;
		if (reason != SytaVia.AssetUpdateReason.None)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)reason, dest);
		}
		int tableId = value.TableId;
		if (tableId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(tableId, dest);
		}
	}

	/// <summary>
	/// Reads a player asset message. Every known field is a plain int or an int cast to an enum, so
	/// each present field overwrites its member.
	/// </summary>
	private static SytaVia.PlayerAssetInfo Read(SytaVia.PlayerAssetInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.PlayerAssetInfo playerAssetInfo = new SytaVia.PlayerAssetInfo();
					ProtoReader.NoteObject(playerAssetInfo, source);
					value = playerAssetInfo;
				}
				value.Amount = source.ReadInt32();
				continue;
			case 2:
			{
				if (value == null)
				{
					SytaVia.PlayerAssetInfo playerAssetInfo2 = new SytaVia.PlayerAssetInfo();
					ProtoReader.NoteObject(playerAssetInfo2, source);
					value = playerAssetInfo2;
				}
				SytaVia.ContentsErrorCode errorCode = (SytaVia.ContentsErrorCode)source.ReadInt32();
				value.ErrorCode = errorCode;
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					SytaVia.PlayerAssetInfo playerAssetInfo3 = new SytaVia.PlayerAssetInfo();
					ProtoReader.NoteObject(playerAssetInfo3, source);
					value = playerAssetInfo3;
				}
				// Enum values are cast straight from the wire integer with no validation.
				SytaVia.ItemCategory itemCategory = (SytaVia.ItemCategory)source.ReadInt32();
				value.ItemCategory = itemCategory;
				continue;
			}
			case 4:
			{
				if (value == null)
				{
					SytaVia.PlayerAssetInfo playerAssetInfo4 = new SytaVia.PlayerAssetInfo();
					ProtoReader.NoteObject(playerAssetInfo4, source);
					value = playerAssetInfo4;
				}
				SytaVia.AssetUpdateReason reason = (SytaVia.AssetUpdateReason)source.ReadInt32();
				value.Reason = reason;
				continue;
			}
			case 5:
				if (value == null)
				{
					SytaVia.PlayerAssetInfo playerAssetInfo5 = new SytaVia.PlayerAssetInfo();
					ProtoReader.NoteObject(playerAssetInfo5, source);
					value = playerAssetInfo5;
				}
				value.TableId = source.ReadInt32();
				continue;
			}
			if (value == null)
			{
				SytaVia.PlayerAssetInfo playerAssetInfo6 = new SytaVia.PlayerAssetInfo();
				ProtoReader.NoteObject(playerAssetInfo6, source);
				value = playerAssetInfo6;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.PlayerAssetInfo playerAssetInfo7 = new SytaVia.PlayerAssetInfo();
			ProtoReader.NoteObject(playerAssetInfo7, source);
			value = playerAssetInfo7;
		}
		return value;
	}

	/// <summary>
	/// Probability and RewardAmount are omitted at 0 and RewardItemId at null. An empty
	/// RewardItemId is still written, because only null is checked.
	/// </summary>
	private static void Write(SytaVia.CouponInfoReward value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.CouponInfoReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.CouponInfoReward), value.GetType());
		}
		int probability = value.Probability;
		if (probability != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(probability, dest);
		}
		int rewardAmount = value.RewardAmount;
		if (rewardAmount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rewardAmount, dest);
		}
		string rewardItemId = value.RewardItemId;
		if (rewardItemId != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(rewardItemId, dest);
		}
	}

	/// <summary>
	/// Reads a coupon reward message. Ints overwrite, and a null string leaves RewardItemId
	/// untouched.
	/// </summary>
	private static SytaVia.CouponInfoReward Read(SytaVia.CouponInfoReward value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.CouponInfoReward couponInfoReward = new SytaVia.CouponInfoReward();
					ProtoReader.NoteObject(couponInfoReward, source);
					value = couponInfoReward;
				}
				value.Probability = source.ReadInt32();
				continue;
			case 2:
				if (value == null)
				{
					SytaVia.CouponInfoReward couponInfoReward2 = new SytaVia.CouponInfoReward();
					ProtoReader.NoteObject(couponInfoReward2, source);
					value = couponInfoReward2;
				}
				value.RewardAmount = source.ReadInt32();
				continue;
			case 3:
			{
				if (value == null)
				{
					SytaVia.CouponInfoReward couponInfoReward3 = new SytaVia.CouponInfoReward();
					ProtoReader.NoteObject(couponInfoReward3, source);
					value = couponInfoReward3;
				}
				string rewardItemId = source.ReadString();
				if (rewardItemId != null)
				{
					value.RewardItemId = rewardItemId;
				}
				continue;
			}
			}
			if (value == null)
			{
				SytaVia.CouponInfoReward couponInfoReward4 = new SytaVia.CouponInfoReward();
				ProtoReader.NoteObject(couponInfoReward4, source);
				value = couponInfoReward4;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.CouponInfoReward couponInfoReward5 = new SytaVia.CouponInfoReward();
			ProtoReader.NoteObject(couponInfoReward5, source);
			value = couponInfoReward5;
		}
		return value;
	}

	/// <summary>
	/// Kind equal to OPERATION_EVENT and Type equal to EXP are treated as defaults and omitted.
	/// Percent is written as a 4-byte fixed float.
	/// </summary>
	private static void Write(SytaVia.AdditionalBonusData value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.AdditionalBonusData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.AdditionalBonusData), value.GetType());
		}
		SytaVia.AdditionalEventType kind = value.Kind;
		if (kind != SytaVia.AdditionalEventType.OPERATION_EVENT)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)kind, dest);
		}
		float percent = value.Percent;
		// Under float comparison -0f equals 0f, so negative zero is also omitted. NaN compares
		// unequal to 0f and is written.
		if (percent != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(percent, dest);
		}
		SytaVia.AdditionalBonusType type = value.Type;
		if (type != SytaVia.AdditionalBonusType.EXP)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)type, dest);
		}
		int value2 = value.Value;
		if (value2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(value2, dest);
		}
	}

	/// <summary>
	/// Reads a bonus message. Field 2 uses ReadSingle to match the Fixed32 wire type the writer
	/// uses for Percent.
	/// </summary>
	private static SytaVia.AdditionalBonusData Read(SytaVia.AdditionalBonusData value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.AdditionalBonusData additionalBonusData = new SytaVia.AdditionalBonusData();
					ProtoReader.NoteObject(additionalBonusData, source);
					value = additionalBonusData;
				}
				value.Kind = (SytaVia.AdditionalEventType)source.ReadInt32();
				continue;
			case 2:
				if (value == null)
				{
					SytaVia.AdditionalBonusData additionalBonusData2 = new SytaVia.AdditionalBonusData();
					ProtoReader.NoteObject(additionalBonusData2, source);
					value = additionalBonusData2;
				}
				value.Percent = source.ReadSingle();
				continue;
			case 3:
				if (value == null)
				{
					SytaVia.AdditionalBonusData additionalBonusData3 = new SytaVia.AdditionalBonusData();
					ProtoReader.NoteObject(additionalBonusData3, source);
					value = additionalBonusData3;
				}
				value.Type = (SytaVia.AdditionalBonusType)source.ReadInt32();
				continue;
			case 4:
				if (value == null)
				{
					SytaVia.AdditionalBonusData additionalBonusData4 = new SytaVia.AdditionalBonusData();
					ProtoReader.NoteObject(additionalBonusData4, source);
					value = additionalBonusData4;
				}
				value.Value = source.ReadInt32();
				continue;
			}
			if (value == null)
			{
				SytaVia.AdditionalBonusData additionalBonusData5 = new SytaVia.AdditionalBonusData();
				ProtoReader.NoteObject(additionalBonusData5, source);
				value = additionalBonusData5;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.AdditionalBonusData additionalBonusData6 = new SytaVia.AdditionalBonusData();
			ProtoReader.NoteObject(additionalBonusData6, source);
			value = additionalBonusData6;
		}
		return value;
	}

	/// <summary>
	/// Writes a guild event log. GuildId is omitted at 0 and Type at CREATE, but RegistTime has no
	/// default check and is written every time.
	/// </summary>
	private static void Write(SytaVia.GuildEventLog value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.GuildEventLog))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.GuildEventLog), value.GetType());
		}
		long guildId = value.GuildId;
		if (guildId != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(guildId, dest);
		}
		List<KeyValuePair<long, string>> logActor = value.LogActor;
		if (logActor != null)
		{
			// Each pair becomes its own field 2 sub-item, written by the KeyValuePair overload.
			foreach (KeyValuePair<long, string> current in logActor)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				// The pair is a struct with no object identity, so null is passed to StartSubItem
				// instead of the item.
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		DateTime registTime = value.RegistTime;
		ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
		// Written without any default comparison, so even default(DateTime) produces a field 3
		// entry.
		global::ProtoBuf.BclHelpers.WriteDateTime(registTime, dest);
		SytaVia.GuildLogType type = value.Type;
		if (type != SytaVia.GuildLogType.CREATE)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)type, dest);
		}
	}

	/// <summary>
	/// Reads a guild event log. LogActor entries are appended in place to an existing list, or
	/// stored in a new list when none exists, in the same way as the role list reader above.
	/// </summary>
	private static SytaVia.GuildEventLog Read(SytaVia.GuildEventLog value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.GuildEventLog guildEventLog = new SytaVia.GuildEventLog();
					ProtoReader.NoteObject(guildEventLog, source);
					value = guildEventLog;
				}
				value.GuildId = source.ReadInt64();
				continue;
			case 2:
			{
				if (value == null)
				{
					SytaVia.GuildEventLog guildEventLog2 = new SytaVia.GuildEventLog();
					ProtoReader.NoteObject(guildEventLog2, source);
					value = guildEventLog2;
				}
				List<KeyValuePair<long, string>> logActor = value.LogActor;
				List<KeyValuePair<long, string>> newList = logActor;
				if (logActor == null)
				{
					logActor = new List<KeyValuePair<long, string>>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<KeyValuePair<long, string>> targetList = logActor;
					// A struct cannot be null, so each pair is read starting from
					// default(KeyValuePair<long, string>), which is key 0 and value null.
					KeyValuePair<long, string> option = default(KeyValuePair<long, string>);
					SubItemToken token = ProtoReader.StartSubItem(source);
					KeyValuePair<long, string> item = Read(option, source);
					ProtoReader.EndSubItem(token, source);
					targetList.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Null here means the entries went into the list the instance already held, so no
				// reassignment is needed.
				newList = ((newList == logActor) ? null : logActor);
				if (newList != null)
				{
					value.LogActor = newList;
				}
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					SytaVia.GuildEventLog guildEventLog3 = new SytaVia.GuildEventLog();
					ProtoReader.NoteObject(guildEventLog3, source);
					value = guildEventLog3;
				}
				// Present field 3 always overwrites RegistTime.
				DateTime registTime = BclHelpers.ReadDateTime(source);
				value.RegistTime = registTime;
				continue;
			}
			case 4:
			{
				if (value == null)
				{
					SytaVia.GuildEventLog guildEventLog4 = new SytaVia.GuildEventLog();
					ProtoReader.NoteObject(guildEventLog4, source);
					value = guildEventLog4;
				}
				SytaVia.GuildLogType type = (SytaVia.GuildLogType)source.ReadInt32();
				value.Type = type;
				continue;
			}
			}
			if (value == null)
			{
				SytaVia.GuildEventLog guildEventLog5 = new SytaVia.GuildEventLog();
				ProtoReader.NoteObject(guildEventLog5, source);
				value = guildEventLog5;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.GuildEventLog guildEventLog6 = new SytaVia.GuildEventLog();
			ProtoReader.NoteObject(guildEventLog6, source);
			value = guildEventLog6;
		}
		return value;
	}

	/// <summary>
	/// RewardMask is a single byte written as a varint and omitted when 0. SpotId is omitted when
	/// 0.
	/// </summary>
	private static void Write(SytaVia.SpotRewardInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(SytaVia.SpotRewardInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.SpotRewardInfo), value.GetType());
		}
		byte rewardMask = value.RewardMask;
		if (rewardMask != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteByte(rewardMask, dest);
		}
		int spotId = value.SpotId;
		if (spotId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(spotId, dest);
		}
	}

	/// <summary>
	/// Reads a spot reward message. Both fields overwrite directly, and unknown fields are skipped.
	/// </summary>
	private static SytaVia.SpotRewardInfo Read(SytaVia.SpotRewardInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					SytaVia.SpotRewardInfo spotRewardInfo = new SytaVia.SpotRewardInfo();
					ProtoReader.NoteObject(spotRewardInfo, source);
					value = spotRewardInfo;
				}
				// ReadByte reads the varint back into a byte to match the writer's WriteByte.
				value.RewardMask = source.ReadByte();
				continue;
			case 2:
				if (value == null)
				{
					SytaVia.SpotRewardInfo spotRewardInfo2 = new SytaVia.SpotRewardInfo();
					ProtoReader.NoteObject(spotRewardInfo2, source);
					value = spotRewardInfo2;
				}
				value.SpotId = source.ReadInt32();
				continue;
			}
			if (value == null)
			{
				SytaVia.SpotRewardInfo spotRewardInfo3 = new SytaVia.SpotRewardInfo();
				ProtoReader.NoteObject(spotRewardInfo3, source);
				value = spotRewardInfo3;
			}
			source.SkipField();
		}
		if (value == null)
		{
			SytaVia.SpotRewardInfo spotRewardInfo4 = new SytaVia.SpotRewardInfo();
			ProtoReader.NoteObject(spotRewardInfo4, source);
			value = spotRewardInfo4;
		}
		return value;
	}
}

/*
 * Serializes and deserializes a set of game packets in the protobuf wire format by hand, with one
 * static Write and Read pair per packet type, chosen by the static parameter type. Each Write
 * first rejects derived types, then emits numbered fields, usually leaving out zero or default
 * values, while each map becomes one length-delimited sub-message per entry. Each Read loops over
 * field headers until the reader reports zero, creating and registering the target object on the
 * first field it meets, merging repeated fields into existing collections and skipping unknown
 * fields. Nested values go through the other overloads between StartSubItem and EndSubItem, which
 * must stay paired.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;
using M2Share.Packet.CGPacket;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Reads into a when given, otherwise into a new packet; field 1 holds repeated PlayerAssetInfo
	/// sub-messages appended to List, and any other field number is skipped, so messages carrying
	/// extra fields still parse.
	/// </summary>
	private static GCPlayerAssetNotifyPacket Read(GCPlayerAssetNotifyPacket a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or stream, which ends the
		// loop; only positive field numbers are dispatched.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The packet is built only when a field arrives; NoteObject registers it with the
				// reader before any content is read, which protobuf-net uses for reference
				// tracking.
				if (a == null)
				{
					GCPlayerAssetNotifyPacket gcplayerAssetNotifyPacket = new GCPlayerAssetNotifyPacket();
					ProtoReader.NoteObject(gcplayerAssetNotifyPacket, b);
					a = gcplayerAssetNotifyPacket;
				}
				List<PlayerAssetInfo> list = a.List;
				// list2 keeps the original reference so that, after reading, the code can tell
				// whether a fresh list had to be created.
				List<PlayerAssetInfo> list2 = list;
				if (list == null)
				{
					list = new List<PlayerAssetInfo>();
				}
				int fieldNumber = b.FieldNumber;
				// Adjacent field-1 entries are drained in one pass: TryReadFieldHeader consumes
				// the next header only when it carries the same field number, so three adjacent
				// entries give three iterations and a different field falls back to the outer
				// loop.
				do
				{
					List<PlayerAssetInfo> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Each element starts from null, so the nested Read builds a new
					// PlayerAssetInfo rather than merging into an existing one.
					PlayerAssetInfo playerAssetInfo = CGPacketSerializer.Read((PlayerAssetInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(playerAssetInfo);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// If List already existed, the items were added in place and no assignment is
				// needed; if it was null, the new list differs from the saved null and is stored.
				// For example, a null List plus two entries yields a two-item list assigned to
				// a.List.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.List = list2;
					continue;
				}
				continue;
			}
			// Unknown fields still force creation of the packet, so a message with only
			// unrecognised fields yields an empty packet rather than null.
			if (a == null)
			{
				GCPlayerAssetNotifyPacket gcplayerAssetNotifyPacket2 = new GCPlayerAssetNotifyPacket();
				ProtoReader.NoteObject(gcplayerAssetNotifyPacket2, b);
				a = gcplayerAssetNotifyPacket2;
			}
			b.SkipField();
		}
		// An empty message never enters the loop, so the packet is created here; the method never
		// returns null.
		if (a == null)
		{
			GCPlayerAssetNotifyPacket gcplayerAssetNotifyPacket3 = new GCPlayerAssetNotifyPacket();
			ProtoReader.NoteObject(gcplayerAssetNotifyPacket3, b);
			a = gcplayerAssetNotifyPacket3;
		}
		return a;
	}

	/// <summary>
	/// Writes OverChargePoint as field 1 only when non-zero, and StandardTime as field 2 on every
	/// call, even when it holds the default DateTime, using protobuf-net's DateTime encoding.
	/// </summary>
	private static void Write(GCUpdateApPacket a, ProtoWriter b)
	{
		// An exact type match is required: an instance of a derived type throws instead of being
		// written with this layout.
		if (((object)a).GetType() != typeof(GCUpdateApPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdateApPacket), ((object)a).GetType());
		}
		int overChargePoint = a.OverChargePoint;
		// Zero is the wire default, so omitting it shrinks the message; when the field is absent,
		// the reader leaves OverChargePoint as the constructor sets it.
		if (overChargePoint != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(overChargePoint, b);
		}
		DateTime standardTime = a.StandardTime;
		// WireType.String marks a length-delimited payload, which BclHelpers.WriteDateTime fills
		// with its nested time encoding.
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		BclHelpers.WriteDateTime(standardTime, b);
	}

	/// <summary>
	/// Field 1 is read as a varint Int32 and field 2 through BclHelpers.ReadDateTime, the
	/// counterpart of the writer's encoding; a later repeat of either field overwrites the earlier
	/// value.
	/// </summary>
	private static GCUpdateApPacket Read(GCUpdateApPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCUpdateApPacket gcupdateApPacket = new GCUpdateApPacket();
					ProtoReader.NoteObject(gcupdateApPacket, b);
					a = gcupdateApPacket;
				}
				int overChargePoint = b.ReadInt32();
				a.OverChargePoint = overChargePoint;
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					GCUpdateApPacket gcupdateApPacket2 = new GCUpdateApPacket();
					ProtoReader.NoteObject(gcupdateApPacket2, b);
					a = gcupdateApPacket2;
				}
				DateTime standardTime = ProtoBuf.BclHelpers.ReadDateTime(b);
				a.StandardTime = standardTime;
				continue;
			}
			if (a == null)
			{
				GCUpdateApPacket gcupdateApPacket3 = new GCUpdateApPacket();
				ProtoReader.NoteObject(gcupdateApPacket3, b);
				a = gcupdateApPacket3;
			}
			// Skipping keeps the reader aligned past fields this overload does not know.
			b.SkipField();
		}
		if (a == null)
		{
			GCUpdateApPacket gcupdateApPacket4 = new GCUpdateApPacket();
			ProtoReader.NoteObject(gcupdateApPacket4, b);
			a = gcupdateApPacket4;
		}
		return a;
	}
	
	/// <summary>
	/// Writes KeyItemId as field 1 when non-zero and RechargeAsset as a nested field-2 message when
	/// non-null; a null RechargeAsset produces no bytes for that field.
	/// </summary>
	private static void Write(GCDungeonKeyNotifyPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GCDungeonKeyNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCDungeonKeyNotifyPacket), ((object)a).GetType());
		}
		int keyItemId = a.KeyItemId;
		if (keyItemId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(keyItemId, b);
		}
		RechargeAsset rechargeAsset = a.RechargeAsset;
		if (rechargeAsset != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			// StartSubItem and EndSubItem bracket the nested Write so the writer can prefix the
			// payload with its length; both calls must wrap the same output.
			SubItemToken token = ProtoWriter.StartSubItem(rechargeAsset, b);
			CGPacketSerializer.Write(rechargeAsset, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// KeyItemId arrives as field 1 and the nested RechargeAsset as field 2; other fields are
	/// skipped.
	/// </summary>
	private static GCDungeonKeyNotifyPacket Read(GCDungeonKeyNotifyPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCDungeonKeyNotifyPacket gcdungeonKeyNotifyPacket = new GCDungeonKeyNotifyPacket();
					ProtoReader.NoteObject(gcdungeonKeyNotifyPacket, b);
					a = gcdungeonKeyNotifyPacket;
				}
				int keyItemId = b.ReadInt32();
				a.KeyItemId = keyItemId;
				continue;
			}
			if (num == 2)
			{
				if (a == null)
				{
					GCDungeonKeyNotifyPacket gcdungeonKeyNotifyPacket2 = new GCDungeonKeyNotifyPacket();
					ProtoReader.NoteObject(gcdungeonKeyNotifyPacket2, b);
					a = gcdungeonKeyNotifyPacket2;
				}
				// The current RechargeAsset is passed to the nested Read, so a repeated field 2
				// merges into the same object instead of replacing it, following protobuf merge
				// rules.
				RechargeAsset rechargeAsset = a.RechargeAsset;
				SubItemToken token = ProtoReader.StartSubItem(b);
				RechargeAsset rechargeAsset2 = CGPacketSerializer.Read(rechargeAsset, b);
				ProtoReader.EndSubItem(token, b);
				RechargeAsset rechargeAsset3 = rechargeAsset2;
				// Assignment happens only for a non-null result, so this path never clears an
				// existing RechargeAsset.
				if (rechargeAsset3 != null)
				{
					a.RechargeAsset = rechargeAsset3;
					continue;
				}
				continue;
			}
			else
			{
				if (a == null)
				{
					GCDungeonKeyNotifyPacket gcdungeonKeyNotifyPacket3 = new GCDungeonKeyNotifyPacket();
					ProtoReader.NoteObject(gcdungeonKeyNotifyPacket3, b);
					a = gcdungeonKeyNotifyPacket3;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			GCDungeonKeyNotifyPacket gcdungeonKeyNotifyPacket4 = new GCDungeonKeyNotifyPacket();
			ProtoReader.NoteObject(gcdungeonKeyNotifyPacket4, b);
			a = gcdungeonKeyNotifyPacket4;
		}
		return a;
	}
	
	/// <summary>
	/// Only CurrPvpPoint is sent, as field 1, and only when non-zero, so a zero-point packet
	/// serializes to an empty body.
	/// </summary>
	private static void Write(GCUpdatePvpPointNotifyPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GCUpdatePvpPointNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCUpdatePvpPointNotifyPacket), ((object)a).GetType());
		}
		int currPvpPoint = a.CurrPvpPoint;
		if (currPvpPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(currPvpPoint, b);
		}
	}

	/// <summary>
	/// Mirrors the writer: field 1 sets CurrPvpPoint, and anything else is skipped.
	/// </summary>
	private static GCUpdatePvpPointNotifyPacket Read(GCUpdatePvpPointNotifyPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCUpdatePvpPointNotifyPacket gcupdatePvpPointNotifyPacket = new GCUpdatePvpPointNotifyPacket();
					ProtoReader.NoteObject(gcupdatePvpPointNotifyPacket, b);
					a = gcupdatePvpPointNotifyPacket;
				}
				int currPvpPoint = b.ReadInt32();
				a.CurrPvpPoint = currPvpPoint;
				continue;
			}
			if (a == null)
			{
				GCUpdatePvpPointNotifyPacket gcupdatePvpPointNotifyPacket2 = new GCUpdatePvpPointNotifyPacket();
				ProtoReader.NoteObject(gcupdatePvpPointNotifyPacket2, b);
				a = gcupdatePvpPointNotifyPacket2;
			}
			b.SkipField();
		}
		if (a == null)
		{
			GCUpdatePvpPointNotifyPacket gcupdatePvpPointNotifyPacket3 = new GCUpdatePvpPointNotifyPacket();
			ProtoReader.NoteObject(gcupdatePvpPointNotifyPacket3, b);
			a = gcupdatePvpPointNotifyPacket3;
		}
		return a;
	}

	/// <summary>
	/// The three maps go out as repeated length-delimited entries: field 1 for DungeonKeyResetMap,
	/// field 2 for PlayerAssetMap and field 3 for RechargeAssetMap. Each KeyValuePair becomes its
	/// own sub-message through the matching Write overload, so a map with four entries emits four
	/// field headers; a null map is omitted.
	/// </summary>
	private static void Write(GCSendPlayerAssetPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GCSendPlayerAssetPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCSendPlayerAssetPacket), ((object)a).GetType());
		}
		Dictionary<int, short> dungeonKeyResetMap = a.DungeonKeyResetMap;
		if (dungeonKeyResetMap != null)
		{
			// Entries follow the dictionary's enumeration order, which the reader does not depend
			// on because it rebuilds the map by key.
			foreach (KeyValuePair<int, short> keyValuePair in dungeonKeyResetMap)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				// Null is passed as the tracked object because a KeyValuePair is a value type with
				// no reference identity.
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				CGPacketSerializer.Write(keyValuePair, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		Dictionary<int, int> playerAssetMap = a.PlayerAssetMap;
		if (playerAssetMap != null)
		{
			foreach (KeyValuePair<int, int> keyValuePair2 in playerAssetMap)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, b);
				CGPacketSerializer.Write(keyValuePair2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		Dictionary<int, RechargeAsset> rechargeAssetMap = a.RechargeAssetMap;
		if (rechargeAssetMap != null)
		{
			foreach (KeyValuePair<int, RechargeAsset> keyValuePair3 in rechargeAssetMap)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken token3 = ProtoWriter.StartSubItem(null, b);
				CGPacketSerializer.Write(keyValuePair3, b);
				ProtoWriter.EndSubItem(token3, b);
			}
		}
	}

	/// <summary>
	/// Rebuilds the three maps from fields 1, 2 and 3. Each branch reuses the existing dictionary
	/// or creates one, then drains adjacent entries that share the field number.
	/// </summary>
	private static GCSendPlayerAssetPacket Read(GCSendPlayerAssetPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCSendPlayerAssetPacket gcsendPlayerAssetPacket = new GCSendPlayerAssetPacket();
					ProtoReader.NoteObject(gcsendPlayerAssetPacket, b);
					a = gcsendPlayerAssetPacket;
				}
				Dictionary<int, short> dungeonKeyResetMap = a.DungeonKeyResetMap;
				Dictionary<int, short> dictionary = dungeonKeyResetMap;
				if (dungeonKeyResetMap == null)
				{
					dungeonKeyResetMap = new Dictionary<int, short>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					Dictionary<int, short> dictionary2 = dungeonKeyResetMap;
					KeyValuePair<int, short> keyValuePair;
					// Each entry starts from a default pair, and the nested Read fills its key and
					// value from the sub-message.
					keyValuePair = default(KeyValuePair<int, short>);
					KeyValuePair<int, short> keyValuePair2 = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Entries are added through ICollection.Add, which on a Dictionary throws
					// ArgumentException for a key already present, so a repeated key on the wire,
					// or a key already in a reused map, fails the read.
					KeyValuePair<int, short> keyValuePair3 = CGPacketSerializer.Read(keyValuePair2, b);
					ProtoReader.EndSubItem(token, b);
					((ICollection<KeyValuePair<int, short>>)dictionary2).Add(keyValuePair3);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// The map is stored back only when a new dictionary was created; an existing one
				// was filled in place.
				dictionary = ((dictionary == dungeonKeyResetMap) ? null : dungeonKeyResetMap);
				if (dictionary != null)
				{
					a.DungeonKeyResetMap = dictionary;
					continue;
				}
				continue;
			}
			else if (num == 2)
			{
				if (a == null)
				{
					GCSendPlayerAssetPacket gcsendPlayerAssetPacket2 = new GCSendPlayerAssetPacket();
					ProtoReader.NoteObject(gcsendPlayerAssetPacket2, b);
					a = gcsendPlayerAssetPacket2;
				}
				Dictionary<int, int> playerAssetMap = a.PlayerAssetMap;
				Dictionary<int, int> dictionary3 = playerAssetMap;
				if (playerAssetMap == null)
				{
					playerAssetMap = new Dictionary<int, int>();
				}
				// Field 2 uses the same drain loop for PlayerAssetMap with int values.
				int num2 = b.FieldNumber;
				do
				{
					Dictionary<int, int> dictionary4 = playerAssetMap;
					KeyValuePair<int, int> keyValuePair4;
					keyValuePair4 = default(KeyValuePair<int, int>);
					KeyValuePair<int, int> keyValuePair5 = keyValuePair4;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					KeyValuePair<int, int> keyValuePair6 = CGPacketSerializer.Read(keyValuePair5, b);
					ProtoReader.EndSubItem(token2, b);
					((ICollection<KeyValuePair<int, int>>)dictionary4).Add(keyValuePair6);
				}
				while (b.TryReadFieldHeader(num2));
				dictionary3 = ((dictionary3 == playerAssetMap) ? null : playerAssetMap);
				if (dictionary3 != null)
				{
					a.PlayerAssetMap = dictionary3;
					continue;
				}
				continue;
			}
			else if (num == 3)
			{
				if (a == null)
				{
					GCSendPlayerAssetPacket gcsendPlayerAssetPacket3 = new GCSendPlayerAssetPacket();
					ProtoReader.NoteObject(gcsendPlayerAssetPacket3, b);
					a = gcsendPlayerAssetPacket3;
				}
				Dictionary<int, RechargeAsset> rechargeAssetMap = a.RechargeAssetMap;
				Dictionary<int, RechargeAsset> dictionary5 = rechargeAssetMap;
				if (rechargeAssetMap == null)
				{
					rechargeAssetMap = new Dictionary<int, RechargeAsset>();
				}
				// For RechargeAssetMap, the value of each pair is a nested RechargeAsset decoded
				// inside the KeyValuePair overload.
				int num3 = b.FieldNumber;
				do
				{
					Dictionary<int, RechargeAsset> dictionary6 = rechargeAssetMap;
					KeyValuePair<int, RechargeAsset> keyValuePair7;
					keyValuePair7 = default(KeyValuePair<int, RechargeAsset>);
					KeyValuePair<int, RechargeAsset> keyValuePair8 = keyValuePair7;
					SubItemToken token3 = ProtoReader.StartSubItem(b);
					KeyValuePair<int, RechargeAsset> keyValuePair9 = CGPacketSerializer.Read(keyValuePair8, b);
					ProtoReader.EndSubItem(token3, b);
					((ICollection<KeyValuePair<int, RechargeAsset>>)dictionary6).Add(keyValuePair9);
				}
				while (b.TryReadFieldHeader(num3));
				dictionary5 = ((dictionary5 == rechargeAssetMap) ? null : rechargeAssetMap);
				if (dictionary5 != null)
				{
					a.RechargeAssetMap = dictionary5;
					continue;
				}
				continue;
			}
			else
			{
				if (a == null)
				{
					GCSendPlayerAssetPacket gcsendPlayerAssetPacket4 = new GCSendPlayerAssetPacket();
					ProtoReader.NoteObject(gcsendPlayerAssetPacket4, b);
					a = gcsendPlayerAssetPacket4;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			GCSendPlayerAssetPacket gcsendPlayerAssetPacket5 = new GCSendPlayerAssetPacket();
			ProtoReader.NoteObject(gcsendPlayerAssetPacket5, b);
			a = gcsendPlayerAssetPacket5;
		}
		return a;
	}
	
	/// <summary>
	/// ResetTimeMap entries go out as repeated field-1 sub-messages, one per ResetTimeCountType key
	/// with its DateTime; a null map writes nothing.
	/// </summary>
	private static void Write(GCResetTimeCountDataNotifyPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GCResetTimeCountDataNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCResetTimeCountDataNotifyPacket), ((object)a).GetType());
		}
		Dictionary<ResetTimeCountType, DateTime> resetTimeMap = a.ResetTimeMap;
		if (resetTimeMap != null)
		{
			foreach (KeyValuePair<ResetTimeCountType, DateTime> keyValuePair in resetTimeMap)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				CGPacketSerializer.Write(keyValuePair, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Field-1 entries are merged into ResetTimeMap; a message with no entries leaves the packet's
	/// ResetTimeMap untouched.
	/// </summary>
	private static GCResetTimeCountDataNotifyPacket Read(GCResetTimeCountDataNotifyPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCResetTimeCountDataNotifyPacket gcresetTimeCountDataNotifyPacket = new GCResetTimeCountDataNotifyPacket();
					ProtoReader.NoteObject(gcresetTimeCountDataNotifyPacket, b);
					a = gcresetTimeCountDataNotifyPacket;
				}
				Dictionary<ResetTimeCountType, DateTime> resetTimeMap = a.ResetTimeMap;
				Dictionary<ResetTimeCountType, DateTime> dictionary = resetTimeMap;
				if (resetTimeMap == null)
				{
					resetTimeMap = new Dictionary<ResetTimeCountType, DateTime>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					Dictionary<ResetTimeCountType, DateTime> dictionary2 = resetTimeMap;
					KeyValuePair<ResetTimeCountType, DateTime> keyValuePair;
					keyValuePair = default(KeyValuePair<ResetTimeCountType, DateTime>);
					KeyValuePair<ResetTimeCountType, DateTime> keyValuePair2 = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// As with the other maps, a repeated ResetTimeCountType key makes the Add that
					// follows throw.
					KeyValuePair<ResetTimeCountType, DateTime> keyValuePair3 = CGPacketSerializer.Read(keyValuePair2, b);
					ProtoReader.EndSubItem(token, b);
					((ICollection<KeyValuePair<ResetTimeCountType, DateTime>>)dictionary2).Add(keyValuePair3);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				dictionary = ((dictionary == resetTimeMap) ? null : resetTimeMap);
				if (dictionary != null)
				{
					a.ResetTimeMap = dictionary;
					continue;
				}
				continue;
			}
			else
			{
				if (a == null)
				{
					GCResetTimeCountDataNotifyPacket gcresetTimeCountDataNotifyPacket2 = new GCResetTimeCountDataNotifyPacket();
					ProtoReader.NoteObject(gcresetTimeCountDataNotifyPacket2, b);
					a = gcresetTimeCountDataNotifyPacket2;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			GCResetTimeCountDataNotifyPacket gcresetTimeCountDataNotifyPacket3 = new GCResetTimeCountDataNotifyPacket();
			ProtoReader.NoteObject(gcresetTimeCountDataNotifyPacket3, b);
			a = gcresetTimeCountDataNotifyPacket3;
		}
		return a;
	}

	/// <summary>
	/// Type is written as a field-1 varint unless it is DUNGEONKEY_DAILY, which is treated as the
	/// default and omitted; when the field is absent, the reader leaves Type as the constructor
	/// sets it.
	/// </summary>
	private static void Write(CGResetTimeCountDataReqPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(CGResetTimeCountDataReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGResetTimeCountDataReqPacket), ((object)a).GetType());
		}
		ResetTimeCountType type = a.Type;
		if (type != ResetTimeCountType.DUNGEONKEY_DAILY)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)type, b);
		}
	}

	private static CGResetTimeCountDataReqPacket Read(CGResetTimeCountDataReqPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					CGResetTimeCountDataReqPacket cgresetTimeCountDataReqPacket = new CGResetTimeCountDataReqPacket();
					ProtoReader.NoteObject(cgresetTimeCountDataReqPacket, b);
					a = cgresetTimeCountDataReqPacket;
				}
				// The Int32 is cast to the enum without a range check, so a number with no named
				// member still lands in Type.
				ResetTimeCountType type = (ResetTimeCountType)b.ReadInt32();
				a.Type = type;
				continue;
			}
			if (a == null)
			{
				CGResetTimeCountDataReqPacket cgresetTimeCountDataReqPacket2 = new CGResetTimeCountDataReqPacket();
				ProtoReader.NoteObject(cgresetTimeCountDataReqPacket2, b);
				a = cgresetTimeCountDataReqPacket2;
			}
			b.SkipField();
		}
		if (a == null)
		{
			CGResetTimeCountDataReqPacket cgresetTimeCountDataReqPacket3 = new CGResetTimeCountDataReqPacket();
			ProtoReader.NoteObject(cgresetTimeCountDataReqPacket3, b);
			a = cgresetTimeCountDataReqPacket3;
		}
		return a;
	}
	
	/// <summary>
	/// NextResetTime is written as field 1 on every call, while Type follows the same
	/// default-omission rule as the request, here as field 2.
	/// </summary>
	private static void Write(GCResetTimeCountDataAnsPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(GCResetTimeCountDataAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCResetTimeCountDataAnsPacket), ((object)a).GetType());
		}
		DateTime nextResetTime = a.NextResetTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, b);
		BclHelpers.WriteDateTime(nextResetTime, b);
		ResetTimeCountType type = a.Type;
		if (type != ResetTimeCountType.DUNGEONKEY_DAILY)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)type, b);
		}
	}

	/// <summary>
	/// Field order on the wire does not matter: the loop dispatches on each header's number, so
	/// Type may arrive before NextResetTime.
	/// </summary>
	private static GCResetTimeCountDataAnsPacket Read(GCResetTimeCountDataAnsPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					GCResetTimeCountDataAnsPacket gcresetTimeCountDataAnsPacket = new GCResetTimeCountDataAnsPacket();
					ProtoReader.NoteObject(gcresetTimeCountDataAnsPacket, b);
					a = gcresetTimeCountDataAnsPacket;
				}
				DateTime nextResetTime = ProtoBuf.BclHelpers.ReadDateTime(b);
				a.NextResetTime = nextResetTime;
				continue;
			}
			else if (num == 2)
			{
				if (a == null)
				{
					GCResetTimeCountDataAnsPacket gcresetTimeCountDataAnsPacket2 = new GCResetTimeCountDataAnsPacket();
					ProtoReader.NoteObject(gcresetTimeCountDataAnsPacket2, b);
					a = gcresetTimeCountDataAnsPacket2;
				}
				ResetTimeCountType type = (ResetTimeCountType)b.ReadInt32();
				a.Type = type;
				continue;
			}
			else
			{
				if (a == null)
				{
					GCResetTimeCountDataAnsPacket gcresetTimeCountDataAnsPacket3 = new GCResetTimeCountDataAnsPacket();
					ProtoReader.NoteObject(gcresetTimeCountDataAnsPacket3, b);
					a = gcresetTimeCountDataAnsPacket3;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			GCResetTimeCountDataAnsPacket gcresetTimeCountDataAnsPacket4 = new GCResetTimeCountDataAnsPacket();
			ProtoReader.NoteObject(gcresetTimeCountDataAnsPacket4, b);
			a = gcresetTimeCountDataAnsPacket4;
		}
		return a;
	}

	/// <summary>
	/// The request has no fields, so only the exact-type check runs and the body is empty.
	/// </summary>
	private static void Write(CGRequestDailyAndRandomQuestListReqPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(CGRequestDailyAndRandomQuestListReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGRequestDailyAndRandomQuestListReqPacket), ((object)a).GetType());
		}
	}

	/// <summary>
	/// Every field is skipped, so any content decodes to a fresh, empty request.
	/// </summary>
	private static CGRequestDailyAndRandomQuestListReqPacket Read(CGRequestDailyAndRandomQuestListReqPacket a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				CGRequestDailyAndRandomQuestListReqPacket cgrequestDailyAndRandomQuestListReqPacket = new CGRequestDailyAndRandomQuestListReqPacket();
				ProtoReader.NoteObject(cgrequestDailyAndRandomQuestListReqPacket, b);
				a = cgrequestDailyAndRandomQuestListReqPacket;
			}
			b.SkipField();
		}
		if (a == null)
		{
			CGRequestDailyAndRandomQuestListReqPacket cgrequestDailyAndRandomQuestListReqPacket2 = new CGRequestDailyAndRandomQuestListReqPacket();
			ProtoReader.NoteObject(cgrequestDailyAndRandomQuestListReqPacket2, b);
			a = cgrequestDailyAndRandomQuestListReqPacket2;
		}
		return a;
	}

	/// <summary>
	/// Writes Id, SequenceId and Type as fields 1 to 3, omitting zero ids and the DAILY_PC type;
	/// for example, Id 5, SequenceId 0 and a type other than DAILY_PC give fields 1 and 3 only.
	/// </summary>
	private static void Write(CGReceiveRewardReqPacket a, ProtoWriter b)
	{
		if (((object)a).GetType() != typeof(CGReceiveRewardReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGReceiveRewardReqPacket), ((object)a).GetType());
		}
		int id = a.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(id, b);
		}
		int sequenceId = a.SequenceId;
		if (sequenceId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(sequenceId, b);
		}
		QuestType type = a.Type;
		if (type != QuestType.DAILY_PC)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32((int)type, b);
		}
	}
}

/*
 * Serializes and deserializes a notification message that carries up to sixteen optional nested
 * sequence messages, a message holding a list of RaidTimeData entries, and a flat message of
 * sixteen 64-bit sequence counters, using protobuf-net's ProtoReader and ProtoWriter. Each Read
 * loops over field headers until the reader reports the end of the current message. It creates the
 * target object only when it is first needed and dispatches each field number to a nested reader
 * or skips it. Each Write rejects subclasses and then emits fields in ascending field-number
 * order, leaving out null members and zero counters. Nested messages are framed by
 * StartSubItem/EndSubItem pairs, and every pair must close in the same case that opened it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Reads a RaidTimeDataSequence, either merging into the given instance or creating one when
	/// value is null; the result is never null. Field 1 holds the repeated RaidTimeData entries,
	/// and every other field is skipped.
	/// </summary>
	private static RaidTimeDataSequence Read(RaidTimeDataSequence value, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the message or current sub-item, which ends
		// the loop; a positive result is the field number.
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
					// The instance is created lazily and registered with NoteObject before any of
					// its members are read, so the reader's object tracking sees it as soon as it
					// exists.
					if(value == null)
					{
						value = new RaidTimeDataSequence();
						ProtoReader.NoteObject(value, source);
					}
					// list2 keeps the list the object already held, so that the code after the
					// loop can tell whether a new list had to be created.
					List<RaidTimeData> list = value.RaidTimeList;
					List<RaidTimeData> list2 = list;
					// With an existing list, entries are appended in place, so reading into a
					// populated object merges rather than replaces; without one, a fresh list is
					// started.
					if(list == null)
					{
						list = new List<RaidTimeData>();
					}
					// Each element of this unpacked repeated field has its own header, and
					// TryReadFieldHeader consumes the next header only when it carries this same
					// field number. Three consecutive field-1 entries therefore run the do-loop
					// three times. An entry that follows some other field re-enters through the
					// outer switch and still appends to the same list.
					int num2 = source.FieldNumber;
					do
					{
						// The start token must be handed back to EndSubItem so the reader can
						// restore the outer message's bounds after the element.
						SubItemToken subItemToken2 = ProtoReader.StartSubItem(source);
						// Passing null makes every element a new RaidTimeData rather than reusing
						// an earlier one.
						RaidTimeData item = Read((RaidTimeData)null, source);
						ProtoReader.EndSubItem(subItemToken2, source);
						list.Add(item);
					}
					while(source.TryReadFieldHeader(num2));
					// list2 becomes non-null only when a new list was created, so the setter is
					// called only then; a pre-existing list has already been filled in place.
					list2 = ((list2 != list) ? list : null);
					if(list2 != null)
					{
						value.RaidTimeList = list2;
					}
					continue;
				// Unknown field numbers still cause the instance to be created, and their payload
				// is skipped, so messages carrying extra fields still load.
				default:
					if(value == null)
					{
						value = new RaidTimeDataSequence();
						ProtoReader.NoteObject(value, source);
					}
					source.SkipField();
					continue;
			}
		}
		// An empty message with no fields still yields a new, registered, empty instance.
		if(value == null)
		{
			value = new RaidTimeDataSequence();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes an ICNotifySequenceData as up to sixteen length-delimited nested messages in field
	/// order 1 to 16. A null member writes nothing, so a reader merging into an existing object
	/// keeps that member's old value.
	/// </summary>
	private static void Write(ICNotifySequenceData value, ProtoWriter dest)
	{
		Type type = value.GetType();
		// The exact-type check means a subclass instance is rejected: ThrowUnexpectedSubtype
		// throws, and no field is written for it.
		if(type != typeof(ICNotifySequenceData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICNotifySequenceData), type);
		}
		if(value.BingoEventData != null)
		{
			// WireType.String is the length-delimited wire type used for embedded messages;
			// StartSubItem and EndSubItem frame the nested bytes under this header.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			BingoEventSequence bingoEventData = value.BingoEventData;
			SubItemToken subItemToken = ProtoWriter.StartSubItem(bingoEventData, dest);
			// The cast selects the Write overload taking ICDataSequence, and the same overload is
			// used for all sixteen members.
			Write((ICDataSequence)bingoEventData, dest);
			ProtoWriter.EndSubItem(subItemToken, dest);
		}
		if(value.CashData != null)
		{
			// Field 2 carries CashData. In the counter message below, field 3 is
			// CoinPackageSequence and field 4 is CoinSequence, whereas here field 3 is CoinData
			// and field 4 is CoinPackageData, so the numbers of the two messages must not be
			// assumed to line up.
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SaleCashDataSequence cashData = value.CashData;
			SubItemToken subItemToken2 = ProtoWriter.StartSubItem(cashData, dest);
			Write((ICDataSequence)cashData, dest);
			ProtoWriter.EndSubItem(subItemToken2, dest);
		}
		if(value.CoinData != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			SaleCoinDataSequence coinData = value.CoinData;
			SubItemToken subItemToken3 = ProtoWriter.StartSubItem(coinData, dest);
			Write((ICDataSequence)coinData, dest);
			ProtoWriter.EndSubItem(subItemToken3, dest);
		}
		if(value.CoinPackageData != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			SaleCoinPackageDataSequence coinPackageData = value.CoinPackageData;
			SubItemToken subItemToken4 = ProtoWriter.StartSubItem(coinPackageData, dest);
			Write((ICDataSequence)coinPackageData, dest);
			ProtoWriter.EndSubItem(subItemToken4, dest);
		}
		if(value.ConnectionTimeData != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ConnecitonTimeDataSequence connectionTimeData = value.ConnectionTimeData;
			SubItemToken subItemToken5 = ProtoWriter.StartSubItem(connectionTimeData, dest);
			Write((ICDataSequence)connectionTimeData, dest);
			ProtoWriter.EndSubItem(subItemToken5, dest);
		}
		if(value.EpicHeroEventData != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			EpicHeroEventSequence epicHeroEventData = value.EpicHeroEventData;
			SubItemToken subItemToken6 = ProtoWriter.StartSubItem(epicHeroEventData, dest);
			Write((ICDataSequence)epicHeroEventData, dest);
			ProtoWriter.EndSubItem(subItemToken6, dest);
		}
		if(value.LobbyIconData != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			LobbyIconDataSequence lobbyIconData = value.LobbyIconData;
			SubItemToken subItemToken7 = ProtoWriter.StartSubItem(lobbyIconData, dest);
			Write((ICDataSequence)lobbyIconData, dest);
			ProtoWriter.EndSubItem(subItemToken7, dest);
		}
		if(value.LoginBonusData != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			LoginBonusDataSequence loginBonusData = value.LoginBonusData;
			SubItemToken subItemToken8 = ProtoWriter.StartSubItem(loginBonusData, dest);
			Write((ICDataSequence)loginBonusData, dest);
			ProtoWriter.EndSubItem(subItemToken8, dest);
		}
		if(value.OperationEventData != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			OperationEventSequence operationEventData = value.OperationEventData;
			SubItemToken subItemToken9 = ProtoWriter.StartSubItem(operationEventData, dest);
			Write((ICDataSequence)operationEventData, dest);
			ProtoWriter.EndSubItem(subItemToken9, dest);
		}
		if(value.PVP1TimeData != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			PVP1TimeDataSequence pVP1TimeData = value.PVP1TimeData;
			SubItemToken subItemToken10 = ProtoWriter.StartSubItem(pVP1TimeData, dest);
			Write((ICDataSequence)pVP1TimeData, dest);
			ProtoWriter.EndSubItem(subItemToken10, dest);
		}
		if(value.PVP3TimeData != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			PVP3TimeDataSequence pVP3TimeData = value.PVP3TimeData;
			SubItemToken subItemToken11 = ProtoWriter.StartSubItem(pVP3TimeData, dest);
			Write((ICDataSequence)pVP3TimeData, dest);
			ProtoWriter.EndSubItem(subItemToken11, dest);
		}
		if(value.PackageData != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			SalePackageDataSequence packageData = value.PackageData;
			SubItemToken subItemToken12 = ProtoWriter.StartSubItem(packageData, dest);
			Write((ICDataSequence)packageData, dest);
			ProtoWriter.EndSubItem(subItemToken12, dest);
		}
		if(value.PhoneNumberEventData != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			PhoneNumberEventSequence phoneNumberEventData = value.PhoneNumberEventData;
			SubItemToken subItemToken13 = ProtoWriter.StartSubItem(phoneNumberEventData, dest);
			Write((ICDataSequence)phoneNumberEventData, dest);
			ProtoWriter.EndSubItem(subItemToken13, dest);
		}
		if(value.ProhibitedWordData != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
			ProhibitedWordSequence prohibitedWordData = value.ProhibitedWordData;
			SubItemToken subItemToken14 = ProtoWriter.StartSubItem(prohibitedWordData, dest);
			Write((ICDataSequence)prohibitedWordData, dest);
			ProtoWriter.EndSubItem(subItemToken14, dest);
		}
		if(value.RaidTimeData != null)
		{
			// RaidTimeData is written through the ICDataSequence overload, not through a
			// RaidTimeDataSequence-specific Write.
			ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
			RaidTimeDataSequence raidTimeData = value.RaidTimeData;
			SubItemToken subItemToken15 = ProtoWriter.StartSubItem(raidTimeData, dest);
			Write((ICDataSequence)raidTimeData, dest);
			ProtoWriter.EndSubItem(subItemToken15, dest);
		}
		if(value.WorldBossEventData != null)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
			WorldBossEventSequence worldBossEventData = value.WorldBossEventData;
			SubItemToken subItemToken16 = ProtoWriter.StartSubItem(worldBossEventData, dest);
			Write((ICDataSequence)worldBossEventData, dest);
			ProtoWriter.EndSubItem(subItemToken16, dest);
		}
	}

	/// <summary>
	/// Reads an ICNotifySequenceData, merging into value when one is given, and never returns null.
	/// Each of fields 1 to 16 follows the same pattern: ensure the target exists, pass its current
	/// member to the nested reader, and store the result.
	/// </summary>
	private static ICNotifySequenceData Read(ICNotifySequenceData value, ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			// One token variable serves every case, because each case opens and closes its
			// sub-item before continuing.
			SubItemToken subItemToken;
			switch(num)
			{
				case 1:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					// The current member is passed in so that a field occurring twice, or a read
					// into an existing object, merges into the same nested object instead of
					// replacing it.
					BingoEventSequence bingoEventData = value.BingoEventData;
					subItemToken = ProtoReader.StartSubItem(source);
					// The cast picks the ICDataSequence overload of Read, and casting the result
					// back requires that reader to return the field's concrete type.
					BingoEventSequence bingoEventSequence = (BingoEventSequence)Read((ICDataSequence)bingoEventData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					// The member is assigned only when the nested read returned an object, so a
					// null result keeps the previous value.
					if(bingoEventSequence != null)
					{
						value.BingoEventData = bingoEventSequence;
					}
					continue;
				case 2:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					SaleCashDataSequence cashData = value.CashData;
					subItemToken = ProtoReader.StartSubItem(source);
					SaleCashDataSequence saleCashDataSequence = (SaleCashDataSequence)Read((ICDataSequence)cashData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(saleCashDataSequence != null)
					{
						value.CashData = saleCashDataSequence;
					}
					continue;
				case 3:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					SaleCoinDataSequence coinData = value.CoinData;
					subItemToken = ProtoReader.StartSubItem(source);
					SaleCoinDataSequence saleCoinDataSequence = (SaleCoinDataSequence)Read((ICDataSequence)coinData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(saleCoinDataSequence != null)
					{
						value.CoinData = saleCoinDataSequence;
					}
					continue;
				case 4:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					// Field 4 maps to CoinPackageData here, while the counter message uses field 4
					// for CoinSequence.
					SaleCoinPackageDataSequence coinPackageData = value.CoinPackageData;
					subItemToken = ProtoReader.StartSubItem(source);
					SaleCoinPackageDataSequence saleCoinPackageDataSequence = (SaleCoinPackageDataSequence)Read((ICDataSequence)coinPackageData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(saleCoinPackageDataSequence != null)
					{
						value.CoinPackageData = saleCoinPackageDataSequence;
					}
					continue;
				case 5:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					// The local type name ConnecitonTimeDataSequence is the declared type of the
					// ConnectionTimeData member, and its spelling must match that declaration.
					ConnecitonTimeDataSequence connectionTimeData = value.ConnectionTimeData;
					subItemToken = ProtoReader.StartSubItem(source);
					ConnecitonTimeDataSequence connecitonTimeDataSequence = (ConnecitonTimeDataSequence)Read((ICDataSequence)connectionTimeData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(connecitonTimeDataSequence != null)
					{
						value.ConnectionTimeData = connecitonTimeDataSequence;
					}
					continue;
				case 6:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					EpicHeroEventSequence epicHeroEventData = value.EpicHeroEventData;
					subItemToken = ProtoReader.StartSubItem(source);
					EpicHeroEventSequence epicHeroEventSequence = (EpicHeroEventSequence)Read((ICDataSequence)epicHeroEventData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(epicHeroEventSequence != null)
					{
						value.EpicHeroEventData = epicHeroEventSequence;
					}
					continue;
				case 7:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					LobbyIconDataSequence lobbyIconData = value.LobbyIconData;
					subItemToken = ProtoReader.StartSubItem(source);
					LobbyIconDataSequence lobbyIconDataSequence = (LobbyIconDataSequence)Read((ICDataSequence)lobbyIconData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(lobbyIconDataSequence != null)
					{
						value.LobbyIconData = lobbyIconDataSequence;
					}
					continue;
				case 8:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					LoginBonusDataSequence loginBonusData = value.LoginBonusData;
					subItemToken = ProtoReader.StartSubItem(source);
					LoginBonusDataSequence loginBonusDataSequence = (LoginBonusDataSequence)Read((ICDataSequence)loginBonusData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(loginBonusDataSequence != null)
					{
						value.LoginBonusData = loginBonusDataSequence;
					}
					continue;
				case 9:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					OperationEventSequence operationEventData = value.OperationEventData;
					subItemToken = ProtoReader.StartSubItem(source);
					OperationEventSequence operationEventSequence = (OperationEventSequence)Read((ICDataSequence)operationEventData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(operationEventSequence != null)
					{
						value.OperationEventData = operationEventSequence;
					}
					continue;
				case 10:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					PVP1TimeDataSequence pVP1TimeData = value.PVP1TimeData;
					subItemToken = ProtoReader.StartSubItem(source);
					PVP1TimeDataSequence pVP1TimeDataSequence = (PVP1TimeDataSequence)Read((ICDataSequence)pVP1TimeData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(pVP1TimeDataSequence != null)
					{
						value.PVP1TimeData = pVP1TimeDataSequence;
					}
					continue;
				case 11:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					PVP3TimeDataSequence pVP3TimeData = value.PVP3TimeData;
					subItemToken = ProtoReader.StartSubItem(source);
					PVP3TimeDataSequence pVP3TimeDataSequence = (PVP3TimeDataSequence)Read((ICDataSequence)pVP3TimeData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(pVP3TimeDataSequence != null)
					{
						value.PVP3TimeData = pVP3TimeDataSequence;
					}
					continue;
				case 12:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					SalePackageDataSequence packageData = value.PackageData;
					subItemToken = ProtoReader.StartSubItem(source);
					SalePackageDataSequence salePackageDataSequence = (SalePackageDataSequence)Read((ICDataSequence)packageData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(salePackageDataSequence != null)
					{
						value.PackageData = salePackageDataSequence;
					}
					continue;
				case 13:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					PhoneNumberEventSequence phoneNumberEventData = value.PhoneNumberEventData;
					subItemToken = ProtoReader.StartSubItem(source);
					PhoneNumberEventSequence phoneNumberEventSequence = (PhoneNumberEventSequence)Read((ICDataSequence)phoneNumberEventData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(phoneNumberEventSequence != null)
					{
						value.PhoneNumberEventData = phoneNumberEventSequence;
					}
					continue;
				case 14:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					ProhibitedWordSequence prohibitedWordData = value.ProhibitedWordData;
					subItemToken = ProtoReader.StartSubItem(source);
					ProhibitedWordSequence prohibitedWordSequence = (ProhibitedWordSequence)Read((ICDataSequence)prohibitedWordData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(prohibitedWordSequence != null)
					{
						value.ProhibitedWordData = prohibitedWordSequence;
					}
					continue;
				case 15:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					// Field 15 goes through the ICDataSequence overload as well, not through the
					// RaidTimeDataSequence reader defined earlier in this file.
					RaidTimeDataSequence raidTimeData = value.RaidTimeData;
					subItemToken = ProtoReader.StartSubItem(source);
					RaidTimeDataSequence raidTimeDataSequence = (RaidTimeDataSequence)Read((ICDataSequence)raidTimeData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(raidTimeDataSequence != null)
					{
						value.RaidTimeData = raidTimeDataSequence;
					}
					continue;
				case 16:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					WorldBossEventSequence worldBossEventData = value.WorldBossEventData;
					subItemToken = ProtoReader.StartSubItem(source);
					WorldBossEventSequence worldBossEventSequence = (WorldBossEventSequence)Read((ICDataSequence)worldBossEventData, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if(worldBossEventSequence != null)
					{
						value.WorldBossEventData = worldBossEventSequence;
					}
					continue;
				// Unknown fields create the object if needed and are skipped, so a message
				// carrying field numbers above 16 still loads its known members.
				default:
					if(value == null)
					{
						value = new ICNotifySequenceData();
						ProtoReader.NoteObject(value, source);
					}
					source.SkipField();
					continue;
			}
		}
		// A message with no fields at all yields a new, empty, registered instance.
		if(value == null)
		{
			value = new ICNotifySequenceData();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes an ICSequenceData as up to sixteen varint fields, one per counter, rejecting
	/// subclasses in the same way as the notification writer.
	/// </summary>
	private static void Write(ICSequenceData value, ProtoWriter dest)
	{
		Type type = value.GetType();
		if(type != typeof(ICSequenceData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ICSequenceData), type);
		}
		long bingoSequence = value.BingoSequence;
		// Zero counters are omitted, so zero and absent look the same on the wire. For example, a
		// BingoSequence of 5 becomes the header byte 0x08 (field 1 shifted left by 3, wire type 0)
		// followed by 0x05.
		if(bingoSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// WriteInt64 with the Variant wire type writes a negative value as its
			// two's-complement 64-bit form, which takes ten bytes, so negative counters are costly
			// but still round-trip.
			ProtoWriter.WriteInt64(bingoSequence, dest);
		}
		long cashSequence = value.CashSequence;
		if(cashSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(cashSequence, dest);
		}
		// Field 3 is CoinPackageSequence and field 4 is CoinSequence, the reverse of fields 3 and
		// 4 in the notification message, so edits must keep each message's own numbering.
		long coinPackageSequence = value.CoinPackageSequence;
		if(coinPackageSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(coinPackageSequence, dest);
		}
		long coinSequence = value.CoinSequence;
		if(coinSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(coinSequence, dest);
		}
		long connectionTimeSequence = value.ConnectionTimeSequence;
		if(connectionTimeSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(connectionTimeSequence, dest);
		}
		long epicHeroSequence = value.EpicHeroSequence;
		if(epicHeroSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(epicHeroSequence, dest);
		}
		long lobbyIconSequence = value.LobbyIconSequence;
		if(lobbyIconSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt64(lobbyIconSequence, dest);
		}
		long loginBonusSequence = value.LoginBonusSequence;
		if(loginBonusSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt64(loginBonusSequence, dest);
		}
		long operationSequence = value.OperationSequence;
		if(operationSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt64(operationSequence, dest);
		}
		// Fields 10 and 11 carry PVP1TimeSequence and PVP3TimeSequence, matching fields 10 and 11
		// of the notification message.
		long pVP1TimeSequence = value.PVP1TimeSequence;
		if(pVP1TimeSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pVP1TimeSequence, dest);
		}
		long pVP3TimeSequence = value.PVP3TimeSequence;
		if(pVP3TimeSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt64(pVP3TimeSequence, dest);
		}
		long packageSequence = value.PackageSequence;
		if(packageSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt64(packageSequence, dest);
		}
		long phoneNumberSequence = value.PhoneNumberSequence;
		if(phoneNumberSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteInt64(phoneNumberSequence, dest);
		}
		long prohibitedWordSequence = value.ProhibitedWordSequence;
		if(prohibitedWordSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteInt64(prohibitedWordSequence, dest);
		}
		long raidTimeSequence = value.RaidTimeSequence;
		if(raidTimeSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteInt64(raidTimeSequence, dest);
		}
		// WorldBossSequence is the last field, 16; a new counter would need a new, unused field
		// number rather than a renumbering of the existing ones.
		long worldBossSequence = value.WorldBossSequence;
		if(worldBossSequence != 0L)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
			ProtoWriter.WriteInt64(worldBossSequence, dest);
		}
	}
}

public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Decodes a GCVIPMapInfoAnsPacket from the reader. Field numbers 1 to 7 each fill one
	/// dictionary property: 1 PaymentCountMap, 2 VIPCheckLevelMap, 3 VIPItemMap, 4
	/// VIPItemPurchaseGroupCountMap, 5 VIPProvideCountMap, 6 VIPProvideMap, 7
	/// VIPPurchaseLimitGoodsMap. Every other field number is skipped. When obj is passed in,
	/// entries are added to the dictionaries it already holds; when obj is null, a new packet is
	/// created on the first field or at the end.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket Read(global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
		// the loop; each pass handles one field header and its value.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// These two locals are set up again on each pass but only the field 1 branch at the
			// bottom of the loop uses them.
			System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem> paymentCounts = default(System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem>);
			System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem> oldPaymentCounts = default(System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem>);
			// The nested inequality tests form a dispatch on field number, with the innermost
			// branch handling numbers outside 1 to 7 and each outer level handling one known
			// number.
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (field != 6)
								{
									if (field != 7)
									{
										// An unknown field still forces the packet to exist, so a
										// message made only of unknown fields decodes to an empty
										// packet rather than null.
										if (obj == null)
										{
											global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
											// NoteObject registers the new instance with the
											// reader before any of its content is read, which
											// protobuf-net needs for reference tracking of objects
											// under construction.
											ProtoBuf.ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										// SkipField consumes the value of the unrecognised field
										// by its wire type, so the next ReadFieldHeader starts at
										// the following field.
										reader.SkipField();
										continue;
									}
									if (obj == null)
									{
										global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
										ProtoBuf.ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									// Field 7, string keys to PurchaseLitmitGoods values. The
									// existing dictionary is reused so entries already present on
									// a supplied obj are kept and new ones are appended.
									System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods> limitGoods = obj.VIPPurchaseLimitGoodsMap;
									// The original reference is kept so the code can tell
									// afterwards whether a new dictionary had to be created.
									System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods> oldLimitGoods = limitGoods;
									if (limitGoods == null)
									{
										limitGoods = new System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods>();
									}
									// The field number is captured so the loop below can keep
									// consuming entries for as long as the next header repeats
									// this same number.
									int limitGoodsField = reader.FieldNumber;
									// A protobuf map is encoded as repeated length-delimited
									// entries, each holding a key and a value; this do-while reads
									// one entry per pass and always runs at least once because the
									// header for the first entry has already been read.
									do
									{
										System.Collections.Generic.Dictionary<string, global::SytaVia.PurchaseLitmitGoods> target = limitGoods;
										System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods> empty = default(System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>);
										// The default pair is only a seed passed to the pair Read
										// overload, which returns the decoded key and value.
										System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods> seed = empty;
										// StartSubItem limits the reader to this entry's length
										// prefix, and EndSubItem must be called with the same
										// token afterwards to check that exactly that many bytes
										// were consumed.
										ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
										// The overload is picked by the static type of seed, so
										// this call goes to the KeyValuePair<string,
										// PurchaseLitmitGoods> reader.
										System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods> entry = Read(seed, reader);
										ProtoBuf.ProtoReader.EndSubItem(token, reader);
										((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, global::SytaVia.PurchaseLitmitGoods>>)target).Add(entry);
									}
									while (reader.TryReadFieldHeader(limitGoodsField));
									// After this line the variable is non-null only when a new
									// dictionary was created. An existing dictionary was filled in
									// place and needs no setter call.
									oldLimitGoods = ((oldLimitGoods != limitGoods) ? limitGoods : null);
									if (oldLimitGoods != null)
									{
										// Example: if VIPPurchaseLimitGoodsMap was null and two
										// entries arrive, a new dictionary with two pairs is
										// assigned here; if it already held one pair, it now holds
										// three and the setter is not called.
										obj.VIPPurchaseLimitGoodsMap = oldLimitGoods;
									}
									// If entries for this field number appear again later in the
									// stream, not next to each other, the branch runs again and
									// appends to the dictionary that was assigned now.
									continue;
								}
								if (obj == null)
								{
									global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
									ProtoBuf.ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								// Field 6, int keys to DateTime values, read with the same
								// reuse-or-create and append pattern as field 7.
								System.Collections.Generic.Dictionary<int, System.DateTime> provides = obj.VIPProvideMap;
								System.Collections.Generic.Dictionary<int, System.DateTime> oldProvides = provides;
								if (provides == null)
								{
									provides = new System.Collections.Generic.Dictionary<int, System.DateTime>();
								}
								// Consecutive entries with this field number are consumed together
								// by the loop below.
								int provideField = reader.FieldNumber;
								do
								{
									System.Collections.Generic.Dictionary<int, System.DateTime> target = provides;
									System.Collections.Generic.KeyValuePair<int, System.DateTime> empty = default(System.Collections.Generic.KeyValuePair<int, System.DateTime>);
									System.Collections.Generic.KeyValuePair<int, System.DateTime> seed = empty;
									ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
									// Resolves to the KeyValuePair<int, DateTime> reader overload,
									// which is not the one used by the other int-keyed fields.
									System.Collections.Generic.KeyValuePair<int, System.DateTime> entry = Read(seed, reader);
									ProtoBuf.ProtoReader.EndSubItem(token, reader);
									((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, System.DateTime>>)target).Add(entry);
								}
								while (reader.TryReadFieldHeader(provideField));
								// The property setter is called only for a newly created
								// dictionary.
								oldProvides = ((oldProvides != provides) ? provides : null);
								if (oldProvides != null)
								{
									obj.VIPProvideMap = oldProvides;
								}
								continue;
							}
							if (obj == null)
							{
								global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
								ProtoBuf.ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							// Field 5, int keys to ProvideCount values; duplicate keys throw from
							// the Add below, as in the other map fields.
							System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount> provideCounts = obj.VIPProvideCountMap;
							System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount> oldProvideCounts = provideCounts;
							if (provideCounts == null)
							{
								provideCounts = new System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount>();
							}
							// The number of the current field is the one TryReadFieldHeader must
							// match to keep reading entries.
							int provideCountField = reader.FieldNumber;
							do
							{
								System.Collections.Generic.Dictionary<int, global::SytaVia.ProvideCount> target = provideCounts;
								System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount> empty = default(System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>);
								System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount> seed = empty;
								ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
								System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount> entry = Read(seed, reader);
								ProtoBuf.ProtoReader.EndSubItem(token, reader);
								((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::SytaVia.ProvideCount>>)target).Add(entry);
							}
							while (reader.TryReadFieldHeader(provideCountField));
							// An existing VIPProvideCountMap was updated in place, so nothing
							// needs to be assigned.
							oldProvideCounts = ((oldProvideCounts != provideCounts) ? provideCounts : null);
							if (oldProvideCounts != null)
							{
								obj.VIPProvideCountMap = oldProvideCounts;
							}
							continue;
						}
						if (obj == null)
						{
							global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// Field 4, string keys to int counts, one length-delimited entry per pair.
						System.Collections.Generic.Dictionary<string, int> groupCounts = obj.VIPItemPurchaseGroupCountMap;
						System.Collections.Generic.Dictionary<string, int> oldGroupCounts = groupCounts;
						if (groupCounts == null)
						{
							groupCounts = new System.Collections.Generic.Dictionary<string, int>();
						}
						int groupCountField = reader.FieldNumber;
						do
						{
							System.Collections.Generic.Dictionary<string, int> target = groupCounts;
							System.Collections.Generic.KeyValuePair<string, int> empty = default(System.Collections.Generic.KeyValuePair<string, int>);
							System.Collections.Generic.KeyValuePair<string, int> seed = empty;
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Resolves to the KeyValuePair<string, int> reader overload.
							System.Collections.Generic.KeyValuePair<string, int> entry = Read(seed, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, int>>)target).Add(entry);
						}
						while (reader.TryReadFieldHeader(groupCountField));
						// Assigns only when the property was null on entry.
						oldGroupCounts = ((oldGroupCounts != groupCounts) ? groupCounts : null);
						if (oldGroupCounts != null)
						{
							obj.VIPItemPurchaseGroupCountMap = oldGroupCounts;
						}
						continue;
					}
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Field 3, int keys to SaleCashItemPurchase values. Example: entries A and B,
					// then a field 1 entry, then entry C for field 3 fill VIPItemMap in two
					// passes, with C appended to the dictionary created in the first pass.
					System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase> items = obj.VIPItemMap;
					System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase> oldItems = items;
					if (items == null)
					{
						items = new System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase>();
					}
					// Only consecutive headers with this number are consumed in this pass.
					int itemField = reader.FieldNumber;
					do
					{
						System.Collections.Generic.Dictionary<int, global::SytaVia.SaleCashItemPurchase> target = items;
						System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase> empty = default(System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>);
						System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase> seed = empty;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase> entry = Read(seed, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::SytaVia.SaleCashItemPurchase>>)target).Add(entry);
					}
					while (reader.TryReadFieldHeader(itemField));
					// Non-null only when the dictionary was created in this pass.
					oldItems = ((oldItems != items) ? items : null);
					if (oldItems != null)
					{
						obj.VIPItemMap = oldItems;
					}
					continue;
				}
				if (obj == null)
				{
					global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Field 2, int keys to PackageCheckData values.
				System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData> checkLevels = obj.VIPCheckLevelMap;
				System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData> oldCheckLevels = checkLevels;
				if (checkLevels == null)
				{
					checkLevels = new System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData>();
				}
				// The field number for the entries that follow, checked after each entry.
				int checkLevelField = reader.FieldNumber;
				do
				{
					System.Collections.Generic.Dictionary<int, global::SytaVia.PackageCheckData> target = checkLevels;
					System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData> empty = default(System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>);
					System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData> seed = empty;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData> entry = Read(seed, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::SytaVia.PackageCheckData>>)target).Add(entry);
				}
				while (reader.TryReadFieldHeader(checkLevelField));
				// A supplied, non-null VIPCheckLevelMap is appended to in place and not replaced.
				oldCheckLevels = ((oldCheckLevels != checkLevels) ? checkLevels : null);
				if (oldCheckLevels != null)
				{
					obj.VIPCheckLevelMap = oldCheckLevels;
				}
				continue;
			}
			// Field 1 reaches this point because every inner test failed at the first level.
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Field 1, int keys to PaymentCountItem values, uses the locals declared at the top of
			// the loop but follows the same reuse-or-create and append pattern.
			paymentCounts = obj.PaymentCountMap;
			oldPaymentCounts = paymentCounts;
			if (paymentCounts == null)
			{
				paymentCounts = new System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem>();
			}
			// As in the other map fields, only headers repeating this number continue the loop.
			int paymentCountField = reader.FieldNumber;
			do
			{
				System.Collections.Generic.Dictionary<int, global::SytaVia.PaymentCountItem> target = paymentCounts;
				System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem> empty = default(System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>);
				System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem> seed = empty;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem> entry = Read(seed, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, global::SytaVia.PaymentCountItem>>)target).Add(entry);
			}
			while (reader.TryReadFieldHeader(paymentCountField));
			// Only a dictionary created here is assigned to PaymentCountMap.
			oldPaymentCounts = ((oldPaymentCounts != paymentCounts) ? paymentCounts : null);
			if (oldPaymentCounts != null)
			{
				obj.PaymentCountMap = oldPaymentCounts;
			}
		}
		// An empty message never enters the loop, so a new packet is created here and the method
		// does not return null.
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket created = new global::M2Share.Packet.CGPacket.GCVIPMapInfoAnsPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises CGUpdateProvideRuleRewardReqPacket, which has no fields on the wire, so only the
	/// type check runs and nothing is written.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket obj, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact declared type is accepted; a derived type throws through
		// ThrowUnexpectedSubtype. A null obj throws NullReferenceException at the GetType call.
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket), obj.GetType());
		}
	}

	/// <summary>
	/// Decodes CGUpdateProvideRuleRewardReqPacket by skipping every field, so the result is always
	/// a packet with no values read from the stream.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket Read(global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket created = new global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Every field number is unknown to this packet, so each one is consumed and discarded.
			reader.SkipField();
		}
		// An empty message still yields a new, registered instance.
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket created = new global::M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises GCUpdateProvideRuleRewardAnsPacket as a single field 1 carrying errorCode.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket), obj.GetType());
		}
		global::SytaVia.ContentsErrorCode errorCode = obj.errorCode;
		// The zero value is left out of the stream, so a zero code and an absent field look the
		// same to a reader.
		if ((int)errorCode != 0)
		{
			// Field 1 with Variant wire type; the enum is sent as its int value.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
		}
	}

	/// <summary>
	/// Decodes GCUpdateProvideRuleRewardAnsPacket; only field 1 is read and any other field is
	/// skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket Read(global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (obj == null)
				{
					global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket created = new global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
				continue;
			}
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket created = new global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// The int is cast to ContentsErrorCode without checking that the value is a defined
			// member. If field 1 is absent, errorCode keeps whatever value the packet had before
			// reading.
			global::SytaVia.ContentsErrorCode errorCode = (global::SytaVia.ContentsErrorCode)reader.ReadInt32();
			obj.errorCode = errorCode;
		}
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket created = new global::M2Share.Packet.CGPacket.GCUpdateProvideRuleRewardAnsPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises CGPackageCondBuyItemCountReqPacket, which carries no fields, so after the
	/// exact-type check nothing is written.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket), obj.GetType());
		}
	}

	/// <summary>
	/// Decodes CGPackageCondBuyItemCountReqPacket by skipping every field and returning a new or
	/// supplied instance.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket Read(global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket created = new global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket created = new global::M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises GCPackageCondBuyItemCountAnsPacket as field 1 FirstPaymentProductId, field 2
	/// FirstPaymentTime and repeated field 3 for PurchaseItemList.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket), obj.GetType());
		}
		int firstPaymentProductId = obj.FirstPaymentProductId;
		// A zero product id is left out, so a reader leaves its own value in place for that field.
		if (firstPaymentProductId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(firstPaymentProductId, writer);
		}
		// FirstPaymentTime is written without a default check, so field 2 is present in every
		// encoded message.
		System.DateTime firstPaymentTime = obj.FirstPaymentTime;
		// Wire type String means length-delimited; BclHelpers.WriteDateTime writes the time as a
		// nested message under this header.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		ProtoBuf.BclHelpers.WriteDateTime(firstPaymentTime, writer);
		System.Collections.Generic.List<global::SytaVia.PurchaseItem> purchaseItemList = obj.PurchaseItemList;
		// A null list writes nothing; an empty list also writes nothing because the loop body
		// never runs, so the two cannot be told apart on the wire.
		if (purchaseItemList != null)
		{
			System.Collections.Generic.List<global::SytaVia.PurchaseItem> list = purchaseItemList;
			using (System.Collections.Generic.List<global::SytaVia.PurchaseItem>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::SytaVia.PurchaseItem current = enumerator.Current;
					// Each element gets its own field 3 header, the unpacked encoding that the
					// Read method below consumes with TryReadFieldHeader.
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					// StartSubItem reserves the length prefix for this element, and EndSubItem
					// fills it in once the nested Write has finished.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					// Goes to the PurchaseItem Write overload, which encodes the element's own
					// fields inside the sub-message.
					Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Decodes GCPackageCondBuyItemCountAnsPacket, reading fields 1 to 3 in any order and skipping
	/// the rest.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket Read(global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
						continue;
					}
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// Field 3 appends to an existing PurchaseItemList rather than clearing it, so
					// decoding into a supplied packet adds to any items it already holds.
					System.Collections.Generic.List<global::SytaVia.PurchaseItem> items = obj.PurchaseItemList;
					System.Collections.Generic.List<global::SytaVia.PurchaseItem> oldItems = items;
					if (items == null)
					{
						items = new System.Collections.Generic.List<global::SytaVia.PurchaseItem>();
					}
					// Consecutive field 3 headers are consumed in one pass of the loop below.
					int fieldNumber = reader.FieldNumber;
					do
					{
						System.Collections.Generic.List<global::SytaVia.PurchaseItem> target = items;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null, cast so the PurchaseItem overload is chosen, makes that
						// reader create a new item for each element.
						global::SytaVia.PurchaseItem item = Read((global::SytaVia.PurchaseItem)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						target.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Only a newly created list is assigned back to the property.
					oldItems = ((oldItems != items) ? items : null);
					if (oldItems != null)
					{
						obj.PurchaseItemList = oldItems;
					}
					continue;
				}
				if (obj == null)
				{
					global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Reads the nested DateTime message written by BclHelpers.WriteDateTime for field
				// 2.
				System.DateTime firstPaymentTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
				obj.FirstPaymentTime = firstPaymentTime;
				continue;
			}
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Field 1 is read as a plain int32 varint.
			int firstPaymentProductId = reader.ReadInt32();
			obj.FirstPaymentProductId = firstPaymentProductId;
		}
		// An empty message gives a new packet whose properties keep their constructor values.
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCPackageCondBuyItemCountAnsPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises CGBuyItemCountReqPacket, which has no fields; only the exact-type check runs.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket), obj.GetType());
		}
	}

	/// <summary>
	/// Decodes CGBuyItemCountReqPacket by skipping every field.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket Read(global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket created = new global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket created = new global::M2Share.Packet.CGPacket.CGBuyItemCountReqPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises GCBuyItemCountAnsPacket as field 1 CashBuyCount and field 2 PackageBuyCount, each
	/// only when nonzero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket), obj.GetType());
		}
		// Example: CashBuyCount 3 and PackageBuyCount 0 encode as the two bytes 0x08 0x03, the
		// header (1 << 3) | 0 for field 1 Variant followed by the value 3, with field 2 left out.
		int cashBuyCount = obj.CashBuyCount;
		if (cashBuyCount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(cashBuyCount, writer);
		}
		// A zero PackageBuyCount is not written, so a reader of that message leaves
		// PackageBuyCount untouched.
		int packageBuyCount = obj.PackageBuyCount;
		if (packageBuyCount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(packageBuyCount, writer);
		}
	}

	/// <summary>
	/// Decodes GCBuyItemCountAnsPacket; field 1 sets CashBuyCount, field 2 sets PackageBuyCount,
	/// and other fields are skipped.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket Read(global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (obj == null)
					{
						global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
					continue;
				}
				if (obj == null)
				{
					global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Field 2. If it repeats in the stream, the last value read wins.
				int packageBuyCount = reader.ReadInt32();
				obj.PackageBuyCount = packageBuyCount;
				continue;
			}
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Field 1. In the example above, the bytes 0x08 0x03 set CashBuyCount to 3 here.
			int cashBuyCount = reader.ReadInt32();
			obj.CashBuyCount = cashBuyCount;
		}
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket created = new global::M2Share.Packet.CGPacket.GCBuyItemCountAnsPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises CGEventShop7DayBuyReqPacket as a single field 1 holding Day.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket), obj.GetType());
		}
		int day = obj.Day;
		// Day 0 is left out of the stream, so on the wire it is the same as an absent field.
		if (day != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(day, writer);
		}
	}

	/// <summary>
	/// Decodes CGEventShop7DayBuyReqPacket, reading field 1 into Day and skipping everything else.
	/// </summary>
	private static global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket Read(global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (obj == null)
				{
					global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket created = new global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
				continue;
			}
			if (obj == null)
			{
				global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket created = new global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				obj = created;
			}
			// Day keeps its previous value when field 1 is absent, which is how a zero Day
			// arrives.
			int day = reader.ReadInt32();
			obj.Day = day;
		}
		if (obj == null)
		{
			global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket created = new global::M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Serialises GCEventShop7DayBuyAnsPacket as field 1 Day, field 2 ErrorCode and field 3
	/// RewardId, each left out when zero.
	/// </summary>
	private static void Write(global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::M2Share.Packet.CGPacket.GCEventShop7DayBuyAnsPacket), obj.GetType());
		}
		int day = obj.Day;
		if (day != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(day, writer);
		}
		// ErrorCode is written as its int value under field 2.
		global::SytaVia.ContentsErrorCode errorCode = obj.ErrorCode;
		if ((int)errorCode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, writer);
		}
		// RewardId is a long and is written with WriteInt64 as a varint under field 3; 0L is left
		// out like the other defaults.
		long rewardId = obj.RewardId;
		if (rewardId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(rewardId, writer);
		}
	}
}

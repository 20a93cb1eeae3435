/*
 * Converts cash-shop purchase records, package check data, recharge assets and StateSnapshot stat
 * blocks to and from protocol buffer streams through protobuf-net's ProtoWriter and ProtoReader.
 * Each Write first insists on the exact declared type, then emits properties in ascending
 * field-number order, leaving out zero integers, zero enums and null strings but always writing
 * DateTime fields. Each Read loops over field headers and dispatches on the number, creating its
 * target only when needed and registering it with NoteObject. Passing null to a Read yields a new
 * instance, while passing an existing one merges the incoming fields into it. Unknown field
 * numbers are skipped, so streams carrying extra fields still load.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Fills a StateSnapshot from fields 1 to 26, whose numbers follow the alphabetical order of
	/// the property names, from 1 (ACC) to 26 (TOWNBATTLE_DEF). Field 14 (IsShiledEquipped) is read
	/// as a boolean and every other field as a 32-bit integer. Field k is handled in the else of
	/// the `num != k` test, so deeper nesting means a higher number. For example, header 15 passes
	/// the tests for 1 to 14, fails the test for 15, and lands in the MAX_HP branch.
	/// </summary>
	private static StateSnapshot Read(StateSnapshot A_0, ProtoReader A_1)
	{
		int num;
		// ReadFieldHeader returns the next field's number, or 0 once the current message or stream
		// has no more fields, which ends the loop. Fields may arrive in any order because each one
		// is dispatched by its number.
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															if (num != 13)
															{
																if (num != 14)
																{
																	if (num != 15)
																	{
																		if (num != 16)
																		{
																			if (num != 17)
																			{
																				if (num != 18)
																				{
																					if (num != 19)
																					{
																						if (num != 20)
																						{
																							if (num != 21)
																							{
																								if (num != 22)
																								{
																									if (num != 23)
																									{
																										if (num != 24)
																										{
																											if (num != 25)
																											{
																												if (num != 26)
																												{
																													// Reached for any number above 26. SkipField
																													// consumes the payload according to its wire type so
																													// the next header lines up. The instance is still
																													// created here, so a message holding only unknown
																													// fields still returns an object.
																													if (A_0 == null)
																													{
																														StateSnapshot stateSnapshot = new StateSnapshot();
																														// NoteObject registers the new instance with the
																														// reader before any field is stored on it. Each
																														// branch repeats this lazy creation, so whichever
																														// field arrives first creates the object exactly
																														// once.
																														ProtoReader.NoteObject(stateSnapshot, A_1);
																														A_0 = stateSnapshot;
																													}
																													A_1.SkipField();
																												}
																												else
																												{
																													if (A_0 == null)
																													{
																														StateSnapshot stateSnapshot2 = new StateSnapshot();
																														ProtoReader.NoteObject(stateSnapshot2, A_1);
																														A_0 = stateSnapshot2;
																													}
																													// Field 26. ReadInt32 decodes the varint; if the
																													// same field appears again later, the later value
																													// overwrites this one, so the last occurrence wins.
																													int num2 = A_1.ReadInt32();
																													A_0.TOWNBATTLE_DEF = num2;
																												}
																											}
																											else
																											{
																												if (A_0 == null)
																												{
																													StateSnapshot stateSnapshot3 = new StateSnapshot();
																													ProtoReader.NoteObject(stateSnapshot3, A_1);
																													A_0 = stateSnapshot3;
																												}
																												int num2;
																												num2 = A_1.ReadInt32();
																												// Field 25.
																												A_0.TOWNBATTLE_ATK = num2;
																											}
																										}
																										else
																										{
																											if (A_0 == null)
																											{
																												StateSnapshot stateSnapshot4 = new StateSnapshot();
																												ProtoReader.NoteObject(stateSnapshot4, A_1);
																												A_0 = stateSnapshot4;
																											}
																											int num2;
																											num2 = A_1.ReadInt32();
																											// Field 24.
																											A_0.SKILL_DMG_RATE = num2;
																										}
																									}
																									else
																									{
																										if (A_0 == null)
																										{
																											StateSnapshot stateSnapshot5 = new StateSnapshot();
																											ProtoReader.NoteObject(stateSnapshot5, A_1);
																											A_0 = stateSnapshot5;
																										}
																										int num2;
																										num2 = A_1.ReadInt32();
																										A_0.SKILL_ACC = num2;
																									}
																								}
																								else
																								{
																									if (A_0 == null)
																									{
																										StateSnapshot stateSnapshot6 = new StateSnapshot();
																										ProtoReader.NoteObject(stateSnapshot6, A_1);
																										A_0 = stateSnapshot6;
																									}
																									int num2;
																									num2 = A_1.ReadInt32();
																									// Field 22.
																									A_0.RESISTANCE = num2;
																								}
																							}
																							else
																							{
																								if (A_0 == null)
																								{
																									StateSnapshot stateSnapshot7 = new StateSnapshot();
																									ProtoReader.NoteObject(stateSnapshot7, A_1);
																									A_0 = stateSnapshot7;
																								}
																								int num2;
																								num2 = A_1.ReadInt32();
																								A_0.RECEIVE_HEAL_BONUS_RATE = num2;
																							}
																						}
																						else
																						{
																							if (A_0 == null)
																							{
																								StateSnapshot stateSnapshot8 = new StateSnapshot();
																								ProtoReader.NoteObject(stateSnapshot8, A_1);
																								A_0 = stateSnapshot8;
																							}
																							int num2;
																							num2 = A_1.ReadInt32();
																							// Field 20.
																							A_0.PVP_DEF = num2;
																						}
																					}
																					else
																					{
																						if (A_0 == null)
																						{
																							StateSnapshot stateSnapshot9 = new StateSnapshot();
																							ProtoReader.NoteObject(stateSnapshot9, A_1);
																							A_0 = stateSnapshot9;
																						}
																						int num2;
																						num2 = A_1.ReadInt32();
																						A_0.PVP_ATK = num2;
																					}
																				}
																				else
																				{
																					if (A_0 == null)
																					{
																						StateSnapshot stateSnapshot10 = new StateSnapshot();
																						ProtoReader.NoteObject(stateSnapshot10, A_1);
																						A_0 = stateSnapshot10;
																					}
																					int num2;
																					num2 = A_1.ReadInt32();
																					// Field 18.
																					A_0.PARRY = num2;
																				}
																			}
																			else
																			{
																				if (A_0 == null)
																				{
																					StateSnapshot stateSnapshot11 = new StateSnapshot();
																					ProtoReader.NoteObject(stateSnapshot11, A_1);
																					A_0 = stateSnapshot11;
																				}
																				int num2;
																				num2 = A_1.ReadInt32();
																				A_0.NO_DEF_RATE_RESISTANCE = num2;
																			}
																		}
																		else
																		{
																			if (A_0 == null)
																			{
																				StateSnapshot stateSnapshot12 = new StateSnapshot();
																				ProtoReader.NoteObject(stateSnapshot12, A_1);
																				A_0 = stateSnapshot12;
																			}
																			int num2;
																			num2 = A_1.ReadInt32();
																			// Field 16.
																			A_0.NO_DEF_RATE = num2;
																		}
																	}
																	else
																	{
																		if (A_0 == null)
																		{
																			StateSnapshot stateSnapshot13 = new StateSnapshot();
																			ProtoReader.NoteObject(stateSnapshot13, A_1);
																			A_0 = stateSnapshot13;
																		}
																		int num2;
																		num2 = A_1.ReadInt32();
																		// Field 15.
																		A_0.MAX_HP = num2;
																	}
																}
																else
																{
																	if (A_0 == null)
																	{
																		StateSnapshot stateSnapshot14 = new StateSnapshot();
																		ProtoReader.NoteObject(stateSnapshot14, A_1);
																		A_0 = stateSnapshot14;
																	}
																	bool isShiledEquipped;
																	// Field 14 is the only boolean in this message; a
																	// varint of 0 gives false and 1 gives true.
																	isShiledEquipped = A_1.ReadBoolean();
																	A_0.IsShiledEquipped = isShiledEquipped;
																}
															}
															else
															{
																if (A_0 == null)
																{
																	StateSnapshot stateSnapshot15 = new StateSnapshot();
																	ProtoReader.NoteObject(stateSnapshot15, A_1);
																	A_0 = stateSnapshot15;
																}
																int num2;
																num2 = A_1.ReadInt32();
																// Field 13.
																A_0.HP_REGEN = num2;
															}
														}
														else
														{
															if (A_0 == null)
															{
																StateSnapshot stateSnapshot16 = new StateSnapshot();
																ProtoReader.NoteObject(stateSnapshot16, A_1);
																A_0 = stateSnapshot16;
															}
															int num2;
															num2 = A_1.ReadInt32();
															A_0.HEAL_BONUS_RATE = num2;
														}
													}
													else
													{
														if (A_0 == null)
														{
															StateSnapshot stateSnapshot17 = new StateSnapshot();
															ProtoReader.NoteObject(stateSnapshot17, A_1);
															A_0 = stateSnapshot17;
														}
														int num2;
														num2 = A_1.ReadInt32();
														// Field 11.
														A_0.EVA = num2;
													}
												}
												else
												{
													if (A_0 == null)
													{
														StateSnapshot stateSnapshot18 = new StateSnapshot();
														ProtoReader.NoteObject(stateSnapshot18, A_1);
														A_0 = stateSnapshot18;
													}
													int num2;
													num2 = A_1.ReadInt32();
													A_0.DEF_PENETRATION = num2;
												}
											}
											else
											{
												if (A_0 == null)
												{
													StateSnapshot stateSnapshot19 = new StateSnapshot();
													ProtoReader.NoteObject(stateSnapshot19, A_1);
													A_0 = stateSnapshot19;
												}
												int num2;
												num2 = A_1.ReadInt32();
												// Field 9.
												A_0.DEF = num2;
											}
										}
										else
										{
											if (A_0 == null)
											{
												StateSnapshot stateSnapshot20 = new StateSnapshot();
												ProtoReader.NoteObject(stateSnapshot20, A_1);
												A_0 = stateSnapshot20;
											}
											int num2;
											num2 = A_1.ReadInt32();
											A_0.CRI_RESISTANCE = num2;
										}
									}
									else
									{
										if (A_0 == null)
										{
											StateSnapshot stateSnapshot21 = new StateSnapshot();
											ProtoReader.NoteObject(stateSnapshot21, A_1);
											A_0 = stateSnapshot21;
										}
										int num2;
										num2 = A_1.ReadInt32();
										// Field 7.
										A_0.CRI_DMG_RATE = num2;
									}
								}
								else
								{
									if (A_0 == null)
									{
										StateSnapshot stateSnapshot22 = new StateSnapshot();
										ProtoReader.NoteObject(stateSnapshot22, A_1);
										A_0 = stateSnapshot22;
									}
									int num2;
									num2 = A_1.ReadInt32();
									A_0.CRI = num2;
								}
							}
							else
							{
								if (A_0 == null)
								{
									StateSnapshot stateSnapshot23 = new StateSnapshot();
									ProtoReader.NoteObject(stateSnapshot23, A_1);
									A_0 = stateSnapshot23;
								}
								int num2;
								num2 = A_1.ReadInt32();
								// Field 5.
								A_0.BLK = num2;
							}
						}
						else
						{
							if (A_0 == null)
							{
								StateSnapshot stateSnapshot24 = new StateSnapshot();
								ProtoReader.NoteObject(stateSnapshot24, A_1);
								A_0 = stateSnapshot24;
							}
							int num2;
							num2 = A_1.ReadInt32();
							A_0.ATK_SPEED = num2;
						}
					}
					else
					{
						if (A_0 == null)
						{
							StateSnapshot stateSnapshot25 = new StateSnapshot();
							ProtoReader.NoteObject(stateSnapshot25, A_1);
							A_0 = stateSnapshot25;
						}
						int num2;
						num2 = A_1.ReadInt32();
						// Field 3.
						A_0.ATK_RND = num2;
					}
				}
				else
				{
					if (A_0 == null)
					{
						StateSnapshot stateSnapshot26 = new StateSnapshot();
						ProtoReader.NoteObject(stateSnapshot26, A_1);
						A_0 = stateSnapshot26;
					}
					int num2;
					num2 = A_1.ReadInt32();
					A_0.ATK = num2;
				}
			}
			else
			{
				if (A_0 == null)
				{
					StateSnapshot stateSnapshot28 = new StateSnapshot();
					ProtoReader.NoteObject(stateSnapshot28, A_1);
					A_0 = stateSnapshot28;
				}
				int num2;
				num2 = A_1.ReadInt32();
				// Field 1, the outermost else. A field absent from the stream leaves its property
				// at whatever the constructed or passed instance already held.
				A_0.ACC = num2;
			}
		}
		// Only true when the input had no fields at all, such as an empty sub-message. Creating
		// the instance here means the caller never gets null back.
		if (A_0 == null)
		{
			StateSnapshot stateSnapshot29 = new StateSnapshot();
			ProtoReader.NoteObject(stateSnapshot29, A_1);
			A_0 = stateSnapshot29;
		}
		return A_0;
	}

	/// <summary>
	/// Writes SaleCashItemPurchase as field 1 ExpirePurchaseTime, 2 Id, 3 PurchaseCount, 4
	/// PurchaseCountGroup and 5 PurchaseCountType. This layout matches the Read below it field for
	/// field.
	/// </summary>
	private static void Write(SaleCashItemPurchase A_0, ProtoWriter A_1)
	{
		// Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype throw
		// rather than be written with just these five fields.
		if (A_0.GetType() != typeof(SaleCashItemPurchase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SaleCashItemPurchase), A_0.GetType());
		}
		DateTime expirePurchaseTime = A_0.ExpirePurchaseTime;
		// The DateTime is written unconditionally, even when it holds its default value.
		// BclHelpers encodes it as a length-delimited sub-message, which is why the header uses
		// WireType.String.
		ProtoWriter.WriteFieldHeader(1, WireType.String, A_1);
		BclHelpers.WriteDateTime(expirePurchaseTime, A_1);
		int id = A_0.Id;
		// Zero is omitted. A reader then keeps whatever Id the new or passed instance already has,
		// so 0 round-trips only when that starting value is 0.
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(id, A_1);
		}
		int purchaseCount = A_0.PurchaseCount;
		if (purchaseCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(purchaseCount, A_1);
		}
		string purchaseCountGroup = A_0.PurchaseCountGroup;
		// Only null is omitted; an empty string is still written, as a field of length zero.
		if (purchaseCountGroup != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, A_1);
			ProtoWriter.WriteString(purchaseCountGroup, A_1);
		}
		ShopPurchaseCountType purchaseCountType = A_0.PurchaseCountType;
		// The enum member with value 0 is treated as unset and omitted. Any other member is
		// written as its underlying int in a varint.
		if (purchaseCountType != default(ShopPurchaseCountType))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, A_1);
			ProtoWriter.WriteInt32((int)purchaseCountType, A_1);
		}
	}

	/// <summary>
	/// Mirrors the writer above: 1 ExpirePurchaseTime, 2 Id, 3 PurchaseCount, 4 PurchaseCountGroup,
	/// 5 PurchaseCountType. Numbers above 5 are skipped.
	/// </summary>
	private static SaleCashItemPurchase Read(SaleCashItemPurchase A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (A_0 == null)
								{
									SaleCashItemPurchase saleCashItemPurchase = new SaleCashItemPurchase();
									ProtoReader.NoteObject(saleCashItemPurchase, A_1);
									A_0 = saleCashItemPurchase;
								}
								A_1.SkipField();
							}
							else
							{
								if (A_0 == null)
								{
									SaleCashItemPurchase saleCashItemPurchase2 = new SaleCashItemPurchase();
									ProtoReader.NoteObject(saleCashItemPurchase2, A_1);
									A_0 = saleCashItemPurchase2;
								}
								// The cast stores whatever integer arrives, including values that
								// no ShopPurchaseCountType member defines, because C# enum casts
								// do no range check.
								ShopPurchaseCountType purchaseCountType = (ShopPurchaseCountType)A_1.ReadInt32();
								A_0.PurchaseCountType = purchaseCountType;
							}
						}
						else
						{
							if (A_0 == null)
							{
								SaleCashItemPurchase saleCashItemPurchase3 = new SaleCashItemPurchase();
								ProtoReader.NoteObject(saleCashItemPurchase3, A_1);
								A_0 = saleCashItemPurchase3;
							}
							string purchaseCountGroup = A_1.ReadString();
							// The property is assigned only when a string came back; otherwise the
							// existing value is kept.
							if (purchaseCountGroup != null)
							{
								A_0.PurchaseCountGroup = purchaseCountGroup;
							}
						}
					}
					else
					{
						if (A_0 == null)
						{
							SaleCashItemPurchase saleCashItemPurchase4 = new SaleCashItemPurchase();
							ProtoReader.NoteObject(saleCashItemPurchase4, A_1);
							A_0 = saleCashItemPurchase4;
						}
						int num2;
						num2 = A_1.ReadInt32();
						A_0.PurchaseCount = num2;
					}
				}
				else
				{
					if (A_0 == null)
					{
						SaleCashItemPurchase saleCashItemPurchase5 = new SaleCashItemPurchase();
						ProtoReader.NoteObject(saleCashItemPurchase5, A_1);
						A_0 = saleCashItemPurchase5;
					}
					int id;
					id = A_1.ReadInt32();
					A_0.Id = id;
				}
			}
			else
			{
				if (A_0 == null)
				{
					SaleCashItemPurchase saleCashItemPurchase6 = new SaleCashItemPurchase();
					ProtoReader.NoteObject(saleCashItemPurchase6, A_1);
					A_0 = saleCashItemPurchase6;
				}
				// Field 1 reads the sub-message written by BclHelpers.WriteDateTime, the
				// counterpart of the encoding used in Write.
				DateTime expirePurchaseTime = BclHelpers.ReadDateTime(A_1);
				A_0.ExpirePurchaseTime = expirePurchaseTime;
			}
		}
		if (A_0 == null)
		{
			SaleCashItemPurchase saleCashItemPurchase7 = new SaleCashItemPurchase();
			ProtoReader.NoteObject(saleCashItemPurchase7, A_1);
			A_0 = saleCashItemPurchase7;
		}
		return A_0;
	}

	/// <summary>
	/// Writes VIPPackagePurchase as 1 BuyCount, 2 BuyLimitGroup, 3 ExpireBuyTime, 4 PackageId and 5
	/// ResetCycle. Zero counts, zero ids, a null group and the zero enum value are left out, but
	/// ExpireBuyTime is always written.
	/// </summary>
	private static void Write(VIPPackagePurchase A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(VIPPackagePurchase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(VIPPackagePurchase), A_0.GetType());
		}
		int buyCount = A_0.BuyCount;
		if (buyCount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(buyCount, A_1);
		}
		string buyLimitGroup = A_0.BuyLimitGroup;
		if (buyLimitGroup != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, A_1);
			ProtoWriter.WriteString(buyLimitGroup, A_1);
		}
		DateTime expireBuyTime = A_0.ExpireBuyTime;
		// The DateTime sits at field 3 here, between the integer and string fields, unlike
		// SaleCashItemPurchase where it is field 1. Each reader must use its own numbering.
		ProtoWriter.WriteFieldHeader(3, WireType.String, A_1);
		BclHelpers.WriteDateTime(expireBuyTime, A_1);
		int packageId = A_0.PackageId;
		if (packageId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(packageId, A_1);
		}
		ShopPurchaseCountType resetCycle = A_0.ResetCycle;
		if (resetCycle != default(ShopPurchaseCountType))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, A_1);
			ProtoWriter.WriteInt32((int)resetCycle, A_1);
		}
	}

	/// <summary>
	/// Counterpart of the VIPPackagePurchase writer. Fields 1 to 5 are stored on their properties,
	/// and any other number is skipped.
	/// </summary>
	private static VIPPackagePurchase Read(VIPPackagePurchase A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (A_0 == null)
								{
									VIPPackagePurchase vippackagePurchase = new VIPPackagePurchase();
									ProtoReader.NoteObject(vippackagePurchase, A_1);
									A_0 = vippackagePurchase;
								}
								A_1.SkipField();
							}
							else
							{
								if (A_0 == null)
								{
									VIPPackagePurchase vippackagePurchase2 = new VIPPackagePurchase();
									ProtoReader.NoteObject(vippackagePurchase2, A_1);
									A_0 = vippackagePurchase2;
								}
								// ResetCycle shares the ShopPurchaseCountType enum with
								// SaleCashItemPurchase.PurchaseCountType and is decoded the same
								// way, with no range check.
								ShopPurchaseCountType resetCycle = (ShopPurchaseCountType)A_1.ReadInt32();
								A_0.ResetCycle = resetCycle;
							}
						}
						else
						{
							if (A_0 == null)
							{
								VIPPackagePurchase vippackagePurchase3 = new VIPPackagePurchase();
								ProtoReader.NoteObject(vippackagePurchase3, A_1);
								A_0 = vippackagePurchase3;
							}
							int packageId;
							packageId = A_1.ReadInt32();
							A_0.PackageId = packageId;
						}
					}
					else
					{
						if (A_0 == null)
						{
							VIPPackagePurchase vippackagePurchase4 = new VIPPackagePurchase();
							ProtoReader.NoteObject(vippackagePurchase4, A_1);
							A_0 = vippackagePurchase4;
						}
						DateTime expireBuyTime = BclHelpers.ReadDateTime(A_1);
						A_0.ExpireBuyTime = expireBuyTime;
					}
				}
				else
				{
					if (A_0 == null)
					{
						VIPPackagePurchase vippackagePurchase5 = new VIPPackagePurchase();
						ProtoReader.NoteObject(vippackagePurchase5, A_1);
						A_0 = vippackagePurchase5;
					}
					string buyLimitGroup = A_1.ReadString();
					// Same guard as for PurchaseCountGroup: a non-null result replaces the
					// property, otherwise the existing value stays.
					if (buyLimitGroup != null)
					{
						A_0.BuyLimitGroup = buyLimitGroup;
					}
				}
			}
			else
			{
				if (A_0 == null)
				{
					VIPPackagePurchase vippackagePurchase6 = new VIPPackagePurchase();
					ProtoReader.NoteObject(vippackagePurchase6, A_1);
					A_0 = vippackagePurchase6;
				}
				int buyCount;
				buyCount = A_1.ReadInt32();
				// Field 1. If several copies appear, the last one read is kept.
				A_0.BuyCount = buyCount;
			}
		}
		if (A_0 == null)
		{
			VIPPackagePurchase vippackagePurchase7 = new VIPPackagePurchase();
			ProtoReader.NoteObject(vippackagePurchase7, A_1);
			A_0 = vippackagePurchase7;
		}
		return A_0;
	}

	/// <summary>
	/// FirstPaymentPurchase carries only Id at field 1. An Id of 0 therefore produces an empty
	/// message.
	/// </summary>
	private static void Write(FirstPaymentPurchase A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(FirstPaymentPurchase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FirstPaymentPurchase), A_0.GetType());
		}
		int id = A_0.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(id, A_1);
		}
	}

	/// <summary>
	/// Reads field 1 into Id and skips everything else. An empty message, as written for Id 0,
	/// falls through to the creation at the end and yields a fresh instance.
	/// </summary>
	private static FirstPaymentPurchase Read(FirstPaymentPurchase A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (A_0 == null)
				{
					FirstPaymentPurchase firstPaymentPurchase = new FirstPaymentPurchase();
					ProtoReader.NoteObject(firstPaymentPurchase, A_1);
					A_0 = firstPaymentPurchase;
				}
				A_1.SkipField();
			}
			else
			{
				if (A_0 == null)
				{
					FirstPaymentPurchase firstPaymentPurchase2 = new FirstPaymentPurchase();
					ProtoReader.NoteObject(firstPaymentPurchase2, A_1);
					A_0 = firstPaymentPurchase2;
				}
				int id;
				id = A_1.ReadInt32();
				A_0.Id = id;
			}
		}
		if (A_0 == null)
		{
			FirstPaymentPurchase firstPaymentPurchase3 = new FirstPaymentPurchase();
			ProtoReader.NoteObject(firstPaymentPurchase3, A_1);
			A_0 = firstPaymentPurchase3;
		}
		return A_0;
	}

	/// <summary>
	/// Writes FreePaymentPurchase as field 1 Id, which is omitted at 0, and field 2 UtcExpireTime,
	/// which is always written. The output is therefore never empty.
	/// </summary>
	private static void Write(FreePaymentPurchase A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(FreePaymentPurchase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FreePaymentPurchase), A_0.GetType());
		}
		int id = A_0.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(id, A_1);
		}
		DateTime utcExpireTime = A_0.UtcExpireTime;
		ProtoWriter.WriteFieldHeader(2, WireType.String, A_1);
		BclHelpers.WriteDateTime(utcExpireTime, A_1);
	}

	/// <summary>
	/// Field 2 restores UtcExpireTime, and field 1 restores Id. Each lazily created instance is
	/// registered with NoteObject, as in the other readers.
	/// </summary>
	private static FreePaymentPurchase Read(FreePaymentPurchase A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (A_0 == null)
					{
						FreePaymentPurchase freePaymentPurchase = new FreePaymentPurchase();
						ProtoReader.NoteObject(freePaymentPurchase, A_1);
						A_0 = freePaymentPurchase;
					}
					A_1.SkipField();
				}
				else
				{
					if (A_0 == null)
					{
						FreePaymentPurchase freePaymentPurchase2 = new FreePaymentPurchase();
						ProtoReader.NoteObject(freePaymentPurchase2, A_1);
						A_0 = freePaymentPurchase2;
					}
					DateTime utcExpireTime = BclHelpers.ReadDateTime(A_1);
					A_0.UtcExpireTime = utcExpireTime;
				}
			}
			else
			{
				if (A_0 == null)
				{
					FreePaymentPurchase freePaymentPurchase3 = new FreePaymentPurchase();
					ProtoReader.NoteObject(freePaymentPurchase3, A_1);
					A_0 = freePaymentPurchase3;
				}
				int id;
				id = A_1.ReadInt32();
				A_0.Id = id;
			}
		}
		if (A_0 == null)
		{
			FreePaymentPurchase freePaymentPurchase4 = new FreePaymentPurchase();
			ProtoReader.NoteObject(freePaymentPurchase4, A_1);
			A_0 = freePaymentPurchase4;
		}
		return A_0;
	}

	/// <summary>
	/// Writes ChangeCostPurchase as 1 ExpireUtcTime (always), 2 Id and 3 PurchaseCount, with the
	/// two integers omitted when zero.
	/// </summary>
	private static void Write(ChangeCostPurchase A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(ChangeCostPurchase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ChangeCostPurchase), A_0.GetType());
		}
		DateTime expireUtcTime = A_0.ExpireUtcTime;
		ProtoWriter.WriteFieldHeader(1, WireType.String, A_1);
		BclHelpers.WriteDateTime(expireUtcTime, A_1);
		int id = A_0.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(id, A_1);
		}
		int purchaseCount = A_0.PurchaseCount;
		if (purchaseCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(purchaseCount, A_1);
		}
	}

	/// <summary>
	/// Reads fields 1 to 3 back onto ChangeCostPurchase, skipping higher numbers. Because absent
	/// fields are not touched, reading into an existing instance keeps its earlier Id or
	/// PurchaseCount wherever the stream lacks them.
	/// </summary>
	private static ChangeCostPurchase Read(ChangeCostPurchase A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (A_0 == null)
						{
							ChangeCostPurchase changeCostPurchase = new ChangeCostPurchase();
							ProtoReader.NoteObject(changeCostPurchase, A_1);
							A_0 = changeCostPurchase;
						}
						A_1.SkipField();
					}
					else
					{
						if (A_0 == null)
						{
							ChangeCostPurchase changeCostPurchase2 = new ChangeCostPurchase();
							ProtoReader.NoteObject(changeCostPurchase2, A_1);
							A_0 = changeCostPurchase2;
						}
						int purchaseCount;
						purchaseCount = A_1.ReadInt32();
						A_0.PurchaseCount = purchaseCount;
					}
				}
				else
				{
					if (A_0 == null)
					{
						ChangeCostPurchase changeCostPurchase3 = new ChangeCostPurchase();
						ProtoReader.NoteObject(changeCostPurchase3, A_1);
						A_0 = changeCostPurchase3;
					}
					int id;
					id = A_1.ReadInt32();
					A_0.Id = id;
				}
			}
			else
			{
				if (A_0 == null)
				{
					ChangeCostPurchase changeCostPurchase4 = new ChangeCostPurchase();
					ProtoReader.NoteObject(changeCostPurchase4, A_1);
					A_0 = changeCostPurchase4;
				}
				DateTime expireUtcTime = BclHelpers.ReadDateTime(A_1);
				A_0.ExpireUtcTime = expireUtcTime;
			}
		}
		if (A_0 == null)
		{
			ChangeCostPurchase changeCostPurchase5 = new ChangeCostPurchase();
			ProtoReader.NoteObject(changeCostPurchase5, A_1);
			A_0 = changeCostPurchase5;
		}
		return A_0;
	}

	/// <summary>
	/// Writes PackageCheckData as 1 AcquireStep (repeated bool), 2 Id, 3 Step and 4 Type. Zero
	/// values and null references are omitted.
	/// </summary>
	private static void Write(PackageCheckData A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(PackageCheckData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PackageCheckData), A_0.GetType());
		}
		List<bool> acquireStep = A_0.AcquireStep;
		if (acquireStep != null)
		{
			List<bool> list = acquireStep;
			// Each element gets its own field-1 header, so the list is written unpacked. For
			// example, [true, false] becomes two field-1 entries carrying varints 1 and 0. A null
			// list and an empty list both write nothing, so a reader cannot tell them apart.
			using (List<bool>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					bool flag;
					flag = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, A_1);
					ProtoWriter.WriteBoolean(flag, A_1);
				}
			}
		}
		int id = A_0.Id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(id, A_1);
		}
		string step = A_0.Step;
		// A null Step is omitted, while an empty string is written with length zero.
		if (step != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, A_1);
			ProtoWriter.WriteString(step, A_1);
		}
		PackageCondRewardType type = A_0.Type;
		// The PackageCondRewardType member with value 0 is omitted, matching how the other enums
		// in this file are handled.
		if (type != default(PackageCondRewardType))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, A_1);
			ProtoWriter.WriteInt32((int)type, A_1);
		}
	}

	/// <summary>
	/// Reads PackageCheckData. Fields 2 to 4 overwrite their properties, while field 1 appends to
	/// AcquireStep, and numbers above 4 are skipped.
	/// </summary>
	private static PackageCheckData Read(PackageCheckData A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (A_0 == null)
							{
								PackageCheckData packageCheckData = new PackageCheckData();
								ProtoReader.NoteObject(packageCheckData, A_1);
								A_0 = packageCheckData;
							}
							A_1.SkipField();
						}
						else
						{
							if (A_0 == null)
							{
								PackageCheckData packageCheckData2 = new PackageCheckData();
								ProtoReader.NoteObject(packageCheckData2, A_1);
								A_0 = packageCheckData2;
							}
							PackageCondRewardType type = (PackageCondRewardType)A_1.ReadInt32();
							A_0.Type = type;
						}
					}
					else
					{
						if (A_0 == null)
						{
							PackageCheckData packageCheckData3 = new PackageCheckData();
							ProtoReader.NoteObject(packageCheckData3, A_1);
							A_0 = packageCheckData3;
						}
						string step = A_1.ReadString();
						if (step != null)
						{
							A_0.Step = step;
						}
					}
				}
				else
				{
					if (A_0 == null)
					{
						PackageCheckData packageCheckData4 = new PackageCheckData();
						ProtoReader.NoteObject(packageCheckData4, A_1);
						A_0 = packageCheckData4;
					}
					int id;
					id = A_1.ReadInt32();
					A_0.Id = id;
				}
			}
			else
			{
				if (A_0 == null)
				{
					PackageCheckData packageCheckData5 = new PackageCheckData();
					ProtoReader.NoteObject(packageCheckData5, A_1);
					A_0 = packageCheckData5;
				}
				// New values are appended to the existing list when there is one, so reading into
				// a populated instance adds to its steps rather than replacing them. list2 keeps
				// the original reference for the check below.
				List<bool> list = A_0.AcquireStep;
				List<bool> list2 = list;
				if (list == null)
				{
					list = new List<bool>();
				}
				// Any wire type other than String means unpacked entries, which is how the writer
				// above emits them. A length-delimited field 1 is treated as a packed run of
				// varints instead.
				if (A_1.WireType != WireType.String)
				{
					// TryReadFieldHeader consumes the next header only if it carries the same
					// number. For example, headers 1, 1, 1, 2 add three bools in one pass and
					// leave field 2 for the outer loop.
					int fieldNumber = A_1.FieldNumber;
					do
					{
						list.Add(A_1.ReadBoolean());
					}
					while (A_1.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// Packed form: the sub-item spans the whole run, and HasSubValue keeps reading
					// varints until its length is used up. EndSubItem must follow to restore the
					// outer message's position.
					SubItemToken token = ProtoReader.StartSubItem(A_1);
					while (ProtoReader.HasSubValue(WireType.Variant, A_1))
					{
						list.Add(A_1.ReadBoolean());
					}
					ProtoReader.EndSubItem(token, A_1);
				}
				List<bool> acquireStep;
				// A list created above is assigned to the property. If the property already held a
				// list, the values were appended in place, so nothing needs assigning.
				acquireStep = ((list2 == list) ? null : list);
				if (acquireStep != null)
				{
					A_0.AcquireStep = acquireStep;
				}
			}
		}
		if (A_0 == null)
		{
			PackageCheckData packageCheckData6 = new PackageCheckData();
			ProtoReader.NoteObject(packageCheckData6, A_1);
			A_0 = packageCheckData6;
		}
		return A_0;
	}

	/// <summary>
	/// Writes RechargeAsset as field 1 Amount, omitted when 0, and field 2 UtcTime, which is always
	/// written.
	/// </summary>
	private static void Write(RechargeAsset A_0, ProtoWriter A_1)
	{
		if (A_0.GetType() != typeof(RechargeAsset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RechargeAsset), A_0.GetType());
		}
		int amount = A_0.Amount;
		if (amount != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, A_1);
			ProtoWriter.WriteInt32(amount, A_1);
		}
		DateTime utcTime = A_0.UtcTime;
		ProtoWriter.WriteFieldHeader(2, WireType.String, A_1);
		BclHelpers.WriteDateTime(utcTime, A_1);
	}

	/// <summary>
	/// Field 1 sets Amount and field 2 sets UtcTime, and other numbers are skipped. As in every
	/// reader here, the method returns a non-null instance even for empty input.
	/// </summary>
	private static RechargeAsset Read(RechargeAsset A_0, ProtoReader A_1)
	{
		int num;
		while ((num = A_1.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (A_0 == null)
					{
						RechargeAsset rechargeAsset = new RechargeAsset();
						ProtoReader.NoteObject(rechargeAsset, A_1);
						A_0 = rechargeAsset;
					}
					A_1.SkipField();
				}
				else
				{
					if (A_0 == null)
					{
						RechargeAsset rechargeAsset2 = new RechargeAsset();
						ProtoReader.NoteObject(rechargeAsset2, A_1);
						A_0 = rechargeAsset2;
					}
					DateTime utcTime = BclHelpers.ReadDateTime(A_1);
					A_0.UtcTime = utcTime;
				}
			}
			else
			{
				if (A_0 == null)
				{
					RechargeAsset rechargeAsset3 = new RechargeAsset();
					ProtoReader.NoteObject(rechargeAsset3, A_1);
					A_0 = rechargeAsset3;
				}
				int amount;
				amount = A_1.ReadInt32();
				A_0.Amount = amount;
			}
		}
		if (A_0 == null)
		{
			RechargeAsset rechargeAsset4 = new RechargeAsset();
			ProtoReader.NoteObject(rechargeAsset4, A_1);
			A_0 = rechargeAsset4;
		}
		return A_0;
	}
}

/*
 * Converts a set of packet types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with one Write or Read overload per type. Each Write overload first
 * rejects subclasses. It then emits only fields that differ from their default (non-zero numbers,
 * non-null strings, error codes other than SUCCESS), so a packet holding only defaults encodes as
 * zero bytes. Each Read overload loops over field headers until the reader reports 0, assigns the
 * field numbers it recognises and skips the rest. It creates the target object on first need or at
 * the end, so it never returns null. Field numbers and wire types in a Write must match those the
 * corresponding Read expects, or values land in the wrong member or are skipped.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// Fills instance, or a new packet when instance is null, from the reader. Field 1 is a varint
	/// boolean for Free and any other field is skipped, so input with extra fields still decodes.
	/// When a non-null instance is passed, members whose fields are absent keep their prior values,
	/// so this merges rather than replaces.
	/// </summary>
	private static CGAbyssalMopUpReqPacket Read(CGAbyssalMopUpReqPacket instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, and 0 at the end of the current message,
		// which ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created on the first field rather than before the loop, and
				// NoteObject registers it with the reader before any member is set.
				if (instance == null)
				{
					CGAbyssalMopUpReqPacket cgabyssalMopUpReqPacket = new CGAbyssalMopUpReqPacket();
					ProtoReader.NoteObject(cgabyssalMopUpReqPacket, source);
					instance = cgabyssalMopUpReqPacket;
				}
				// If field 1 appears twice, the later value overwrites the earlier one.
				instance.Free = source.ReadBoolean();
				break;
			default:
				if (instance == null)
				{
					CGAbyssalMopUpReqPacket cgabyssalMopUpReqPacket = new CGAbyssalMopUpReqPacket();
					ProtoReader.NoteObject(cgabyssalMopUpReqPacket, source);
					instance = cgabyssalMopUpReqPacket;
				}
				// SkipField consumes the unknown field's payload according to its wire type;
				// without it the next ReadFieldHeader would start in the middle of that payload.
				source.SkipField();
				break;
			}
		}
		// An empty message with no fields at all still yields a fresh, registered packet with
		// default members, so callers never receive null.
		if (instance == null)
		{
			CGAbyssalMopUpReqPacket cgabyssalMopUpReqPacket = new CGAbyssalMopUpReqPacket();
			ProtoReader.NoteObject(cgabyssalMopUpReqPacket, source);
			instance = cgabyssalMopUpReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// Writes ErrorCode as field 1 and MopUpCount as field 2, both as varints. instance must be
	/// non-null, since GetType is called on it.
	/// </summary>
	private static void Write(GCAbyssalMopUpAnsPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		// This is an exact type comparison: a subclass instance throws here instead of being
		// written with only the base-type fields.
		if (type != typeof(GCAbyssalMopUpAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCAbyssalMopUpAnsPacket), type);
		}
		// SUCCESS is left out of the stream, so the reader sees no field 1 and ErrorCode keeps
		// whatever the packet starts with. The same default-skipping applies to each scalar field
		// below.
		if (instance.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// The enum is sent as its int value; under the standard int32 varint encoding, a
			// negative value takes ten bytes.
			ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
		}
		// Example: MopUpCount = 5 writes the header byte 16, which is (2 << 3) | 0 for a varint,
		// and then the byte 5. MopUpCount = 0 writes nothing.
		if (instance.MopUpCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(instance.MopUpCount, dest);
		}
	}
	/// <summary>
	/// Mirrors the writer above: field 1 is cast back to ContentsErrorCode from whatever int
	/// arrives, field 2 goes to MopUpCount, and other fields are skipped.
	/// </summary>
	private static GCAbyssalMopUpAnsPacket Read(GCAbyssalMopUpAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					GCAbyssalMopUpAnsPacket gcabyssalMopUpAnsPacket = new GCAbyssalMopUpAnsPacket();
					ProtoReader.NoteObject(gcabyssalMopUpAnsPacket, source);
					instance = gcabyssalMopUpAnsPacket;
				}
				instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
				break;
			case 2:
				if (instance == null)
				{
					GCAbyssalMopUpAnsPacket gcabyssalMopUpAnsPacket = new GCAbyssalMopUpAnsPacket();
					ProtoReader.NoteObject(gcabyssalMopUpAnsPacket, source);
					instance = gcabyssalMopUpAnsPacket;
				}
				instance.MopUpCount = source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					GCAbyssalMopUpAnsPacket gcabyssalMopUpAnsPacket = new GCAbyssalMopUpAnsPacket();
					ProtoReader.NoteObject(gcabyssalMopUpAnsPacket, source);
					instance = gcabyssalMopUpAnsPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			GCAbyssalMopUpAnsPacket gcabyssalMopUpAnsPacket = new GCAbyssalMopUpAnsPacket();
			ProtoReader.NoteObject(gcabyssalMopUpAnsPacket, source);
			instance = gcabyssalMopUpAnsPacket;
		}
		return instance;
	}
	/// <summary>
	/// The reset request carries no fields, so after the subtype check nothing is written and the
	/// encoded message is empty.
	/// </summary>
	private static void Write(CGAbyssalResetMopUpCountReqPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(CGAbyssalResetMopUpCountReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGAbyssalResetMopUpCountReqPacket), type);
		}
	}
	/// <summary>
	/// Every field header in the input is unknown here and skipped. The result is a default packet,
	/// or the caller's instance unchanged.
	/// </summary>
	private static CGAbyssalResetMopUpCountReqPacket Read(CGAbyssalResetMopUpCountReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				CGAbyssalResetMopUpCountReqPacket cgabyssalResetMopUpCountReqPacket = new CGAbyssalResetMopUpCountReqPacket();
				ProtoReader.NoteObject(cgabyssalResetMopUpCountReqPacket, source);
				instance = cgabyssalResetMopUpCountReqPacket;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			CGAbyssalResetMopUpCountReqPacket cgabyssalResetMopUpCountReqPacket = new CGAbyssalResetMopUpCountReqPacket();
			ProtoReader.NoteObject(cgabyssalResetMopUpCountReqPacket, source);
			instance = cgabyssalResetMopUpCountReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// Three varint fields are written: ErrorCode as 1, MopUpCount as 2 and ResetMopUpCount as 3,
	/// each omitted when at its default.
	/// </summary>
	private static void Write(GCAbyssalResetMopUpCountAnsPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCAbyssalResetMopUpCountAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCAbyssalResetMopUpCountAnsPacket), type);
		}
		if (instance.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
		}
		if (instance.MopUpCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(instance.MopUpCount, dest);
		}
		if (instance.ResetMopUpCount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(instance.ResetMopUpCount, dest);
		}
	}
	private static GCAbyssalResetMopUpCountAnsPacket Read(GCAbyssalResetMopUpCountAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					GCAbyssalResetMopUpCountAnsPacket gcabyssalResetMopUpCountAnsPacket = new GCAbyssalResetMopUpCountAnsPacket();
					ProtoReader.NoteObject(gcabyssalResetMopUpCountAnsPacket, source);
					instance = gcabyssalResetMopUpCountAnsPacket;
				}
				instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
				break;
			default:
			{
				// Fields 2 and 3 are dispatched by nested ifs inside default instead of separate
				// case labels. The outcome is the same as a switch: 2 sets MopUpCount, 3 sets
				// ResetMopUpCount and anything else is skipped.
				if (num != 2)
				{
					if (num != 3)
					{
						if (instance == null)
						{
							GCAbyssalResetMopUpCountAnsPacket gcabyssalResetMopUpCountAnsPacket = new GCAbyssalResetMopUpCountAnsPacket();
							ProtoReader.NoteObject(gcabyssalResetMopUpCountAnsPacket, source);
							instance = gcabyssalResetMopUpCountAnsPacket;
						}
						source.SkipField();
					}
					else
					{
						if (instance == null)
						{
							GCAbyssalResetMopUpCountAnsPacket gcabyssalResetMopUpCountAnsPacket = new GCAbyssalResetMopUpCountAnsPacket();
							ProtoReader.NoteObject(gcabyssalResetMopUpCountAnsPacket, source);
							instance = gcabyssalResetMopUpCountAnsPacket;
						}
						instance.ResetMopUpCount = source.ReadInt32();
					}
				}
				else
				{
					if (instance == null)
					{
						GCAbyssalResetMopUpCountAnsPacket gcabyssalResetMopUpCountAnsPacket = new GCAbyssalResetMopUpCountAnsPacket();
						ProtoReader.NoteObject(gcabyssalResetMopUpCountAnsPacket, source);
						instance = gcabyssalResetMopUpCountAnsPacket;
					}
					instance.MopUpCount = source.ReadInt32();
				}
				break;
			}
			}
		}
		if (instance == null)
		{
			GCAbyssalResetMopUpCountAnsPacket gcabyssalResetMopUpCountAnsPacket = new GCAbyssalResetMopUpCountAnsPacket();
			ProtoReader.NoteObject(gcabyssalResetMopUpCountAnsPacket, source);
			instance = gcabyssalResetMopUpCountAnsPacket;
		}
		return instance;
	}
	/// <summary>
	/// CurLevel and MaxLevel are written as fields 1 and 2. A level of 0 is not written, so on the
	/// wire it cannot be told apart from an absent field.
	/// </summary>
	private static void Write(GCAbyssalMoveLevelNotifyPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCAbyssalMoveLevelNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCAbyssalMoveLevelNotifyPacket), type);
		}
		if (instance.CurLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(instance.CurLevel, dest);
		}
		if (instance.MaxLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(instance.MaxLevel, dest);
		}
	}
	/// <summary>
	/// No relation between CurLevel and MaxLevel is checked here; each is stored as sent.
	/// </summary>
	private static GCAbyssalMoveLevelNotifyPacket Read(GCAbyssalMoveLevelNotifyPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					GCAbyssalMoveLevelNotifyPacket gcabyssalMoveLevelNotifyPacket = new GCAbyssalMoveLevelNotifyPacket();
					ProtoReader.NoteObject(gcabyssalMoveLevelNotifyPacket, source);
					instance = gcabyssalMoveLevelNotifyPacket;
				}
				instance.CurLevel = source.ReadInt32();
				break;
			case 2:
				if (instance == null)
				{
					GCAbyssalMoveLevelNotifyPacket gcabyssalMoveLevelNotifyPacket = new GCAbyssalMoveLevelNotifyPacket();
					ProtoReader.NoteObject(gcabyssalMoveLevelNotifyPacket, source);
					instance = gcabyssalMoveLevelNotifyPacket;
				}
				instance.MaxLevel = source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					GCAbyssalMoveLevelNotifyPacket gcabyssalMoveLevelNotifyPacket = new GCAbyssalMoveLevelNotifyPacket();
					ProtoReader.NoteObject(gcabyssalMoveLevelNotifyPacket, source);
					instance = gcabyssalMoveLevelNotifyPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			GCAbyssalMoveLevelNotifyPacket gcabyssalMoveLevelNotifyPacket = new GCAbyssalMoveLevelNotifyPacket();
			ProtoReader.NoteObject(gcabyssalMoveLevelNotifyPacket, source);
			instance = gcabyssalMoveLevelNotifyPacket;
		}
		return instance;
	}
	/// <summary>
	/// Command goes out as length-delimited field 1. A null Command is skipped, while an empty
	/// string is still written as a header followed by a zero length byte.
	/// </summary>
	private static void Write(CGAdminCommandReqPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(CGAdminCommandReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGAdminCommandReqPacket), type);
		}
		if (instance.Command != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(instance.Command, dest);
		}
	}
	private static CGAdminCommandReqPacket Read(CGAdminCommandReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					CGAdminCommandReqPacket cgadminCommandReqPacket = new CGAdminCommandReqPacket();
					ProtoReader.NoteObject(cgadminCommandReqPacket, source);
					instance = cgadminCommandReqPacket;
				}
				// When ReadString yields null, the existing Command is left in place rather than
				// cleared.
				string command = source.ReadString();
				if (command != null)
				{
					instance.Command = command;
				}
				break;
			}
			default:
				if (instance == null)
				{
					CGAdminCommandReqPacket cgadminCommandReqPacket = new CGAdminCommandReqPacket();
					ProtoReader.NoteObject(cgadminCommandReqPacket, source);
					instance = cgadminCommandReqPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			CGAdminCommandReqPacket cgadminCommandReqPacket = new CGAdminCommandReqPacket();
			ProtoReader.NoteObject(cgadminCommandReqPacket, source);
			instance = cgadminCommandReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// Only the error code is sent, so a SUCCESS answer encodes as an empty message.
	/// </summary>
	private static void Write(GCAdminCommandAnsPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCAdminCommandAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCAdminCommandAnsPacket), type);
		}
		if (instance.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
		}
	}
	private static GCAdminCommandAnsPacket Read(GCAdminCommandAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					GCAdminCommandAnsPacket gcadminCommandAnsPacket = new GCAdminCommandAnsPacket();
					ProtoReader.NoteObject(gcadminCommandAnsPacket, source);
					instance = gcadminCommandAnsPacket;
				}
				instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					GCAdminCommandAnsPacket gcadminCommandAnsPacket = new GCAdminCommandAnsPacket();
					ProtoReader.NoteObject(gcadminCommandAnsPacket, source);
					instance = gcadminCommandAnsPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			GCAdminCommandAnsPacket gcadminCommandAnsPacket = new GCAdminCommandAnsPacket();
			ProtoReader.NoteObject(gcadminCommandAnsPacket, source);
			instance = gcadminCommandAnsPacket;
		}
		return instance;
	}
	/// <summary>
	/// Uses the same layout as CGAdminCommandReqPacket, with Command as string field 1. The encoded
	/// bytes are therefore identical for the same Command, and the target type has to be known
	/// before Read is called.
	/// </summary>
	private static void Write(CGAdminCommandNoTraceableReqPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(CGAdminCommandNoTraceableReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGAdminCommandNoTraceableReqPacket), type);
		}
		if (instance.Command != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(instance.Command, dest);
		}
	}
	private static CGAdminCommandNoTraceableReqPacket Read(CGAdminCommandNoTraceableReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					CGAdminCommandNoTraceableReqPacket cgadminCommandNoTraceableReqPacket = new CGAdminCommandNoTraceableReqPacket();
					ProtoReader.NoteObject(cgadminCommandNoTraceableReqPacket, source);
					instance = cgadminCommandNoTraceableReqPacket;
				}
				// A null read leaves Command unchanged, as in the other admin request reader.
				string command = source.ReadString();
				if (command != null)
				{
					instance.Command = command;
				}
				break;
			}
			default:
				if (instance == null)
				{
					CGAdminCommandNoTraceableReqPacket cgadminCommandNoTraceableReqPacket = new CGAdminCommandNoTraceableReqPacket();
					ProtoReader.NoteObject(cgadminCommandNoTraceableReqPacket, source);
					instance = cgadminCommandNoTraceableReqPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			CGAdminCommandNoTraceableReqPacket cgadminCommandNoTraceableReqPacket = new CGAdminCommandNoTraceableReqPacket();
			ProtoReader.NoteObject(cgadminCommandNoTraceableReqPacket, source);
			instance = cgadminCommandNoTraceableReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// Message is written as string field 1, and null is omitted.
	/// </summary>
	private static void Write(GCPrintMessageNotifyPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCPrintMessageNotifyPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCPrintMessageNotifyPacket), type);
		}
		if (instance.Message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(instance.Message, dest);
		}
	}
	private static GCPrintMessageNotifyPacket Read(GCPrintMessageNotifyPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					GCPrintMessageNotifyPacket gcprintMessageNotifyPacket = new GCPrintMessageNotifyPacket();
					ProtoReader.NoteObject(gcprintMessageNotifyPacket, source);
					instance = gcprintMessageNotifyPacket;
				}
				// A null read leaves Message unchanged instead of overwriting it.
				string message = source.ReadString();
				if (message != null)
				{
					instance.Message = message;
				}
				break;
			}
			default:
				if (instance == null)
				{
					GCPrintMessageNotifyPacket gcprintMessageNotifyPacket = new GCPrintMessageNotifyPacket();
					ProtoReader.NoteObject(gcprintMessageNotifyPacket, source);
					instance = gcprintMessageNotifyPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			GCPrintMessageNotifyPacket gcprintMessageNotifyPacket = new GCPrintMessageNotifyPacket();
			ProtoReader.NoteObject(gcprintMessageNotifyPacket, source);
			instance = gcprintMessageNotifyPacket;
		}
		return instance;
	}
	/// <summary>
	/// SpotIndex is a byte sent as a varint: values 0 to 127 take one byte, 128 to 255 take two,
	/// and 0 is not written.
	/// </summary>
	private static void Write(CGSelectBattleFieldReqPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(CGSelectBattleFieldReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGSelectBattleFieldReqPacket), type);
		}
		if (instance.SpotIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteByte(instance.SpotIndex, dest);
		}
	}
	/// <summary>
	/// Pairs with the writer above: field 1 is read into SpotIndex with ReadByte, and everything
	/// else is skipped.
	/// </summary>
	private static CGSelectBattleFieldReqPacket Read(CGSelectBattleFieldReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					CGSelectBattleFieldReqPacket cgselectBattleFieldReqPacket = new CGSelectBattleFieldReqPacket();
					ProtoReader.NoteObject(cgselectBattleFieldReqPacket, source);
					instance = cgselectBattleFieldReqPacket;
				}
				instance.SpotIndex = source.ReadByte();
				break;
			default:
				if (instance == null)
				{
					CGSelectBattleFieldReqPacket cgselectBattleFieldReqPacket = new CGSelectBattleFieldReqPacket();
					ProtoReader.NoteObject(cgselectBattleFieldReqPacket, source);
					instance = cgselectBattleFieldReqPacket;
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			CGSelectBattleFieldReqPacket cgselectBattleFieldReqPacket = new CGSelectBattleFieldReqPacket();
			ProtoReader.NoteObject(cgselectBattleFieldReqPacket, source);
			instance = cgselectBattleFieldReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// The answer carries ErrorCode as field 1 and SpotIndex as field 2, using the same
	/// byte-as-varint rule as the request.
	/// </summary>
	private static void Write(GCSelectBattleFieldAnsPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCSelectBattleFieldAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCSelectBattleFieldAnsPacket), type);
		}
		if (instance.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32((int)instance.ErrorCode, dest);
		}
		if (instance.SpotIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteByte(instance.SpotIndex, dest);
		}
	}
	private static GCSelectBattleFieldAnsPacket Read(GCSelectBattleFieldAnsPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					GCSelectBattleFieldAnsPacket gcselectBattleFieldAnsPacket = new GCSelectBattleFieldAnsPacket();
					ProtoReader.NoteObject(gcselectBattleFieldAnsPacket, source);
					instance = gcselectBattleFieldAnsPacket;
				}
				instance.ErrorCode = (ContentsErrorCode)source.ReadInt32();
				break;
			default:
				// Field 2 is tested inside default, which is equivalent to a case 2 label; only
				// field 2 sets SpotIndex.
				if (num != 2)
				{
					if (instance == null)
					{
						GCSelectBattleFieldAnsPacket gcselectBattleFieldAnsPacket = new GCSelectBattleFieldAnsPacket();
						ProtoReader.NoteObject(gcselectBattleFieldAnsPacket, source);
						instance = gcselectBattleFieldAnsPacket;
					}
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						GCSelectBattleFieldAnsPacket gcselectBattleFieldAnsPacket = new GCSelectBattleFieldAnsPacket();
						ProtoReader.NoteObject(gcselectBattleFieldAnsPacket, source);
						instance = gcselectBattleFieldAnsPacket;
					}
					instance.SpotIndex = source.ReadByte();
				}
				break;
			}
		}
		if (instance == null)
		{
			GCSelectBattleFieldAnsPacket gcselectBattleFieldAnsPacket = new GCSelectBattleFieldAnsPacket();
			ProtoReader.NoteObject(gcselectBattleFieldAnsPacket, source);
			instance = gcselectBattleFieldAnsPacket;
		}
		return instance;
	}
	/// <summary>
	/// Like the reset request, this request has no fields and encodes as an empty message.
	/// </summary>
	private static void Write(CGLoadBattleFieldSpotGuildCountReqPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(CGLoadBattleFieldSpotGuildCountReqPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CGLoadBattleFieldSpotGuildCountReqPacket), type);
		}
	}
	/// <summary>
	/// All incoming fields are skipped, so only object creation and registration happen here.
	/// </summary>
	private static CGLoadBattleFieldSpotGuildCountReqPacket Read(CGLoadBattleFieldSpotGuildCountReqPacket instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				CGLoadBattleFieldSpotGuildCountReqPacket cgloadBattleFieldSpotGuildCountReqPacket = new CGLoadBattleFieldSpotGuildCountReqPacket();
				ProtoReader.NoteObject(cgloadBattleFieldSpotGuildCountReqPacket, source);
				instance = cgloadBattleFieldSpotGuildCountReqPacket;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			CGLoadBattleFieldSpotGuildCountReqPacket cgloadBattleFieldSpotGuildCountReqPacket = new CGLoadBattleFieldSpotGuildCountReqPacket();
			ProtoReader.NoteObject(cgloadBattleFieldSpotGuildCountReqPacket, source);
			instance = cgloadBattleFieldSpotGuildCountReqPacket;
		}
		return instance;
	}
	/// <summary>
	/// Writes two repeated fields. Each BattleFieldRankGuildInfo becomes a nested message under
	/// field 1, and each int of SpotGuildCount becomes its own field 2 entry. List order is kept,
	/// and a null or empty list writes nothing.
	/// </summary>
	private static void Write(GCLoadBattleFieldSpotGuildCountAnsPacket instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		if (type != typeof(GCLoadBattleFieldSpotGuildCountAnsPacket))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GCLoadBattleFieldSpotGuildCountAnsPacket), type);
		}
		if (instance.RankGuildInfoList != null)
		{
			List<BattleFieldRankGuildInfo> rankGuildInfoList = instance.RankGuildInfoList;
			using (List<BattleFieldRankGuildInfo>.Enumerator enumerator = rankGuildInfoList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					BattleFieldRankGuildInfo subitem = enumerator.Current;
					// Nested messages use the length-delimited wire type (WireType.String).
					// StartSubItem and EndSubItem bracket the element so that its length prefix
					// covers exactly what is written between them.
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(subitem, dest);
					// The overload is chosen by the static type of subitem, so this calls the
					// BattleFieldRankGuildInfo Write. The token from StartSubItem must reach the
					// matching EndSubItem before the next element starts, since sub-items nest.
					Write(subitem, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		if (instance.SpotGuildCount != null)
		{
			List<int> spotGuildCount = instance.SpotGuildCount;
			using (List<int>.Enumerator enumerator2 = spotGuildCount.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					int item = enumerator2.Current;
					// The ints are not packed. A list [3, 7] writes the header byte 16, then 3,
					// then 16 again, then 7, four bytes in total. A zero element is still written,
					// unlike the single-value fields above.
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
					ProtoWriter.WriteInt32(item, dest);
				}
			}
		}
	}
}

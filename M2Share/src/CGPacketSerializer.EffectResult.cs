/*
 * Serializes a polymorphic effect-result hierarchy and two random generators for a custom
 * protobuf-net TypeModel. Each Write tests the runtime type against known subtypes. On a match it
 * wraps the rest in a length-delimited sub-message under that subtype's field number and recurses
 * one level down. Each Read mirrors this by following those field numbers into the matching
 * subtype's Read. No type here writes data fields of its own, and every Read skips the fields it
 * does not map. The effect types are never constructed here, so reading one needs a
 * caller-supplied instance, while the two generators are created on demand.
 */
using System;

using ProtoBuf;
using ProtoBuf.Meta;

using SytaVia;

public sealed partial class CGPacketSerializer : TypeModel
{
	/// <summary>
	/// The type has no mapped fields, so every field is skipped and the passed instance is returned
	/// unchanged. A null instance throws as soon as any field arrives, or after the loop for an
	/// empty message, because this model does not construct the type.
	/// </summary>
	private static BaseApplyEffectSkillInfo Read(BaseApplyEffectSkillInfo instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BaseApplyEffectSkillInfo));
				instance = null;
			}
			
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BaseApplyEffectSkillInfo));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Only BaseEffectResult and its subclasses can be written, and they go under field 930.
	/// GetType never returns an interface type, so the check below holds for any other
	/// implementation, which then throws. Example: a TeleportEffectResult nests as 930, then 931,
	/// then 902, then an empty message.
	/// </summary>
	private static void Write(IEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		BaseEffectResult baseResult = instance as BaseEffectResult;
		if (instance is BaseEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(930, ProtoBuf.WireType.String, dest);
			// StartSubItem with a null object opens a length-prefixed block, and EndSubItem closes
			// it. The returned token must be handed back to EndSubItem for that.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(baseResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else
		{
			if (instance.GetType() != typeof(IEffectResult))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(IEffectResult), instance.GetType());
			}
		}
	}
	/// <summary>
	/// Field 930 descends into the BaseEffectResult Read. If no instance is passed, that chain ends
	/// in a leaf Read that throws, so callers must supply the concrete object to fill.
	/// </summary>
	private static IEffectResult Read(IEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 930)
			{
				// A non-null instance of an unrelated type throws here, so the cast below only
				// ever sees null or a BaseEffectResult.
				if (instance != null && !(instance is BaseEffectResult))
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BaseEffectResult));
					instance = (IEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				BaseEffectResult tmp = (BaseEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				// The nested Read returns the object it filled, and that result replaces the
				// current instance.
				tmp = Read(tmp, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp;
				// The sub-message has already been consumed, so the SkipField below must not run
				// for this field.
				continue;
			}
			// Any other field number is ignored. A null instance still throws first, since there
			// is nothing to hold the data.
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(IEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		// Also reached for an empty message. A null instance cannot be created here, so it throws.
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(IEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Subtypes are tested in the order 931 Instant, 932 InstantBuff, 933 Temporal, 934 Failure,
	/// and the first match writes its sub-message and returns. An exact BaseEffectResult writes
	/// nothing and encodes as an empty message. Any other subclass throws.
	/// </summary>
	private static void Write(BaseEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		ProtoBuf.SubItemToken token;
		InstantEffectResult instantResult = instance as InstantEffectResult;
		if (instance is InstantEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(931, ProtoBuf.WireType.String, dest);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(instantResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			return;
		}
		InstantBuffEffectResult instantBuffResult = instance as InstantBuffEffectResult;
		if (instance is InstantBuffEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(932, ProtoBuf.WireType.String, dest);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(instantBuffResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			return;
		}
		TemporalEffectResult temporalResult = instance as TemporalEffectResult;
		if (instance is TemporalEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(933, ProtoBuf.WireType.String, dest);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(temporalResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			return;
		}
		FailureEffectResult failureResult = instance as FailureEffectResult;
		if (instance is FailureEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(934, ProtoBuf.WireType.String, dest);
			token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(failureResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			return;
		}
		if (instance.GetType() != typeof(BaseEffectResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BaseEffectResult), instance.GetType());
		}
	}
	/// <summary>
	/// Mirrors the Write: field numbers 931 to 934 select the subtype Read, and each is guarded the
	/// same way as field 930 in the IEffectResult Read. A later subtype field would cast the
	/// current instance to its own type.
	/// </summary>
	private static BaseEffectResult Read(BaseEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 931:
			{
				if (instance != null && !(instance is InstantEffectResult))
				{
					// Throws when the instance already holds a different BaseEffectResult subtype,
					// so the cast below cannot fail on a mismatch.
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantEffectResult));
					instance = (BaseEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				InstantEffectResult tmp = (InstantEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				tmp = Read(tmp, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp;
				continue;
			}
			case 932:
			{
				if (instance != null && !(instance is InstantBuffEffectResult))
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantBuffEffectResult));
					instance = (BaseEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				InstantBuffEffectResult tmp2 = (InstantBuffEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				tmp2 = Read(tmp2, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp2;
				continue;
			}
			case 933:
			{
				if (instance != null && !(instance is TemporalEffectResult))
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TemporalEffectResult));
					instance = (BaseEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				TemporalEffectResult tmp3 = (TemporalEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				tmp3 = Read(tmp3, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp3;
				continue;
			}
			case 934:
			{
				if (instance != null && !(instance is FailureEffectResult))
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FailureEffectResult));
					instance = (BaseEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				FailureEffectResult tmp4 = (FailureEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				tmp4 = Read(tmp4, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp4;
				continue;
			}
			}
			// Numbers outside 931 to 934 fall through the switch to this point and are skipped.
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BaseEffectResult));
				instance = null;
			}
			
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(BaseEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Only TeleportEffectResult gets a subtype tag, 902. A plain InstantEffectResult writes
	/// nothing, and any other subclass throws.
	/// </summary>
	private static void Write(InstantEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		TeleportEffectResult teleportResult = instance as TeleportEffectResult;
		if (instance is TeleportEffectResult)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(902, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(teleportResult, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		else
		{
			if (instance.GetType() != typeof(InstantEffectResult))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(InstantEffectResult), instance.GetType());
			}
		}
	}
	/// <summary>
	/// Field 902 descends into the TeleportEffectResult Read, and every other field is skipped. The
	/// null and mismatch handling follows the BaseEffectResult Read.
	/// </summary>
	private static InstantEffectResult Read(InstantEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 902)
			{
				if (instance != null && !(instance is TeleportEffectResult))
				{
					ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TeleportEffectResult));
					instance = (InstantEffectResult)ProtoBuf.ProtoReader.Merge(source, instance, null);
				}
				TeleportEffectResult tmp = (TeleportEffectResult)instance;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				tmp = Read(tmp, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				instance = tmp;
				continue;
			}
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Leaf type with no serialized members. Writing only checks that the runtime type is exactly
	/// TeleportEffectResult, so a further subclass throws instead of being written as its base.
	/// </summary>
	private static void Write(TeleportEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(TeleportEffectResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TeleportEffectResult), instance.GetType());
		}
	}
	/// <summary>
	/// Consumes and ignores every field of the sub-message so the reader ends at its boundary. The
	/// returned object is the one passed in, unchanged.
	/// </summary>
	private static TeleportEffectResult Read(TeleportEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TeleportEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TeleportEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Same exact-type check as TeleportEffectResult, and nothing is written.
	/// </summary>
	private static void Write(InstantBuffEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(InstantBuffEffectResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(InstantBuffEffectResult), instance.GetType());
		}
	}
	/// <summary>
	/// Skips all fields. It throws if no instance was passed, whether or not the message was empty.
	/// </summary>
	private static InstantBuffEffectResult Read(InstantBuffEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantBuffEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(InstantBuffEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Same exact-type check, and nothing is written.
	/// </summary>
	private static void Write(TemporalEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(TemporalEffectResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TemporalEffectResult), instance.GetType());
		}
	}
	/// <summary>
	/// Skips all fields and returns the given instance. A null instance throws.
	/// </summary>
	private static TemporalEffectResult Read(TemporalEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TemporalEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TemporalEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Same exact-type check, and nothing is written.
	/// </summary>
	private static void Write(FailureEffectResult instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(FailureEffectResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FailureEffectResult), instance.GetType());
		}
	}
	/// <summary>
	/// Skips all fields and returns the given instance. A null instance throws.
	/// </summary>
	private static FailureEffectResult Read(FailureEffectResult instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FailureEffectResult));
				instance = null;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FailureEffectResult));
			instance = null;
		}
		return instance;
	}

	/// <summary>
	/// Only the exact type is accepted, and none of the generator's state is written.
	/// </summary>
	private static void Write(MersenneTwister instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.MersenneTwister))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.MersenneTwister), instance.GetType());
		}
	}
	/// <summary>
	/// Unlike the effect types, a missing instance is built with the parameterless constructor.
	/// This happens on the first field, or after the loop for an empty message, so a read always
	/// returns a generator. A passed-in generator comes back untouched.
	/// </summary>
	private static MersenneTwister Read(MersenneTwister instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				MersenneTwister tmp = new SytaVia.MersenneTwister();
				// Registers the newly built object with the reader before any further input is
				// read.
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				instance = tmp;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			MersenneTwister tmp2 = new SytaVia.MersenneTwister();
			ProtoBuf.ProtoReader.NoteObject(tmp2, source);
			instance = tmp2;
		}
		return instance;
	}

	/// <summary>
	/// Same pattern as MersenneTwister: exact type only, and no state written.
	/// </summary>
	private static void Write(LinearRandom instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(SytaVia.LinearRandom))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.LinearRandom), instance.GetType());
		}
	}
	/// <summary>
	/// Creates a fresh LinearRandom when none is passed, registers it with the reader, and skips
	/// every incoming field.
	/// </summary>
	private static LinearRandom Read(LinearRandom instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				LinearRandom tmp = new SytaVia.LinearRandom();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				instance = tmp;
			}
			source.SkipField();
		}
		if (instance == null)
		{
			LinearRandom tmp2 = new SytaVia.LinearRandom();
			ProtoBuf.ProtoReader.NoteObject(tmp2, source);
			instance = tmp2;
		}
		return instance;
	}
}

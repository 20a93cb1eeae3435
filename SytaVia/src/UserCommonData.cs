/*
 * Bundles a user's id, PC data, deck id, town data and basic info into one cloneable record.
 */
using ProtoBuf;
using System;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class UserCommonData : ICloneable
	{
		public long		Id;
		public PcData	PcData;
		public DeckId	DeckId;
		public TownData	TownData;
		public BasicInfo BasicInfo;

		public object Clone()
		{
			// Shallow copy: the clone refers to the same PcData and TownData objects as the
			// source.
			return MemberwiseClone();
		}
	}
}

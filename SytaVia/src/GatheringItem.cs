/*
 * Serialized gathering item: its table id, item category and resource value.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GatheringItem
	{
		public int GatheringItemTableId;
		public ItemCategory ItemCategory;
		public int ResourceValue;
	}
}

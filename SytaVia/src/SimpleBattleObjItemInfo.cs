/*
 * Protobuf record holding an item's table id and break-limit count.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class SimpleBattleObjItemInfo
	{
		public int TableId;
		public int BreakLimitCount;
	}
}

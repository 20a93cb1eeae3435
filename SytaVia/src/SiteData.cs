/*
 * Serialized site slot holding an open flag, an index and a building.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SiteData
	{
		public bool Opened;
		public int Index;
		public BuildingDataBase Building;
	}
}

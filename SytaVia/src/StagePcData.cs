/*
 * Full description of a PC inside a stage: identity, gender, faction, customization, personality,
 * a main PcCacheData with two sub entries, profile look and admin level.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StagePcData
	{
		public long PcId;
		public string Name;
		public Gender Gender;
		public Faction Faction;
		public BaseCustomizeData CustomizeData;
		public int Personality;
		public PcCacheData PcCacheData;
		public PcCacheData PcCacheDataSub1;
		public PcCacheData PcCacheDataSub2;
		public int ProfileId;
		public int FrameId;
		public AdminLevel AdminInfo;
	}
}

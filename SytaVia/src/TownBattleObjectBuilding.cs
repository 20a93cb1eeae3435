/*
 * Town battle building object adding its building data, instance name, maximum HP and plunder
 * info.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectBuilding : TownBattleObjectBase
	{
		public BuildingDataBase BuildingData;
		public string InstanceName;
		public int MaxHp;
		public PlunderInfo PlunderInfo;
	}
}

/*
 * Town battle object that wraps a PC's stage data.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectPc : TownBattleObjectBase
	{
		public StagePcData StagePcData;
	}
}

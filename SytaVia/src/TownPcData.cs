/*
 * PC summary extended with customization, personality, cache data and a greeting message.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownPcData : SimplePcData
	{
		public BaseCustomizeData CustomizeData;
		public int Personality;
		public PcCacheData PcCacheData;
		public string HelloMessage;
	}
}

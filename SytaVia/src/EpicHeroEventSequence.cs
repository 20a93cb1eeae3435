/*
 * Sequence-numbered wrapper carrying one epic hero event's info.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EpicHeroEventSequence : ICDataSequence
	{
		public ICEpicHeroEventInfo EpicHeroEvent;
	}
}

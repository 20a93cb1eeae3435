/*
 * Serialized record of an event id, its end time and spot id.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EventData
	{
		public int EventId;
		public DateTime EndTime;

		//EventSpotTable Id
		public int EventSpotId;
	}
}

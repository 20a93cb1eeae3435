/*
 * A relay payload that only fixes the inherited Id to 4 in its constructor.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields=ImplicitFields.AllFields)]
	public class SendMailNotifyPacketData : RelayData
	{
		public SendMailNotifyPacketData()
		{
			Id = 4;
		}
	}
}

/*
 * Serialized free-payment purchase id paired with its expiry time.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FreePaymentPurchase
	{
		public int Id;
		public DateTime UtcExpireTime;
	}
}

/*
 * Serialized record holding only the id of a first-payment purchase.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class FirstPaymentPurchase
	{
		public int Id;
	}
}

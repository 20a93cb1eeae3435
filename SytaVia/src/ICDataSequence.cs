/*
 * Base class giving each data sequence payload a long sequence number.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICDataSequence
	{
		public long Sequence;
	}
}

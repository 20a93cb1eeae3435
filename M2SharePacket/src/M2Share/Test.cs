/*
 * A protobuf-net contract with one int field, Apple, which takes tag 1 through implicit numbering.
 */
using ProtoBuf;

namespace M2Share
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class Test 
	{
		public int Apple;

	}

}

/*
 * Two protobuf data records for shop rules. One holds an accumulated count per product, shop type
 * and accumulate type; the other is a shop function row with its function, check and process kinds
 * plus string and integer value arrays.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class ShopCondAccumulate
	{
		public int				      ProductKey;
        public ShopType               ShopType;
        public int				      Count;

       

        public AccumulateType         AccType;
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class ShopFunctionData
	{
		public int					Id;
		public ShopFunctionType		Function;
		public ShopFunctionCheckType		CheckType;
		public ShopFunctionProcessType		ProcessType;
		public string[]				StrValue;
		public int[]				Value;
		public int[]				SubValue;
	}
}

/*
 * Honor title record: item table id, group and expiry time.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class HonorTitleData
	{
		public DateTime UtcExpireTime;
		public int ItemDataTableId;
		public int Group;
	}
}

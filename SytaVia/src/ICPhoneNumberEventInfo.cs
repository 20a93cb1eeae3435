/*
 * Phone number event definition: id, time window, title, contents, reward list and an auto-reset
 * flag.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICPhoneNumberEventInfo
	{
		public int Id;

		public DateTime StartTime;
		public DateTime EndTime;
		public String Title;
		public String Contents;
		public List<RewardItemData> RewardInfoList;

		//Daily루틴 초기화할지 안할지
		public bool IsAutoReset;
	}
}

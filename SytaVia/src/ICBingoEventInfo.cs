/*
 * Bingo event definition: id, time window, title, image URL, ticket count, main reward key, and
 * line, bingo and calculated rewards. The reward lists and calculated reward object are created at
 * construction, so they start non-null.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICBingoEventInfo
	{
		public int Id;
		public DateTime StartTime;
		public DateTime EndTime;
		public string Title;
		public string ImageURL;
		public int TicketCount;
		public string MainRewardKey;
		public List<BingoRewardInfo> LineRewardItem = new List<BingoRewardInfo>();
		public List<BingoRewardInfo> BingoRewardItem = new List<BingoRewardInfo>();
		public RewardItemData CalculateRewardItem = new RewardItemData();
	}
}

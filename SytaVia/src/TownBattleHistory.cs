/*
 * Town battle log entry that extends the PC summary with a result type, a win flag, an issue time
 * and plundered amounts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleHistory : SimplePcData
	{
		public TownBattleHistoryResultType ResultType;
		public bool IsWin;
		public DateTime IssueTime;
		public List<PlunderAmountInfo> PlunderAmountList;
	}
}

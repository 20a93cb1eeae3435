/*
 * Protobuf-serialized server group description, plus a trimmed record that holds only a group's
 * name with its start and end dates.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GroupData
	{
		public string GroupName;
		public int ServerId;
		public string DisplayName;
		public string DisplayGroupName;
		public VisibleType Visible;
		public ServerStateType State;
		public ServerCondition Condition;
		public ServerTag Tag;

		/// <summary>
		/// The list and dictionary fields start as empty collections at construction, so code can
		/// add to them without a null check.
		/// </summary>
		public List<int> MarketList = new List<int>();
		public List<string> WhiteIpList = new List<string>();
		public Dictionary<string, string> ExpandConfig = new Dictionary<string, string>();
		public Dictionary<string, string> L4Config = new Dictionary<string, string>();
		public Dictionary<string, string> StorageData = new Dictionary<string, string>();
		public Dictionary<string, string> VersionControlData = new Dictionary<string, string>();
	}

	// GroupNotice class 정의를 위해 GroupData 에서 필요 정보를 발췌함.
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GroupDate
	{
		public string GroupName;
		public DateTime StartDate;
		public DateTime EndDate;
	}
}

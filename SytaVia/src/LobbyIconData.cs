/*
 * Lobby icon definition: id, product key, icon and name, a use flag, time window, sort order and
 * service market types.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class LobbyIconData
	{
		public int Id;
		public int ProductKey;
		public string Icon;
		public string Name;
		public bool UseIcon;
		public DateTime StartTime; 
		public DateTime EndTime;
		public byte SortIndex;
		public int[] ServiceMarketType;
	}
}

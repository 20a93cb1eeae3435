/*
 * Groups a list of server entries under one display group name for serialization.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields=ImplicitFields.AllFields)]
	public class ServerCommonInfo
	{
		public string DisplayGroupName;
		public List<ServerListInfo> ServerListInfo;
	}
}

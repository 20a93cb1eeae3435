/*
 * Party member identity made of id, name and guild name, which SetData assigns in a single call.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TinyPartyPcDataInfo
	{
		public long Id;
		public string Name;
		public string GuildName;

		public void SetData(long id, string name, string guildName)
		{
			Id = id;
			Name = name;
			GuildName = guildName;
		}
	}
}

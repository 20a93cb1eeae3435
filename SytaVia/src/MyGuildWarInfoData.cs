/*
 * Extends GuildWarInfoData with the master's name, current and maximum member counts, tier and
 * occupied place id, all serialized through public fields.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class MyGuildWarInfoData : GuildWarInfoData
    {        
		public string MasterName;			//당(길드장) 이름
		public int CurrentGuildMemberCount;
		public int MaxGuildMemberCount;
        public byte Tier = 0;               //Tier(1,2,3)
        public byte PlaceId = 0;            //점령된 플레이스 ID
    }
}

/*
 * Protobuf record naming a guild by id together with its guild war tier.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PickGuildWarData        
    {
        public long GuildId;                        //길드 Id
        public byte Tier;                           //Tier(1,2,3)
    }
}

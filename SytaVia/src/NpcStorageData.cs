/*
 * Protobuf record tying a storage id and owner PcId to a class id.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class NpcStorageData
	{
		public long Id;                    
        //소유자PcId
		public long PcId;
        //중복여부확인 id
        public int ClassId;
    }
}

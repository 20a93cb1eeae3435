using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// One entry per NPC table Id; tags follow alphabetical field names.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class NpcAlbumData
	{
        //NPCID(테이블 ID)
        public int Id;
        //진행도
        public int Progress = 0;
		//슬라임 도감 보상 획득여부
		public bool ReceiveReward = false;
	}
}

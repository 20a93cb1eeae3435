using System.Collections.Generic;

namespace SytaVia
{
	/// <summary>
	/// One guild log entry with its actors as (PC ID, name) pairs.
	/// </summary>
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildEventLog
	{
		/// <summary>
		/// 길드 ID
		/// </summary>
		public long GuildId;
		/// <summary>
		/// 로그 종류 타입
		/// </summary>
		public GuildLogType Type;
		/// <summary>
		/// 로그 출력용 객체 리스트( PC ID, PC Name ) 
		/// </summary>
		public List<KeyValuePair<long,string>> LogActor;
		/// <summary>
		/// 생성한 시간(UTC)
		/// </summary>
		public System.DateTime RegistTime;
	}
}

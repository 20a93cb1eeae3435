/*
 * Record of a user's group name, user id, name, class name, level and server data.
 */
using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// LS에 주어지는 유저 정보
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class VendorUserInfo
	{
		public string			GroupName;
		public long				UserId;
		public string			Name;
		public string			ClassName;
		public short			Level;
		public ServerData		ServerData;
	}
}

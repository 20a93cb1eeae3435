/*
 * Login bonus entry: its id, reward id and a first flag.
 */
namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LoginBonusData
	{
		public int Id;
		public int RewardId;
		public bool First;
	}
}

/*
 * One long sequence number for each of sixteen operational data categories, named to match the
 * sixteen payload fields of ICNotifySequenceData, from coin sales to the epic hero event.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ICSequenceData
	{

		public long CoinSequence;
		public long CashSequence;
		public long PackageSequence;
		public long LobbyIconSequence;
		public long OperationSequence;
		public long LoginBonusSequence;
		public long ConnectionTimeSequence;
		public long ProhibitedWordSequence;
		public long CoinPackageSequence;
		public long PVP1TimeSequence;
		public long PVP3TimeSequence;
		public long RaidTimeSequence;
		public long BingoSequence;
		public long PhoneNumberSequence;
		public long WorldBossSequence;
		public long EpicHeroSequence;
	}
}

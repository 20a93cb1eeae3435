/*
 * Notification bundle with one sequence-numbered payload per kind of operational data: sales,
 * lobby icons, operation events, login bonus, prohibited words, connection, PvP and raid time
 * windows, bingo, phone number, world boss and epic hero. Unassigned payload fields stay null.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ICNotifySequenceData
	{
		public SaleCoinDataSequence CoinData;
		public SaleCashDataSequence CashData;
		public SalePackageDataSequence PackageData;
		public LobbyIconDataSequence LobbyIconData;
		public OperationEventSequence OperationEventData;
		public LoginBonusDataSequence LoginBonusData;
		public ProhibitedWordSequence ProhibitedWordData;
		public ConnecitonTimeDataSequence ConnectionTimeData;
		public SaleCoinPackageDataSequence CoinPackageData;
		public PVP1TimeDataSequence PVP1TimeData;
		public PVP3TimeDataSequence PVP3TimeData;
		public RaidTimeDataSequence RaidTimeData;
		public BingoEventSequence BingoEventData;
		public PhoneNumberEventSequence PhoneNumberEventData;
		public WorldBossEventSequence WorldBossEventData;
		public EpicHeroEventSequence EpicHeroEventData;
	}
}

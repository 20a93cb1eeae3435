namespace SytaVia
{
	/// <summary>
	/// Ids that the RelayData subclasses put in RelayData.Id so receivers can tell them apart.
	/// ReturnToMainPacketData (1), NotifyTownBattleAnsPacketData (2) and SendMailNotifyPacketData (4)
	/// set their number directly; the land-event ones take the free numbers in the order of their
	/// subtype fields in the serializer's Write(RelayData).
	/// </summary>
	public enum RelayPacketType
	{
		RETURN_TO_MAIN = 1,
		NOTIFY_TOWN_BATTLE = 2,
		LAND_EVENT_FINISH = 3,
		SEND_MAIL_NOTIFY = 4,
		LAND_EVENT_OCCUR_INFO = 5,
		LAND_EVENT = 6,
		FRIEND_FINISH_LAND_EVENT_NOTI = 7,
	}
}

/// <summary>
/// Sort orders for achievements; AllComplete is 0, so a default value reads as AllComplete.
/// </summary>
public enum AchievementSortType
{
	AllComplete,
	ReceiveReward,
	TableIndex,
}

/// <summary>
/// Quest type ids of the data master. ACC_CHAEGE_CASH, passed as the check-day id of the 7-day cash
/// charge streak, matches no day, so the whole streak is counted.
/// </summary>
public static class DataMasterQuestType
{
    public const int ACC_CHAEGE_CASH = -1;
}

using M2;
namespace M2Client
{
    /// <summary>
    /// Quest data that can be sorted in quest lists
    /// </summary>
    public interface ISortableQuestData
    {
        /// <summary>
        /// Id, Index and TableIndex are three separate values; a sort key must choose one of them
        /// explicitly.
        /// </summary>
        int Id { get; }

        int Index { get; }

        int TableIndex { get; }

        bool ReceiveReward { get; }

        bool Complete { get; }
    }

    /// <summary>
    /// Food and resource income of a land
    /// </summary>
    public struct LandIncomeData
    {
        public M2Int BaseFoodIncome;
        public M2Int BaseResourceIncome;
        public M2Int TotalFoodIncome;
        public M2Int TotalResourceIncome;
    }

    /// <summary>
    /// CHAR_SKILL is 0, the value an unset category holds.
    /// </summary>
    public enum SkillDataCategory
    {
        CHAR_SKILL,
        GUILD_SKILL
    }
}

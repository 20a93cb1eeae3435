/*
 * Holds one achievement group row for the UI, filled from table data by SetAchievementGroupInfo;
 * Clone returns a shallow copy.
 */
using SytaVia;
using M2;

namespace M2Client
{
    public class AchievementGroupInfo : System.ICloneable
    {
        public string AchievementQuestType;
        public QuestSubType AchievementGroup;
        public M2Int TableId;
        public M2Int AccumulateId;
        public string GroupName;
        public int Index;
        public string AchievementName;
        public bool ShowMiniQuestUI;

        public void SetAchievementGroupInfo(QuestSubType group, Achievement_Group_Data achieveTableData)
        {
            AchievementGroup = group;
            TableId = achieveTableData.ID;
            Index = (int)achieveTableData.INDEX;
            GroupName = achieveTableData.ACHIEVE_GROUP;
            // The display name is looked up from the row's string key instead of being stored raw.
            AchievementName = M2Util.OutputString(achieveTableData.STRING, StringType.NORMAL);
            AchievementQuestType = achieveTableData.TYPE;
            // Reads AchievementQuestType, so this line must stay after the assignment above it.
            AccumulateId = GQuestHelper.GetQuestAccumulateId(AchievementQuestType, achieveTableData.ACHIEVE_GROUP);
            ShowMiniQuestUI = StringExt.ToBool(achieveTableData.MINI_QUEST);
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

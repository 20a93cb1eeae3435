/*
 * Renders one mini quest row with a name, a description and a progress count, and lights an
 * indicator when the goal is met. SetData stores the quest, then SetMiniQuestCountInfo chooses the
 * data source by quest type: the current story quest, a daily quest by id, or an achievement. It
 * reads the quest table row and wraps the name in a type-specific string. SetData then caps the
 * count at the goal and formats the info line.
 */
using UnityEngine;

using M2Client;
using SytaVia;

/// <summary>
/// The ui mini quest bunlde data.
/// </summary>
public class UIMiniQuestBundleData : MonoBehaviour
{
    /// <summary>
    /// The indicator.
    /// </summary>
    public GameObject Indicator;
    /// <summary>
    /// The name of the quest.
    /// </summary>
    public UILabel QuestName;
    /// <summary>
    /// The quest info.
    /// </summary>
    public UILabel QuestInfo;
    /// <summary>
    /// The on click listener.
    /// </summary>
    public UIEventListener OnClickListener;
    /// <summary>
    /// The current mini quest data.
    /// </summary>
    [System.NonSerialized]
    public MiniQuestData CurrentMiniQuestData;

    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name="miniQuestData">Mini quest data.</param>
    public void SetData(MiniQuestData miniQuestData)
    {
        // Must be stored first, because SetMiniQuestCountInfo reads it instead of taking a
        // parameter.
        this.CurrentMiniQuestData = miniQuestData;

        string name = string.Empty, info = string.Empty;
        int currentCount = 0, objectiveCount = 0;
        bool isObjectiveQuest = false;

        this.SetMiniQuestCountInfo(out name, out info, out currentCount, out objectiveCount);

        // Reaching or passing the goal marks the quest as done and caps the shown count: 12 of 10
        // displays as (10/10). A 0/0 result also counts as done.
        if (currentCount >= objectiveCount)
        {
            isObjectiveQuest = true;
            currentCount = objectiveCount;
        }

        // n0 adds group separators and no decimals, so 1500 of 2000 becomes (1,500/2,000).
        var countString = string.Format("({0:n0}/{1:n0})", currentCount, objectiveCount);

        this.QuestName.text = name;

        if (isObjectiveQuest == true)
        {
            this.Indicator.SetActive(true);
            // A finished quest gets the indicator and a color-tagged count; the [-] tag ends the
            // color.
            this.QuestInfo.text = string.Format("{0} [0FFF00]{1}[-]", info, countString);
        }
        else
        {
            this.Indicator.SetActive(false);
            this.QuestInfo.text = string.Format("{0} {1}", info, countString);
        }
    }

    /// <summary>
    /// Sets the mini quest count info.
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="info">Info.</param>
    /// <param name="currentCount">Current count.</param>
    /// <param name="objectiveCount">Objective count.</param>
    private void SetMiniQuestCountInfo(out string name, out string info, out int currentCount, out int objectiveCount)
    {
        // These defaults remain for a quest type that matches no branch below, giving empty texts
        // and 0/0, which SetData shows as done.
        name = string.Empty;
        info = string.Empty;
        currentCount = 0;
        objectiveCount = 0;

        // Story quests read the player's current story quest for that type; the mini quest's Id is
        // not used on this path.
        if (this.CurrentMiniQuestData.QuestType == QuestType.STORY_PC || this.CurrentMiniQuestData.QuestType == QuestType.STORY_TOWN)
        {
            var questData = Player.Instance.GetCurrentStoryQuest(this.CurrentMiniQuestData.QuestType);
            var questTableData = M2TableDB.Quest.GetDataByID(questData.Id);

            name = GQuestHelper.GetQuestName(questTableData);
            info = GQuestHelper.GetQuestDesc(questTableData, true);
            currentCount = (int)questData.CurrentCount;
            objectiveCount = (int)questData.ObjectiveCount;

            if (this.CurrentMiniQuestData.QuestType == QuestType.STORY_PC)
            {
                name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_STORY_PC, name);
            }
            else if (this.CurrentMiniQuestData.QuestType == QuestType.STORY_TOWN)
            {
                name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_STORY_TOWN, name);
            }
        }
        else if (this.CurrentMiniQuestData.QuestType == QuestType.DAILY_PC || this.CurrentMiniQuestData.QuestType == QuestType.DAILY_TOWN || this.CurrentMiniQuestData.QuestType == QuestType.DailyOutpost)
        {
            // Daily quests, including outposts, are looked up by both type and id.
            var questData = Player.Instance.GetDailyQuestData(this.CurrentMiniQuestData.QuestType, this.CurrentMiniQuestData.Id);
            var questTableData = M2TableDB.Quest.GetDataByID(questData.Id);

            name = GQuestHelper.GetQuestName(questTableData);
            info = GQuestHelper.GetQuestDesc(questTableData, true);
            currentCount = (int)questData.CurrentCount;
            objectiveCount = (int)questData.ObjectiveCount;

            if (this.CurrentMiniQuestData.QuestType == QuestType.DAILY_PC)
            {
                name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_DAILY_PC, name);
            }
            else if (this.CurrentMiniQuestData.QuestType == QuestType.DAILY_TOWN)
            {
                name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_DAILY_TOWN, name);
            }
            else if (this.CurrentMiniQuestData.QuestType == QuestType.DailyOutpost)
            {
                name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_DAILY_OUTPOST, name);
            }
        }
        else if (this.CurrentMiniQuestData.QuestType == QuestType.ACHIEVEMENT)
        {
            // Achievements use the quest of their current step. Progress comes from the
            // achievement's own values, and the description is fetched without the extra flag used
            // above.
            var achievementData = Player.Instance.GetAchievementDataInfo(this.CurrentMiniQuestData.Id);
            var questTableData = M2TableDB.Quest.GetDataByID((int)achievementData.CurrentAchieveQuestTableId);

            name = M2Util.OutputStringFormat(M2StrID.MINIQUEST_ACHIEVEMENT, GQuestHelper.GetQuestName(questTableData));
            info = GQuestHelper.GetQuestDesc(questTableData);
            currentCount = (int)achievementData.CurrentAchievementValue;
            objectiveCount = (int)achievementData.EndAchievementValue;
        }
    }
}

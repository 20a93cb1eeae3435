/*
 * Displays the name for a quest class id in a single label.
 */
using UnityEngine;
using SytaVia;

public class UIQuestCompleteBundleData : MonoBehaviour
{
    public UILabel QuestInfo;

    public void SetData(int classID)
    {
        QuestInfo.text = GQuestHelper.GetQuestName(classID); 
    }
}

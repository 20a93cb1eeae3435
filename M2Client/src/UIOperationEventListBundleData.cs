/*
 * Fills one event row's title, bonus and time labels, and shows the separator line except on the
 * last row.
 */
using UnityEngine;

public class UIOperationEventListBundleData : MonoBehaviour
{
    public UILabel Title;
    public UILabel Bonus;
    public UILabel Time;
    public GameObject Line;

    public void SetData(PageOperationEventList.OperationEventInfo data, bool lastEvent)
    {
        Title.text = data.Title;
        Bonus.text = data.Bonus;
        Time.text = data.Time;

        Line.SetActive(!lastEvent);
    }
}

/*
 * Shows one team radio message. InitData hides the object for null data; otherwise it stores the
 * row ID in TableId and shows the row's STRING through M2Util.OutputString.
 */
using UnityEngine;

using SytaVia;

public class UITeamRadio : MonoBehaviour
{
    public UILabel MessageInfo;

    public UIEventListener TeamRadioListener;

    [System.NonSerialized]
    public int TableId;

    public void InitData(Team_Radio_Data data)
    {
        // This only hides the object; UITeamRadioBundle reactivates it for the next valid row.
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }

        TableId = (int)data.ID;

        MessageInfo.text = M2Util.OutputString(data.STRING);
    }
}

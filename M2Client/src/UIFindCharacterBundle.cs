/*
 * Fills a recycled list row from the shared character list. IsExistenceContent bounds-checks the
 * index. UpdateWrapContent then looks up the character, resolves its group name to a server tab
 * and index, and shows the row only when server info is found for that pair. The server's status
 * is drawn by SetCondition, which sets the status text and both the label and background colors.
 */
using UnityEngine;
using SytaVia;

/// <summary>
/// Recycled row for a found character, showing its server name and status.
/// </summary>
public class UIFindCharacterBundle : UIRecyclingUpdater
{
    public UILabel StatusLabel;
    public UILabel ServerNameLabel;
    public UILabel CharacterNameLabel;
    public UISprite StatusBackground;
    public UIEventListener GameStartListener;
    /// <summary>
    /// Both indices are overwritten through out parameters each time a refresh reaches the server
    /// lookup, so they describe the server last resolved for this row.
    /// </summary>
    public int ServerTabIndex;
    public int ServerIndex;
    public UIServerSelector ServerSelector;

    public override bool IsExistenceContent(int index)
    {
        // Valid indices run from 0 to CharacterList.Count - 1; with 5 characters, an index of -1
        // or 5 hides the row.
        if (index < 0 || index >= InfoServerHelper.CharacterList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            var charInfo = InfoServerHelper.CharacterList[index];
            // If the group name maps to no server, the row is hidden.
            if (InfoServerHelper.TryGetServerIdx(charInfo.GroupName, out ServerTabIndex, out ServerIndex))
            {
                var serverInfo = InfoServerHelper.GetServerInfo(ServerTabIndex, ServerIndex);
                // A resolved tab and index can still give no server info, which also hides the
                // row.
                if (serverInfo != null)
                {
                    gameObject.SetActive(true);
                    CharacterNameLabel.text = charInfo.Name;
                    ServerNameLabel.text = serverInfo.DisplayName;
                    // The server's Flag is passed in as the maintenance switch, so a flagged
                    // server shows maintenance whatever its load condition is.
                    SetCondition(serverInfo.Flag, serverInfo.Condition);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maintenance outranks the load condition. Unknown conditions display as smooth.
    /// </summary>
    void SetCondition(bool maintenance, ServerCondition condition)
    {
        if (maintenance)
        {// 서버정비 표시
            StatusLabel.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_MAINTENANCE, StringType.UI);
            StatusLabel.color = GUIColor.Server_Condition_Maintenance_Label;
            StatusBackground.color = GUIColor.Server_Condition_Maintenance_BG;
        }
        else
        {
            // Smooth and the default case set the same string and colors.
            switch (condition)
            {
                case ServerCondition.Smooth: //접속 원활
                    StatusLabel.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
                    StatusLabel.color = GUIColor.Server_Condition_Basic_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Basic_BG;
                    break;

                case ServerCondition.Busy://혼잡
                    StatusLabel.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BUSY, StringType.UI);
                    StatusLabel.color = GUIColor.Server_Condition_Busy_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Busy_BG;
                    break;

                case ServerCondition.Full://마감임박
                    StatusLabel.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_FULL, StringType.UI);
                    StatusLabel.color = GUIColor.Server_Condition_Full_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Full_BG;
                    break;

                default:
                    StatusLabel.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
                    StatusLabel.color = GUIColor.Server_Condition_Basic_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Basic_BG;
                    break;
            }
        }
    }
}

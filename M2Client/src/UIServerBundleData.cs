/*
 * Displays one server entry: its name, optional number, status text and colors, tag badge and
 * background sprite. SetServerData fills it from a list entry. SetCurrentServerData picks an entry
 * out of a group by BundleDataIndex. Both share SetCondition and SetTag, and both show the
 * empty-list message on null. ChangeBackground builds the sprite name from BackgroundPrefix, which
 * UIServerBundle.Init copies from the selector.
 */
using UnityEngine;
using SytaVia;

public class UIServerBundleData : MonoBehaviour {
    public UILabel Number;
    public UILabel Name;
    public UILabel Status;

    public UISprite StatusBackground;
    public UISprite Background;

    public GameObject Tag;
    public UILabel TagLabel;

    public UIEventListener EventListener;

    public string BackgroundPrefix;
    /// <summary>
    /// Position of this entry within its group. It is set by UIServerBundle and read by
    /// SetCurrentServerData.
    /// </summary>
    public int BundleDataIndex;
    /// <summary>
    /// Server index resolved from the group name. UIServerBundle and UIServerSelector compare it
    /// with SelectedServerIndex.
    /// </summary>
    public int ServerIndex;

    public void SetServerData(ServerListInfo data)
    {
        if (data == null)
        {
            StatusBackground.SafeSetActive(false);
            Name.text = M2Util.OutputString(M2StrID.ERROR_SERVER_LIST_EMPTY, StringType.UI);
            Status.text = string.Empty;
            SetTag(ServerTag.NONE);
        }
        else
        {
            // The index is looked up from data.GroupName rather than taken from the entry's
            // position.
            ServerIndex = InfoServerHelper.GetServerIndex(data.GroupName);

            StatusBackground.SafeSetActive(true);

            Name.text = data.DisplayName;
            SetCondition(data.Flag, data.Condition);
            SetTag(data.Tag);

            // Number is optional on this prefab; layouts without it skip the server id.
            if(Number != null)
            {
                Number.text = data.ServerId.ToString();
            }
        }
    }

    public void SetCurrentServerData(ServerCommonInfoEx data)
    {
        if(data == null)
        {
            StatusBackground.SafeSetActive(false);
            Name.text = M2Util.OutputString(M2StrID.ERROR_SERVER_LIST_EMPTY, StringType.UI);
            // The name is centered when empty and shifted down by 16 units when an entry is shown.
            Name.transform.localPosition = Vector3.zero;
            Status.text = string.Empty;
            SetTag(ServerTag.NONE);
        }
        else
        {
            StatusBackground.SafeSetActive(true);

            // The entry is chosen by BundleDataIndex; this method leaves ServerIndex as it is.
            ServerListInfoEx serverListInfo = data[BundleDataIndex];
            Name.text = serverListInfo.DisplayName;
            Name.transform.localPosition = new Vector3(0, -16f, 0f);
            SetCondition(serverListInfo.Flag, serverListInfo.Condition);
            SetTag(serverListInfo.Tag);            
        }
    }

    /// <summary>
    /// A true maintenance flag overrides the condition entirely. Otherwise each known condition
    /// sets matching label text, label color and background color.
    /// </summary>
    private void SetCondition(bool maintenance, ServerCondition condition)
    {
        if (maintenance)
        {
            Status.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_MAINTENANCE, StringType.UI);
            Status.color = GUIColor.Server_Condition_Maintenance_Label;
            StatusBackground.color = GUIColor.Server_Condition_Maintenance_BG;
        }
        else
        {
            switch (condition)
            {
                case ServerCondition.NORMAL:
                    Status.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
                    Status.color = GUIColor.Server_Condition_Basic_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Basic_BG;
                    break;
                case ServerCondition.BUSY:
                    Status.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BUSY, StringType.UI);
                    Status.color = GUIColor.Server_Condition_Busy_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Busy_BG;
                    break;
                case ServerCondition.FULL:
                    Status.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_FULL, StringType.UI);
                    Status.color = GUIColor.Server_Condition_Full_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Full_BG;
                    break;
                // Any unlisted condition is shown with the NORMAL text and colors.
                default:
                    Status.text = M2Util.OutputString(M2StrID.SERVER_CONDITION_BASIC, StringType.UI);
                    Status.color = GUIColor.Server_Condition_Basic_Label;
                    StatusBackground.color = GUIColor.Server_Condition_Basic_BG;
                    break;
            }
        }
    }

    private void SetTag(ServerTag tag)
    {
        // NEW and RECOMMEND show the tag with their text. NONE and any other value hide it and
        // clear the label.
        switch (tag)
        {
            case ServerTag.NONE:
                Tag.SetActive(false);
                TagLabel.text = string.Empty;
                break;
            case ServerTag.NEW:
                Tag.SetActive(true);
                TagLabel.text = M2Util.OutputString(M2StrID.SERVER_TAG_NEW, StringType.UI);
                break;
            case ServerTag.RECOMMEND:
                Tag.SetActive(true);
                TagLabel.text = M2Util.OutputString(M2StrID.SERVER_TAG_RECOMMAND, StringType.UI);
                break;
            default:
                Tag.SetActive(false);
                TagLabel.text = string.Empty;
                break;
        }
    }

    public void ChangeBackground(bool selected)
    {
        if (selected)
        {
            // D3 pads the number to three digits. With the prefix "BUTTON_BOX_", selected gives
            // "BUTTON_BOX_002" and unselected gives "BUTTON_BOX_001".
            Background.spriteName = string.Format("{0}{1:D3}", BackgroundPrefix, 2);
        }
        else
        {
            Background.spriteName = string.Format("{0}{1:D3}", BackgroundPrefix, 1);
        }
    }
}

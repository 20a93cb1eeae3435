/*
 * Draws a guild emblem from three textures. The form is tinted white, the background with the
 * emblem's background RGB and the symbol with its symbol RGB. Form and symbol images are loaded
 * from the Guild_Emblem table by id. An unknown id or an empty icon leaves the previous texture in
 * place.
 */
using M2;
using M2Client;
using UnityEngine;

public class UIGuildEmblem : MonoBehaviour
{
    /// <summary>
    /// The form is always tinted pure white, with 255 on every channel.
    /// </summary>
    private const float WHITE_FORM_COLOR = 255;
    public UITexture BackGround;
    public UITexture Form;
    public UITexture Symbol;
    /// <summary>
    /// Holds the last form id whose texture was found and loaded.
    /// </summary>
    private M2Int mFormId;

    public void SetData(GuildEmblem emblem)
    {
        // All three tints use full alpha (255), whatever the emblem data holds.
        SetForm(emblem.FormId);
        SetFormColor(new Color32((byte)WHITE_FORM_COLOR, (byte)WHITE_FORM_COLOR, (byte)WHITE_FORM_COLOR, 255));
        SetBackGroundColor(new Color32(emblem.BackGroundRed, emblem.BackGroundGreen, emblem.BackGroundBlue, 255));
        SetSymbol(emblem.SymbolId);
        SetSymbolColor(new Color32(emblem.SymbolRed, emblem.SymbolGreen, emblem.SymbolBlue, 255));
    }

    public void SetForm(int tableId)
    {
        Guild_Emblem_Data table = M2TableDB.Guild_Emblem.GetDataByID(tableId);
        if (table == null || table.ICON.IsNullOrEmtpyOrZero())
            return;

        mFormId = tableId;
        Form.mainTexture = ResourceMgr.Instance.LoadData<Texture>(table.ICON);
    }

    public void SetFormColor(Color32 color)
    {
        Form.color = color;
    }

    public void SetSymbol(int tableId)
    {
        Guild_Emblem_Data table = M2TableDB.Guild_Emblem.GetDataByID(tableId);
        if (table == null || table.ICON.IsNullOrEmtpyOrZero())
            return;

        Symbol.mainTexture = ResourceMgr.Instance.LoadData<Texture>(table.ICON);
    }

    public void SetSymbolColor(Color32 color)
    {
        Symbol.color = color;
    }

    public void SetBackGroundColor(Color32 color)
    {
        BackGround.color = color;
    }
}

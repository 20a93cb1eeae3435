using UnityEngine;

using M2Client;
using SytaVia;

/// <summary>
/// The ui mini quest bunlde.
/// </summary>
public class UIMiniQuestBundle : UIRecyclingUpdater
{
    /// <summary>
    /// The mini quest info.
    /// </summary>
    public UIMiniQuestInfo UIMiniQuestInfo;
    /// <summary>
    /// The bundle data.
    /// </summary>
    public UIMiniQuestBundleData BundleData;

    #region Overrides
    /// <summary>
    /// Init this instance.
    /// </summary>
    public override void Init()
    {
        this.BundleData.OnClickListener.onClick = this.UIMiniQuestInfo.OnClickQuest;
    }
    /// <summary>
    /// Determines whether this instance is existence content the specified index.
    /// </summary>
    /// <returns><c>true</c> if this instance is existence content the specified index; otherwise, <c>false</c>.</returns>
    /// <param name="index">Index.</param>
    public override bool IsExistenceContent(int index)
    {
        // Valid indexes are 0 to Count - 1; any other index hides the row.
        if (0 > index || index >= this.UIMiniQuestInfo.MiniQuestDataList.Count)
        {
			return false;
        }
        return true;
    }
    /// <summary>
    /// Updates the wrap content.
    /// </summary>
    /// <param name="index">Index.</param>
    public override void UpdateWrapContent(int index)
    {
        if (this.IsExistenceContent(index))
        {
			this.gameObject.SetActive(true);
			
			// Focus order is 1-based, so row 0 gets focus index 1.
			UIFocusInfo.SetFocusInfo(this.BundleData.OnClickListener, UIFocusKind.MINI_QUEST_BUTTON, index + 1, false);
			this.BundleData.SetData(this.UIMiniQuestInfo.MiniQuestDataList[index]);
        }
        else
        {
			this.gameObject.SetActive(false);
        }
    }
    #endregion
}
